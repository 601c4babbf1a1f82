using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part: reads commands from standard input, one a line, turns them into frames of
/// 1/30 s, touches, keys and clicks, and prints what the screen shows.
/// </summary>
public static class Program
{
	const float FrameLength = 1f / 30f;

	public static void Main()
	{
		Scenes.Register();
		string scene = null;
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0)
			{
				continue;
			}
			Console.WriteLine("> " + line.Trim());
			Run(line);
			if (Application.loadedLevelName != scene)
			{
				scene = Application.loadedLevelName;
				Console.WriteLine("scene: " + scene + (Engine.Scenes.ContainsKey(scene) ? "" : " (not in this part of the game: empty)"));
			}
			foreach (string text in Engine.Lines)
			{
				Console.WriteLine("  " + text);
			}
			if (Scenes.Button)
			{
				Console.WriteLine("  " + string.Join(" | ", Scenes.Texts.Select(text => text.text)));
				Console.WriteLine("  button: " + (Scenes.Button.texture ? Scenes.Button.texture.name : "off"));
			}
		}
	}

	/// <summary>
	/// Carries out one command and runs its frames, and one more where a scene was loaded, so that
	/// the new scene has drawn.
	/// </summary>
	public static void Run(string line)
	{
		string[] words = line.Trim().Split(' ');
		string rest = string.Join(" ", words.Skip(1));
		int frames = 1;
		switch (words[0])
		{
			case "load":
				Application.LoadLevel(rest);
				break;
			case "click":
				Engine.Click(rest);
				break;
			case "touch":
				Engine.Touch(new Vector2(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture)));
				break;
			case "key":
				Engine.Key((KeyCode)Enum.Parse(typeof(KeyCode), rest));
				break;
			case "wait":
				frames = (int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) / FrameLength);
				break;
			case "send":
				GameObject receiver = GameObject.Find(words[1]);
				if (receiver)
				{
					receiver.SendMessage(words[2], null, SendMessageOptions.DontRequireReceiver);
				}
				else
				{
					Console.WriteLine("no object " + words[1]);
				}
				break;
			case "pref":
				PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
				break;
			default:
				Console.WriteLine("commands: load SCENE, click TEXT, touch X Y, key Escape, wait SECONDS, send OBJECT MESSAGE, pref KEY VALUE");
				return;
		}
		bool loaded = false;
		for (int i = 0; i < frames; i++)
		{
			loaded = Engine.Frame(FrameLength);
		}
		if (loaded)
		{
			Engine.Frame(FrameLength);
		}
	}
}
