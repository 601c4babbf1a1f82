/*
 * Shows a practice window with two scrollable lists, one of distances and one of target sizes, and
 * stores the chosen pair in PlayerPrefs as "Distance" and "TargetSize" before loading another
 * level. Start builds the list items and the dropdown rectangles from the window size. OnGUI then
 * draws the window on each GUI pass through DoMyWindow, which reads and updates the selected
 * indices. Selection is tracked by the index fields, where -1 means none, and also by the Selected
 * flag on each item. Every button press starts playSound, which loads a level only after the clip
 * finishes, so Start and Main Menu change level after a delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DifficultyMenu : MonoBehaviour 
{	
    public Font font; 
    /// <summary>
    /// Screen width divided by originalWidth, set in Start; all font sizes are scaled by it, so at
    /// 1792 pixels wide the ratio is 2 and a 16 base size becomes 32.
    /// </summary>
    private float widthRatio; 
    public float originalFontSize = 16f;
    public float originalWidth = 896f;
	
	/// <summary>
	/// On an 800x600 screen this places the window at x 100, y 75, with a width of 600 and a height
	/// of about 461.5, the middle three quarters horizontally.
	/// </summary>
	private Rect windowRect = new Rect(0.5f * Screen.width / 4f, Screen.height / 8, 3 * Screen.width / 4, Screen.height / 1.3f);
	private Rect DistanceDropDownRect;
	private Rect TargetSizeDropDownRect;
	
	private Vector2 DistanceScrollPos; 
	private Vector2 TargetSizeScrollPos; 
	private bool DropdownVisible;
	
	/// <summary>
	/// Index into DistanceList of the chosen item, or -1 before any choice; the header label and
	/// the Start switch both read it.
	/// </summary>
	private int SelectedDistanceItem; 
	private int SelectedTargetSizeItem; 
	
	private List<GuiListItem> DistanceList; 
	private List<GuiListItem> TargetSizeList; 
	
	/// <summary>
	/// Holds the name shown on a list button and a Selected flag, which enable and disable keep in
	/// step with the menu's index fields.
	/// </summary>
	public class GuiListItem 
	{
		public bool Selected; 
        public string Name;
        
        public GuiListItem(bool selected, string name)
		{
			this.Selected = selected;
			this.Name = name;
		}
		
		 public GuiListItem( string name)
		{
			this.Selected = false;
			this.Name=name;
		}
		
		public void enable(){
			this.Selected = true;
		}
		
		public void disable(){
			this.Selected = false;
		}
	}
 
	void Start () 
	{
		// Both headers sit one tenth down the window and are 0.375 of its width wide; distance
		// starts at 0.05 and target size at 0.55, leaving a gap of 0.125 of the width between
		// them.
		this.DistanceDropDownRect = new Rect (0.5f * this.windowRect.width /10f, this.windowRect.height / 10f, 1.5f * this.windowRect.width/4f, this.windowRect.height/8f );
        this.TargetSizeDropDownRect = new Rect (5.5f * this.windowRect.width /10f, this.windowRect.height / 10f, 1.5f * this.windowRect.width/4f, this.windowRect.height/8f );
		this.SelectedDistanceItem = -1;
		this.DistanceList = new List<GuiListItem>();
		this.SelectedTargetSizeItem = -1;
		this.TargetSizeList = new List<GuiListItem>();
        this.widthRatio = Screen.width / this.originalWidth;
		// The order matters because the Start switch maps index 0 to 16 through index 4 to 27, so
		// this list and that switch must stay in the same order.
		this.DistanceList.Add(new GuiListItem("16 yd"));

		this.DistanceList.Add(new GuiListItem("19 yd"));

		this.DistanceList.Add(new GuiListItem("22 yd"));

		this.DistanceList.Add(new GuiListItem("25 yd"));
		
		this.DistanceList.Add(new GuiListItem("27 yd"));
		
        // Indices 0 to 3 here are stored by the Start switch as TargetSize 1 to 4.
        this.TargetSizeList.Add(new GuiListItem("Small"));

		this.TargetSizeList.Add(new GuiListItem("Normal"));

		this.TargetSizeList.Add(new GuiListItem("Large"));

		this.TargetSizeList.Add(new GuiListItem("Huge"));

	}
	 
	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) 
        {
			// Escape loads the level at once, without waiting for any sound.
			Application.LoadLevel("Main");
		}
	}
	
	void OnGUI()
	{
        // The styles are rebuilt on every OnGUI call; the title uses 1.5 times the scaled base
        // size, so it is 24 at a ratio of 1.
        GUIStyle windowGuiStyle = new GUIStyle(GUI.skin.window);
        windowGuiStyle.font = this.font;
        windowGuiStyle.fontSize = (int)(this.widthRatio * this.originalFontSize * 1.5f);
        windowGuiStyle.normal.textColor = Color.red;
        windowGuiStyle.onNormal.background = null;
        windowGuiStyle.border.top = 5;
        windowGuiStyle.border.bottom = 5;
        windowGuiStyle.padding.top = 25;
		
		// Storing the rect returned by GUI.Window keeps the size that DoMyWindow's layout math
		// reads in step with the window that is drawn.
		windowRect = GUI.Window (0, windowRect, DoMyWindow,"Practice",windowGuiStyle); 
	}
	
	/// <summary>
	/// Draws in window-local coordinates, so every rect is derived from windowRect's size. Each
	/// list lives in a boxed scroll area placed just under its header rect, and the headers are
	/// drawn after the lists.
	/// </summary>
	void DoMyWindow(int windowID) 
	{
		
        GUIStyle buttonGuiStyle = new GUIStyle(GUI.skin.button);
        GUIStyle textFieldGuiStyle = new GUIStyle(GUI.skin.textField);

        buttonGuiStyle.font = this.font;
        buttonGuiStyle.fontSize = (int)(this.widthRatio * this.originalFontSize);

        textFieldGuiStyle.font = this.font;
        textFieldGuiStyle.fontSize = (int)(this.widthRatio * this.originalFontSize);
        textFieldGuiStyle.normal.textColor = Color.green;
        GUI.skin.textField.alignment = TextAnchor.MiddleCenter;

        GUIStyle commonButtonGuiStyle = new GUIStyle(buttonGuiStyle);
        commonButtonGuiStyle.normal.textColor = Color.green;

		//Place the Drop down list 
		GUILayout.BeginArea(new Rect(this.DistanceDropDownRect.xMin, this.DistanceDropDownRect.yMin + this.DistanceDropDownRect.height,  1.5f * this.windowRect.width/4f, 6.1f * this.windowRect.height / 15f), string.Empty, "box");
		// The scroll position is fed back on each pass so that the list keeps its offset across
		// GUI events.
		this.DistanceScrollPos = GUILayout.BeginScrollView(this.DistanceScrollPos, false, false);
		GUILayout.BeginVertical();
		
		for (int i = 0; i < this.DistanceList.Count; i++) 
		{
			// Each button is one fifteenth of the window height tall, and the area holding them is
			// 6.1 fifteenths tall, so the list scrolls only when the buttons and their spacing
			// exceed that.
			if (GUILayout.Button(this.DistanceList[i].Name, buttonGuiStyle, GUILayout.Height(this.windowRect.height / 15f)))
			{	
				StartCoroutine(playSound());
				//Manage the selected Member
				if (this.SelectedDistanceItem != -1)
				{
					// Clearing the old item's flag before setting the new one leaves at most one
					// flagged item; clicking the same item again disables it and then enables it
					// again.
					this.DistanceList[this.SelectedDistanceItem].disable();
				}
				this.SelectedDistanceItem = i;
				this.DistanceList[this.SelectedDistanceItem].enable();
			} 
		}

		GUILayout.EndVertical();
		GUILayout.EndScrollView();
		GUILayout.EndArea();
		
		 //Place the Drop down list 
		GUILayout.BeginArea(new Rect(this.TargetSizeDropDownRect.xMin, this.TargetSizeDropDownRect.yMin + this.TargetSizeDropDownRect.height,  1.5f * this.windowRect.width/4f, 6.1f * this.windowRect.height / 15f), string.Empty, "box");
		this.TargetSizeScrollPos = GUILayout.BeginScrollView(this.TargetSizeScrollPos, false, false);
		GUILayout.BeginVertical();
		
		for (int i = 0; i < this.TargetSizeList.Count; i++) 
		{
			if (GUILayout.Button(this.TargetSizeList[i].Name, buttonGuiStyle, GUILayout.Height(this.windowRect.height / 15f)))
			{
				StartCoroutine(playSound());
				//Manage the selected Member
				if (this.SelectedTargetSizeItem != -1)
				{
					this.TargetSizeList[this.SelectedTargetSizeItem].disable();
				}
				this.SelectedTargetSizeItem = i;
				this.TargetSizeList[this.SelectedTargetSizeItem].enable();
			}
		}
		GUILayout.EndVertical();
		GUILayout.EndScrollView();
		GUILayout.EndArea();

		 //Place the selected distance label
		GUILayout.BeginArea(this.DistanceDropDownRect, string.Empty, "box");
		GUILayout.BeginHorizontal();
		// With -1 the prompt text is shown, otherwise the chosen item's name; the TextField's
		// return value is not stored, so it only displays.
		string distanceLabel = (this.SelectedDistanceItem == -1) ? "Select a Distance" : this.DistanceList[this.SelectedDistanceItem].Name;
		GUILayout.TextField(distanceLabel, textFieldGuiStyle, GUILayout.Height(this.windowRect.height / 10f));
		GUILayout.EndHorizontal();
		
		GUILayout.EndArea();
        

		 //Place the selected target size label
		GUILayout.BeginArea(this.TargetSizeDropDownRect, string.Empty, "box");
		GUILayout.BeginHorizontal();
		string targetSizeLabel = (this.SelectedTargetSizeItem == -1) ? "Target Size" : this.TargetSizeList[this.SelectedTargetSizeItem].Name;
        GUILayout.TextField(targetSizeLabel, textFieldGuiStyle, GUILayout.Height(this.windowRect.height / 10f));
		GUILayout.EndHorizontal();
		
		GUILayout.EndArea();

		if (GUI.Button(new Rect(this.windowRect.width * 0.125f, this.windowRect.height / 1.45f, 3f * this.windowRect.width / 4f, this.windowRect.height / 9f), "Start",commonButtonGuiStyle))
        {
			// With no choice the index is -1 and falls to the default, so an untouched menu stores
			// 16, the same as the first entry; index 2, the "22 yd" row, stores 22.
			switch (this.SelectedDistanceItem){
			case 0:
				PlayerPrefs.SetInt ("Distance", 16);
				break;
			case 1:
				PlayerPrefs.SetInt ("Distance", 19);
				break;
			case 2:
				PlayerPrefs.SetInt ("Distance", 22);
				break;
			case 3:
				PlayerPrefs.SetInt ("Distance", 25);
				break;
			case 4:
				PlayerPrefs.SetInt ("Distance", 27);
				break;
			default:
				PlayerPrefs.SetInt ("Distance", 16);
				break;
			}
			
			switch (this.SelectedTargetSizeItem){
			case 0:
				PlayerPrefs.SetInt ("TargetSize", 1);
				break;
			case 1:
				PlayerPrefs.SetInt ("TargetSize", 2);
				break;
			case 2:
				PlayerPrefs.SetInt ("TargetSize", 3);
				break;
			case 3:
				PlayerPrefs.SetInt ("TargetSize", 4);
				break;
			default:
				PlayerPrefs.SetInt ("TargetSize", 1);
				break;
			}

			// Both prefs are written before the sound starts, and LoadingScreen is loaded only
			// once the clip has ended.
			StartCoroutine(playSound("LoadingScreen"));
		}

        // The button sits 1.2 button heights below Start, leaving a gap of 0.2 of a button height.
        if (GUI.Button(new Rect(this.windowRect.width * 0.125f, this.windowRect.height / 1.45f + 1.2f *  this.windowRect.height / 9f, 3f * this.windowRect.width / 4f, this.windowRect.height / 9f), "Main Menu",commonButtonGuiStyle))
        {
			StartCoroutine(playSound("MainMenu"));
		}
		
	}

    /// <summary>
    /// Needs an AudioSource with a clip on this object. A level given is loaded once the clip has
    /// played.
    /// </summary>
    private IEnumerator playSound(string level = null)
	{
			audio.Play();
			// Waiting for the clip's length is what delays the level load until the sound has
			// played.
			yield return new WaitForSeconds(audio.clip.length);
			if (level != null)
			{
				Application.LoadLevel(level);
			}
	}

}
