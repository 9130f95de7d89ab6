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
		public bool CompareTag(string tag) { return go.tag == tag; }
		// Unity 4's obsolete Component.active: the GameObject's.
		public bool active { get { return go.active; } set { go.active = value; } }

		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public Component GetComponent(string type) { return go.GetComponent(type); }
		public T[] GetComponents<T>() where T : Component { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return go.GetComponentInChildren<T>(); }

		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public AudioSource audio { get { return go.audio; } }
		public Animation animation { get { return go.animation; } }
		public Renderer renderer { get { return go.renderer; } }
		public Collider collider { get { return go.collider; } }
		public GUITexture guiTexture { get { return go.guiTexture; } }
		public Camera camera { get { return go.camera; } }

		public void SendMessage(string methodName) { go.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { go.SendMessage(methodName, value); }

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
		public void Invoke(string methodName, float time) { World.Invoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { World.Invoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { World.CancelInvoke(this, null); }
		public void CancelInvoke(string methodName) { World.CancelInvoke(this, methodName); }
		public bool IsInvoking() { return World.IsInvoking(this, null); }
		public bool IsInvoking(string methodName) { return World.IsInvoking(this, methodName); }

		public Coroutine StartCoroutine(IEnumerator routine) { return World.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			object r = World.Call(this, methodName, value, value != null);
			return r is IEnumerator e ? World.StartCoroutine(this, e, methodName) : null;
		}
		public void StopCoroutine(string methodName) { World.StopCoroutines(this, methodName); }
		public void StopCoroutine(IEnumerator routine) { World.StopCoroutine(routine); }
		public void StopAllCoroutines() { World.StopCoroutines(this, null); }

		// Unity prints to its console; the stand-in keeps the run's output clean.
		public static void print(object message) { }
	}
}
