using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the example does (same scene, same lines), and reads what comes of it.
sealed class Session : IDisposable
{
	readonly string prefs = Path.GetTempFileName();
	StringWriter log;
	public GameManager manager;

	// saved: the state a player had saved before, as key, value pairs (ints or strings).
	public Session(params object[] saved) : this(true, saved) { }

	public Session(bool settle, params object[] saved)
	{
		List<string> lines = new List<string>();
		for (int i = 0; i + 1 < saved.Length; i += 2)
			lines.Add((saved[i + 1] is int ? "int" : "string") + "\t" + saved[i] + "\t" + saved[i + 1]);
		File.WriteAllLines(prefs, lines);
		Start(settle);
	}

	void Start(bool settle)
	{
		log = new StringWriter();
		Engine.output = log;
		Engine.Reset(prefs, 7);
		manager = Scene.Build();
		if (settle) Do("wait 0.25");
	}

	public void Relaunch()
	{
		Do("quit");
		Start(true);
	}

	public void Do(params string[] lines)
	{
		foreach (string line in lines) Player.Run(line, log);
	}

	public string Log { get { return log.ToString(); } }
	public string Screen { get { return Player.Describe(); } }
	public GameObject this[string name] { get { return Scene.objects[name]; } }
	public PlayerController Vehicle { get { return manager.currentCharacter.GetComponent<PlayerController>(); } }
	public Vector3 At { get { return manager.currentCharacter.transform.position; } }
	public int Pref(string key) { return PlayerPrefs.GetInt(key, -1); }

	public bool Shown(string name)
	{
		string shown = Regex.Match(Screen, "shown: (.*)").Groups[1].Value;
		return Regex.IsMatch(shown, "(^|, )" + Regex.Escape(name) + (name.EndsWith("]") ? "" : @"(\[\w+\])?") + "(,|$)");
	}

	public bool Until(Func<bool> condition, float seconds)
	{
		for (float t = 0f; t < seconds; t += Engine.FrameTime)
		{
			if (condition()) return true;
			Engine.Step();
		}
		return condition();
	}

	// Presses play and waits for the vehicle to run.
	public void Play()
	{
		Do("TouchThePlayButton");
		Assert.True(Until(() => Vehicle.playerSpeed > 0f, 12f));
	}

	public T Private<T>(string field) { return (T)typeof(GameManager).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manager); }

	public object Call(string method, params object[] arguments)
	{
		return typeof(GameManager).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(manager, arguments);
	}

	// Puts a pooled piece of the map (a barrier, a wagon) in the vehicle's lane, ahead of it.
	public GameObject Ahead(string pool, float distance, float height)
	{
		GameObject piece = Private<GameObject[]>(pool)[0];
		piece.rigidbody.position = new Vector3(At.x, height, At.z + distance);
		manager.EnableMeshCollidersOnObject(piece);
		return piece;
	}

	// A barrier in the way, a second into the run: the distance is then a new best.
	public void Crash()
	{
		Do("wait 1");
		Ahead("PoolOfObstacles2", 2f, 0.5f);
		Do("wait 1");
		Assert.Equal(0f, Vehicle.playerSpeed);
	}

	public void Dispose() { File.Delete(prefs); }
}
