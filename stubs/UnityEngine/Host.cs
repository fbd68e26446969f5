// Stand-in for the Unity engine's player loop (UnityEngine): the host's part, which Unity does and
// no script calls. A host program builds a scene's objects in code, then plays frames here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>The build's scene list: Application.LoadLevel finds index and name here.</summary>
		public static string[] scenes = new string[0];
		/// <summary>What Debug, print and the stand-ins logged, oldest first.</summary>
		public static readonly List<string> log = new List<string>();

		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Routine> coroutines = new List<Routine>();
		internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();

		internal class Invocation { public MonoBehaviour owner; public string method; public float due, repeat; }
		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public float resumeAt; }

		/// <summary>
		/// Plays one frame in Unity's order: Awake, then Start (once enabled on an active object),
		/// for behaviours added since the last frame; Update; due Invokes and coroutines;
		/// NavMeshAgent moves; LateUpdate; pending Destroys.
		/// </summary>
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.now += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours())
				if (!b.awoken && !b.destroyed && b.gameObject.activeInHierarchy) { b.awoken = true; Call(b, "Awake"); }
			foreach (MonoBehaviour b in Behaviours())
				if (b.awoken && !b.started && Runs(b)) { b.started = true; Call(b, "Start"); }
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && Runs(b)) Call(b, "Update");
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.due > Time.now || !invokes.Contains(i)) continue;
				if (i.repeat > 0f) i.due += i.repeat; else invokes.Remove(i);
				if (!Call(i.owner, i.method)) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
			}
			foreach (Routine r in coroutines.ToArray())
				if (r.resumeAt <= Time.now && coroutines.Contains(r)) Step(r);
			foreach (GameObject go in scene.ToArray())
			{
				NavMeshAgent agent = go.GetComponent<NavMeshAgent>();
				if (agent != null && go.activeInHierarchy) agent.Move(Time.deltaTime);
			}
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && Runs(b)) Call(b, "LateUpdate");
			foreach (var d in destroys.ToArray())
				if (d.Value <= Time.now) { destroys.Remove(d); Remove(d.Key); }
		}

		/// <summary>Plays frames of the given length for a span of unscaled time.</summary>
		public static void Play(float seconds, float frame = 0.05f)
		{
			for (int n = (int)Math.Round(seconds / frame); n > 0; n--) Frame(frame);
		}

		/// <summary>Clears the scene, the schedules, the log, PlayerPrefs, time and the scene list.</summary>
		public static void Reset(int seed = 0)
		{
			foreach (GameObject go in scene.ToArray()) Remove(go);
			invokes.Clear();
			coroutines.Clear();
			destroys.Clear();
			log.Clear();
			PlayerPrefs.values.Clear();
			Time.now = 0f;
			Time.deltaTime = 0f;
			Time.timeScale = 1f;
			scenes = new string[0];
			Application.loadedLevel = 0;
			Application.loadedLevelName = "";
			Random.source = new System.Random(seed);
		}

		static List<MonoBehaviour> Behaviours() { return scene.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList(); }
		static bool Runs(MonoBehaviour b) { return b.enabled && !b.destroyed && b.gameObject.activeInHierarchy; }

		internal static void Step(Routine r)
		{
			bool more = false;
			try { more = r.body.MoveNext(); }
			catch (Exception e) { Debug.LogError(e); }
			if (!more) { coroutines.Remove(r); return; }
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.resumeAt = Time.now + (wait == null ? 0f : wait.seconds);
			if (!coroutines.Contains(r)) coroutines.Add(r);
		}

		/// <summary>Destroys a GameObject with its children, or one component; their Invokes and coroutines end.</summary>
		internal static void Remove(Object obj)
		{
			if (obj.destroyed) return;
			obj.destroyed = true;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
				foreach (Component c in go.components) c.destroyed = true;
				go.transform.parent = null;
				scene.Remove(go);
			}
			else ((Component)obj).gameObject.components.Remove((Component)obj);
			invokes.RemoveAll(i => i.owner.destroyed);
			coroutines.RemoveAll(r => r.owner.destroyed);
		}

		/// <summary>
		/// Calls a parameterless method by name, as Unity does for its messages; false when the class
		/// has none. As in Unity, an exception in a script is logged and the frame goes on.
		/// </summary>
		internal static bool Call(Component target, string name)
		{
			MethodInfo method = FindMethod(target.GetType(), name);
			if (method == null) return false;
			try { method.Invoke(target, null); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
			return true;
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			for (Type t = type; t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null) return m;
			}
			return null;
		}
	}
}
