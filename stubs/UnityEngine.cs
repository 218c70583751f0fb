// Stand-in for the Unity engine, which does not run here: only the members that src/, the host and
// the tests call, and in Engine a plain frame loop (Start, Update, OnEnable, Invoke, presses, level
// loads). No rendering, no animation curves; art is blank.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
public static class SleepTimeout { public const int NeverSleep = -1; }

public static class Engine {
	public static (string name, Action build)[] Levels;
	public static List<GameObject> scene = new List<GameObject>();
	public static bool quit;
	internal static string next;
	internal static List<(float at, Action run)> later = new List<(float, Action)>();

	public static void Frame (float step) {
		if (next != null) {
			// A name that matches no level gives index -1, and Levels[-1] throws here; Unity
			// instead logs an error and keeps the current level.
			int i = Array.FindIndex(Levels, l => string.Equals(l.name, next, StringComparison.OrdinalIgnoreCase));
			next = null; scene.Clear(); later.Clear();
			Application.loadedLevel = i;
			Console.WriteLine("LoadLevel " + Levels[i].name);
			Levels[i].build();
			foreach (GameObject g in scene.ToArray()) if (g.activeInHierarchy) g.Send("OnEnable");
		}
		Time.deltaTime = step * Time.timeScale;
		Time.time += Time.deltaTime;
		// A press is tested against colliders only, 2D ones first. Unity also sends OnMouseDown to
		// a GUITexture under the pointer, but this loop never does.
		if (Input.down) {
			Component hit = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));
			RaycastHit h;
			if (hit == null && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out h)) hit = h.collider;
			if (hit != null) { hit.gameObject.Send("OnMouseDown"); hit.gameObject.Send("OnClick"); }
		}
		GameObject[] live = scene.Where(g => g.activeInHierarchy).ToArray();
		foreach (Component c in live.SelectMany(g => g.components).Where(c => !c.started).ToArray()) { c.started = true; c.Call("Start"); }
		foreach (GameObject g in live) g.Send("Update");
		foreach (var l in later.Where(l => l.at <= Time.time).ToArray()) { later.Remove(l); l.run(); }
		scene.RemoveAll(g => g.destroyed);
	}

	internal static Object[] Of (Type t, bool all) {
		Component[] found = scene.Where(g => all || g.activeInHierarchy).SelectMany(g => g.components).Where(t.IsInstanceOfType).ToArray();
		Array typed = Array.CreateInstance(t, found.Length);
		Array.Copy(found, typed, found.Length);
		return (Object[])typed;
	}
}

public class Object {
	string objectName;
	public virtual string name { get { return objectName; } set { objectName = value; } }
	/// <summary>
	/// Only a GameObject can be destroyed here, since anything else fails the cast; Unity's Destroy
	/// also takes components and assets.
	/// </summary>
	public static void Destroy (Object o) { ((GameObject)o).destroyed = true; }
	public static Object Instantiate (Object o) { Transform t = ((GameObject)o).transform; return Instantiate(o, t.position, t.rotation); }
	/// <summary>
	/// The copy gets only the source's own components, cloned shallowly, and none of its children.
	/// Unity copies the whole hierarchy.
	/// </summary>
	public static Object Instantiate (Object o, Vector3 position, Quaternion rotation) {
		GameObject source = (GameObject)o, copy = new GameObject(source.name + "(Clone)");
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		copy.active = source.active;
		foreach (Component c in source.components.Where(c => !(c is Transform))) copy.components.Add(c.Clone(copy));
		if (copy.active) copy.Send("OnEnable");
		return copy;
	}
	public static Object[] FindObjectsOfType (Type t) { return Engine.Of(t, false); }
}

public class Component : Object {
	public GameObject gameObject;
	internal bool started;
	public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
	public Transform transform { get { return gameObject.transform; } }
	public GUIText guiText { get { return gameObject.guiText; } }
	public GUITexture guiTexture { get { return gameObject.guiTexture; } }
	public T GetComponent<T> () { return gameObject.GetComponent<T>(); }
	/// <summary>
	/// The options are ignored, so a message nobody receives passes silently; under
	/// RequireReceiver, Unity logs an error.
	/// </summary>
	public void SendMessage (string message, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { gameObject.Send(message, value); }

	// Messages are methods found by name, private ones too; a component without one ignores it. As in
	// Unity, an exception a message throws is logged and the frame goes on.
	internal void Call (string message, object value = null) {
		MethodInfo m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		try { if (m != null) m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }); }
		catch (TargetInvocationException e) { Console.WriteLine(e.InnerException.GetType().Name + " in " + name + " " + message + ": " + e.InnerException.Message); }
	}
	internal Component Clone (GameObject owner) {
		Component c = (Component)MemberwiseClone();
		c.gameObject = owner;
		c.started = false;
		if (c is Animator a) a.parameters = new Dictionary<string, bool>(a.parameters);
		return c;
	}
}

public class MonoBehaviour : Component {
	public void Invoke (string method, float delay) {
		Engine.later.Add((Time.time + delay, () => { if (!gameObject.destroyed) Call(method); }));
	}
}

public class GameObject : Object {
	internal List<Component> components = new List<Component>();
	internal bool active = true, destroyed;
	public Transform transform;
	public GameObject (string name) {
		this.name = name;
		transform = AddComponent<Transform>();
		Engine.scene.Add(this);
	}
	public GameObject gameObject { get { return this; } }
	public bool activeSelf { get { return active; } }
	public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
	public void SetActive (bool value) {
		bool was = activeInHierarchy;
		active = value;
		if (!was && activeInHierarchy) Send("OnEnable");
	}
	public T GetComponent<T> () { return components.OfType<T>().FirstOrDefault(); }
	public GUIText guiText { get { return GetComponent<GUIText>(); } }
	public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
	public T AddComponent<T> () where T : Component { return (T)AddComponent(typeof(T)); }
	public Component AddComponent (string type) { return AddComponent(typeof(GameObject).Assembly.GetType("UnityEngine." + type)); }
	Component AddComponent (Type type) {
		Component c = (Component)Activator.CreateInstance(type);
		c.gameObject = this;
		components.Add(c);
		return c;
	}
	public void SendMessage (string message, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { Send(message, value); }
	internal void Send (string message, object value = null) { foreach (Component c in components.ToArray()) c.Call(message, value); }
	/// <summary>
	/// Only an exact name is matched here; Unity's Find also takes a path with slashes.
	/// </summary>
	public static GameObject Find (string name) { return Engine.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
}

public class Transform : Component {
	public Vector3 position;
	public Quaternion rotation;
	public Transform parent;
}

public class Animator : Component {
	// What SetBool and SetTrigger last set; clips, where the host gives them, play after the frame's Updates.
	public Dictionary<string, bool> parameters = new Dictionary<string, bool>();
	public Action<string> clips;
	public void SetBool (string parameter, bool value) { parameters[parameter] = value; Console.WriteLine("Animator " + name + ": " + parameter + " = " + value); }
	public void SetTrigger (string parameter) {
		parameters[parameter] = true;
		Console.WriteLine("Animator " + name + ": " + parameter);
		if (clips != null) Engine.later.Add((Time.time, () => clips(parameter)));
	}
}

public class SpriteRenderer : Component { public Color color = Color.white; public Sprite sprite; }
public class Sprite : Object { }
public class Material : Object { }
public class Texture : Object { }
public class Texture2D : Texture {
	int width;
	Color[] pixels;
	public Texture2D (int width, int height) { this.width = width; pixels = new Color[width * height]; }
	public void SetPixel (int x, int y, Color c) { pixels[y * width + x] = c; }
	public Color GetPixel (int x, int y) { return pixels[y * width + x]; }
	public void Apply () { }
}

public class GUIText : Component {
	public string text = "";
	public Color color = Color.white;
	public Vector2 pixelOffset;
	public int fontSize;
}

public class GUITexture : Component {
	public Texture texture;
	public Rect pixelInset;
	public Color color;
	/// <summary>
	/// This tests the inset alone; Unity's GUITexture also adds the transform's position to it.
	/// </summary>
	public bool HitTest (Vector3 p) { return p.x >= pixelInset.x && p.x <= pixelInset.x + pixelInset.width && p.y >= pixelInset.y && p.y <= pixelInset.y + pixelInset.height; }
}

// An axis-aligned box of size around the object's position, shared by both kinds of collider.
public class Box : Component {
	public Vector2 size = new Vector2(1, 1);
	internal bool Holds (Vector2 p) { Vector3 c = transform.position; return Math.Abs(p.x - c.x) <= size.x / 2 && Math.Abs(p.y - c.y) <= size.y / 2; }
}
public class Collider2D : Box { }
public class Collider : Box { }
public struct RaycastHit2D { public Collider2D collider; }
public struct RaycastHit { public Collider collider; }
public struct Ray { public Vector3 origin; }

public static class Physics2D {
	public static Collider2D OverlapPoint (Vector2 p) { return Object.FindObjectsOfType(typeof(Collider2D)).Cast<Collider2D>().FirstOrDefault(c => c.Holds(p)); }
	// Steps along the segment, so the nearest box is the first one found.
	public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction, float distance) {
		for (float d = 0; d <= distance; d += 0.01f) {
			Collider2D c = OverlapPoint(new Vector2(origin.x + direction.x * d, origin.y + direction.y * d));
			if (c != null) return new RaycastHit2D { collider = c };
		}
		return new RaycastHit2D();
	}
}

public static class Physics {
	// Rays come from the orthographic camera along z, so a box is hit where it holds the ray's x and y.
	public static bool Raycast (Ray ray, out RaycastHit hit) {
		// Direction and length are ignored, and the first box in scene order that holds the point
		// wins; Unity returns the nearest hit along the ray.
		hit = new RaycastHit { collider = Object.FindObjectsOfType(typeof(Collider)).Cast<Collider>().FirstOrDefault(c => c.Holds(ray.origin)) };
		return hit.collider != null;
	}
}

public class Camera {
	public static Camera main = new Camera();
	// Orthographic, 10 world units over the screen's height, centred on 0,0.
	public Vector3 ScreenToWorldPoint (Vector3 p) { return new Vector3((p.x - Screen.width / 2f) * 10 / Screen.height, (p.y - Screen.height / 2f) * 10 / Screen.height, p.z); }
	public Ray ScreenPointToRay (Vector3 p) { return new Ray { origin = ScreenToWorldPoint(p) }; }
}

public struct Touch { public Vector2 position; }

public static class Input {
	public static bool held, down;
	public static Vector3 mousePosition;
	public static bool GetMouseButton (int button) { return held; }
	public static bool GetMouseButtonDown (int button) { return down; }
	public static int touchCount { get { return held ? 1 : 0; } }
	public static Touch GetTouch (int index) { return new Touch { position = mousePosition }; }
}

public static class Time { public static float time, deltaTime, timeScale = 1; }

public static class Random {
	static System.Random random = new System.Random();
	public static int Range (int min, int max) { return random.Next(min, max); }
	public static float Range (float min, float max) { return min + (float)random.NextDouble() * (max - min); }
}

public static class Mathf { public static int FloorToInt (float f) { return (int)Math.Floor(f); } }

public struct Vector2 {
	public float x, y;
	public Vector2 (float x, float y) { this.x = x; this.y = y; }
	public static implicit operator Vector2 (Vector3 v) { return new Vector2(v.x, v.y); }
	public static implicit operator Vector3 (Vector2 v) { return new Vector3(v.x, v.y); }
}

public struct Vector3 {
	public float x, y, z;
	public Vector3 (float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 up { get { return new Vector3(0, 1); } }
	public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator * (Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
}

public struct Vector4 {
	public float x, y, z, w;
	public Vector4 (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
}

public struct Quaternion {
	public Vector3 eulerAngles;
	public static Quaternion identity { get { return new Quaternion(); } }
	public static Quaternion Euler (float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
}

public struct Color {
	public float r, g, b, a;
	public Color (float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public static Color white { get { return new Color(1, 1, 1); } }
}

public struct Rect {
	public float x, y, width, height;
	public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
}

public static class Application {
	public static int loadedLevel;
	// The level loads at the start of the next frame; names are matched ignoring case, as Unity does.
	public static void LoadLevel (string name) { Engine.next = name; }
	public static void LoadLevel (int index) { Engine.next = Engine.Levels[index].name; }
	public static void Quit () { Console.WriteLine("Quit"); Engine.quit = true; }
	public static void OpenURL (string url) { Console.WriteLine("OpenURL " + url); }
}

public static class PlayerPrefs {
	static Dictionary<string, int> values = new Dictionary<string, int>();
	/// <summary>
	/// Values live only in memory for this process; Unity saves them to disk.
	/// </summary>
	public static int GetInt (string key, int defaultValue = 0) { int v; return values.TryGetValue(key, out v) ? v : defaultValue; }
	public static void SetInt (string key, int value) { values[key] = value; }
	public static void DeleteAll () { values.Clear(); }
}

public static class Screen { public static int width = 640, height = 960, sleepTimeout; }

public static class Debug {
	public static void Log (object message) { Console.WriteLine(message); }
	public static void LogWarning (object message) { Console.WriteLine(message); }
}

/// <summary>
/// Only scene objects are searched, so prefabs taken out of the scene are not found; Unity also
/// returns assets and prefabs.
/// </summary>
public static class Resources { public static Object[] FindObjectsOfTypeAll (Type t) { return Engine.Of(t, true); } }

public class WWW { public static string EscapeURL (string s) { return System.Net.WebUtility.UrlEncode(s); } }
}
