// The start: loads scenes, runs frames and hands in the input that it reads, one event a line.
using System;
using System.Globalization;
using UnityEngine;

string line;
while ((line = Console.ReadLine()) != null)
{
	// Runs of spaces give no empty words, so a blank line, or one holding only spaces, is skipped,
	// as is a line starting with #.
	string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (word.Length == 0 || word[0].StartsWith("#")) continue;
	Console.WriteLine("> " + line);
	try
	{
		GameObject named = word.Length > 1 ? GameObject.Find(word[1]) : null;
		// !named uses the engine objects' bool conversion, so a destroyed object counts as
		// missing, just as null does.
		if (!named && (word[0] == "move" || word[0] == "hit" || word[0] == "send"))
		{
			Console.WriteLine("no active object named " + word[1]);
			continue;
		}
		switch (word[0])
		{
			case "load": Scenes.Load(word[1]); break;
			// Each frame moves Time.time on by 0.02 s, so "frames 50" plays one second.
			case "frames": for (int i = int.Parse(word[1]); i > 0; i--) Engine.Frame(); break;
			// A click or key lasts one frame, since Frame clears it at its end, so one frame runs
			// at once for the scripts to see it.
			case "click": Input.Click(Number(word[1]), Number(word[2])); Engine.Frame(); break;
			case "key": Input.Press(Enum.Parse<KeyCode>(word[1])); Engine.Frame(); break;
			case "move": named.transform.position = new Vector3(Number(word[2]), Number(word[3]), Number(word[4])); break;
			case "hit": named.SendMessage("OnCollisionEnter", new Collision { gameObject = CharacterController.Instance.gameObject }); break;
			case "send": named.SendMessage(word[2]); break;
			case "pref": PlayerPrefs.SetInt(word[1], int.Parse(word[2])); break;
			case "show": Scenes.Show(); break;
			default: Console.WriteLine("unknown line, skipped: " + line); break;
		}
	}
	catch (Exception error)
	{
		// An exception that a script throws during SendMessage arrives wrapped by reflection, so
		// the inner message is printed.
		Console.WriteLine("could not play '" + line + "': " + (error.InnerException ?? error).Message);
	}
}

static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }
