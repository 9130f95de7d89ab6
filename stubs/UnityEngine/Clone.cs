// Stand-in for Unity 4's Object.Instantiate: a deep copy of a GameObject tree - objects, local poses
// and every component with all its fields (reflection, private and inherited ones too) - in which
// references to objects of the copied tree point at their copies. Arrays and lists are copied.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Copies in two passes: CopyTree makes every object, transform and component and maps each
	/// original to its copy, and only then are fields filled, so any reference into the tree can be
	/// remapped.
	/// </summary>
	internal static class Clone
	{
		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null) return CopyAsset(original);

			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			bool building = World.building;
			World.building = true;   // no Awake until the copy is complete
			GameObject copy;
			try
			{
				copy = CopyTree(src, null, map);
				foreach (var pair in new List<KeyValuePair<object, object>>(map))
					if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
			}
			finally { World.building = building; }

			copy.name = src.name + "(Clone)";
			if (src.isTemplate) copy.activeSelfField = true;
			copy.transform.position = position ?? src.transform.position;
			copy.transform.rotation = rotation ?? src.transform.rotation;
			copy.transform.localScale = src.transform.localScale;
			World.Refresh(copy);
			return (Object)map[original];
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			var go = new GameObject(src.name) { tag = src.tag, layer = src.layer };
			go.activeSelfField = src.activeSelfField;
			map[src] = go;
			map[src.transform] = go.transform;
			if (parent != null)
			{
				go.transform.parentField = parent;
				parent.children.Add(go.transform);
			}
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				var copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.go = go;
				go.components.Add(copy);
				World.AddBehaviour(copy);
				map[c] = copy;
			}
			foreach (Transform child in src.transform.children)
				if (!child.destroyed) CopyTree(child.go, go.transform, map);
			return go;
		}

		static readonly Dictionary<Type, List<FieldInfo>> fieldCache = new Dictionary<Type, List<FieldInfo>>();

		// Instance fields declared below Component (its own bookkeeping is not copied).
		internal static List<FieldInfo> Fields(Type type)
		{
			if (fieldCache.TryGetValue(type, out var list)) return list;
			list = new List<FieldInfo>();
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(flags)) if (!f.IsInitOnly) list.Add(f);
			fieldCache[type] = list;
			return list;
		}

		static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
		{
			Func<object, object> remap = v => Remap(v, map);
			// Unlike Unity, which copies only serialized fields (public or marked SerializeField),
			// this copies every non-readonly field, private ones included.
			foreach (FieldInfo f in Fields(src.GetType())) f.SetValue(dst, remap(f.GetValue(src)));
			dst.AfterClone(remap);
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			if (value == null) return null;
			if (map.TryGetValue(value, out object mapped)) return mapped;
			if (value is Array a)
			{
				var copy = (Array)a.Clone();
				if (!a.GetType().GetElementType().IsValueType)
					for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			if (value is GUIStyle style) return style.Copy();
			Type t = value.GetType();
			if (value is IList list && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var copy = (IList)Activator.CreateInstance(t);
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			// Other references are shared with the original; Unity gives a serializable class
			// field its own copy.
			return value;
		}

		// Instantiate of an asset (a texture, a clip): a same-typed copy with its fields.
		static Object CopyAsset(Object original)
		{
			var copy = (Object)Activator.CreateInstance(original.GetType(), true);
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			for (Type t = original.GetType(); t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(flags | BindingFlags.DeclaredOnly)) f.SetValue(copy, f.GetValue(original));
			copy.name = original.name + "(Clone)";
			return copy;
		}
	}
}
