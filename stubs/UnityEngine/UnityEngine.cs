// Stand-in for the Unity engine (UnityEngine and UnityEngine.UI): a plain scene of objects and
// components, a frame loop that calls Start and Update as the engine does, and only the members
// that src/ and the example host use. It renders nothing and plays no sound.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		/// <summary>
		/// Only a game object is removed, and it leaves the scene at once. A component passed here
		/// is ignored. Unity instead destroys the object at the end of the frame and also removes
		/// components.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject)
				Scene.objects.Remove((GameObject)obj);
		}

		public override string ToString()
		{
			return name;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		// Calls a method of the script by name, private ones included, as the engine does.
		internal void call(string methodName, object[] args)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(this, args);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		public List<Component> components = new List<Component>();

		// Like the engine, a new object is in the scene at once.
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Scene.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
				if (component is T)
					return (T)component;
			return null;
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T found = GetComponent<T>();
			for (int i = 0; found == null && i < transform.children.Count; i++)
				found = transform.children[i].gameObject.GetComponentInChildren<T>();
			return found;
		}

		/// <summary>
		/// A message that no script has a method for is dropped silently, unlike Unity, which logs
		/// an error by default.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component component in components.ToArray())
				if (component is MonoBehaviour)
					((MonoBehaviour)component).call(methodName, new object[] { value });
		}

		public static GameObject Find(string name)
		{
			return Scene.objects.Find(o => o.name == name);
		}
	}

	/// <summary>
	/// The loaded scene and the engine's frame loop, for the host.
	/// </summary>
	public static class Scene {
		public static List<GameObject> objects = new List<GameObject>();

		public static void Clear()
		{
			objects.Clear();
		}

		// Start runs once for each script before its first Update; a destroyed object gets no Update.
		public static void RunFrame(float step)
		{
			Time.deltaTime = step;
			Time.time += step;
			Input.nextFrame();
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject obj in objects)
				foreach (Component component in obj.components)
					if (component is MonoBehaviour)
						scripts.Add((MonoBehaviour)component);
			foreach (MonoBehaviour script in scripts)
				if (!script.started) {
					script.started = true;
					script.call("Start", null);
				}
			foreach (MonoBehaviour script in scripts)
				if (objects.Contains(script.gameObject))
					script.call("Update", null);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;
		internal List<Transform> children = new List<Transform>();
		private Transform _parent;

		public Transform parent {
			get { return _parent; }
			// The child is added to the new parent's list without leaving the old one, and null
			// throws. In Unity the child moves from the old parent, and null detaches it.
			set {
				_parent = value;
				value.children.Add(this);
			}
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Quaternion {
		public Vector3 eulerAngles;

		/// <summary>
		/// The angles are kept as given, so 360 reads back as 360; Unity's eulerAngles would read
		/// it back as 0.
		/// </summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			Quaternion rotation = new Quaternion();
			rotation.eulerAngles = new Vector3(x, y, z);
			return rotation;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class Sprite : Object {
	}

	public class AudioClip : Object {
		public float length;
	}

	public class AudioSource : Component {
		public float volume = 1;
		public AudioClip clip;
		private float endTime;

		public bool isPlaying {
			get { return Time.time < endTime; }
		}

		public void Play()
		{
			endTime = Time.time + clip.length;
		}
	}

	public class Collider : Component {
	}

	public static class Debug {
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public static class Application {
		public static string persistentDataPath;
	}

	public static class Time {
		public static float deltaTime, time;
	}

	public enum KeyCode {
		Escape
	}

	public static class Input {
		private static List<KeyCode> pressed = new List<KeyCode>(), down = new List<KeyCode>();

		// The key goes down in the next frame.
		public static void PressKey(KeyCode key)
		{
			pressed.Add(key);
		}

		internal static void nextFrame()
		{
			down = pressed;
			pressed = new List<KeyCode>();
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}
	}

	public static class Random {
		private static System.Random generator = new System.Random();

		public static float Range(float min, float max)
		{
			return min + (float)generator.NextDouble() * (max - min);
		}
	}

	public static class Screen {
		public static int width = 800, height = 480;
	}
}

namespace UnityEngine.UI {

	public class Scrollbar : MonoBehaviour {
		public float size, value;
		public int numberOfSteps;
	}

	public class Image : MonoBehaviour {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Text : MonoBehaviour {
		public string text = "";
	}
}
