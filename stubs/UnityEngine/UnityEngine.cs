// Stand-in for the Unity engine: only the members that the game's scripts call, and the few that their host
// (example/ or a test) needs to drive them. No physics, rendering, scene files or sound: the host makes the
// objects, calls Start, Update and OnGUI through SendMessage, and sets the input, the screen and the time.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum KeyCode { None }

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public AudioSource audio => gameObject.GetComponent<AudioSource>();
	}

	public class MonoBehaviour : Component { }

	public class AudioSource : Component
	{
		public float volume = 1f;
	}

	public class GameObject
	{
		// The objects of the loaded level; the host empties it when it loads another.
		public static readonly List<GameObject> loaded = new List<GameObject>();

		readonly List<Component> components = new List<Component>();
		public string name;
		public string tag = "Untagged";
		public readonly Transform transform = new Transform();

		public GameObject(string name)
		{
			this.name = name;
			loaded.Add(this);
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => loaded.Find(o => o.tag == tag);

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

		// Calls the method of that name, private or public, on each behaviour of this object.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var component in components)
			{
				var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				// A name that no behaviour has is passed over silently here, whereas Unity by
				// default logs an error.
				method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Transform
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.Euler(0, 0, 0);
		/// <summary>
		/// Settable here for the host, whereas Unity's lossyScale is read-only.
		/// </summary>
		public Vector3 lossyScale = new Vector3(1, 1, 1);

		// In the object's own space.
		public void Translate(Vector3 translation)
		{
			position += rotation * translation;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 left => new Vector3(-1, 0, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 down => new Vector3(0, -1, 0);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public override string ToString() => FormattableString.Invariant($"({x:F1}, {y:F1}, {z:F1})");
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		// Degrees, turned about z first, then x, then y.
		public static Quaternion Euler(float x, float y, float z) => About(0, 1, 0, y) * About(1, 0, 0, x) * About(0, 0, 1, z);

		static Quaternion About(float ax, float ay, float az, float degrees)
		{
			float half = degrees * MathF.PI / 360f, sin = MathF.Sin(half);
			return new Quaternion(ax * sin, ay * sin, az * sin, MathF.Cos(half));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		// v + 2w (u × v) + 2u × (u × v), u being the vector part.
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var u = new Vector3(q.x, q.y, q.z);
			var t = Cross(u, v) * 2;
			return v + t * q.w + Cross(u, t);
		}

		static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		// max left out.
		public static int Range(int min, int max) => random.Next(min, max);

		// Both bounds in.
		public static float Range(float min, float max) => min + (max - min) * random.Next(0x1000001) / 0x1000000;
	}

	public static class Debug
	{
		// Standard error stands for the player's log.
		public static void Log(object message) => Console.Error.WriteLine(message);
	}

	public static class Application
	{
		// The level asked for last, for the host to load.
		public static string loadedLevelName;
		// Set by Quit, for the host to end.
		public static bool quitting;

		/// <summary>
		/// Only records the name, whereas Unity's LoadLevel loads the level itself.
		/// </summary>
		public static void LoadLevel(string name) => loadedLevelName = name;

		public static void Quit() => quitting = true;
	}

	// Set by the host each frame: the buttons held, those pressed in this frame, and where (origin at the bottom left).
	public static class Input
	{
		public static readonly HashSet<string> buttons = new HashSet<string>();
		public static readonly HashSet<string> buttonsDown = new HashSet<string>();
		public static Vector3 mousePosition;

		public static bool GetButton(string buttonName) => buttons.Contains(buttonName);

		public static bool GetButtonDown(string buttonName) => buttonsDown.Contains(buttonName);
	}

	public static class Screen
	{
		public static int width, height;
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class GUI
	{
		// What OnGUI drew in this frame, for the host to show; the host empties it.
		public static readonly List<string> drawn = new List<string>();

		public static void Label(Rect position, string text, GUIStyle style) => drawn.Add(text);

		// True when Fire1 goes down inside it in this frame; GUI's y runs down from the top of the screen.
		public static bool Button(Rect position, Texture2D image)
		{
			drawn.Add("[button]");
			float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
			return Input.GetButtonDown("Fire1") && x >= position.x && x < position.x + position.width
				&& y >= position.y && y < position.y + position.height;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public class GUIStyle { }

	public class Texture2D
	{
		public int width, height;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}
}
