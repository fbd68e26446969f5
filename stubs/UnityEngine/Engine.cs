// Stand-in for the Unity engine's services and built-in components (UnityEngine): Debug, PlayerPrefs,
// Time, Application, Resources, Camera, audio, NavMeshAgent, Animator, Animation, Renderer and the
// inspector attributes, each doing its work on plain data in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>Adds each message to Host.log.</summary>
	public static class Debug
	{
		public static void Log(object message) { Host.log.Add("" + message); }
		public static void LogWarning(object message) { Host.log.Add("Warning: " + message); }
		public static void LogError(object message) { Host.log.Add("Error: " + message); }
	}

	/// <summary>Kept in memory; Host.Reset clears it.</summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
	}

	public static class Time
	{
		/// <summary>Scales deltaTime, Invoke, WaitForSeconds and delayed Destroy; 0 freezes them.</summary>
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		internal static float now;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; } = "";

		/// <summary>Records the level from Host.scenes and unloads every object not kept with DontDestroyOnLoad.</summary>
		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= Host.scenes.Length)
			{
				Debug.LogError("Level " + index + " couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			loadedLevel = index;
			loadedLevelName = Host.scenes[index];
			Debug.Log("Loaded level " + index + " " + loadedLevelName);
			foreach (GameObject go in Host.scene.ToArray())
				if (go.transform.parent == null && !go.keepOnLoad) Host.Remove(go);
		}

		public static void LoadLevel(string name)
		{
			int index = Array.IndexOf(Host.scenes, name);
			if (index < 0) Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			else LoadLevel(index);
		}
	}

	/// <summary>
	/// Load reads Resources/path.json beside the build: a list of objects, each with its name, the
	/// name of its parent (none for the root, which comes first) and its components by class name,
	/// each with the fields to set. A field that holds an object names it as "Object" or
	/// "Object/Component". The prefab is kept out of the scene until it is instantiated.
	/// </summary>
	public static class Resources
	{
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
			if (!File.Exists(file)) return null;
			JsonElement[] entries = JsonDocument.Parse(File.ReadAllText(file)).RootElement.EnumerateArray().ToArray();
			var objects = new Dictionary<string, GameObject>();
			foreach (JsonElement e in entries)
			{
				GameObject go = new GameObject(e.GetProperty("name").GetString());
				Host.scene.Remove(go);
				objects[go.name] = go;
				if (e.TryGetProperty("parent", out JsonElement parent)) go.transform.parent = objects[parent.GetString()].transform;
				foreach (JsonProperty c in e.GetProperty("components").EnumerateObject())
					go.AddComponent(typeof(Object).Assembly.GetType(c.Name) ?? typeof(Object).Assembly.GetType("UnityEngine." + c.Name));
			}
			foreach (JsonElement e in entries)
				foreach (JsonProperty c in e.GetProperty("components").EnumerateObject())
				{
					Component component = objects[e.GetProperty("name").GetString()].components.Find(k => k.GetType().Name == c.Name);
					foreach (JsonProperty f in c.Value.EnumerateObject())
					{
						FieldInfo field = component.GetType().GetField(f.Name);
						if (!typeof(Object).IsAssignableFrom(field.FieldType)) field.SetValue(component, f.Value.Deserialize(field.FieldType));
						else
						{
							string[] target = f.Value.GetString().Split('/');
							GameObject go = objects[target[0]];
							field.SetValue(component, target.Length == 1 ? go : (object)go.components.Find(k => k.GetType().Name == target[1]));
						}
					}
				}
			return objects[entries[0].GetProperty("name").GetString()];
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>The Camera on the first active object tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}
	}

	/// <summary>A named placeholder: the game's sound files are not in the project.</summary>
	public class AudioClip : Object { }

	/// <summary>Plays nothing aloud; logs what it plays.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool mute;

		public void Play() { Debug.Log("Sound " + (clip == null ? "(no clip)" : clip.name) + (loop ? ", looping" : "") + (mute ? ", muted" : "")); }
		public void PlayOneShot(AudioClip clip) { Debug.Log("Sound " + clip.name + (mute ? ", muted" : "")); }
	}

	/// <summary>
	/// Each frame, while enabled and not stopped, it moves its object straight along its path at its
	/// speed. As in Unity, a path asked for is ready only in a later frame: until then pathPending is
	/// true and the agent keeps its old path, and with none its remainingDistance reads 0.
	/// </summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		bool hasPath, stopped;
		Vector3 target, end;
		float askedAt = -1f;

		public Vector3 destination
		{
			get { return target; }
			set { if (!pathPending) askedAt = Time.now; target = value; }
		}

		public bool pathPending { get { return askedAt >= 0f; } }
		public float remainingDistance { get { return hasPath ? Vector3.Distance(transform.position, end) : 0f; } }
		public bool SetDestination(Vector3 target) { destination = target; return true; }
		public void Stop(bool stopUpdates) { stopped = true; }
		public void Resume() { stopped = false; }

		internal void Move(float deltaTime)
		{
			if (pathPending && askedAt < Time.now) { end = target; hasPath = true; askedAt = -1f; }
			if (enabled && hasPath && !stopped) transform.position = Vector3.MoveTowards(transform.position, end, speed * deltaTime);
		}
	}

	/// <summary>Holds the animation parameters that the scripts set.</summary>
	public class Animator : Behaviour
	{
		public float speed = 1f;
		[NonSerialized] Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
	}

	public class Animation : Behaviour
	{
		public bool Play() { Debug.Log("Animation plays on " + gameObject.name); return true; }
	}

	public class Material
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
