// Stand-in for the Unity engine's objects and components (UnityEngine): only the members the scripts call; Engine.cs does the host's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>Copies the original's object, its components' field values and its children into the running scene,
		/// named after it with "(Clone)" and keeping its active state; references inside the copied objects point at the copies.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var copies = new Dictionary<object, object>();
			Transform copy = Copy(((Component)original).transform, null, copies);
			copy.name += "(Clone)";
			copy.position = position;
			copy.rotation = rotation;
			foreach (KeyValuePair<object, object> pair in copies)
				if (pair.Key is Component c && !(c is Transform))
					for (Type t = c.GetType(); t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						{
							object value = f.GetValue(c);
							if (!f.IsInitOnly) f.SetValue(pair.Value, value != null && copies.TryGetValue(value, out object inCopy) ? inCopy : value);
						}
			return (Object)copies[original];
		}

		static Transform Copy(Transform t, Transform parent, Dictionary<object, object> copies)
		{
			var go = new GameObject(t.name) { active = t.gameObject.active };
			copies[t.gameObject] = go;
			copies[t] = go.transform;
			foreach (Component c in t.gameObject.components)
				if (!(c is Transform)) copies[c] = go.AddComponent(c.GetType());
			go.transform.parent = parent;
			go.transform.localPosition = t.localPosition;
			go.transform.localRotation = t.localRotation;
			go.transform.localScale = t.localScale;
			foreach (Transform child in t.children) Copy(child, go.transform, copies);
			return go.transform;
		}

		/// <summary>Removes the object and its children at the end of the frame.</summary>
		public static void Destroy(Object obj) => Engine.destroyed.Add((GameObject)obj);
	}

	/// <summary>A new object joins the running scene at once.</summary>
	public class GameObject : Object
	{
		public bool active = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Renderer renderer => GetComponent<Renderer>();

		internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			return c;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Animation animation => gameObject.GetComponent<Animation>();
		public AudioSource audio => gameObject.GetComponent<AudioSource>();
		public Renderer renderer => gameObject.renderer;
		public bool active { get => gameObject.active; set => gameObject.active = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		Transform() { }

		/// <summary>Keeps the world position and rotation, as the engine does.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.TransformPoint(localPosition);
			set => localPosition = parent == null ? value : parent.InverseTransformPoint(value);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(Vector3 translation) => position += rotation * translation;

		Vector3 TransformPoint(Vector3 p)
		{
			Vector3 local = localRotation * new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z) + localPosition;
			return parent == null ? local : parent.TransformPoint(local);
		}

		Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(localRotation) * ((parent == null ? p : parent.InverseTransformPoint(p)) - localPosition);
			return new Vector3(local.x / localScale.x, local.y / localScale.y, local.z / localScale.z);
		}
	}

	public class MonoBehaviour : Component
	{
		/// <summary>Runs the routine up to its first yield now, and on from there as the frames go.</summary>
		public void StartCoroutine_Auto(IEnumerator routine) => Engine.Step(new Engine.Routine { owner = this, body = routine });
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	/// <summary>Plays one clip at a time, until Stop or another Play.</summary>
	public class Animation : Component
	{
		string playing;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : states[name] = new AnimationState();

		public void Play(string name) => playing = name;

		public void Stop() => playing = null;

		public bool IsPlaying(string name) => playing == name;
	}

	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;

		public void PlayOneShot(AudioClip clip) => isPlaying = true;
	}

	public class AudioClip : Object { }

	public class Material : Object { }

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Skybox : Component
	{
		public Material material;
	}

	/// <summary>A box of the given size around its object's world position.</summary>
	public class Collider : Component
	{
		public Vector3 size;
	}

	public class Camera : Component
	{
		/// <summary>The running scene's first camera.</summary>
		public static Camera main => Engine.objects.Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		/// <summary>Scaled by timeScale.</summary>
		public static float time, deltaTime;
		public static float timeScale = 1;
		public static int frameCount;
	}

	public enum TouchPhase { Began, Ended }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>The host sets each frame's touches.</summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static int touchCount => touches.Length;
	}

	public static class Screen
	{
		public static int height;
	}

	public static class Application
	{
		/// <summary>No store here: prints the address.</summary>
		public static void OpenURL(string url) => Console.WriteLine(url);
	}

	/// <summary>Kept while the program runs.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out int v) ? v : defaultValue;

		public static void SetInt(string key, int value) => values[key] = value;

		public static void DeleteAll() => values.Clear();
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
	}
}
