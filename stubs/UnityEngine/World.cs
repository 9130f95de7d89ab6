// Stand-in for the inside of Unity 4's player: the scene's objects and the lifecycle messages
// (Awake, OnEnable/OnDisable, Start, the per-frame passes, OnDestroy), found by reflection and
// called as Unity calls them; Invoke, coroutines and the end-of-frame Destroy queue. Driver.cs
// runs the frames; this file keeps the state they work on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class World
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static bool building;   // a scene is being built: Awake waits for the build's end

		// ---------- objects ----------
		internal static void Register(GameObject go) { objects.Add(go); }

		// Scene objects (not prefab templates), in creation order; a snapshot.
		internal static List<GameObject> Objects()
		{
			var list = new List<GameObject>(objects.Count);
			foreach (GameObject go in objects) if (go.InScene) list.Add(go);
			return list;
		}

		// Forget everything without messages (Driver.Reset, failed builds).
		internal static void Drop(List<GameObject> keep)
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			objects.Clear();
			behaviours.Clear();
			if (keep != null) Restore(keep);
		}
		// Detach the scene's objects (they stay alive) so a new scene can be built beside them.
		internal static List<GameObject> Detach()
		{
			var old = new List<GameObject>(objects);
			objects.Clear();
			behaviours.Clear();
			return old;
		}
		internal static void Restore(List<GameObject> old)
		{
			objects.AddRange(old);
			foreach (GameObject go in old)
				foreach (Component c in go.components)
					if (c is MonoBehaviour mb && !c.destroyed) behaviours.Add(mb);
		}

		internal static void AddBehaviour(Component c) { if (c is MonoBehaviour mb) behaviours.Add(mb); }

		internal static Component AddComponent(GameObject go, Type type)
		{
			if (type == typeof(Transform)) return go.transform;
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = go;
			Assets.FillArt(c);
			go.components.Add(c);
			if (c is MonoBehaviour mb) behaviours.Add(mb);
			if (!building) Wake(c);
			return c;
		}

		// ---------- lifecycle ----------
		// Re-check Awake and OnEnable/OnDisable for a subtree whose active/enabled state may have changed.
		internal static void Refresh(GameObject root)
		{
			if (building || root == null) return;
			foreach (GameObject go in Subtree(root))
				foreach (Component c in go.components.ToArray()) Wake(c);
		}

		internal static void Wake(Component c)
		{
			if (c.destroyed || !c.go.InScene) return;
			if (!c.awoken && c.go.activeInHierarchy)
			{
				c.awoken = true;
				c.EngineAwake();
				if (c is MonoBehaviour) Send(c, "Awake");
			}
			UpdateEnabled(c);
		}

		internal static void UpdateEnabled(Component c)
		{
			if (!(c is MonoBehaviour mb) || c.destroyed) return;
			bool on = mb.awoken && mb.enabled && mb.go.activeInHierarchy && mb.go.InScene;
			if (on && !mb.enableSent) { mb.enableSent = true; Send(mb, "OnEnable"); }
			else if (!on && mb.enableSent) { mb.enableSent = false; Send(mb, "OnDisable"); }
		}

		internal static List<GameObject> Subtree(GameObject root)
		{
			var list = new List<GameObject>();
			var stack = new Stack<Transform>();
			stack.Push(root.transform);
			while (stack.Count > 0)
			{
				Transform t = stack.Pop();
				list.Add(t.go);
				for (int i = t.children.Count - 1; i >= 0; i--) stack.Push(t.children[i]);
			}
			return list;
		}

		static bool Live(MonoBehaviour mb)
		{
			return !mb.destroyed && mb.enabled && mb.go.activeInHierarchy && mb.go.InScene;
		}

		internal static void EnsureStarted(MonoBehaviour mb)
		{
			if (mb.started || !mb.awoken || !Live(mb)) return;
			mb.started = true;
			Send(mb, "Start");
		}

		internal static void StartPending()
		{
			foreach (MonoBehaviour mb in behaviours.ToArray()) EnsureStarted(mb);
		}

		// One pass (FixedUpdate, Update, LateUpdate, OnGUI) over the enabled behaviours of active objects.
		internal static void Pass(string message)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (!Live(mb) || !HasMethod(mb, message)) continue;
				EnsureStarted(mb);
				if (!Live(mb)) continue;
				if (message == "OnGUI") GUI.BeginCall();
				Send(mb, message);
			}
		}

		// ---------- messages ----------
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo candidate in t.GetMethods(flags))
					if (candidate.Name == name && candidate.GetParameters().Length <= 1 && !candidate.IsGenericMethod) { m = candidate; break; }
			methods[(type, name)] = m;
			return m;
		}
		internal static bool HasMethod(Component c, string name) { return Method(c.GetType(), name) != null; }

		// Calls the named method if the script has it; an exception is reported and swallowed.
		internal static object Call(Component c, string name, object arg = null, bool hasArg = false)
		{
			MethodInfo m = Method(c.GetType(), name);
			if (m == null) return null;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { hasArg ? arg : (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
			try { return m.Invoke(c, args); }
			catch (TargetInvocationException e) { Report(c.GetType().Name, name, e.InnerException ?? e); }
			catch (ArgumentException e) { Report(c.GetType().Name, name, e); }
			return null;
		}

		// A message: a method returning IEnumerator (e.g. IEnumerator Start) runs as a coroutine.
		internal static void Send(Component c, string name, object arg = null, bool hasArg = false)
		{
			object r = Call(c, name, arg, hasArg);
			if (r is IEnumerator e && c is MonoBehaviour mb) StartCoroutine(mb, e, name);
		}

		internal static void SendMessage(GameObject go, string name, object arg, bool hasArg)
		{
			if (go == null || !go.activeInHierarchy) return;   // inactive objects get no messages
			// With no method of that name on any script nothing happens here, while Unity's
			// SendMessage by default requires a receiver and logs an error when none is found.
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) Send(c, name, arg, hasArg);
		}

		internal static void Report(string className, string method, Exception e)
		{
			string line = "exception in " + className + "." + method + ": " + e.Message;
			Console.Error.WriteLine(line);
		}

		// ---------- Invoke ----------
		class Pending { public MonoBehaviour mb; public string name; public double due; }
		static readonly List<Pending> invokes = new List<Pending>();
		const double Eps = 1e-5;

		internal static void Invoke(MonoBehaviour mb, string name, float time)
		{
			// Unity logs an error when the named method does not exist; here the entry is queued
			// anyway, and Call later finds no method and does nothing.
			invokes.Add(new Pending { mb = mb, name = name, due = Time.timeD + time });
		}
		internal static void CancelInvoke(MonoBehaviour mb, string name)
		{
			invokes.RemoveAll(p => ReferenceEquals(p.mb, mb) && (name == null || p.name == name));
		}
		internal static bool IsInvoking(MonoBehaviour mb, string name)
		{
			return invokes.Exists(p => ReferenceEquals(p.mb, mb) && p.name == name);
		}
		internal static void RunInvokes()
		{
			invokes.RemoveAll(p => p.mb.destroyed);
			var due = invokes.FindAll(p => p.due <= Time.timeD + Eps);
			due.Sort((a, b) => a.due.CompareTo(b.due));
			foreach (Pending p in due)
			{
				if (!invokes.Contains(p) || p.mb.destroyed) continue;
				invokes.Remove(p);
				Call(p.mb, p.name);
			}
		}

		// ---------- coroutines ----------
		internal class Routine
		{
			public MonoBehaviour owner; public IEnumerator e; public string name;
			public object wait; public double resumeAt; public int frame; public bool done;
		}
		static readonly List<Routine> routines = new List<Routine>();

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator e, string name)
		{
			var r = new Routine { owner = mb, e = e, name = name ?? IteratorName(e) };
			var handle = new Coroutine();
			Step(r);
			if (!r.done) routines.Add(r);
			return handle;
		}

		static string IteratorName(IEnumerator e)
		{
			string n = e.GetType().Name;
			int a = n.IndexOf('<'), b = n.IndexOf('>');
			return a >= 0 && b > a ? n.Substring(a + 1, b - a - 1) : n;
		}

		static void Step(Routine r)
		{
			try
			{
				if (!r.e.MoveNext()) { r.done = true; return; }
			}
			catch (Exception ex)
			{
				r.done = true;
				Report(r.owner.GetType().Name, r.name, ex);
				return;
			}
			r.wait = r.e.Current;
			r.frame = Time.frameCount;
			if (r.wait is WaitForSeconds w) r.resumeAt = Time.timeD + w.seconds;
		}

		static bool Ready(Routine r)
		{
			if (Time.frameCount <= r.frame) return false;
			switch (r.wait)
			{
				case WaitForSeconds _: return Time.timeD + Eps >= r.resumeAt;
				case AsyncOperation op: return op.isDone;
				// Any other yielded value resumes on the next frame here, while Unity waits for a
				// yielded Coroutine to finish and resumes WaitForEndOfFrame at the end of the same
				// frame.
				default: return true;
			}
		}

		internal static void RunCoroutines()
		{
			foreach (Routine r in routines.ToArray())
			{
				if (r.done) continue;
				if (r.owner.destroyed || !r.owner.go.activeInHierarchy) { r.done = true; continue; }
				if (Ready(r)) Step(r);
			}
			routines.RemoveAll(r => r.done);
		}

		// ---------- Destroy ----------
		static readonly List<(Object obj, double due)> doomed = new List<(Object, double)>();

		internal static void QueueDestroy(Object obj, float t) { doomed.Add((obj, Time.timeD + t)); }

		internal static void RunDestroys()
		{
			var due = doomed.FindAll(d => d.due <= Time.timeD + Eps);
			doomed.RemoveAll(d => d.due <= Time.timeD + Eps);
			foreach (var d in due) if (!d.obj.destroyed) DestroyNow(d.obj);
		}

		internal static void DestroyNow(Object obj)
		{
			// Destroying a Transform takes its whole GameObject tree with it here, while Unity
			// refuses to destroy a Transform component and logs an error instead.
			if (obj is GameObject go) DestroyTree(go);
			else if (obj is Transform t) DestroyTree(t.go);
			else if (obj is Component c) DestroyComponent(c);
			else obj.destroyed = true;
		}

		static void DestroyTree(GameObject root)
		{
			List<GameObject> tree = Subtree(root);
			foreach (GameObject go in tree)
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour mb && mb.enableSent) { mb.enableSent = false; Send(mb, "OnDisable"); }
			foreach (GameObject go in tree)
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour mb && mb.awoken) Send(mb, "OnDestroy");
			foreach (GameObject go in tree)
			{
				go.destroyed = true;
				foreach (Component c in go.components)
				{
					c.destroyed = true;
					if (c is MonoBehaviour mb) behaviours.Remove(mb);
				}
				objects.Remove(go);
			}
			Transform p = root.transform.parentField;
			if (p != null) p.children.Remove(root.transform);
		}

		static void DestroyComponent(Component c)
		{
			if (c is MonoBehaviour mb)
			{
				if (mb.enableSent) { mb.enableSent = false; Send(mb, "OnDisable"); }
				if (mb.awoken) Send(mb, "OnDestroy");
				behaviours.Remove(mb);
			}
			c.destroyed = true;
			c.go.components.Remove(c);
		}

		// The whole scene goes (a level load): OnDisable/OnDestroy, then nothing is left.
		internal static void DestroyAll(List<GameObject> scene)
		{
			foreach (GameObject go in scene)
				if (!go.destroyed && go.transform.parentField == null) DestroyTree(go);
			foreach (GameObject go in scene) if (!go.destroyed) DestroyTree(go);
		}

		// Everything that waits on time or objects is dropped (Reset, level load).
		internal static void ClearSchedules()
		{
			invokes.Clear();
			routines.Clear();
			doomed.Clear();
		}
	}
}
