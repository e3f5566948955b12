// a stand-in for the Unity engine: only what the scripts and the example call
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector3
{
	public float x, y, z;

	public Vector3 (float x, float y, float z)
	{
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public static Vector3 operator + (Vector3 a, Vector3 b)
	{
		return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
	}

	public static Vector3 operator - (Vector3 a, Vector3 b)
	{
		return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public static Vector3 operator * (Vector3 a, float d)
	{
		return new Vector3 (a.x * d, a.y * d, a.z * d);
	}

	public static float Dot (Vector3 a, Vector3 b)
	{
		return a.x * b.x + a.y * b.y + a.z * b.z;
	}

	public Vector3 normalized {
		get { return this * (1 / MathF.Sqrt (Dot (this, this))); }
	}
}

public struct Quaternion
{
	public static Quaternion identity;
}

public struct Color
{
	public float r;
	public static Color red = new Color { r = 1 };
}

public struct Ray
{
	public Vector3 origin, direction;
}

public struct RaycastHit
{
	public Vector3 point;
	public Collider collider;
}

public static class Time
{
	public static float deltaTime, time;
}

public static class Screen
{
	/// <summary>
	/// Fixed at 800 by 600 in this stub, while Unity's Screen reports the real window size.
	/// </summary>
	public static int width = 800, height = 600;
}

public static class Input
{
	public static Vector3 mousePosition;
	internal static bool down;

	/// <summary>
	/// Any button other than 0 gives false in this stub, unlike Unity, which also reports the right
	/// and middle buttons.
	/// </summary>
	public static bool GetMouseButtonDown (int button)
	{
		return button == 0 && down;
	}
}

public static class Random
{
	public static float Range (float min, float max)
	{
		return min + System.Random.Shared.NextSingle () * (max - min);
	}
}

public static class Debug
{
	public static void Log (object message)
	{
		Console.WriteLine (message);
	}

	/// <summary>
	/// Draws nothing in this stub, while Unity's Debug.DrawLine draws the line in the Scene view.
	/// </summary>
	public static void DrawLine (Vector3 start, Vector3 end, Color color)
	{
	}
}

public class Object
{
	public static T[] FindObjectsOfType<T> ()
	{
		return GameObject.all.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<T> ()).ToArray ();
	}

	/// <summary>
	/// The rotation argument is only passed on to copied children and never stored, unlike Unity,
	/// which gives the new object that rotation.
	/// </summary>
	public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
	{
		GameObject o = new GameObject (original.name);
		o.tag = original.tag;
		o.transform.position = position;
		foreach (Component c in original.components.Skip (1)) {
			Component copy = (Component) c.MemberwiseClone ();
			copy.gameObject = o;
			o.components.Add (copy);
		}
		foreach (Transform t in original.transform.Children ())
			Instantiate (t.gameObject, t.position - original.transform.position + position, rotation).transform.parent = o.transform;
		return o;
	}

	public static void Destroy (GameObject obj, float t)
	{
		foreach (Transform c in obj.transform.GetComponentsInChildren<Transform> ())
			c.gameObject.end = Time.time + t;
	}
}

public class GameObject : Object
{
	internal static List<GameObject> all = new ();
	internal List<Component> components = new ();
	internal float end = float.PositiveInfinity;
	bool active = true;
	public string name, tag;
	public Transform transform;

	public GameObject (string name)
	{
		this.name = name;
		transform = AddComponent<Transform> ();
		all.Add (this);
	}

	public bool activeInHierarchy {
		get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
	}

	public static GameObject Find (string name)
	{
		return all.Find (g => g.name == name && g.activeInHierarchy);
	}

	public void SetActive (bool value)
	{
		active = value;
	}

	public T GetComponent<T> ()
	{
		return components.OfType<T> ().FirstOrDefault ();
	}

	public T AddComponent<T> () where T : Component, new ()
	{
		T c = new T ();
		c.gameObject = this;
		components.Add (c);
		return c;
	}
}

public class Component : Object
{
	public GameObject gameObject;

	public string tag {
		get { return gameObject.tag; }
	}

	public T GetComponent<T> ()
	{
		return gameObject.GetComponent<T> ();
	}

	public T[] GetComponentsInChildren<T> ()
	{
		return gameObject.components.OfType<T> ().Concat (gameObject.transform.Children ().SelectMany (t => t.GetComponentsInChildren<T> ())).ToArray ();
	}
}

public class Transform : Component
{
	public Transform parent;
	public Vector3 position, forward;

	internal Transform[] Children ()
	{
		return GameObject.all.Select (g => g.transform).Where (t => t.parent == this).ToArray ();
	}

	public Transform FindChild (string name)
	{
		return Children ().FirstOrDefault (t => t.gameObject.name == name);
	}

	public void LookAt (Vector3 worldPosition)
	{
		forward = (worldPosition - position).normalized;
	}
}

public class MonoBehaviour : Component
{
	internal bool awoken, started;
	List<(string name, float at, float rate)> calls = new ();

	public void InvokeRepeating (string methodName, float time, float repeatRate)
	{
		calls.Add ((methodName, Time.time + time, repeatRate));
	}

	public void CancelInvoke ()
	{
		calls.Clear ();
	}

	/// <summary>
	/// Finds only non-public instance methods, so a public Awake, Start or Update is never called,
	/// unlike Unity, which sends these messages whatever their access.
	/// </summary>
	internal void Send (string message)
	{
		GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke (this, null);
	}

	internal void Due ()
	{
		for (int i = 0; i < calls.Count; i++)
			if (calls [i].at <= Time.time) {
				calls [i] = calls [i] with { at = calls [i].at + calls [i].rate };
				Send (calls [i].name);
			}
	}
}

public class Collider : Component
{
	public float radius = 0.5f;
}

public class Rigidbody : Component
{
}

public class GUIText : Component
{
	public string text;
	public Color color;

	internal bool Holds (Vector3 mouse)
	{
		Vector3 o = gameObject.transform.position;
		float x = mouse.x - o.x * Screen.width, y = mouse.y - o.y * Screen.height;
		return x >= 0 && x < 16 * text.Length && y >= 0 && y < 16;
	}
}

public class AudioSource : Component
{
	/// <summary>
	/// Play and Stop only write "play" or "stop" and the object's name to the console, while
	/// Unity's AudioSource plays and stops its clip.
	/// </summary>
	public void Play ()
	{
		Console.WriteLine ("play " + gameObject.name);
	}

	public void Stop ()
	{
		Console.WriteLine ("stop " + gameObject.name);
	}
}

public class LineRenderer : Component
{
	Vector3[] points = new Vector3[2];

	public void SetPosition (int index, Vector3 position)
	{
		points [index] = position;
	}

	public Vector3 GetPosition (int index)
	{
		return points [index];
	}
}

public class Camera : Component
{
	static float f = Screen.height / 2 / MathF.Tan (MathF.PI / 6);

	public static Camera main {
		get { return FindObjectsOfType<Camera> ().FirstOrDefault (c => c.tag == "MainCamera"); }
	}

	public Ray ScreenPointToRay (Vector3 position)
	{
		return new Ray { origin = gameObject.transform.position, direction = new Vector3 (position.x - Screen.width / 2, position.y - Screen.height / 2, f).normalized };
	}

	public Vector3 WorldToScreenPoint (Vector3 position)
	{
		Vector3 v = position - gameObject.transform.position;
		return new Vector3 (Screen.width / 2 + v.x * f / v.z, Screen.height / 2 + v.y * f / v.z, v.z);
	}
}

public static class Physics
{
	//没碰到时 t 是 NaN
	public static bool Raycast (Ray ray, out RaycastHit hitInfo)
	{
		hitInfo = new RaycastHit ();
		float nearest = float.PositiveInfinity;
		foreach (Collider c in Object.FindObjectsOfType<Collider> ()) {
			Vector3 o = c.gameObject.transform.position - ray.origin;
			float b = Vector3.Dot (o, ray.direction);
			float t = b - MathF.Sqrt (b * b - Vector3.Dot (o, o) + c.radius * c.radius);
			if (t >= 0 && t < nearest) {
				nearest = t;
				hitInfo.point = ray.origin + ray.direction * t;
				hitInfo.collider = c;
			}
		}
		return hitInfo.collider != null;
	}
}

public static class Engine
{
	public static void Clear ()
	{
		GameObject.all.Clear ();
	}

	public static void Frame (float deltaTime, bool mouseDown)
	{
		Time.deltaTime = deltaTime;
		Time.time += deltaTime;
		Input.down = mouseDown;
		GameObject.all.RemoveAll (g => g.end <= Time.time);
		MonoBehaviour[] behaviours = Object.FindObjectsOfType<MonoBehaviour> ();
		foreach (MonoBehaviour b in behaviours)
			if (!b.awoken) {
				b.awoken = true;
				b.Send ("Awake");
			}
		foreach (MonoBehaviour b in behaviours)
			if (!b.started && b.gameObject.activeInHierarchy) {
				b.started = true;
				b.Send ("Start");
			}
		if (mouseDown)
			foreach (GUIText t in Object.FindObjectsOfType<GUIText> ())
				if (t.Holds (Input.mousePosition))
					foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour> ())
						b.Send ("OnMouseDown");
		foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour> ())
			if (b.started && b.gameObject.activeInHierarchy)
				b.Send ("Update");
		foreach (MonoBehaviour b in behaviours)
			b.Due ();
	}
}
