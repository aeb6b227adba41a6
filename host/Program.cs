// The start: a console host that does the Unity engine's part for the scripts in src/. It builds
// the game's two scenes in code, runs their frames and reads one command a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	static List<GameObject> scene = new List<GameObject>();
	static int level;
	static GameObject pressed;

	static float Tick
	{
		get { return 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30); }
	}

	public static void Main()
	{
		Console.WriteLine(Start());
		string line;
		while (!Application.quitting && (line = Console.ReadLine()) != null) Console.WriteLine(Command(line));
	}

	/// <summary>
	/// Starts in scene 0, as the phone does.
	/// </summary>
	public static string Start()
	{
		Application.quitting = false;
		Application.LoadLevel(0);
		Frame();
		return Screen();
	}

	public static string Command(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		var verb = words.FirstOrDefault();
		var arg = words.ElementAtOrDefault(1);
		float n;
		bool count = float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out n) && n >= 0;
		if (verb == "press")
		{
			pressed = scene.Find(o => o.name == arg && o.activeInHierarchy);
			if (pressed == null) return "error: no shown object is named " + arg;
			pressed.SendMessage("OnMouseDown");
			Frame();
		}
		else if (verb == "hold" && count)
			for (int f = 0; f < n; f++)
			{
				pressed?.SendMessage("OnMouseDrag");
				Frame();
			}
		else if (verb == "leave")
		{
			pressed?.SendMessage("OnMouseExit");
			Frame();
		}
		else if (verb == "release")
		{
			pressed?.SendMessage("OnMouseUp");
			pressed = null;
			Frame();
		}
		else if (verb == "back")
		{
			Input.keyDown = KeyCode.Escape;
			Frame();
		}
		else if (verb == "wait" && count)
			for (int f = 0; f < Math.Round(n / Tick); f++) Frame();
		else return "error: unknown command: " + line;
		return Screen();
	}

	/// <summary>
	/// One frame: for each shown object in the order built, Start of each script once, then Update;
	/// then the coroutines. A LoadLevel takes effect at the end, and the new scene gets its first frame.
	/// </summary>
	public static void Frame()
	{
		foreach (var script in Scripts())
		{
			if (!script.started)
			{
				script.started = true;
				script.Receive("Start");
			}
			script.Receive("Update");
		}
		foreach (var script in Scripts()) script.RunCoroutines();
		Time.time += Tick;
		Input.keyDown = null;
		if (Application.levelToLoad < 0) return;
		level = Application.levelToLoad;
		Application.levelToLoad = -1;
		pressed = null;
		scene.Clear();
		if (level == 0) BuildStartScreen();
		else BuildScanner();
		Frame();
	}

	static IEnumerable<MonoBehaviour> Scripts()
	{
		foreach (var o in scene.ToArray())
			foreach (var script in o.components.OfType<MonoBehaviour>().ToArray())
				if (o.activeInHierarchy) yield return script;
	}

	/// <summary>
	/// The scene's number and shown objects, their texts, the bar, the markers' depth and what the
	/// device did since the last screen.
	/// </summary>
	public static string Screen()
	{
		var shown = scene.Where(o => o.activeInHierarchy).ToList();
		var screen = "scene " + level + ": " + string.Join(" ", shown.Select(o => o.name));
		foreach (var o in shown)
		{
			var mesh = o.GetComponent<TextMesh>();
			if (mesh != null) screen += "\n  " + o.name + ": " + mesh.text;
			if (o.GetComponent<crosspos>() != null) screen += "\n  " + o.name + " depth " + Number(o.transform.position.z);
			if (o.name == "moving") screen += "\n  bar " + Number(o.transform.localScale.x) + " of " + Number(Find("fundo").transform.localScale.x);
		}
		if (Handheld.vibrations > 0) screen += "\n  vibrated " + Handheld.vibrations + " times";
		if (AudioSource.plays > 0) screen += "\n  sound played";
		if (Application.openedURL != null) screen += "\n  opened " + Application.openedURL;
		if (Application.quitting) screen += "\n  quit";
		Handheld.vibrations = AudioSource.plays = 0;
		Application.openedURL = null;
		return screen;
	}

	static string Number(float value)
	{
		return value.ToString("0.00", CultureInfo.InvariantCulture);
	}

	public static GameObject Find(string name)
	{
		return scene.Find(o => o.name == name);
	}

	static GameObject Add(string name, bool active = true, GameObject parent = null)
	{
		var o = new GameObject(name);
		o.activeSelf = active;
		o.parent = parent;
		scene.Add(o);
		return o;
	}

	static void BuildStartScreen()
	{
		Add("startbut").AddComponent<startbut>();
		Add("avaliar").AddComponent<avaliar>();
	}

	/// <summary>
	/// The scanner as the editor's scene holds it, each object named after the field that points at it.
	/// </summary>
	static void BuildScanner()
	{
		var chefe = Add("chefe");
		var tudo = chefe.AddComponent<Tudo>();
		tudo.obj = Add("obj");
		tudo.obj.AddComponent<TextMesh>();
		tudo.denovo = Add("denovo", false);
		tudo.denovo.AddComponent<Denovo>().chefe = chefe;
		tudo.percent = Add("percent", true, tudo.denovo);
		tudo.percent.AddComponent<TextMesh>();
		tudo.aborted = Add("aborted", false);
		tudo.aborted.AddComponent<abortar>().wait = 1.5f;
		tudo.scan = Add("scan", false);
		tudo.inst = Add("inst", false);
		tudo.explodiu = Add("explodiu", false);
		Add("goback", true, tudo.explodiu).AddComponent<goback>();
		tudo.explosions = Add("explosions", false);
		tudo.explosions.AddComponent<AudioSource>();
		var manager = tudo.explosions.AddComponent<explosionmanager>();
		manager.wait = 0.1f;
		manager.wait2 = 1;
		manager.explosion = new GameObject[10];
		for (int k = 0; k < 10; k++) manager.explosion[k] = Add("explosion" + k, false, tudo.explosions);
		tudo.fundo = Add("fundo").transform;
		tudo.moving = Add("moving").transform;
		tudo.moving.localScale.x = 0;
		tudo.sett = Add("sett");
		tudo.sett.AddComponent<config>().chefe = chefe;
		tudo.setts = Add("setts", false);
		Add("voltaconfig", true, tudo.setts).AddComponent<voltaconfig>().chefe = chefe;
		for (int control = 1; control <= 4; control++)
		{
			var button = Add("vibrationexponoff" + control, true, tudo.setts).AddComponent<vibrationexponoff>();
			button.control = control;
			button.chefe = chefe;
		}
		for (int control = 1; control <= 2; control++)
		{
			var marker = Add("crosspos" + control, true, tudo.setts).AddComponent<crosspos>();
			marker.control = control;
			marker.chefe = chefe;
			marker.pos1 = 1;
			marker.pos2 = -1;
		}
	}
}
