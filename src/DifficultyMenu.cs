using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Practice menu with two pick lists. The Start button saves the picks to PlayerPrefs as "Distance"
/// and "TargetSize", then loads the loading screen.
/// </summary>
public class DifficultyMenu : MonoBehaviour 
{	
    public Font font; 
    private float widthHeightRatio; 
    public float originalFontSize = 16f;
    public float originalWidth = 896f;
	
	/// <summary>
	/// Sized from the screen when the component is created. For example, 1024x768 gives x 128, y
	/// 96, width 768 and height about 591.
	/// </summary>
	private Rect windowRect = new Rect(0.5f * Screen.width / 4f, Screen.height / 8, 3 * Screen.width / 4, Screen.height / 1.3f);
	private Rect DropDownRect;
	private Rect DropDownRect2;
	
	private Vector2 ListScrollPos; 
	private Vector2 ListScrollPos2; 
	private bool DropdownVisible;
	
	private int SelectedListItem; 
	private int SelectedListItem2; 
	
	private List<GuiListItem> MyListOfStuff; 
	private List<GuiListItem> MyListOfStuff2; 
	
	public class GuiListItem 
	{
		public bool Selected; 
        public string Name;
        
        public GuiListItem(bool mSelected, string mName)
		{
			this.Selected = mSelected;
			this.Name = mName;
		}
		
		 public GuiListItem( string mName)
		{
			this.Selected = false;
			this.Name=mName;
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
		this.DropDownRect = new Rect (0.5f * this.windowRect.width /10f, this.windowRect.height / 10f, 1.5f * this.windowRect.width/4f, this.windowRect.height/8f );
        this.DropDownRect2 = new Rect (5.5f * this.windowRect.width /10f, this.windowRect.height / 10f, 1.5f * this.windowRect.width/4f, this.windowRect.height/8f );
		// -1 means nothing is picked yet. The label then shows a prompt, and Start saves the
		// default.
		this.SelectedListItem = -1;
		this.MyListOfStuff = new List<GuiListItem>();
		this.SelectedListItem2 = -1;
		this.MyListOfStuff2 = new List<GuiListItem>();
        // Font scale against an 896-pixel-wide layout. For example, a 1792-pixel screen gives 2,
        // so buttons use size 32 and the title 48.
        this.widthHeightRatio = Screen.width / this.originalWidth;
		// Index order must match the Distance switch under the Start button: indexes 0 to 4 become
		// 16, 19, 22, 25 and 27.
		this.MyListOfStuff.Add(new GuiListItem("16 yd"));

		this.MyListOfStuff.Add(new GuiListItem("19 yd"));

		this.MyListOfStuff.Add(new GuiListItem("22 yd"));

		this.MyListOfStuff.Add(new GuiListItem("25 yd"));
		
		this.MyListOfStuff.Add(new GuiListItem("27 yd"));
		
        // Index order must match the TargetSize switch: indexes 0 to 3 become 1 to 4.
        this.MyListOfStuff2.Add(new GuiListItem("Small"));

		this.MyListOfStuff2.Add(new GuiListItem("Normal"));

		this.MyListOfStuff2.Add(new GuiListItem("Large"));

		this.MyListOfStuff2.Add(new GuiListItem("Huge"));

	}
	 
	void Update()
	{
		// In Unity, Escape also reports the Android back key.
		if (Input.GetKeyDown (KeyCode.Escape)) 
        {
			Application.LoadLevel("Main");
		}
	}
	
	void OnGUI()
	{
        GUIStyle windowGuiStyle = new GUIStyle(GUI.skin.window);
        windowGuiStyle.font = this.font;
        windowGuiStyle.fontSize = (int)(this.widthHeightRatio * this.originalFontSize * 1.5f);
        windowGuiStyle.normal.textColor = Color.red;
        windowGuiStyle.onNormal.background = null;
        windowGuiStyle.border.top = 5;
        windowGuiStyle.border.bottom = 5;
        windowGuiStyle.padding.top = 25;
		
		// The returned rect is stored back so the window keeps its state between frames.
		windowRect = GUI.Window (0, windowRect, DoMyWindow,"Practice",windowGuiStyle); 
	}
	
	void DoMyWindow(int windowID) 
	{
		
        GUIStyle buttonGuiStyle = new GUIStyle(GUI.skin.button);
        GUIStyle textFieldGuiStyle = new GUIStyle(GUI.skin.textField);

        buttonGuiStyle.font = this.font;
        buttonGuiStyle.fontSize = (int)(this.widthHeightRatio * this.originalFontSize);

        textFieldGuiStyle.font = this.font;
        textFieldGuiStyle.fontSize = (int)(this.widthHeightRatio * this.originalFontSize);
        textFieldGuiStyle.normal.textColor = Color.green;
        // This changes the shared skin, so it reaches the copy taken on the next call, not the
        // style already copied above.
        GUI.skin.textField.alignment = TextAnchor.MiddleCenter;

        GUIStyle commonButtonGuiStyle = new GUIStyle(buttonGuiStyle);
        commonButtonGuiStyle.normal.textColor = Color.green;

		//Place the Drop down list 
		GUILayout.BeginArea(new Rect(this.DropDownRect.xMin, this.DropDownRect.yMin + this.DropDownRect.height,  1.5f * this.windowRect.width/4f, 6.1f * this.windowRect.height / 15f), string.Empty, "box");
		this.ListScrollPos = GUILayout.BeginScrollView(this.ListScrollPos, false, false);
		GUILayout.BeginVertical();
		
		for (int i = 0; i < this.MyListOfStuff.Count; i++) 
		{
			if (GUILayout.Button(this.MyListOfStuff[i].Name, buttonGuiStyle, GUILayout.Height(this.windowRect.height / 15f)))
			{	
				StartCoroutine(playSound());
				//Manage the selected Member
				if (this.SelectedListItem != -1)
				{
					this.MyListOfStuff[this.SelectedListItem].disable();
				}
				// Only one item is Selected at a time. The old one is cleared first, which is
				// skipped while the index is still -1.
				this.SelectedListItem = i;
				this.MyListOfStuff[this.SelectedListItem].enable();
			} 
		}

		GUILayout.EndVertical();
		GUILayout.EndScrollView();
		GUILayout.EndArea();
		
		 //Place the Drop down list 
		GUILayout.BeginArea(new Rect(this.DropDownRect2.xMin, this.DropDownRect2.yMin + this.DropDownRect2.height,  1.5f * this.windowRect.width/4f, 6.1f * this.windowRect.height / 15f), string.Empty, "box");
		this.ListScrollPos2 = GUILayout.BeginScrollView(this.ListScrollPos2, false, false);
		GUILayout.BeginVertical();
		
		for (int i = 0; i < this.MyListOfStuff2.Count; i++) 
		{
			if (GUILayout.Button(this.MyListOfStuff2[i].Name, buttonGuiStyle, GUILayout.Height(this.windowRect.height / 15f)))
			{
				StartCoroutine(playSound());
				//Manage the selected Member
				if (this.SelectedListItem2 != -1)
				{
					this.MyListOfStuff2[this.SelectedListItem2].disable();
				}
				this.SelectedListItem2 = i;
				this.MyListOfStuff2[this.SelectedListItem2].enable();
			}
		}
		GUILayout.EndVertical();
		GUILayout.EndScrollView();
		GUILayout.EndArea();

		 //Place the selected distance label
		GUILayout.BeginArea(this.DropDownRect, string.Empty, "box");
		GUILayout.BeginHorizontal();
		string listLabel = (this.SelectedListItem == -1) ? "Select a Distance" : this.MyListOfStuff[this.SelectedListItem].Name;
		// Used as a label: the returned text is dropped, so typing changes nothing.
		GUILayout.TextField(listLabel, textFieldGuiStyle, GUILayout.Height(this.windowRect.height / 10f));
		GUILayout.EndHorizontal();
		
		GUILayout.EndArea();
        

		 //Place the selected target size label
		GUILayout.BeginArea(this.DropDownRect2, string.Empty, "box");
		GUILayout.BeginHorizontal();
		string listLabel2 = (this.SelectedListItem2 == -1) ? "Target Size" : this.MyListOfStuff2[this.SelectedListItem2].Name;
        GUILayout.TextField(listLabel2, textFieldGuiStyle, GUILayout.Height(this.windowRect.height / 10f));
		GUILayout.EndHorizontal();
		
		GUILayout.EndArea();

		if (GUI.Button(new Rect(this.windowRect.width * 0.125f, this.windowRect.height / 1.45f, 3f * this.windowRect.width / 4f, this.windowRect.height / 9f), "Start",commonButtonGuiStyle))
        {
			// Any index without a case, including -1, saves 16.
			switch (this.SelectedListItem){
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
			
			// With no size picked, 1 is saved.
			switch (this.SelectedListItem2){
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

			StartCoroutine(playSound("LoadingScreen"));
		}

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
			yield return new WaitForSeconds(audio.clip.length);
			if (level != null)
			{
				Application.LoadLevel(level);
			}
	}

}
