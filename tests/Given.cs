using System.Linq;
using UnityEngine;

// The tests share the engine stand-in's static state, so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Objects as a scene or the inspector would hold them, beside what LionLevel builds.
/// </summary>
static class Given {

	public static GameObject Obj (string name, float x = 0, float z = 0, bool active = true) {
		GameObject go = LionLevel.Point("Untagged", x, z);
		go.name = name;
		go.SetActive(active);
		return go;
	}

	public static UILabel Label (string name) {
		return Obj(name).AddComponent<UILabel>();
	}

	/// <summary>
	/// An object kept out of play under an inactive holder, as a prefab asset is.
	/// </summary>
	public static GameObject Template (string name) {
		GameObject template = Obj(name);
		template.transform.parent = Obj("Assets", active: false).transform;
		return template;
	}

	/// <summary>
	/// A panel prefab loaded under "UI Root" as the scripts place it, after its Start has run.
	/// </summary>
	public static T Panel<T> (string path) {
		GameObject panel = (GameObject)Object.Instantiate(Resources.Load(path));
		panel.transform.parent = GameObject.Find("UI Root").transform;
		Host.Frame(0.05f);
		return panel.GetComponent<T>();
	}

	public static bool Shows<T> () where T : Object {
		return Object.FindObjectOfType<T>() != null;
	}

	public static bool Errors () {
		return Host.log.Any(line => line.StartsWith("Error"));
	}
}
