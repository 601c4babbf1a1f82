/*
 * Runs one shooting round: Start reads the mode, distance and target size from PlayerPrefs, shapes
 * the target prefab, lays out five firing stations and resets the Hits, Shots and Position
 * counters. The message handlers add to those counters in PlayerPrefs, and Update redraws the HUD
 * from them every frame. When Shots reaches 5, 10, 15 or 20 and OnReadyToMove has set its flag,
 * MoveToPosition walks the player to the next station, sending the Puller object OnPlayerMoving
 * and OnPlayerStill and showing a GUI window meanwhile. OnGameOver stores best scores, advances
 * the mission level when earned and loads the round-over scene.
 */
using UnityEngine;
using System.Collections;

public class GameController : MonoBehaviour
{
	#region Variables
	public GUIText LineText;
	public GUIText HitsText;
	public GUIText ShotsText;
	public GUIText PositionText;
	public Transform player;
	/// <summary>
	/// Lerp factor for MoveToPosition: each frame closes speed * deltaTime of the remaining gap,
	/// e.g. 0.1 * 0.02 s gives 0.2% per frame.
	/// </summary>
	public float speed = 0.1f;
	public float originalFontSize = 16;
	/// <summary>
	/// Font sizes are authored for a screen this many pixels wide; widthRatio scales them, so a
	/// 1792-pixel screen gives ratio 2 and a 32-point label.
	/// </summary>
	public float originalWidth = 896;
	private float widthRatio;
	/// <summary>
	/// Centred third of the screen: one third in from the left and top, one third as wide and tall.
	/// GUI.Window returns the rect each pass and it is stored back here.
	/// </summary>
	private Rect windowRect = new Rect(Screen.width /3, Screen.height/3, Screen.width /3, Screen.height/3);
	public Font font;
	public GameObject Puller;
	public Transform targetPrefab;
	/// <summary>
	/// The five stations for the current distance, filled in Start; the player starts at position5
	/// and works down to position1.
	/// </summary>
	private Vector3 position1;
	private Vector3 position2;
	private Vector3 position3;
	private Vector3 position4;
	private Vector3 position5;
	/// <summary>
	/// Scales for TargetSize settings 1 to 4, widest last.
	/// </summary>
	private Vector3 targetSize1;
	private Vector3 targetSize2;
	private Vector3 targetSize3;
	private Vector3 targetSize4;
	/// <summary>
	/// True only while MoveToPosition is lerping; OnGUI draws the moving window while it holds.
	/// </summary>
	private bool displayWindow;
	/// <summary>
	/// Keeps Update from starting another MoveToPosition while one is under way.
	/// </summary>
	private bool isPlayerMoving;
	/// <summary>
	/// Set by OnReadyToMove at a station-change shot count; MoveToPosition does nothing until it is
	/// true and clears it on arrival.
	/// </summary>
	private bool isReadyToMove;
	/// <summary>
	/// Mission pass mark; GameOver compares with &gt;, so with 20 a best of 21 or more advances the
	/// level.
	/// </summary>
	public int hitsTarget = 20;
	/// <summary>
	/// Yards to the stations; only 16, 19, 22, 25 and 27 have their own layout in Start.
	/// </summary>
	private int distance = 16;
		
#endregion

	void Start()
	{
		audio.Play();
		// Float division, since originalWidth is a float: a 1344-pixel screen gives 1.5.
		widthRatio = Screen.width / originalWidth;
		
		targetSize1 = new Vector3(1.2f, 0.2f, 1.2f);
		targetSize2 = new Vector3(1.5f, 0.2f, 1.5f);
		targetSize3 = new Vector3(2, 0.4f, 2);
		targetSize4 = new Vector3(2.5f, 0.4f, 2.5f);
		
		// Mode 1 lets the player pick distance and target size; any other mode takes its distance
		// from the stored mission level and uses size 2.
		if (PlayerPrefs.GetInt("GameMode", 1) == 1)
		{
			print("GameMode 1");
			distance = PlayerPrefs.GetInt("Distance", 16);
			// Size 1 and any unknown value share the smallest scale; sizes 3 and 4 get a lighter
			// mass, and size 4 less drag too.
			switch (PlayerPrefs.GetInt("TargetSize", 2))
				{
					case 1:	
						targetPrefab.localScale = targetSize1;
						targetPrefab.rigidbody.mass = 0.8f;
						targetPrefab.rigidbody.drag = 0.3f;
						break;
					case 2:
						targetPrefab.localScale = targetSize2;
						targetPrefab.rigidbody.mass = 0.8f;
						targetPrefab.rigidbody.drag = 0.3f;
						break;
					case 3:
						targetPrefab.localScale = targetSize3;
						targetPrefab.rigidbody.mass = 0.7f;
						targetPrefab.rigidbody.drag = 0.3f;
						break;
					case 4:
						targetPrefab.localScale = targetSize4;
						targetPrefab.rigidbody.mass = 0.7f;
						targetPrefab.rigidbody.drag = 0.2f;
						break;
					default:
						targetPrefab.localScale = targetSize1;
						targetPrefab.rigidbody.mass = 0.8f;
						targetPrefab.rigidbody.drag = 0.3f;
						break;
				}
		}
		else
		{
			
			// PlayerLevel holds the mission's distance in yards, the same values the layout switch
			// below expects.
			distance = PlayerPrefs.GetInt("PlayerLevel", 16);
			targetPrefab.localScale = targetSize2;
			targetPrefab.rigidbody.mass = 0.8f;
			targetPrefab.rigidbody.drag = 0.3f;
		}
		// Each layout is mirrored in x around the centre station position3 and sits farther back
		// in z as the distance grows; any value not listed uses the 16-yard layout.
		switch (distance)
		{
			case 16:
				position1 = new Vector3(4.0f, 9.5f, -15);
				position2 = new Vector3(2.3f, 9.5f, -15.5f);
				position3 = new Vector3(0f, 9.5f, -16);
				position4 = new Vector3(-2.3f, 9.5f, -15.5f);
				position5 = new Vector3(-4.0f, 9.5f, -15);
				break;
			case 19:
				position1 = new Vector3(5f, 9.5f, -17);
				position2 = new Vector3(2.65f, 9.5f, -18);
				position3 = new Vector3(0f, 9.5f, -18);
				position4 = new Vector3(-2.65f, 9.5f, -18);
				position5 = new Vector3(-5, 9.5f, -17);
				break;
			case 22:
				position1 = new Vector3(6.5f, 9.5f, -20);
				position2 = new Vector3(3.2f, 9.5f, -20.5f);
				position3 = new Vector3(0f, 9.5f, -21);
				position4 = new Vector3(-3.2f, 9.5f, -20.5f);
				position5 = new Vector3(-6.5f, 9.5f, -20);
				break;
			case 25:
				position1 = new Vector3(7.5f, 9.5f, -22);
				position2 = new Vector3(3.7f, 9.5f, -23);
				position3 = new Vector3(0f, 9.5f, -23);
				position4 = new Vector3(-3.7f, 9.5f, -23);
				position5 = new Vector3(-7.5f, 9.5f, -22);
				break;
			case 27:
				position1 = new Vector3(8.0f, 9.5f, -23.5f);
				position2 = new Vector3(4.0f, 9.5f, -25);
				position3 = new Vector3(0f, 9.5f, -25);
				position4 = new Vector3(-4.0f, 9.5f, -25);
				position5 = new Vector3(-8.0f, 9.5f, -23.5f);
				break;
			default:
				position1 = new Vector3(4.0f, 9.5f, -15);
				position2 = new Vector3(2.3f, 9.5f, -15.5f);
				position3 = new Vector3(0f, 9.5f, -16);
				position4 = new Vector3(-2.3f, 9.5f, -15.5f);
				position5 = new Vector3(-4.0f, 9.5f, -15);
				break;
		}
		
		// The counters are reset in PlayerPrefs at the start of every round because the handlers,
		// Update and the round-over scene all read them from there.
		player.position = position5;
		PlayerPrefs.SetInt("Hits", 0);
		PlayerPrefs.SetInt("Shots", 0);
		PlayerPrefs.SetInt("Position", 5);
		LineText.text = "Distance: " + distance + " yd";
		HitsText.text = "Hits: " + PlayerPrefs.GetInt("Hits", 0) + "/25";
		ShotsText.text = "Pulls: " + PlayerPrefs.GetInt("Shots", 0);
		PositionText.text = "Position: " + PlayerPrefs.GetInt("Position", 5);
		
	}
	
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape)) 
        {
            Application.LoadLevel("MainMenu");
        }
		// Rebuilt every frame from PlayerPrefs, so counts changed by the handlers show on the next
		// frame.
		HitsText.text = "Hits: " + PlayerPrefs.GetInt("Hits", 0) + "/25";
		ShotsText.text = "Pulls: " + PlayerPrefs.GetInt("Shots", 0);
		PositionText.text = "Position: " + PlayerPrefs.GetInt("Position", 5);
		// At 5, 10, 15 and 20 shots a coroutine is started each frame: without isReadyToMove it
		// ends at once, and once it moves it sets isPlayerMoving before its first yield, so later
		// frames skip this.
		if (!isPlayerMoving)
		{
			switch (PlayerPrefs.GetInt("Shots", 0))
			{
				case 5:
					StartCoroutine("MoveToPosition", 4);
					break;
				case 10:
					StartCoroutine("MoveToPosition", 3);
					break;
				case 15:
					StartCoroutine("MoveToPosition", 2);
					break;
				case 20:
					StartCoroutine("MoveToPosition", 1);
					break;
			}
		}
		
	}
	
	/// <summary>
	/// Adds one to the stored Hits count, read back by Update for the HUD and by GameOver for the
	/// scores.
	/// </summary>
	void OnTargetHit()
	{
		PlayerPrefs.SetInt("Hits", PlayerPrefs.GetInt("Hits", 0)+1);
	}
	
	void OnReadyToMove()
	{
		// Only the shot counts that trigger a station change arm the move; at any other count the
		// call has no effect.
		if (PlayerPrefs.GetInt("Shots", 0)==5 || PlayerPrefs.GetInt("Shots", 0)==10 || PlayerPrefs.GetInt("Shots", 0)==15 || PlayerPrefs.GetInt("Shots", 0)==20)
		{
			isReadyToMove = true;
		}
	}
	
	void OnShot()
	{
		// Each pull raises Shots, which drives both the HUD and the station changes in Update.
		PlayerPrefs.SetInt("Shots", PlayerPrefs.GetInt("Shots", 0)+1);
	}
	
	/// <summary>
	/// Moves the player to station 1 to 4, the only values Update passes. After a one-second pause
	/// it tells the Puller the player is moving, lerps until within 0.05 units, clears the flags,
	/// waits half a second, tells the Puller the player is still, then stores the new Position.
	/// </summary>
	IEnumerator MoveToPosition(int position)
	{
		if (isReadyToMove)
		{
			isPlayerMoving = true;
			yield return new WaitForSeconds(1); 
			Puller.SendMessage("OnPlayerMoving", null, SendMessageOptions.DontRequireReceiver);
			switch (position)
			{
				case 1:
					while (Vector3.Distance(player.position, position1) > 0.05f)
					{
						displayWindow = true;
						// Lerp closes a fixed share of the remaining gap each frame, so the
						// approach slows near the end and the 0.05 threshold ends the loop. From
						// position5 to position4 at 16 yards the gap starts near 1.77 units.
						player.position = Vector3.Lerp(player.position, position1, speed * Time.deltaTime);
						yield return null;
					}
					displayWindow = false;
					isReadyToMove = false;
					// Cleared before the half-second wait while Shots still equals the trigger
					// count, so Update restarts this coroutine, which exits at once because
					// isReadyToMove is already false.
					isPlayerMoving = false;
					yield return new WaitForSeconds(0.5f); 
					Puller.SendMessage("OnPlayerStill", null, SendMessageOptions.DontRequireReceiver);
					PlayerPrefs.SetInt("Position", 1);
					break;
				case 2:
					while (Vector3.Distance(player.position, position2) > 0.05f)
					{
						displayWindow = true;
						player.position = Vector3.Lerp(player.position, position2, speed * Time.deltaTime);
						yield return null;
					}
					displayWindow = false;
					isReadyToMove = false;
					isPlayerMoving = false;
					yield return new WaitForSeconds(0.5f); 
					Puller.SendMessage("OnPlayerStill", null, SendMessageOptions.DontRequireReceiver);
					PlayerPrefs.SetInt("Position", 2);
					break;
				case 3:
					while (Vector3.Distance(player.position, position3) > 0.05f)
					{
						displayWindow = true;
						player.position = Vector3.Lerp(player.position, position3, speed * Time.deltaTime);
						yield return null;
					}
					displayWindow = false;
					isReadyToMove = false;
					isPlayerMoving = false;
					yield return new WaitForSeconds(0.5f); 
					Puller.SendMessage("OnPlayerStill", null, SendMessageOptions.DontRequireReceiver);
					PlayerPrefs.SetInt("Position", 3);
					break;
				case 4:
					while (Vector3.Distance(player.position, position4) > 0.05f)
					{
						displayWindow = true;
						player.position = Vector3.Lerp(player.position, position4, speed * Time.deltaTime);
						yield return null;
					}
					displayWindow = false;
					isReadyToMove = false;
					isPlayerMoving = false;
					yield return new WaitForSeconds(0.5f); 
					Puller.SendMessage("OnPlayerStill", null, SendMessageOptions.DontRequireReceiver);
					PlayerPrefs.SetInt("Position", 4);
					break;
			}
		}
			
	}
	
	public void OnGUI()
	{
		if (displayWindow)
		{
			// Window id 0; DisplayWindow draws its contents and the returned rect is stored back
			// into windowRect.
			windowRect = GUI.Window(0, windowRect,  DisplayWindow, string.Empty);
		}
	}
	
	public void DisplayWindow(int windowID) 
	{
		// A copy of the skin's label style takes the font and size changes without touching the
		// shared skin; the alignment line below does change the shared skin.
		GUIStyle LabelStyle = new GUIStyle(GUI.skin.label);
		
		LabelStyle.font = font;
		// E.g. widthRatio 1.5 and size 16 give a 24-point label; the cast drops any fraction.
		LabelStyle.fontSize = (int)(widthRatio * originalFontSize);
		LabelStyle.normal.textColor = Color.green;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		
		// The message follows the shot count, matching the station Update chose for that count;
		// the label starts a sixth of the way in and is two thirds as wide and tall.
		switch (PlayerPrefs.GetInt("Shots", 0))
		{
			case 5:
				GUI.Label(new Rect(windowRect.width /6, windowRect.height /6, windowRect.width /1.5f, windowRect.height /1.5f), "Moving To Position: 4", LabelStyle);
				break;
			case 10:
				GUI.Label(new Rect(windowRect.width /6, windowRect.height /6, windowRect.width /1.5f, windowRect.height /1.5f), "Moving To Position: 3", LabelStyle);
				break;
			case 15:
				GUI.Label(new Rect(windowRect.width /6, windowRect.height /6, windowRect.width /1.5f, windowRect.height /1.5f), "Moving To Position: 2", LabelStyle);
				break;
			case 20:
				GUI.Label(new Rect(windowRect.width /6, windowRect.height /6, windowRect.width /1.5f, windowRect.height /1.5f), "Moving To Position: 1", LabelStyle);
				break;
		}
	}
	
	void OnGameOver()
	{
		// Runs as a coroutine so the scene change can wait half a second.
		StartCoroutine(GameOver());
	}
	
	IEnumerator GameOver()
	{
		// Practice mode keeps one best per distance under HighScore plus the yards, with any other
		// distance scored as 16; a best is only replaced by a strictly higher count.
		if (PlayerPrefs.GetInt("GameMode", 1)==1)
		{
			switch (PlayerPrefs.GetInt("Distance", 16))
			{
				case 16:
					if (PlayerPrefs.GetInt("Hits", 0) > PlayerPrefs.GetInt("HighScore16", 0))
					{
						PlayerPrefs.SetInt("HighScore16", PlayerPrefs.GetInt("Hits", 0));
					}
					break;
				case 19:
					if (PlayerPrefs.GetInt("Hits", 0) > PlayerPrefs.GetInt("HighScore19", 0))
					{
						PlayerPrefs.SetInt("HighScore19", PlayerPrefs.GetInt("Hits", 0));
					}
					break;
				case 22:
					if (PlayerPrefs.GetInt("Hits", 0) > PlayerPrefs.GetInt("HighScore22", 0))
					{
						PlayerPrefs.SetInt("HighScore22", PlayerPrefs.GetInt("Hits", 0));
					}
					break;
				case 25:
					if (PlayerPrefs.GetInt("Hits", 0) > PlayerPrefs.GetInt("HighScore25", 0))
					{
						PlayerPrefs.SetInt("HighScore25", PlayerPrefs.GetInt("Hits", 0));
					}
					break;
				case 27:
					if (PlayerPrefs.GetInt("Hits", 0) > PlayerPrefs.GetInt("HighScore27", 0))
					{
						PlayerPrefs.SetInt("HighScore27", PlayerPrefs.GetInt("Hits", 0));
					}
					break;
				default:
					if (PlayerPrefs.GetInt("Hits", 0) > PlayerPrefs.GetInt("HighScore16", 0))
					{
						PlayerPrefs.SetInt("HighScore16", PlayerPrefs.GetInt("Hits", 0));
					}
					break;
				}
		}
		else
		{
			PlayerPrefs.SetInt("NewLevel", 0);
			// Mission mode keeps a best under HighScoreMission plus the yards. Only a new best can
			// pass, and it passes above hitsTarget: 21 hits at 16 yards after a best of 18 stores
			// 21, sets PlayerLevel 19 and NewLevel 1, while 20 hits stores 20 and leaves the
			// level.
			switch (PlayerPrefs.GetInt("PlayerLevel", 16))
			{
				case 16:
					if (PlayerPrefs.GetInt("Hits", 0) > PlayerPrefs.GetInt("HighScoreMission16", 0))
					{
						PlayerPrefs.SetInt("HighScoreMission16", PlayerPrefs.GetInt("Hits", 0));
						
						if (PlayerPrefs.GetInt("HighScoreMission16", 0) > hitsTarget)
						{
							PlayerPrefs.SetInt("PlayerLevel", 19);
							// NewLevel tells the round-over screen which message to show. It is
							// cleared above, so a score that is not a new best shows try-again.
							PlayerPrefs.SetInt("NewLevel", 1);
						}
						else
						{
							PlayerPrefs.SetInt("NewLevel", 0);
						}
					}
					break;
				case 19:
					if (PlayerPrefs.GetInt("Hits", 0) > PlayerPrefs.GetInt("HighScoreMission19", 0))
					{
						PlayerPrefs.SetInt("HighScoreMission19", PlayerPrefs.GetInt("Hits", 0));
						
						if (PlayerPrefs.GetInt("HighScoreMission19", 0) > hitsTarget)
						{
							PlayerPrefs.SetInt("PlayerLevel", 22);
							PlayerPrefs.SetInt("NewLevel", 1);
						}
						else
						{
							PlayerPrefs.SetInt("NewLevel", 0);
						}
					}
					break;
				case 22:
					if (PlayerPrefs.GetInt("Hits", 0) > PlayerPrefs.GetInt("HighScoreMission22", 0))
					{
						PlayerPrefs.SetInt("HighScoreMission22", PlayerPrefs.GetInt("Hits", 0));
						if (PlayerPrefs.GetInt("HighScoreMission22", 0) > hitsTarget)
						{
							PlayerPrefs.SetInt("PlayerLevel", 25);
							PlayerPrefs.SetInt("NewLevel", 1);
						}
						else
						{
							PlayerPrefs.SetInt("NewLevel", 0);
						}
					}
					break;
				case 25:
					if (PlayerPrefs.GetInt("Hits", 0) > PlayerPrefs.GetInt("HighScoreMission25", 0))
					{
						PlayerPrefs.SetInt("HighScoreMission25", PlayerPrefs.GetInt("Hits", 0));
						if (PlayerPrefs.GetInt("HighScoreMission25", 0) > hitsTarget)
						{
							PlayerPrefs.SetInt("PlayerLevel", 27);
							PlayerPrefs.SetInt("NewLevel", 1);
						}
						else
						{
							PlayerPrefs.SetInt("NewLevel", 0);
						}
					}
					break;
				case 27:
					if (PlayerPrefs.GetInt("Hits", 0) > PlayerPrefs.GetInt("HighScoreMission27", 0))
					{
						PlayerPrefs.SetInt("HighScoreMission27", PlayerPrefs.GetInt("Hits", 0));
						if (PlayerPrefs.GetInt("HighScoreMission27", 0) > hitsTarget)
						{
							// Passing the last distance sets level 100, which the round-over
							// screen shows as all missions complete.
							PlayerPrefs.SetInt("PlayerLevel", 100);
							PlayerPrefs.SetInt("NewLevel", 1);
						}
						else
						{
							PlayerPrefs.SetInt("NewLevel", 0);
						}
					}
					break;
				// 17, 18 and any other level, 100 included, are scored under the 16-yard key, and
				// passing sets the level to 19.
				case 17:
				case 18:
				default:
					if (PlayerPrefs.GetInt("Hits", 0) > PlayerPrefs.GetInt("HighScoreMission16", 0))
					{
						PlayerPrefs.SetInt("HighScoreMission16", PlayerPrefs.GetInt("Hits", 0));
						
						if (PlayerPrefs.GetInt("HighScoreMission16", 0) > hitsTarget)
						{
							PlayerPrefs.SetInt("PlayerLevel", 19);
							PlayerPrefs.SetInt("NewLevel", 1);
						}
						else
						{
							PlayerPrefs.SetInt("NewLevel", 0);
						}
					}
					break;
			}
			
		}
		
		// All prefs are written before this wait, so the round-over scene reads the final values.
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("GameOver");
	}
}
