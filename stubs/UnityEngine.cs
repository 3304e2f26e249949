// Stand-in for the game engine (UnityEngine), which these machines lack. It holds only the members
// that the game's scripts and the example host call; it draws, plays and simulates nothing. Every
// outside effect prints one line and keeps what the host or a test reads in a public field.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum RuntimePlatform { Android, IPhonePlayer, WindowsEditor }
	public enum TouchPhase { Began, Moved, Stationary, Ended }
	public enum KeyCode { None, Escape }

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public Vector2 center { get { return new Vector2(x + width / 2, y + height / 2); } }
		public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public class Texture2D
	{
		public string name;
		public Texture2D(string name) { this.name = name; }
	}

	public class AudioClip
	{
		public string name;
		public AudioClip(string name) { this.name = name; }
	}

	public class GameObject
	{
		public string name;
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) { this.name = name; AddComponent<Transform>(); }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public Component GetComponent(string typeName) { return components.FirstOrDefault(c => c.GetType().Name == typeName); }

		/// <summary>Calls the method, private or not, on each MonoBehaviour of this object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
			{
				behaviour.Call(methodName, value);
			}
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.GetComponent<Transform>(); } }
		public GUITexture guiTexture { get { return gameObject.GetComponent<GUITexture>(); } }
		public string name { get { return gameObject.name; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		/// <summary>There is no hierarchy here: these are the object's own components.</summary>
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.components.OfType<T>().ToArray(); }
	}

	public class Transform : Component { public Vector3 localScale = new Vector3(1, 1, 1); }
	public class Behaviour : Component { public bool enabled = true; }
	public class Collider : Component { }
	public class Collision { public GameObject gameObject; }
	public class ParticleSystem : Component { public bool enableEmission = true; }

	public class MonoBehaviour : Behaviour
	{
		private class Pending { public string method; public float due, rate; }
		private readonly List<Pending> pending = new List<Pending>();

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			pending.Add(new Pending { method = methodName, due = Time.time + time, rate = repeatRate });
		}

		/// <summary>The host calls this each frame to run the calls that are due by Time.time.</summary>
		public void RunDueInvokes()
		{
			foreach (Pending call in pending.ToArray())
			{
				if (call.due > Time.time)
					continue;
				if (call.rate > 0)
					call.due += call.rate;
				else
					pending.Remove(call);
				Call(call.method, null);
			}
		}

		internal void Call(string methodName, object value)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			// Unlike Unity, whose SendMessage logs an error when no component has the method, this
			// stub skips a missing method silently.
			if (method != null)
				method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	public class GUITexture : Behaviour
	{
		public Texture2D texture;
		public Rect pixelInset;
		public bool HitTest(Vector2 screenPosition) { return pixelInset.Contains(screenPosition); }
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}

	public class Animation : Behaviour
	{
		public string played;
		public void Play(string animation) { played = animation; Console.WriteLine(name + " plays animation " + animation); }
	}

	public class AudioSource : Behaviour
	{
		public int shots;
		public void PlayOneShot(AudioClip clip) { shots++; Console.WriteLine(name + " plays sound " + clip.name); }
	}

	public static class Application
	{
		public static RuntimePlatform platform;
		public static string loadedLevelName;
		public static string openedURL;
		public static bool quit;
		/// <summary>
		/// Unity loads the level at the end of the frame; this stub only records the name, and the
		/// host rebuilds the scene after the frame.
		/// </summary>
		public static void LoadLevel(string name) { loadedLevelName = name; Console.WriteLine("LoadLevel " + name); }
		public static void OpenURL(string url) { openedURL = url; Console.WriteLine("OpenURL " + url); }
		/// <summary>
		/// Unity ignores Quit in the editor, but this stub sets the flag on every platform.
		/// </summary>
		public static void Quit() { quit = true; Console.WriteLine("Quit"); }
	}

	/// <summary>
	/// Unity reports the real screen width, but this stub always gives 1280.
	/// </summary>
	public static class Screen { public static int width = 1280; }

	public static class Time
	{
		public static float time;
		/// <summary>
		/// Unity's deltaTime changes from frame to frame, but this stub keeps it fixed at 1/30.
		/// </summary>
		public static float deltaTime = 1f / 30;
	}

	/// <summary>The host sets these for one frame.</summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		public static bool mouseDown, mouseHeld, mouseUp;
		public static KeyCode keyDown;
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static bool GetKeyDown(KeyCode key) { return key == keyDown; }
	}

	/// <summary>Kept in memory for the run of the program.</summary>
	public static class PlayerPrefs
	{
		public static Dictionary<string, object> values = new Dictionary<string, object>();
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void Save() { }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}
}
