// Stand-in for the Unity engine, not the engine: only the members that src/ and the example call. It runs a
// frame loop, a pinhole camera, rotations without roll, rays against sphere colliders, and a log of what a
// player would see and hear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using M = System.MathF;

namespace UnityEngine;

public static class Engine
{
	public static List<GameObject> objects = new();
	public static int nextLevel = -1;
	public static string drawn = "", lastDrawn;
	public static Action afterFrame;
	public static void Log(string line) => Console.WriteLine($"{Time.time:0.00} {line}");
	public static void Reset()
	{
		objects.Clear();
		(Time.time, lastDrawn, Screen.width, Screen.height, Input.deviceOrientation, Random.rng) = (0, "", 480, 320, 0, new(1));
	}
	static Behaviour[] Live(Func<Behaviour, bool> which) => objects.ToArray().Where(o => o.active).SelectMany(o => o.GetComponents<Behaviour>()).Where(which).ToArray();
	public static void Call(Component c, string method) => c.GetType().GetMethod(method, Type.EmptyTypes)?.Invoke(c, null);
	public static void Frame()
	{
		// Awake runs at the start of the next frame after an object is created, whereas Unity
		// calls it as soon as the object is loaded or instantiated.
		foreach (var b in Live(b => !b.awoke)) Call(b, "Awake", b.awoke = true);
		foreach (var b in Live(b => b.enabled && !b.started)) Call(b, "Start", b.started = true);
		foreach (var b in Live(b => b.enabled)) Call(b, "Update", b.gameObject.active);
		drawn = "";
		foreach (var b in Live(b => b.enabled))
		{
			(GUI.color, GUI.angle) = (b is GUITexture t ? t.color : new(1, 1, 1, 1), 0);
			if (b is GUITexture g) GUI.DrawTexture(new(), g.texture);
			Call(b, "OnGUI");
		}
		var names = Regex.Replace(drawn, "@[^ ]*", "").Trim();
		if (names != lastDrawn) Log("draw " + names);
		lastDrawn = names;
		afterFrame?.Invoke();
		Time.time += Time.deltaTime;
	}
	static void Call(Behaviour b, string method, bool when)
	{
		if (when) Call(b, method);
	}
}

public class Object
{
	public virtual string name { get; set; }
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
	{
		// Only a GameObject can be copied in this stub; Unity's Instantiate also accepts a
		// component and copies its object.
		var g = ((GameObject)original).Clone(null);
		(g.transform.position, g.transform.rotation) = (position, rotation);
		return g;
	}
	/// <summary>
	/// Removal is immediate and only a GameObject is accepted, whereas Unity defers destruction to
	/// the end of the frame and can destroy single components.
	/// </summary>
	public static void Destroy(Object obj)
	{
		foreach (var c in ((GameObject)obj).transform.children) Destroy(c.gameObject);
		Engine.objects.Remove((GameObject)obj);
	}
	public static Object[] FindObjectsOfType(Type type) => Engine.objects.Where(o => o.active).SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
}

public class GameObject : Object
{
	public bool active = true;
	public List<Component> components = new();
	public GameObject(string name)
	{
		this.name = name;
		AddComponent<Transform>();
		Engine.objects.Add(this);
	}
	public Transform transform => GetComponent<Transform>();
	public Animation animation => GetComponent<Animation>();
	public Camera camera => GetComponent<Camera>();
	public T AddComponent<T>() where T : Component, new() => Attach(new T());
	T Attach<T>(T c) where T : Component
	{
		components.Add(c);
		c.gameObject = this;
		return c;
	}
	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	public T[] GetComponents<T>() => components.OfType<T>().ToArray();
	public static GameObject Find(string name) => Engine.objects.Find(o => o.active && o.name == name);
	internal GameObject Clone(Transform parent)
	{
		var g = new GameObject(parent != null ? name : name + "(Clone)") { active = active };
		g.components.Clear();
		foreach (var c in components) g.Attach((Component)c.MemberwiseClone());
		g.transform.parent = parent;
		foreach (var c in transform.children) c.gameObject.Clone(g.transform);
		return g;
	}
}

public class Component : Object
{
	public GameObject gameObject;
	public override string name { get => gameObject.name; set => gameObject.name = value; }
	public Transform transform => gameObject.transform;
	public Animation animation => gameObject.animation;
	public Camera camera => gameObject.camera;
	public T GetComponent<T>() => gameObject.GetComponent<T>();
	/// <summary>
	/// The options are ignored, so a missing receiver passes silently, whereas Unity reports an
	/// error for RequireReceiver.
	/// </summary>
	public void SendMessage(string methodName, SendMessageOptions options) => gameObject.components.ForEach(c => Engine.Call(c, methodName));
	public void SendMessage(string methodName, object value, SendMessageOptions options) => gameObject.components.ForEach(c => c.GetType().GetMethod(methodName, new[] { value.GetType() })?.Invoke(c, new[] { value }));
	internal new object MemberwiseClone() => base.MemberwiseClone();
}

public class Behaviour : Component
{
	public bool enabled = true;
	internal bool awoke, started;
}

public class MonoBehaviour : Behaviour
{
}

public class Transform : Component, IEnumerable
{
	Vector3 at;
	public Transform parent;
	/// <summary>
	/// Setting rotation here leaves children unturned, whereas Unity rotates them with their
	/// parent.
	/// </summary>
	public Quaternion rotation;
	internal Transform[] children => Engine.objects.Select(o => o.transform).Where(t => t.parent == this).ToArray();
	public Vector3 position
	{
		get => at;
		set
		{
			foreach (var c in children) c.position += value - at;
			at = value;
		}
	}
	public Vector3 forward => rotation * Vector3.forward;
	public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - at);
	public IEnumerator GetEnumerator() => children.GetEnumerator();
}

public struct Vector2
{
	public float x, y;
	public Vector2(float x, float y) => (this.x, this.y) = (x, y);
	public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
	public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
}

public struct Vector3
{
	public float x, y, z;
	public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
	public static Vector3 forward => new(0, 0, 1);
	public static Vector3 right => new(1, 0, 0);
	public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
	public static float Distance(Vector3 a, Vector3 b) => M.Sqrt(Dot(a - b, a - b));
	public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);
	public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
	public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
	public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
}

public struct Quaternion
{
	float pitch, yaw;
	public static Quaternion identity => new();
	public static Quaternion LookRotation(Vector3 forward) => new() { pitch = M.Atan2(-forward.y, M.Sqrt(forward.x * forward.x + forward.z * forward.z)) * Mathf.Rad2Deg, yaw = M.Atan2(forward.x, forward.z) * Mathf.Rad2Deg };
	public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new() { pitch = Mathf.LerpAngle(a.pitch, b.pitch, t), yaw = Mathf.LerpAngle(a.yaw, b.yaw, t) };
	public static Vector3 operator *(Quaternion q, Vector3 v)
	{
		float p = q.pitch * Mathf.Deg2Rad, w = q.yaw * Mathf.Deg2Rad, y = v.y * M.Cos(p) - v.z * M.Sin(p), z = v.y * M.Sin(p) + v.z * M.Cos(p);
		return new(v.x * M.Cos(w) + z * M.Sin(w), y, z * M.Cos(w) - v.x * M.Sin(w));
	}
}

public static class Mathf
{
	public const float Deg2Rad = M.PI / 180, Rad2Deg = 180 / M.PI;
	public static float Min(float a, float b) => M.Min(a, b);
	public static float Max(float a, float b) => M.Max(a, b);
	public static float Clamp(float value, float min, float max) => M.Max(min, M.Min(max, value));
	public static float Clamp01(float value) => Clamp(value, 0, 1);
	public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
	public static float LerpAngle(float a, float b, float t) => a + (((b - a) % 360 + 540) % 360 - 180) * Clamp01(t);
}

public static class Random
{
	internal static System.Random rng;
	public static float value => (float)rng.NextDouble();
	public static float Range(float min, float max) => min + value * (max - min);
	public static int Range(int min, int max) => rng.Next(min, max);
}

public struct Ray
{
	public Vector3 origin, direction;
}

public struct RaycastHit
{
	public Transform transform;
}

public class SphereCollider : Component
{
	public float radius = 0.5f;
}

public static class Physics
{
	public static bool Raycast(Ray ray, out RaycastHit hitInfo)
	{
		hitInfo = new();
		float best = float.MaxValue;
		foreach (var c in Engine.objects.Where(o => o.active).Select(o => o.GetComponent<SphereCollider>()).Where(c => c != null))
		{
			var o = c.transform.position - ray.origin;
			float t = Vector3.Dot(o, ray.direction);
			if (t > 0 && t < best && Vector3.Dot(o, o) - t * t <= c.radius * c.radius) (best, hitInfo.transform) = (t, c.transform);
		}
		return hitInfo.transform != null;
	}
}

public class Camera : Behaviour
{
	/// <summary>
	/// The first active object with a Camera counts as main here; Unity picks the enabled camera
	/// tagged MainCamera.
	/// </summary>
	public static Camera main => Engine.objects.Find(o => o.active && o.camera != null)?.camera;
	/// <summary>
	/// Fixed at a 60-degree vertical field of view, Unity's default, and no fieldOfView setting
	/// exists here.
	/// </summary>
	float Focal => Screen.height / 2 / M.Tan(30 * Mathf.Deg2Rad);
	public Ray ScreenPointToRay(Vector3 position)
	{
		var d = transform.rotation * new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f, Focal);
		return new() { origin = transform.position, direction = d * (1 / M.Sqrt(Vector3.Dot(d, d))) };
	}
	public Vector3 WorldToScreenPoint(Vector3 position)
	{
		var (q, d) = (transform.rotation, position - transform.position);
		float z = Vector3.Dot(d, q * Vector3.forward);
		return new(Screen.width / 2f + Vector3.Dot(d, q * Vector3.right) * Focal / z, Screen.height / 2f + Vector3.Dot(d, q * new Vector3(0, 1, 0)) * Focal / z, z);
	}
}

public class AudioClip : Object
{
}

public class AudioSource : Behaviour
{
	public void PlayOneShot(AudioClip clip) => Engine.Log("sound " + clip.name);
}

public class AnimationState
{
	public float length = 1;
	public WrapMode wrapMode;
}

public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

public enum WrapMode { Once = 1, Loop = 2 }

public class Animation : Behaviour
{
	public string playing;
	float start;
	/// <summary>
	/// Each lookup gives a new state of length 1 for any name, so settings such as wrapMode are not
	/// kept. Unity returns the clip's own state, or null for an unknown name.
	/// </summary>
	public AnimationState this[string name] => new();
	/// <summary>
	/// Stays true for one second after Play whatever the clip, whereas Unity follows the clip's
	/// length and wrap mode.
	/// </summary>
	public bool isPlaying => Time.time - start < 1;
	public bool IsPlaying(string name) => isPlaying && playing == name;
	public void CrossFade(string animation) => Play(animation);
	public void Play(string animation)
	{
		if (playing != animation) Engine.Log($"anim {name} {animation}");
		(playing, start) = (animation, Time.time);
	}
}

public class ParticleEmitter : Component
{
	bool on;
	public bool emit
	{
		get => on;
		set
		{
			if (on != value) Engine.Log($"particles {name} {value}");
			on = value;
		}
	}
}

public class ParticleRenderer : Component
{
}

public class Texture : Object
{
	public int width, height;
}

public class Texture2D : Texture
{
	public Texture2D(int width, int height) => (this.width, this.height) = (width, height);
}

public struct Color
{
	public float r, g, b, a;
	public Color(float r, float g, float b, float a) => (this.r, this.g, this.b, this.a) = (r, g, b, a);
	public static Color red => new(1, 0, 0, 1);
	public static Color green => new(0, 1, 0, 1);
	public static Color blue => new(0, 0, 1, 1);
	public override string ToString() => $"RGBA({r:0.0}, {g:0.0}, {b:0.0}, {a:0.0})";
}

public struct Rect
{
	public Rect(float x, float y, float width, float height)
	{
	}
}

public class GUITexture : Behaviour
{
	public Texture texture;
	public Color color = new(0.5f, 0.5f, 0.5f, 0.5f);
}

public static class GUI
{
	public static Color color;
	public static int depth;
	internal static float angle;
	public static void DrawTexture(Rect position, Texture image) => Engine.drawn += $" {image.name}@{color.a:0.00}" + (angle != 0 ? $"@{angle:0}" : "");
}

public static class GUIUtility
{
	public static void RotateAroundPivot(float angle, Vector2 pivotPoint) => GUI.angle += angle;
}

public static class Gizmos
{
	public static Color color;
	public static void DrawSphere(Vector3 center, float radius) => Engine.Log($"gizmo sphere {color} {center} {radius}");
	public static void DrawLine(Vector3 from, Vector3 to) => Engine.Log($"gizmo line {color} {from} {to}");
}

public class ContextMenu : Attribute
{
	public ContextMenu(string name)
	{
	}
}

public enum TouchPhase { Began, Moved, Stationary, Ended }

public struct Touch
{
	public Vector2 position;
	public TouchPhase phase;
}

public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }

public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }

public static class Input
{
	public static Touch[] touches = { };
	public static DeviceOrientation deviceOrientation;
}

public static class Screen
{
	public static int width, height;
	public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
}

public static class Time
{
	public static float time, deltaTime = 1 / 30f;
}

public class AsyncOperation
{
}

public static class Application
{
	public static int loadedLevel, levelCount;
	public static void LoadLevel(int index) => Engine.nextLevel = index;
	public static AsyncOperation LoadLevelAsync(int index)
	{
		LoadLevel(index);
		return new();
	}
}

public static class Handheld
{
	public static bool PlayFullScreenMovie(string path)
	{
		Engine.Log("movie " + path);
		return true;
	}
}
