// Stand-in for Unity 4's UnityEngine.Object: names, Unity's "destroyed equals null" comparison,
// Instantiate (a deep copy, see Clone.cs), Destroy (at the end of the frame), and the one
// attribute the scripts carry (AddComponentMenu).
using System;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value ?? ""; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other)
		{
			if (other == null) return IsNull(this);
			return other is Object o && this == o;
		}
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		// A copy of the object's whole GameObject tree; returns the copy of what was passed.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Clone.Instantiate(original, position, rotation);
		}

		// Removed at the end of the frame (or after t seconds of scaled time).
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			World.QueueDestroy(obj, t);
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public enum Space { World, Self }
}
