/*
 * Draws the round-over window from values the game scene left in PlayerPrefs. OnGUI builds a
 * scaled window style and hands the contents to DoMyWindow, which shows practice results or the
 * mission outcome flagged by NewLevel, then offers New Round and Main Menu buttons. Each button
 * starts playSound, which plays the click and loads the chosen scene once the clip's length has
 * passed.
 */
using UnityEngine;
using System.Collections;

public class GameOver : MonoBehaviour
{
	public float originalFontSize = 16;
	public float originalWidth = 896;
	private float widthRatio;
	public Font font;
	/// <summary>
	/// Centred: a quarter of the width in and half as wide, a sixth of the height down and two
	/// thirds tall, leaving a sixth below.
	/// </summary>
	private Rect windowRect = new Rect(Screen.width/4 , Screen.height/6, Screen.width/2, Screen.height/1.5f);
	
	public AudioClip gameOverClip;
	public AudioClip btnClickClip;

    void Start()
	{
		audio.PlayOneShot(gameOverClip);
		// Scales fonts against originalWidth; a 448-pixel screen gives 0.5 and an 8-point body
		// text.
		widthRatio = Screen.width / originalWidth;
		
	}
	
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape)) 
        {
            Application.LoadLevel("MainMenu");
        }
	}
	
	private void OnGUI()
	{
		GUIStyle WindowStyle = new GUIStyle(GUI.skin.window);
		WindowStyle.font = font;
		// The title is one and a half times the body size.
		WindowStyle.fontSize = (int)(widthRatio * originalFontSize * 1.5f);
		WindowStyle.normal.textColor = Color.red;
		WindowStyle.onNormal.background = null;
		WindowStyle.border.top = 5;
		WindowStyle.border.bottom = 5;		
		WindowStyle.padding.top = 25;
		windowRect = GUI.Window(0, windowRect, DoMyWindow, "Round Over", WindowStyle);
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
		LabelStyle.fontSize = (int)(widthRatio * originalFontSize);
		LabelStyle.padding.top = (int)(widthRatio * 12);
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		
		// The results box starts a tenth of the width in and is five sixths wide, an eighth of the
		// height down and half the height tall.
		GUILayout.BeginArea(new Rect(windowRect.width /10, windowRect.height /8, windowRect.width /1.2f, windowRect.height /2), string.Empty, "box");
		GUILayout.BeginVertical();
		
		if (PlayerPrefs.GetInt("GameMode", 1)==1)
		{
			GUILayout.Label("Distance:  " + PlayerPrefs.GetInt("Distance", 16).ToString(), LabelStyle);
			GUILayout.Label("Hits:  " + PlayerPrefs.GetInt("Hits", 0).ToString(), LabelStyle);
			// The key is built from the stored distance, giving the same HighScore16 to
			// HighScore27 names the game scene writes.
			GUILayout.Label("High Score:  " + PlayerPrefs.GetInt("HighScore" + PlayerPrefs.GetInt("Distance", 16).ToString(), 0).ToString(), LabelStyle);
			
		}
		else
		{
			if (PlayerPrefs.GetInt("NewLevel", 0) == 1)
			{
				// PlayerLevel has already been advanced when NewLevel is 1, so the completed
				// mission's new best is this round's hits.
				if (PlayerPrefs.GetInt("PlayerLevel", 16) == 100)
				{
					GUILayout.Label("Congatulations, you have completed all of your mission.", LabelStyle);
					GUILayout.Label("You are now a Master Trap Shooter.", LabelStyle);
				}
				else
				{
					GUILayout.Label("Congatulations, you are now ready for the next challenge.", LabelStyle);
					GUILayout.Label("High Score:", LabelStyle);
					GUILayout.Label(PlayerPrefs.GetInt("Hits", 0).ToString(), LabelStyle);
				}
			}
			else
			{
				GUILayout.Label("Sorry, you have not completed this mission.", LabelStyle);
				// PlayerLevel is not advanced on this path, so the key names the mission just
				// played.
				GUILayout.Label("Hits: " + PlayerPrefs.GetInt("Hits", 0).ToString() + "    High Score: " + PlayerPrefs.GetInt("HighScoreMission" + PlayerPrefs.GetInt("PlayerLevel", 16).ToString(), 0).ToString(), LabelStyle);
				GUILayout.Label("Please Try Again.", LabelStyle);
			}
		}
		GUILayout.EndVertical();
		GUILayout.EndArea();
		
		// Buttons sit below the box: in a 400-pixel-tall window the box ends at 250 and this
		// button starts near 268; its height is a tenth of the window width, and the next button
		// sits 1.2 heights lower.
		if (GUI.Button(new Rect(windowRect.width /10, windowRect.height /8 + 1.2f * windowRect.height /2.2f, windowRect.width /1.2f, windowRect.width / 10 ), "New Round", ButtonStyle))
		{
			// The scene loads once the click sound has played.
			if (PlayerPrefs.GetInt("GameMode", 1)==1)
			{
				StartCoroutine(playSound("DifficultyMenu"));
			}
			else
			{
				StartCoroutine(playSound("MissionMenu"));
			}
		}
		if (GUI.Button(new Rect(windowRect.width /10, windowRect.height /8 + 1.2f * windowRect.height /2.2f + 1.2f * windowRect.width / 10, windowRect.width /1.2f, windowRect.width / 10 ), "Main Menu", ButtonStyle))
		{
			StartCoroutine(playSound("MainMenu"));
		}
	}
	
	IEnumerator playSound(string level)
	{
		audio.PlayOneShot(btnClickClip);
		// Loading sooner would cut the click off, since this object goes away with the scene.
		yield return new WaitForSeconds(btnClickClip.length);
		Application.LoadLevel(level);
	}	
	
}
