// Stand-in for the Unity 4 engine: the base Object (names, null semantics, Instantiate, Destroy), Debug and attributes.
using System;

namespace UnityEngine
{
	public class Object
	{
		static int sNextId;

		string mName;
		internal int mId = ++sNextId;
		internal bool mDestroyed;

		public virtual string name { get { return mName; } set { mName = value; } }

		public override string ToString()
		{
			return (mDestroyed ? "null" : name) + " (" + GetType().FullName + ")";
		}

		// A destroyed object compares equal to null and converts to false, like in Unity.
		static bool Alive(Object o) { return (object)o != null && !o.mDestroyed; }

		static bool Same(Object a, Object b)
		{
			if ((object)a == null && (object)b == null) return true;
			if ((object)b == null) return !Alive(a);
			if ((object)a == null) return !Alive(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator ==(Object a, Object b) { return Same(a, b); }
		public static bool operator !=(Object a, Object b) { return !Same(a, b); }
		public static implicit operator bool(Object o) { return Alive(o); }

		public override bool Equals(object other)
		{
			if (other != null && !(other is Object)) return false;
			return Same(this, (Object)other);
		}

		public override int GetHashCode() { return mId; }

		// assets (materials, textures...) are copied field by field
		internal virtual Object CloneAsset()
		{
			Object o = (Object)MemberwiseClone();
			o.mId = ++sNextId;
			o.mDestroyed = false;
			return o;
		}

		public static Object Instantiate(Object original) { return Host.Clone(original, false, Vector3.zero, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Host.Clone(original, true, position, rotation); }

		// at the end of the frame, children and all
		public static void Destroy(Object obj) { Host.QueueDestroy(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target is Component ? ((Component)target).gameObject : null);
			if (go != null)
				go.transform.root.gameObject.mKeep = true;
		}
	}

	/// Debug output goes to standard error, so the host's screen output on standard output stays readable.
	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }
}
