// Plays the engine's part: the level list, each level's objects as its scene would hold them, taps and frames.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Index 0, MainMenu, is never built, because loading it ends the run, so a play always stops
	/// on reaching the menu. The four tubby names are both the objects each level creates and the
	/// ones the look command reports.
	/// </summary>
	static string[] levels = { "MainMenu", "Hello", "Segue", "Hills", "ByeBye" }, tubbies = { "TinkyWinky", "Dipsy", "LaaLaa", "Po" };
	/// <summary>
	/// all chains levels one after another starting from Hello. done ends the command loop once a
	/// load reaches index 0 or below.
	/// </summary>
	static bool all, done;
	/// <summary>
	/// Set in Load to the level's manager component. AfterFrame reads its curcam_state after every
	/// frame.
	/// </summary>
	static Component manager;
	static string state;
	/// <summary>
	/// Runs once after the first level is built and before its first frame, so Awake and Start see
	/// whatever it changes.
	/// </summary>
	static Action edit;

	public static void Main(string[] args) => Run(args[0], Console.In);

	public static void Run(string level, TextReader input, Action edit = null)
	{
		Engine.Reset();
		(Program.edit, Engine.afterFrame, all) = (edit, AfterFrame, level == "all");
		// An all run starts at index 1, Hello; otherwise the named level is built.
		Load(all ? 1 : Array.IndexOf(levels, level));
		for (string line; !done && (line = input.ReadLine()) != null;)
		{
			var a = line.Split(' ');
			float Arg(int i) => float.Parse(a[i]);
			var named = GameObject.Find(a.Last());
			// Thirty frames per second of game time, matching Time.deltaTime: wait 1.5 runs 45
			// frames, ending early if a level change finishes the run.
			if (a[0] == "wait")
				for (int n = (int)(Arg(1) * 30); n > 0 && !done; n--) Engine.Frame();
			// Two numbers give a screen point. A single name taps wherever that object appears, or
			// sends an empty frame if it is off screen.
			if (a[0] == "tap")
				Touch(a.Length > 2 ? new Vector2(Arg(1), Arg(2)) : OnScreen(a[1]), TouchPhase.Began);
			if (a[0] == "drag")
			{
				var from = OnScreen(a[1]);
				// Sixteen frames: Began at the object's screen point, Moved at i/15 of the way,
				// and Ended exactly on the target at i = 15.
				for (int i = 0; i <= 15; i++) Touch(Vector3.Lerp(from, new Vector3(Arg(2), Arg(3), 0), i / 15f), i == 0 ? TouchPhase.Began : i < 15 ? TouchPhase.Moved : TouchPhase.Ended);
			}
			if (a[0] == "turn")
				Input.deviceOrientation = a[1] == "left" ? DeviceOrientation.LandscapeLeft : DeviceOrientation.LandscapeRight;
			if (a[0] == "screen")
				(Screen.width, Screen.height) = ((int)Arg(1), (int)Arg(2));
			if (a[0] == "menu")
				foreach (var c in named.components)
					foreach (var m in c.GetType().GetMethods().Where(m => m.GetCustomAttribute<ContextMenu>() != null)) m.Invoke(c, null);
			if (a[0] == "gizmos")
			{
				// Every object's OnDrawGizmos runs first, then OnDrawGizmosSelected runs on the
				// named object alone, as if it were the selection.
				foreach (var c in Engine.objects.SelectMany(o => o.components).ToArray()) Engine.Call(c, "OnDrawGizmos");
				foreach (var c in named.components) Engine.Call(c, "OnDrawGizmosSelected");
			}
			if (a[0] == "look")
			{
				// Logs the manager state, each tubby still in the scene with its position and
				// current animation, and the textures drawn in the last frame.
				Engine.Log($"look {state} {Screen.orientation}");
				foreach (var t in tubbies.Select(GameObject.Find).Where(t => t != null)) Engine.Log($"look {t.name} {t.transform.position} {t.animation.playing}");
				Engine.Log("look drawn" + Engine.drawn);
			}
		}
	}

	static void AfterFrame()
	{
		// Read by reflection, public or not, so any manager class with this field works. Each
		// change of value is logged once.
		var now = manager.GetType().GetField("curcam_state", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(manager).ToString();
		if (now != state) Engine.Log("state " + now);
		state = now;
		// Outside an all run, only a request for level 0 is passed on. Any other request becomes
		// -1, which makes Load log the requested level's name and end the run: Segue asking for 3,
		// say, prints level Hills and stops.
		if (Engine.nextLevel >= 0) Load(all || Engine.nextLevel == 0 ? Engine.nextLevel : -1);
	}

	static Vector2 OnScreen(string name)
	{
		// A missing object is projected from (0, 0, -99) instead and then goes through the same
		// check.
		var p = Camera.main.WorldToScreenPoint(GameObject.Find(name)?.transform.position ?? new Vector3(0, 0, -99));
		// Visible means in front of the camera (z > 0) and within the screen, edges included.
		if (p.z > 0 && p.x >= 0 && p.y >= 0 && p.x <= Screen.width && p.y <= Screen.height) return p;
		Engine.Log(name + " is not on screen");
		return new Vector2(-1, -1);
	}

	static void Touch(Vector2 at, TouchPhase phase)
	{
		// A touch lasts exactly one frame. The (-1, -1) point from OnScreen yields a frame with no
		// touch at all.
		Input.touches = at.x < 0 ? new Touch[0] : new[] { new Touch { position = at, phase = phase } };
		Engine.Frame();
		Input.touches = new Touch[0];
	}

	static void Load(int index)
	{
		// A negative index logs the level that AfterFrame was asked for, not a built one.
		Engine.Log("level " + levels[index < 0 ? Engine.nextLevel : index]);
		(done, Engine.nextLevel, state) = (index <= 0, -1, null);
		if (done) return;
		// Every level starts from an empty scene with a camera carrying eight audio sources and a
		// fade, an inactive loading screen, and four start points at x = -3, -1, 1 and 3.
		Engine.objects.Clear();
		(Application.loadedLevel, Application.levelCount) = (index, levels.Length);
		var cam = Obj("Camera", 0, 2, -10);
		cam.AddComponent<Camera>();
		for (int i = 0; i < 8; i++) cam.AddComponent<AudioSource>();
		cam.AddComponent<FadeInOut>().fadeSpeed = 1;
		var loading = Obj("LoadingScreen", 0, 0, 0);
		loading.AddComponent<LoadingScreenScript>();
		loading.AddComponent<GameSequenceScript>();
		// Inactive, so its behaviours do not run and GameObject.Find cannot see it until game code
		// turns it on.
		loading.active = false;
		var wps = new[] { -3, -1, 1, 3 }.Select(x => Obj("Start" + x, x, 0, 0)).ToArray();
		// Named like HelloManager; the tests find managers by this name.
		var host = Obj(levels[index] + "Manager", 0, 0, 0);
		if (index == 1)
		{
			var m = host.AddComponent<HelloSceneManager>();
			(m.loadingscreen_obj, m.starting_wps, m.tubbylist) = (loading, wps, Tubbies<TubbyHelloActivity>());
			m.camera_wps = new[] { View(0, 8, -20), View(6, 5, -14), View(0, 3, -8) };
			foreach (var t in m.tubbylist) t.GetComponent<TubbyHelloActivity>().shadowHelper = Obj("shadowHelper", 0, 1, 0, t.transform).transform;
			foreach (var name in new[] { "loading_object", "intrologo" }) Obj(name, 0, 0, 0).AddComponent<GUITexture>().texture = new Texture2D(64, 64) { name = name };
			m.loading_object = GameObject.Find("loading_object");
		}
		if (index == 2)
		{
			var m = host.AddComponent<SegueManager>();
			host.AddComponent<GameSequenceScript>().enabled = false;
			Tubbies<TubbySegueActivity>();
			// Half-width 4 puts waypoints at x = -4, -1.3, 1.3 and 4, at z = 0 for A and z = 3 for
			// B. A3 leads on to B1.
			GameObject[] a = Chain("A", 0, 0, 4), b = Chain("B", 0, 3, 4);
			a[3].GetComponent<AutoWayPoint>().leave_to_set = b[1].transform;
			m.views = new[] { new ViewStruct { camera = View(0, 3, -8), starting_wps = new[] { a[0], a[2], b[0], b[2] } } };
			m.meetingpoint_views = new[] { new ViewStruct { camera = View(0, 2, -4), starting_wps = Chain("M", 0, 1, 1.5f) } };
		}
		if (index == 3)
			Hills(host.AddComponent<HillsManager>(), loading);
		if (index == 4)
		{
			(host.AddComponent<ByeByeSceneManager>().loadingscreen_obj, host.GetComponent<ByeByeSceneManager>().starting_wps) = (loading, wps);
			Obj("Trumpet", 0, 3, 5).AddComponent<Animation>();
			Tubbies<TubbyByeByeActivity>();
		}
		// Index 0 is the Transform that every GameObject gets first, so index 1 is the manager
		// added above.
		manager = host.components[1];
		// Every public field still null is filled: clips and textures get the field's name, which
		// is what the log prints, and decalShadow gets an out-of-scene object. The array copy
		// keeps enumeration valid while Asset adds and removes objects.
		foreach (var c in Engine.objects.SelectMany(o => o.components).ToArray())
			foreach (var f in c.GetType().GetFields().Where(f => f.GetValue(c) == null))
				f.SetValue(c, f.FieldType == typeof(AudioClip) ? new AudioClip { name = f.Name } : f.FieldType == typeof(Texture2D) ? new Texture2D(64, 64) { name = f.Name } : f.Name == "decalShadow" ? Asset(f.Name) : null);
		// Cleared after one use, so later loads in an all run start unedited.
		edit?.Invoke();
		edit = null;
	}

	static void Hills(HillsManager m, GameObject loading)
	{
		(m.loadingscreen_obj, m.againview_touchcount, m.views, m.meetingpoint_views) = (loading, 3, new HMViewStruct[4], new HMViewStruct[4]);
		Tubbies<TubbyHillsActivity>();
		// Four valleys 40 units apart in x, each with its own view, meeting point, and valley
		// object stored in the sceneObj_ field named after it.
		for (int v = 0; v < 4; v++)
		{
			var c = Chain("V" + v, 40 * v, 0, 12);
			// Half-width 12 gives waypoints at 40v - 12, -4, 4 and 12. The four starting points
			// alternate between the chain's two ends.
			m.views[v] = new HMViewStruct { camera = View(40 * v, 3, -8), starting_wps = new[] { c[0], c[3], c[0], c[3] } };
			m.meetingpoint_views[v] = new HMViewStruct { camera = View(40 * v, 2, -4), starting_wps = Chain("M" + v, 40 * v, 1, 1.5f) };
			var valley = Obj("Valley" + (v + 1), 40 * v, 0, 0);
			typeof(HillsManager).GetField("sceneObj_" + valley.name).SetValue(m, valley);
			// Four places per valley at x offsets -3, -1, 1, 3 and z = 2, each with two End
			// children two units to either side.
			for (int p = 0; p < 4; p++)
			{
				var place = Obj("Place", 40 * v + 2 * p - 3, 0, 2, valley.transform).transform;
				Obj("End", place.position.x + 2, 0, 4, place);
				Obj("End", place.position.x - 2, 0, 1, place);
			}
		}
		// Every tbobj_ field gets its own out-of-scene template with a collider, animation,
		// particle emitter and HillsTubbyObject. Copies made with Instantiate are named with the
		// (Clone) suffix that the tests tap.
		foreach (var f in typeof(HillsManager).GetFields().Where(f => f.Name.StartsWith("tbobj_")))
		{
			var g = Asset(f.Name);
			g.AddComponent<SphereCollider>();
			g.AddComponent<Animation>();
			g.AddComponent<ParticleEmitter>();
			g.AddComponent<HillsTubbyObject>().decalShadow = Asset("decalShadow");
			f.SetValue(m, g);
		}
	}

	static GameObject Obj(string name, float x, float y, float z, Transform parent = null)
	{
		var g = new GameObject(name);
		(g.transform.position, g.transform.parent) = (new Vector3(x, y, z), parent);
		return g;
	}

	/// <summary>
	/// Created through Obj and then taken out of the scene, so it is not updated, drawn, found or
	/// hit by rays, yet can still be copied with Instantiate.
	/// </summary>
	static GameObject Asset(string name)
	{
		var g = Obj(name, 0, 0, 0);
		Engine.objects.Remove(g);
		return g;
	}

	/// <summary>
	/// The sphere collider lets a tap's ray hit each tubby. T is the level's own tubby behaviour.
	/// </summary>
	static GameObject[] Tubbies<T>() where T : Component, new() => tubbies.Select(name =>
	{
		var g = Obj(name, 0, 0, 0);
		g.AddComponent<SphereCollider>();
		g.AddComponent<Animation>();
		g.AddComponent<T>();
		return g;
	}).ToArray();

	static GameObject[] Chain(string name, float x, float z, float half)
	{
		var parent = Obj(name, x, 0, z).transform;
		// i * 2 / 3f - 1 gives -1, -1/3, 1/3 and 1, spreading four waypoints evenly from x - half
		// to x + half under the parent.
		var wps = Enumerable.Range(0, 4).Select(i => Obj(name + i, x + half * (i * 2 / 3f - 1), 0, z, parent)).ToArray();
		foreach (var wp in wps) wp.AddComponent<AutoWayPoint>();
		// Called on the first waypoint only after all four have their component.
		wps[0].GetComponent<AutoWayPoint>().AutoWaypoints();
		return wps;
	}

	static GameObject View(float x, float y, float z)
	{
		var g = Obj("View", x, y, z);
		// Faces the ground-level point at z = 1.5 straight ahead in x.
		g.transform.LookAt(new Vector3(x, 0, 1.5f));
		return g;
	}
}
