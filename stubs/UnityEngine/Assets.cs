// Stand-in for Unity 4's art assets and Resources: Texture/Texture2D are blank and named,
// Resources.Load returns a blank asset named by the path's last part, and a component added at run
// time gets blank placeholders (named after the field) in its art fields that the scene left empty.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
		public Texture() { }
	}

	public class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public static class Resources
	{
		static readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();

		public static Object Load(string path) { return Load(path, typeof(Texture2D)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type systemTypeInstance)
		{
			Type type = systemTypeInstance == typeof(Object) || systemTypeInstance == typeof(Texture) ? typeof(Texture2D) : systemTypeInstance;
			if (loaded.TryGetValue((path, type), out Object found) && !found.destroyed) return found;
			Object asset = Assets.Blank(type, path.Substring(path.LastIndexOf('/') + 1));
			loaded[(path, type)] = asset;
			return asset;
		}

		internal static void Clear() { loaded.Clear(); }
	}

	internal static class Assets
	{
		internal static Object Blank(Type type, string name)
		{
			Object asset;
			if (type == typeof(GameObject)) { asset = new GameObject(name); Driver.MakePrefab((GameObject)asset); return asset; }
			asset = (Object)Activator.CreateInstance(type, true);
			asset.name = name;
			return asset;
		}

		static readonly Dictionary<Type, List<FieldInfo>> artFields = new Dictionary<Type, List<FieldInfo>>();

		static bool IsArt(Type t)
		{
			return t == typeof(Texture) || t == typeof(Texture2D) || t == typeof(AudioClip) || t == typeof(AnimationClip) || t == typeof(GUIStyle);
		}

		// Fields of art types declared by the game's classes (not the engine's).
		static List<FieldInfo> ArtFields(Type type)
		{
			if (artFields.TryGetValue(type, out var list)) return list;
			list = new List<FieldInfo>();
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = type; t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(flags)) if (IsArt(f.FieldType) && !f.IsInitOnly) list.Add(f);
			artFields[type] = list;
			return list;
		}

		internal static void FillArt(Component c)
		{
			foreach (FieldInfo f in ArtFields(c.GetType()))
			{
				object value = f.GetValue(c);
				if (f.FieldType == typeof(GUIStyle))
				{
					if (value == null) f.SetValue(c, new GUIStyle { name = f.Name });
					else if (string.IsNullOrEmpty(((GUIStyle)value).name)) ((GUIStyle)value).name = f.Name;
					continue;
				}
				var asset = value as Object;
				if (ReferenceEquals(asset, null)) f.SetValue(c, Blank(f.FieldType == typeof(Texture) ? typeof(Texture2D) : f.FieldType, f.Name));
				else if (string.IsNullOrEmpty(asset.name)) asset.name = f.Name;
			}
		}
	}
}
