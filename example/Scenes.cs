// The host's scene builder: one method per scene name that the game loads (spaces as '_'),
// each in its own file Scene.<name>.cs, building that scene's objects as the scripts expect them.
using System.Reflection;
using UnityEngine;

public static partial class Scenes {
	public static bool Build (string name) {
		MethodInfo m = typeof(Scenes).GetMethod (name.Replace (' ', '_'), BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public, null, System.Type.EmptyTypes, null);
		if (m == null)
			return false;
		m.Invoke (null, null);
		return true;
	}

	static GameObject Obj (string name, Transform parent = null, float x = 0, float y = 0, float z = 0) {
		GameObject go = new GameObject (name);
		if (parent != null)
			go.transform.parent = parent;
		go.transform.localPosition = new Vector3 (x, y, z);
		return go;
	}

	// An Animation with a 1 s clip for each name.
	static Animation Clips (GameObject go, params string[] names) {
		foreach (string n in names)
			Clip (go, n);
		return go.GetComponent<Animation> () ?? go.AddComponent<Animation> ();
	}

	// A clip of that length on the object's Animation.
	static AnimationClip Clip (GameObject go, string name, float length = 1f) {
		Animation a = go.GetComponent<Animation> () ?? go.AddComponent<Animation> ();
		AnimationClip c = new AnimationClip { name = name, length = length };
		a.AddClip (c, name);
		return c;
	}

	// A child with a renderer (a mesh the scripts hide, show or skin).
	static GameObject Mesh (string name, Transform parent) {
		GameObject go = Obj (name, parent);
		go.AddComponent<MeshRenderer> ();
		return go;
	}

	static BoxCollider Box (GameObject go, float sx = 1, float sy = 1, float sz = 1, bool trigger = false) {
		BoxCollider b = go.AddComponent<BoxCollider> ();
		b.size = new Vector3 (sx, sy, sz);
		b.isTrigger = trigger;
		return b;
	}

	static GameObject Prefab (string name) {
		return Driver.MakePrefab (new GameObject (name));
	}
}
