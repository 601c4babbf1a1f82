/*
 * Registers a builder for each scene this part of the game has in Engine.Scenes; Engine.Frame runs
 * that builder after clearing the old scene. Each script sits on its own GameObject beside an
 * AudioSource with a blank clip, and its fields are filled the way a scene file would fill them. A
 * script's Start runs only on the next frame. Round also stores its GUITexts and button in static
 * fields so the host and the tests can read them.
 */
using UnityEngine;

/// <summary>
/// The host's part: the scenes that these scripts live in, built as their scene files would hold
/// them. Art and sound are blank placeholders.
/// </summary>
public static class Scenes
{
	/// <summary>The Round scene's GUITexts and Pull/Fire button, for the host to show.</summary>
	public static GUIText[] Texts = new GUIText[0];
	/// <summary>
	/// This field outlives its scene. Once Round is unloaded, the component is marked destroyed and
	/// tests false, so the host stops printing it.
	/// </summary>
	public static GUITexture Button;

	public static void Register()
	{
		Engine.Scenes["DifficultyMenu"] = () => Behaviour<DifficultyMenu>("DifficultyMenu");
		Engine.Scenes["Help"] = () => Behaviour<HelpScript>("Help");
		Engine.Scenes["GameOver"] = RoundOver;
		Engine.Scenes["Round"] = Round;
	}

	static AudioClip Clip()
	{
		return new AudioClip { name = "blank", length = 0.2f };
	}

	/// <summary>
	/// The AudioSource is added before the script so that the script's audio property finds it.
	/// </summary>
	static T Behaviour<T>(string name) where T : MonoBehaviour, new()
	{
		GameObject holder = new GameObject(name);
		holder.AddComponent<AudioSource>().clip = Clip();
		return holder.AddComponent<T>();
	}

	static GUIText Text(string name)
	{
		return new GameObject(name).AddComponent<GUIText>();
	}

	static void RoundOver()
	{
		GameOver screen = Behaviour<GameOver>("GameOver");
		screen.gameOverClip = Clip();
		screen.btnClickClip = Clip();
	}

	static void Round()
	{
		GameObject target = new GameObject("Target");
		target.AddComponent<Rigidbody>();
		GameObject button = new GameObject("PullFire");
		Button = button.AddComponent<GUITexture>();
		// The button is a 112 px square starting at (768, 16). A touch at 820, 70 falls inside it,
		// and one at 100, 100 does not.
		Button.pixelInset = new Rect(768, 16, 112, 112);
		new GameObject("Gun05Start(Clone)");

		Fire puller = Behaviour<Fire>("Puller");
		puller.Projectile = target;
		puller.BtnPullFire = button;
		puller.btnPull = new Texture { name = "pull" };
		puller.btnFire = new Texture { name = "fire" };
		puller.pullClip = Clip();
		puller.fireClip = Clip();

		GameController hud = Behaviour<GameController>("HUD");
		hud.player = new GameObject("Player").transform;
		hud.targetPrefab = target.transform;
		hud.Puller = puller.gameObject;
		// Each assignment sets the HUD's field and also yields the text into the array. The host
		// prints the texts in this order.
		Texts = new GUIText[] { hud.LineText = Text("LineText"), hud.HitsText = Text("HitsText"), hud.ShotsText = Text("ShotsText"), hud.PositionText = Text("PositionText") };
	}
}
