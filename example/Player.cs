/*
 * Turns one typed line into an action and then describes the resulting state in text. Run splits
 * the line into words; quit, pause, resume and wait act on Engine directly and return at once,
 * while a tap, a swipe or a button method name is followed by Settle seconds of engine time.
 * Describe lists the active UI elements that lie in view, then the vehicle, cameras and audio
 * settings, and Scenery adds the moving 3D objects near the vehicle. Every lookup goes through
 * Scene.objects, so Scene.Build must have run first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The engine's part while the game runs: each typed line becomes a button press, a gesture, a pause
// or some time passing, and afterwards the screen is told in words.
public static class Player
{
	// Time that passes after a press or a gesture, so that the 0.2 s slides of the menus end.
	const float Settle = 0.25f;
	/// <summary>
	/// Taps land on this point and swipes start from it.
	/// </summary>
	static readonly Vector2 Middle = new Vector2(240f, 400f);

	/// <summary>
	/// Looked up afresh on each use rather than cached, so it follows the objects of the latest
	/// Scene.Build; a missing GameManager entry throws.
	/// </summary>
	public static GameManager Manager { get { return Scene.objects["GameManager"].GetComponent<GameManager>(); } }

	// Runs one line; false when it ends the game.
	public static bool Run(string line, TextWriter log)
	{
		// Empty entries are dropped, so runs of spaces do not make blank words; a blank line does
		// nothing and lets no time pass.
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		switch (words[0])
		{
			// False tells the reading loop to stop.
			case "quit":
				Engine.Quit();
				return false;
			case "pause":
			case "resume":
				Engine.Pause(words[0] == "pause");
				return true;
			case "wait":
				// Defaults to one second; the invariant culture makes "0.5" read the same under
				// any locale.
				Engine.Run(words.Length > 1 ? float.Parse(words[1], CultureInfo.InvariantCulture) : 1f);
				return true;
			case "tap":
				EasyTouch.Tap(Middle);
				break;
			case "swipe":
				// Only the word left sends the swipe 200 to the left; any other word, or none,
				// sends it 200 to the right.
				EasyTouch.Swipe(Middle, new Vector2(words.Length > 1 && words[1] == "left" ? -200f : 200f, 0f));
				break;
			default:
				// A word naming a public method of GUI_controller goes to the Buttons object, else
				// one of VideoToCoinReal goes to MenuItem2; GUI_controller is tried first, and the
				// match is case-sensitive.
				GameObject button = typeof(GUI_controller).GetMethod(words[0]) != null ? Scene.objects["Buttons"]
					: typeof(VideoToCoinReal).GetMethod(words[0]) != null ? Scene.objects["MenuItem2"] : null;
				if (button == null)
				{
					log.WriteLine("unknown line: " + line);
					return true;
				}
				// An optional second word is passed as an int, so "name 3" calls name with 3; the
				// cast to object lets null and the boxed int share one conditional.
				button.SendMessage(words[0], words.Length > 1 ? int.Parse(words[1], CultureInfo.InvariantCulture) : (object)null);
				break;
		}
		// Reached only by tap, swipe and a known button method.
		Engine.Run(Settle);
		return true;
	}

	// A UI element is in view when it and each element it sits in lie within the screen.
	static bool InView(Transform t)
	{
		// Walks up the parents until one is not a RectTransform, testing each level's own
		// anchoredPosition rather than their sum: x 250 inside a parent at x 250 counts as in
		// view, and x 0 inside a parent at x -400 does not.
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
				// A text element that is disabled or empty is left out of both lists; line breaks
				// become spaces so each list stays on one line.
				if (text.enabled && text.text != "") texts.Add(go.name + " \"" + text.text.Replace("\n", " ") + "\"" + Tint(text.color));
			}
			else if (image == null || image.enabled)
				shown.Add(go.name + (image != null && image.sprite != null ? "[" + image.sprite.name + "]" : "") + Turned(go.transform.eulerAngles.z));
		}
		GameObject vehicle = Manager.currentCharacter;
		Transform camera = Camera.main.transform;
		string world = vehicle.name + " at " + vehicle.transform.position + ", speed " + vehicle.GetComponent<PlayerController>().playerSpeed.ToString("0.0")
			+ "; camera at " + camera.position + "; quality " + QualitySettings.GetQualityLevel() + ", volume " + AudioListener.volume;
		if (Manager.Camera3dGUI.activeInHierarchy) world += "; shop camera at x " + Manager.Camera3dGUI.transform.position.x.ToString("0.0");
		return "  texts: " + string.Join(" | ", texts) + "\n  shown: " + string.Join(", ", shown) + "\n  world: " + world + "\n  scenery: " + Scenery();
	}

	// What moves in the 3D view besides the vehicle.
	static string Scenery()
	{
		float z = Manager.currentCharacter.transform.position.z;
		List<string> parts = new List<string> {
			"jumper at height " + Scene.objects["Jumper"].transform.position.y.ToString("0.0"),
			"clouds at z " + string.Join(", ", Enumerable.Range(1, 4).Select(n => Scene.objects["cloud" + n].transform.position.z.ToString("0"))),
		};
		// Only trains from 5 units behind to 60 ahead are listed: with the vehicle at z 6, those
		// strictly between z 1 and 66.
		string[] trains = UnityEngine.Object.FindObjectsOfType<MoveMainTrain>().Select(train => train.transform.position)
			.Where(p => p.z > z - 5f && p.z < z + 60f).Select(p => p.ToString()).ToArray();
		if (trains.Length > 0) parts.Add("trains at " + string.Join(", ", trains));
		// Enumerating a Transform yields its direct children, so the cars of each nearby road are
		// listed.
		string[] cars = UnityEngine.Object.FindObjectsOfType<RoadControl>().Where(road => Math.Abs(road.transform.position.z - z) < 60f)
			.SelectMany(road => road.transform.Cast<Transform>()).Select(car => car.position.ToString()).ToArray();
		if (cars.Length > 0) parts.Add("road cars at " + string.Join(", ", cars));
		foreach (Char5Smoke smoke in UnityEngine.Object.FindObjectsOfType<Char5Smoke>()) parts.Add("smoke " + smoke.GetComponent<ParticleSystem>().startColor);
		if (Manager.bulletTank.activeInHierarchy) parts.Add("tank bullet at " + Manager.bulletTank.transform.position);
		foreach (TieFighter tie in UnityEngine.Object.FindObjectsOfType<TieFighter>())
			parts.Add("lasers at z " + string.Join(", ", new[] { tie.laser1, tie.laser2, tie.laser3, tie.laser4, tie.laser5, tie.laser6 }.Select(l => l.transform.position.z.ToString("0.0"))));
		if (Manager.Camera3dGUI.activeInHierarchy)
			parts.Add("shop models" + Turned(Manager.Char1Display.transform.eulerAngles.y));
		return string.Join("; ", parts);
	}

	/// <summary>
	/// Only an exact 0 gives no text; the whole-degree format means 0.3 still reads as " turned 0
	/// degrees".
	/// </summary>
	static string Turned(float degrees) { return degrees == 0f ? "" : " turned " + degrees.ToString("0") + " degrees"; }

	static string Tint(Color c)
	{
		// Alpha is not checked, so a half-transparent white still adds nothing.
		if (c.r == 1f && c.g == 1f && c.b == 1f) return "";
		if (c.r == 1f && c.g == 0f && c.b == 0f) return " (red)";
		return c.g == 1f && c.b == 0f ? " (yellow)" : " (" + c + ")";
	}
}
