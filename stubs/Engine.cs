// Stand-in for the Unity engine's host part: the running scene, its frames, coroutines and triggers, plainly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public float until;
		}

		/// <summary>Every object of the running scene, children too, in the order they were made.</summary>
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> destroyed = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		/// <summary>Takes the object and its children out of the running scene, as a template (prefab) for copies.</summary>
		public static GameObject Prefab(GameObject go)
		{
			objects.Remove(go);
			foreach (Transform child in go.transform.children) Prefab(child.gameObject);
			return go;
		}

		/// <summary>Empties the scene and sets time, touches, sky and saved values back as at launch.</summary>
		public static void Reset()
		{
			objects.Clear();
			destroyed.Clear();
			routines.Clear();
			started.Clear();
			touching.Clear();
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Time.frameCount = 0;
			Input.touches = new Touch[0];
			RenderSettings.skybox = null;
			PlayerPrefs.DeleteAll();
		}

		/// <summary>One frame of the given length: Start, then Update, of each behaviour of each active object;
		/// coroutines go on; triggers are sent for colliders that begin to overlap; destroyed objects go.</summary>
		public static void Frame(float seconds, params Touch[] touches)
		{
			Input.touches = touches;
			Time.frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> behaviours = Running().OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour b in behaviours)
				if (started.Add(b)) Call(b, "Start");
			foreach (MonoBehaviour b in behaviours)
				if (b.gameObject.activeInHierarchy) Call(b, "Update");
			foreach (Routine r in routines.ToList())
				if (r.frame < Time.frameCount && Time.time >= r.until)
				{
					routines.Remove(r);
					Step(r);
				}
			List<Collider> colliders = Running().OfType<Collider>().ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
					if (Overlap(colliders[i], colliders[j]) && now.Add((colliders[i], colliders[j])) && !touching.Contains((colliders[i], colliders[j])))
					{
						Send(colliders[i], colliders[j]);
						Send(colliders[j], colliders[i]);
					}
			touching = now;
			foreach (GameObject go in destroyed) Remove(go);
			destroyed.Clear();
		}

		/// <summary>Runs the routine to its next yield; null resumes next frame, WaitForSeconds once Time.time has moved on by its seconds.</summary>
		internal static void Step(Routine r)
		{
			if (!r.body.MoveNext()) return;
			r.frame = Time.frameCount;
			r.until = r.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
			routines.Add(r);
		}

		static IEnumerable<Component> Running() => objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components);

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 d = a.transform.position - b.transform.position;
			return Math.Abs(d.x) * 2 < a.size.x + b.size.x && Math.Abs(d.y) * 2 < a.size.y + b.size.y && Math.Abs(d.z) * 2 < a.size.z + b.size.z;
		}

		static void Send(Collider to, Collider other)
		{
			foreach (MonoBehaviour b in to.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(b, "OnTriggerEnter", other);
		}

		/// <summary>Calls the behaviour's method of that name, public or not, if it has one; one that returns an IEnumerator runs as a coroutine.</summary>
		static void Call(MonoBehaviour b, string name, params object[] args)
		{
			MethodInfo m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine) b.StartCoroutine_Auto(routine);
		}

		static void Remove(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToList()) Remove(child.gameObject);
			objects.Remove(go);
			go.transform.parent?.children.Remove(go.transform);
			routines.RemoveAll(r => r.owner.gameObject == go);
		}
	}
}
