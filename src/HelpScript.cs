/*
 * Shows a scrollable help window with fixed instruction text and a button back to the main menu.
 * OnGUI builds a scaled window style each pass and DoMyWindow fills it; the button starts
 * playSound, which plays this object's AudioSource clip and loads the menu after its length.
 * Escape loads the scene named Main at once.
 */
using UnityEngine;
using System.Collections;

public class HelpScript : MonoBehaviour
{
	public float originalFontSize = 16;
	public float originalWidth = 896;
	private float widthRatio;
	/// <summary>
	/// Centred: an eighth of the width in and three quarters wide, a sixth of the height down and
	/// two thirds tall.
	/// </summary>
	private Rect windowRect = new Rect(Screen.width * 0.125f , Screen.height/6, (3 * Screen.width) / 4, Screen.height/1.5f);
	public Font font;
	/// <summary>
	/// Scroll offset kept between passes; BeginScrollView returns the new offset, and without
	/// storing it back the view would snap back each frame.
	/// </summary>
	private Vector2 ListScrollPos;

    void Start()
	{
		widthRatio = Screen.width / originalWidth;
	}
	
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape)) 
        {
            Application.LoadLevel("Main");
        }
	}
	
	private void OnGUI()
	{
		GUIStyle WindowStyle = new GUIStyle(GUI.skin.window);
		WindowStyle.font = font;
		WindowStyle.fontSize = (int)(widthRatio * originalFontSize * 1.5f);
		WindowStyle.normal.textColor = Color.red;
		WindowStyle.onNormal.background = null;
		WindowStyle.border.top = 5;
		WindowStyle.border.bottom = 5;		
		WindowStyle.padding.top = 25;
		windowRect = GUI.Window(0, windowRect, DoMyWindow, "Help", WindowStyle);
	}
	
	private void DoMyWindow(int windowID)
	{
		GUIStyle ButtonStyle = new GUIStyle(GUI.skin.button);
		
		ButtonStyle.font = font;
		ButtonStyle.fontSize = (int)(widthRatio * originalFontSize);
		ButtonStyle.normal.textColor = Color.green;
		GUI.skin.button.alignment = TextAnchor.MiddleCenter;
		
		GUIStyle LabelStyle = new GUIStyle(GUI.skin.label);
		
		LabelStyle.font = font;
		// Help text is 80% of the body size: at widthRatio 1 the 16-point base gives 12.8, cut to
		// 12.
		LabelStyle.fontSize = (int)(widthRatio * originalFontSize * 0.8f);
		LabelStyle.padding.top = (int)(widthRatio * 12);
		GUI.skin.label.alignment = TextAnchor.UpperLeft;
		
		GUILayout.BeginArea(new Rect(windowRect.width /10, windowRect.height /10, windowRect.width /1.2f, windowRect.height /1.5f), string.Empty, "box");
		// false, true keeps the vertical bar always shown and the horizontal one only when needed.
		ListScrollPos = GUILayout.BeginScrollView(ListScrollPos, false, true);
		
		GUILayout.BeginVertical();
		GUILayout.Label("1- Use the Joystick to move the shotgun.", LabelStyle);
		GUILayout.Label("2- Use the Pull/Fire button to pull a clay target and shoot it.", LabelStyle);
		GUILayout.Label("3- You have 25 shots in each round, with 5 shots in each one of the five positions.", LabelStyle);
		GUILayout.Label("4- There are 5 missions, in each mission you are placed farther from the house and you need to hit 20 targets or more to move to the next mission.", LabelStyle);
		GUILayout.Label("5- Use the Practice mode to develop your skills before starting a mission.", LabelStyle);
		GUILayout.EndVertical();
		
		GUILayout.EndScrollView();
		GUILayout.EndArea();
		
		// The box ends a tenth plus two thirds of the window height down; the 1.1 factor leaves a
		// gap of a fifteenth of the height before the button.
		if (GUI.Button(new Rect(windowRect.width /10, windowRect.height /10 + 1.1f * windowRect.height /1.5f, windowRect.width /1.2f, windowRect.width / 15 ), "Main Menu", ButtonStyle))
		{
			StartCoroutine(playSound());
		}
	}
	
	IEnumerator playSound()
	{
		audio.Play();
		// Waits for the length of whatever clip the AudioSource holds before loading.
		yield return new WaitForSeconds(audio.clip.length);
		Application.LoadLevel("MainMenu");
	}
}
