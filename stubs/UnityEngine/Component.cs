// Stand-in for Unity 4's UnityEngine.Component, Behaviour and MonoBehaviour: the owner object, the
// GetComponent family and shortcuts, enabled (with OnEnable/OnDisable), Invoke/CancelInvoke and
// coroutines (run by World.cs).
using System;
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;
		// lifecycle state, kept by World
		internal bool awoken, enableSent, started;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		// Unity 4's obsolete Component.active: the GameObject's.
		public bool active { set { go.active = value; } }

		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }

		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public AudioSource audio { get { return go.audio; } }
		public Animation animation { get { return go.animation; } }
		public Renderer renderer { get { return go.renderer; } }
		public GUITexture guiTexture { get { return go.guiTexture; } }

		// Engine components' own reactions (AudioSource.playOnAwake); copies fix their private state.
		internal virtual void EngineAwake() { }
		internal virtual void AfterClone(Func<object, object> remap) { }
	}

	public class Behaviour : Component
	{
		bool enabledField = true;
		public bool enabled
		{
			get { return enabledField; }
			set { if (enabledField == value) return; enabledField = value; World.Refresh(go); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) { World.Invoke(this, methodName, time); }
		public void CancelInvoke(string methodName) { World.CancelInvoke(this, methodName); }
		public bool IsInvoking(string methodName) { return World.IsInvoking(this, methodName); }

		public Coroutine StartCoroutine(IEnumerator routine) { return World.StartCoroutine(this, routine, null); }

		// Unity prints to its console; the stand-in keeps the run's output clean.
		public static void print(object message) { }
	}
}
