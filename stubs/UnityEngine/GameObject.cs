// Stand-in for Unity 4's UnityEngine.GameObject: name, tag, layer, active state, components,
// Find (active objects only), FindGameObjectWithTag, SendMessage and the Unity 4 component shortcuts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfField = true;
		internal bool isTemplate;      // a Driver.MakePrefab root: never in the scene
		string tagField = "Untagged";
		readonly Transform transformField;

		public GameObject(string name)
		{
			this.name = name;
			transformField = new Transform();
			transformField.go = this;
			components.Add(transformField);
			World.Register(this);
		}

		public Transform transform { get { return transformField; } }
		public string tag { get { return tagField; } set { tagField = value ?? "Untagged"; } }
		public int layer;

		public bool activeSelf { get { return activeSelfField; } }
		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = transformField; t != null; t = t.parentField)
					if (!t.go.activeSelfField || t.go.destroyed) return false;
				return true;
			}
		}
		// Unity 4's obsolete "active" (only written by the scripts): SetActive.
		public bool active { set { SetActive(value); } }
		public void SetActive(bool value)
		{
			if (activeSelfField == value) return;
			activeSelfField = value;
			World.Refresh(this);
		}

		internal bool InScene { get { return !destroyed && !transformField.root.go.isTemplate; } }

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) { return World.AddComponent(this, type); }

		public void SendMessage(string methodName) { World.SendMessage(this, methodName, null, false); }

		// Unity 4 shortcuts: GetComponent calls.
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		// Finds among active scene objects; "a/b" walks from an object named a to its child b.
		public static GameObject Find(string name)
		{
			if (name == null) return null;
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in World.Objects())
			{
				if (go.name != parts[0] || !go.activeInHierarchy) continue;
				if (name.StartsWith("/") && go.transform.parentField != null) continue;
				Transform t = go.transform;
				for (int i = 1; i < parts.Length && t != null; i++) t = t.FindChild(parts[i]);
				if (t != null && t.go.activeInHierarchy) return t.go;
			}
			return null;
		}
		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that no object carries just gives null in this stub, unlike Unity, which
			// throws when the tag is not defined in the project's tag list.
			foreach (GameObject go in World.Objects()) if (go.tagField == tag && go.activeInHierarchy) return go;
			return null;
		}
	}
}
