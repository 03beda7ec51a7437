using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

// The engine's part while the game runs: each typed line becomes a button press, a gesture, a pause
// or some time passing, and afterwards the screen is told in words.
public static class Player
{
	// Time that passes after a press or a gesture, so that the 0.2 s slides of the menus end.
	const float Settle = 0.25f;
	static readonly Vector2 Middle = new Vector2(240f, 400f);

	public static GameManager Manager { get { return Scene.objects["GameManager"].GetComponent<GameManager>(); } }

	// Runs one line; false when it ends the game.
	public static bool Run(string line, TextWriter log)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		switch (words[0])
		{
			case "quit":
				Engine.Quit();
				return false;
			case "pause":
			case "resume":
				Engine.Pause(words[0] == "pause");
				return true;
			case "wait":
				Engine.Run(words.Length > 1 ? float.Parse(words[1], CultureInfo.InvariantCulture) : 1f);
				return true;
			case "tap":
				EasyTouch.Tap(Middle);
				break;
			case "swipe":
				EasyTouch.Swipe(Middle, new Vector2(words.Length > 1 && words[1] == "left" ? -200f : 200f, 0f));
				break;
			default:
				GameObject button = typeof(GUI_controller).GetMethod(words[0]) != null ? Scene.objects["Buttons"]
					: typeof(VideoToCoinReal).GetMethod(words[0]) != null ? Scene.objects["MenuItem2"] : null;
				if (button == null)
				{
					log.WriteLine("unknown line: " + line);
					return true;
				}
				button.SendMessage(words[0], words.Length > 1 ? int.Parse(words[1], CultureInfo.InvariantCulture) : (object)null);
				break;
		}
		Engine.Run(Settle);
		return true;
	}

	// A UI element is in view when it and each element it sits in lie within the screen.
	static bool InView(Transform t)
	{
		for (; t is RectTransform rect; t = t.parent)
			if (Math.Abs(rect.anchoredPosition.x) >= 300f || Math.Abs(rect.anchoredPosition.y) >= 450f) return false;
		return true;
	}

	public static string Describe()
	{
		List<string> texts = new List<string>(), shown = new List<string>();
		foreach (GameObject go in Scene.objects.Values)
		{
			if (!(go.transform is RectTransform) || !go.activeInHierarchy || !InView(go.transform)) continue;
			Text text = go.GetComponent<Text>();
			Image image = go.GetComponent<Image>();
			if (text != null)
			{
				if (text.enabled && text.text != "") texts.Add(go.name + " \"" + text.text.Replace("\n", " ") + "\"" + Tint(text.color));
			}
			else if (image == null || image.enabled) shown.Add(go.name + (image != null && image.sprite != null ? "[" + image.sprite.name + "]" : ""));
		}
		GameObject vehicle = Manager.currentCharacter;
		Transform camera = Camera.main.transform;
		string world = vehicle.name + " at " + vehicle.transform.position + ", speed " + vehicle.GetComponent<PlayerController>().playerSpeed.ToString("0.0")
			+ "; camera at " + camera.position + "; quality " + QualitySettings.GetQualityLevel() + ", volume " + AudioListener.volume;
		if (Manager.Camera3dGUI.activeInHierarchy) world += "; shop camera at x " + Manager.Camera3dGUI.transform.position.x.ToString("0.0");
		return "  texts: " + string.Join(" | ", texts) + "\n  shown: " + string.Join(", ", shown) + "\n  world: " + world;
	}

	static string Tint(Color c)
	{
		if (c.r == 1f && c.g == 1f && c.b == 1f) return "";
		if (c.r == 1f && c.g == 0f && c.b == 0f) return " (red)";
		return c.g == 1f && c.b == 0f ? " (yellow)" : " (" + c + ")";
	}
}
