// Plays the engine's part: the level list, each level's objects as its scene would hold them, taps and frames.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	static readonly string[] levels = { "MainMenu", "Hello", "Segue", "Hills", "ByeBye" }, tubbies = { "TinkyWinky", "Dipsy", "LaaLaa", "Po" };
	static bool all, done;
	static Component manager;
	static string state;
	static Action edit;

	public static void Main(string[] args) => Run(args[0], Console.In);

	/// <summary>Plays from level's start; edit changes its objects before the first frame.</summary>
	public static void Run(string level, TextReader input, Action edit = null)
	{
		Engine.Reset();
		(Program.edit, Engine.afterFrame, all) = (edit, LogState, level == "all");
		Load(all ? 1 : Array.IndexOf(levels, level));
		for (string line; !done && (line = input.ReadLine()) != null;)
		{
			var a = line.Split(' ');
			float Arg(int i) => float.Parse(a[i]);
			if (a[0] == "wait")
				for (int n = (int)(Arg(1) * 30); n > 0 && !done; n--) Step();
			else if (a[0] == "tap")
				Touch(a.Length > 2 ? new Vector2(Arg(1), Arg(2)) : OnScreen(a[1]), TouchPhase.Began);
			else if (a[0] == "drag")
			{
				var from = OnScreen(a[1]);
				for (int i = 0; i <= 15; i++) Touch(Vector3.Lerp(from, new Vector3(Arg(2), Arg(3), 0), i / 15f), i == 0 ? TouchPhase.Began : i < 15 ? TouchPhase.Moved : TouchPhase.Ended);
			}
			else if (a[0] == "turn")
				Input.deviceOrientation = a[1] == "left" ? DeviceOrientation.LandscapeLeft : DeviceOrientation.LandscapeRight;
			else if (a[0] == "screen")
				(Screen.width, Screen.height) = ((int)Arg(1), (int)Arg(2));
			else if (a[0] == "menu")
				foreach (var c in GameObject.Find(a[1]).components)
					foreach (var m in c.GetType().GetMethods().Where(m => m.GetCustomAttribute<ContextMenu>() != null)) m.Invoke(c, null);
			else if (a[0] == "gizmos")
			{
				foreach (var c in Engine.objects.SelectMany(o => o.components).ToArray()) Engine.Call(c, "OnDrawGizmos");
				foreach (var c in GameObject.Find(a[1]).components) Engine.Call(c, "OnDrawGizmosSelected");
			}
			else if (a[0] == "look")
			{
				Engine.Log("look " + state);
				foreach (var t in tubbies.Select(GameObject.Find).Where(t => t != null)) Engine.Log($"look {t.name} {t.transform.position} {t.animation.playing}");
				Engine.Log("look drawn" + Engine.drawn);
			}
		}
	}

	static void Step()
	{
		Engine.Frame();
		if (Engine.nextLevel >= 0) Load(all || Engine.nextLevel == 0 ? Engine.nextLevel : -1);
	}

	static void LogState()
	{
		var now = manager?.GetType().GetField("curcam_state", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(manager).ToString();
		if (now != state) Engine.Log("state " + now);
		state = now;
	}

	static Vector2 OnScreen(string name)
	{
		var g = GameObject.Find(name);
		var p = g == null ? new Vector3() : Camera.main.WorldToScreenPoint(g.transform.position);
		if (p.z > 0 && p.x >= 0 && p.y >= 0 && p.x <= Screen.width && p.y <= Screen.height) return p;
		Engine.Log(name + " is not on screen");
		return new Vector2(-1, -1);
	}

	static void Touch(Vector2 at, TouchPhase phase)
	{
		Input.touches = at.x < 0 ? new Touch[0] : new[] { new Touch { position = at, phase = phase } };
		Step();
		Input.touches = new Touch[0];
	}

	static void Load(int index)
	{
		Engine.Log("level " + levels[index < 0 ? Engine.nextLevel : index]);
		(done, Engine.nextLevel, manager, state) = (index <= 0, -1, null, null);
		if (done) return;
		Engine.objects.Clear();
		(Application.loadedLevel, Application.levelCount) = (index, 5);
		var cam = Obj("Camera", 0, 2, -10);
		cam.AddComponent<Camera>();
		for (int i = 0; i < 8; i++) cam.AddComponent<AudioSource>();
		cam.AddComponent<FadeInOut>().fadeSpeed = 1;
		var loading = Obj("LoadingScreen", 0, 0, 0);
		loading.AddComponent<LoadingScreenScript>();
		loading.AddComponent<GameSequenceScript>();
		loading.active = false;
		var wps = new[] { -3, -1, 1, 3 }.Select(x => Obj("Start" + x, x, 0, 0)).ToArray();
		if (index == 1) Hello(loading, wps);
		if (index == 2) Segue();
		if (index == 4)
		{
			var m = Obj("ByeByeManager", 0, 0, 0).AddComponent<ByeByeSceneManager>();
			(manager, m.loadingscreen_obj, m.starting_wps) = (m, loading, wps);
			Obj("Trumpet", 0, 3, 5).AddComponent<Animation>();
			Tubbies<TubbyByeByeActivity>();
		}
		foreach (var c in Engine.objects.SelectMany(o => o.components).ToArray())
			foreach (var f in c.GetType().GetFields().Where(f => f.GetValue(c) == null))
				if (f.FieldType == typeof(AudioClip))
					f.SetValue(c, new AudioClip { name = f.Name });
				else if (f.FieldType == typeof(Texture2D))
					f.SetValue(c, new Texture2D(64, 64) { name = f.Name });
				else if (f.Name == "decalShadow")
					f.SetValue(c, Asset(f.Name));
		edit?.Invoke();
		edit = null;
	}

	static void Hello(GameObject loading, GameObject[] wps)
	{
		var m = Obj("HelloManager", 0, 0, 0).AddComponent<HelloSceneManager>();
		(manager, m.loadingscreen_obj, m.starting_wps) = (m, loading, wps);
		m.camera_wps = new[] { View(0, 8, -20), View(6, 5, -14), View(0, 3, -8) };
		m.tubbylist = Tubbies<TubbyHelloActivity>();
		foreach (var t in m.tubbylist) t.GetComponent<TubbyHelloActivity>().shadowHelper = Obj("shadowHelper", 0, 1, 0, t.transform).transform;
		m.loading_object = Obj("loading_object", 0, 0, 0);
		foreach (var name in new[] { "loading_object", "intrologo" }) (GameObject.Find(name) ?? Obj(name, 0, 0, 0)).AddComponent<GUITexture>().texture = new Texture2D(64, 64) { name = name };
	}

	static void Segue()
	{
		var m = Obj("SegueManager", 0, 0, 0).AddComponent<SegueManager>();
		manager = m;
		m.gameObject.AddComponent<GameSequenceScript>().enabled = false;
		Tubbies<TubbySegueActivity>();
		GameObject[] a = Chain("A", 0, 4), b = Chain("B", 3, 4);
		a[3].GetComponent<AutoWayPoint>().leave_to_set = b[1].transform;
		m.views = new[] { new ViewStruct { camera = View(0, 3, -8), starting_wps = new[] { a[0], a[2], b[0], b[2] } } };
		m.meetingpoint_views = new[] { new ViewStruct { camera = View(0, 2, -4), starting_wps = Chain("M", 1, 1.5f) } };
	}

	static GameObject Obj(string name, float x, float y, float z, Transform parent = null)
	{
		var g = new GameObject(name);
		(g.transform.position, g.transform.parent) = (new Vector3(x, y, z), parent);
		return g;
	}

	static GameObject Asset(string name)
	{
		var g = new GameObject(name);
		Engine.objects.Remove(g);
		return g;
	}

	static GameObject[] Tubbies<T>() where T : Component, new() => tubbies.Select(name =>
	{
		var g = Obj(name, 0, 0, 0);
		g.AddComponent<SphereCollider>();
		g.AddComponent<Animation>();
		g.AddComponent<T>();
		return g;
	}).ToArray();

	static GameObject[] Chain(string name, float z, float half)
	{
		var parent = Obj(name, 0, 0, z).transform;
		var wps = Enumerable.Range(0, 4).Select(i => Obj(name + i, half * (i * 2 / 3f - 1), 0, z, parent)).ToArray();
		foreach (var wp in wps) wp.AddComponent<AutoWayPoint>();
		wps[0].GetComponent<AutoWayPoint>().AutoWaypoints();
		return wps;
	}

	static GameObject View(float x, float y, float z)
	{
		var g = Obj("View", x, y, z);
		g.transform.LookAt(new Vector3(0, 0, 1.5f));
		return g;
	}
}
