using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The jobs, played through the example's commands, scene table and the engine stand-in's frames.
/// </summary>
public class JobTests
{
	static JobTests()
	{
		Scenes.Register();
	}

	/// <summary>
	/// Runs each command's frames in turn, printing nothing.
	/// </summary>
	static void Play(params string[] commands)
	{
		foreach (string command in commands)
		{
			Program.Run(command);
		}
	}

	static string Button
	{
		// A missing or destroyed texture reads as "off".
		get { return Scenes.Button.texture ? Scenes.Button.texture.name : "off"; }
	}

	static Vector3 Player
	{
		// This throws when the current scene has no Player object.
		get { return GameObject.Find("Player").transform.position; }
	}

	/// <summary>Ends a round with that many hits, as Fire does after the 25th pull.</summary>
	static void EndRound(int hits)
	{
		Play("load Round", "pref Hits " + hits, "send HUD OnGameOver", "wait 1");
	}

	/// <summary>
	/// Added to the gun object, so that SendMessage("OnFire") calls on it are counted.
	/// </summary>
	class GunProbe : MonoBehaviour
	{
		public int fired;

		void OnFire()
		{
			fired++;
		}
	}

	[Fact]
	public void PracticeMenuSavesThePicksAndStarts()
	{
		// Plain lines, not the bracketed buttons, name the current picks, so picking 22 yd removes
		// the plain "19 yd" line.
		Play("load DifficultyMenu", "click 19 yd", "click 22 yd", "click Large");
		Assert.Contains("22 yd", Engine.Lines);
		Assert.DoesNotContain("19 yd", Engine.Lines);
		Assert.Contains("Large", Engine.Lines);
		Play("click Start", "wait 0.3");
		Assert.Equal("LoadingScreen", Application.loadedLevelName);
		Assert.Equal(22, PlayerPrefs.GetInt("Distance", 0));
		Assert.Equal(3, PlayerPrefs.GetInt("TargetSize", 0));

		// A fresh menu saves 16 and 1 when nothing is picked, even though 22 and 3 are still
		// saved.
		Play("load DifficultyMenu", "click Start", "wait 0.3");
		Assert.Equal(16, PlayerPrefs.GetInt("Distance", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("TargetSize", 0));
	}

	[Fact]
	public void HelpShowsTheFiveRules()
	{
		Play("load Help");
		for (int rule = 1; rule <= 5; rule++)
		{
			Assert.Contains(Engine.Lines, line => line.StartsWith(rule + "- "));
		}
	}

	[Theory]
	[InlineData("DifficultyMenu", "click Main Menu", "MainMenu")]
	[InlineData("DifficultyMenu", "key Escape", "Main")]
	[InlineData("Help", "click Main Menu", "MainMenu")]
	[InlineData("Help", "key Escape", "Main")]
	[InlineData("GameOver", "click Main Menu", "MainMenu")]
	[InlineData("GameOver", "key Escape", "MainMenu")]
	[InlineData("Round", "key Escape", "MainMenu")]
	public void MainMenuAndEscapeLeaveEachScreen(string scene, string command, string next)
	{
		// The wait of 0.3 s gives time for a load that is carried out after a delay. A name
		// missing from the scene table still becomes loadedLevelName, but with an empty scene.
		Play("load " + scene, command, "wait 0.3");
		Assert.Equal(next, Application.loadedLevelName);
	}

	[Fact]
	public void PullLaunchesATargetAndFireReachesTheGun()
	{
		// The touch at 100, 100 misses the button, so no target is launched.
		Play("pref GameMode 1", "load Round", "wait 2", "touch 100 100", "wait 1.1");
		Assert.Null(GameObject.Find("Target(Clone)"));

		Play("touch 820 70", "wait 1.1");
		Rigidbody clone = GameObject.Find("Target(Clone)").rigidbody;
		float mass = GameObject.Find("Target").rigidbody.mass;
		// An impulse adds force / mass to the velocity. So the launch force is 25 up and 25
		// forward, with a sideways part within ±15.
		Assert.Equal(25 / mass, clone.velocity.y, 3);
		Assert.Equal(25 / mass, clone.velocity.z, 3);
		Assert.InRange(clone.velocity.x, -15 / mass, 15 / mass);
		Assert.Equal(1, PlayerPrefs.GetInt("Shots", 0));
		Assert.Equal("fire", Button);

		GunProbe gun = GameObject.Find("Gun05Start(Clone)").AddComponent<GunProbe>();
		Play("touch 100 100");
		Assert.Equal(0, gun.fired);
		Play("touch 820 70");
		Assert.Equal(1, gun.fired);

		// By then the clone's destroy time has passed, and the button is back to pull.
		Play("wait 5");
		Assert.Null(GameObject.Find("Target(Clone)"));
		Assert.Equal("pull", Button);
	}

	[Fact]
	public void RoundIsSetUpFromThePicksOrTheMissionLevel()
	{
		// GameMode 1 takes the size and distance from the picks. For example, Distance 25 with
		// TargetSize 4 gives scale (2.5, 0.4, 2.5), mass 0.7 and the player at (-7.5, 9.5, -22).
		// GameMode 2 takes them from PlayerLevel instead.
		Play("pref GameMode 1", "pref Distance 25", "pref TargetSize 4", "pref Hits 9", "load Round");
		Transform target = GameObject.Find("Target").transform;
		Assert.Equal(new Vector3(2.5f, 0.4f, 2.5f), target.localScale);
		Assert.Equal(0.7f, target.rigidbody.mass);
		Assert.Equal(0.2f, target.rigidbody.drag);
		Assert.Equal(new Vector3(-7.5f, 9.5f, -22), Player);
		Assert.Equal(new[] { "Distance: 25 yd", "Hits: 0/25", "Pulls: 0", "Position: 5" }, Scenes.Texts.Select(text => text.text));

		Play("pref GameMode 2", "pref PlayerLevel 19", "load Round");
		target = GameObject.Find("Target").transform;
		Assert.Equal(new Vector3(1.5f, 0.2f, 1.5f), target.localScale);
		Assert.Equal(0.8f, target.rigidbody.mass);
		Assert.Equal(new Vector3(-5, 9.5f, -17), Player);
	}

	[Fact]
	public void FivePullsMoveThePlayerOnceReady()
	{
		Play("pref GameMode 1", "pref Distance 16", "load Round");
		for (int pull = 0; pull < 5; pull++)
		{
			Play("send HUD OnShot");
		}
		Play("wait 2");
		// Five pulls move the player to (-4, 9.5, -15) with Distance 16.
		Assert.Equal(new Vector3(-4, 9.5f, -15), Player);

		Play("send HUD OnReadyToMove", "wait 1.5");
		Assert.Contains("Moving To Position: 4", Engine.Lines);
		Assert.Equal("off", Button);

		Play("wait 60");
		// The player closes in on the new spot over time, so the check allows 0.05 of distance.
		// The empty screen lines show that the moving message has gone.
		Assert.InRange(Vector3.Distance(Player, new Vector3(-2.3f, 9.5f, -15.5f)), 0, 0.05f);
		Assert.Empty(Engine.Lines);
		Assert.Equal(4, PlayerPrefs.GetInt("Position", 0));
		Assert.Equal("pull", Button);
	}

	[Fact]
	public void TwentyFivePullsEndTheRoundWithANewHighScore()
	{
		Play("pref GameMode 1", "pref Distance 19", "pref HighScore19 3", "load Round", "wait 2");
		for (int pull = 0; pull < 25; pull++)
		{
			// Waits up to 60 s for each pull to become available, so the test stops rather than
			// hanging if it never does.
			for (int second = 0; second < 60 && Button != "pull"; second++)
			{
				Play("wait 1");
			}
			Play("touch 820 70", "wait 1.1", "send HUD OnTargetHit");
		}
		Play("wait 7");
		Assert.Equal("GameOver", Application.loadedLevelName);
		// 25 hits beat the stored 3.
		Assert.Equal(25, PlayerPrefs.GetInt("HighScore19", 0));
	}

	[Fact]
	public void RoundOverShowsThePracticeScoreAndKeepsTheBest()
	{
		Play("pref GameMode 1", "pref Distance 22", "pref HighScore22 12");
		EndRound(7);
		// 7 hits leave the stored best of 12 in place.
		Assert.Equal(new[] { "Round Over", "Distance:  22", "Hits:  7", "High Score:  12", "[New Round]", "[Main Menu]" }, Engine.Lines);
		Play("click New Round", "wait 0.3");
		Assert.Equal("DifficultyMenu", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(16, 21, 19, 1, "Congatulations, you are now ready for the next challenge.|High Score:|21")]
	[InlineData(16, 20, 16, 0, "Sorry, you have not completed this mission.|Hits: 20    High Score: 20|Please Try Again.")]
	[InlineData(27, 21, 100, 1, "Congatulations, you have completed all of your mission.|You are now a Master Trap Shooter.")]
	[InlineData(19, 0, 19, 0, "Sorry, you have not completed this mission.|Hits: 0    High Score: 0|Please Try Again.")]
	public void MissionUnlocksTheNextLevelAboveTheTarget(int level, int hits, int nextLevel, int newLevel, string message)
	{
		// NewLevel starts at 9, so each case shows it was written as 1 on a pass and 0 on a fail.
		// For example, level 16 with 21 hits moves to 19, while 20 hits leaves 16.
		Play("pref GameMode 2", "pref PlayerLevel " + level, "pref HighScoreMission" + level + " 0", "pref NewLevel 9");
		EndRound(hits);
		Assert.Equal(nextLevel, PlayerPrefs.GetInt("PlayerLevel", 0));
		Assert.Equal(newLevel, PlayerPrefs.GetInt("NewLevel", 0));
		Assert.Equal(("Round Over|" + message + "|[New Round]|[Main Menu]").Split('|'), Engine.Lines);
		Play("click New Round", "wait 0.3");
		Assert.Equal("MissionMenu", Application.loadedLevelName);
	}
}
