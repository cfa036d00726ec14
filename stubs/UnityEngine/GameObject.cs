// Stand-in for the Unity 4 engine: game objects (components, tags, activation, Find). No rendering.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> mComponents = new List<Component>();
		internal Transform mTransform;
		internal bool mActiveSelf = true;
		internal bool mPrefab;	// an asset made by Host.MakePrefab: not in the scene
		internal bool mKeep;	// DontDestroyOnLoad
		string mTag = "Untagged";

		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			mTransform = new Transform();
			mTransform.mGameObject = this;
			mComponents.Add(mTransform);
			Host.sObjects.Add(this);
		}

		public Transform transform { get { return mTransform; } }

		/// <summary>
		/// Any tag string is accepted here, while Unity rejects tags not defined in the project.
		/// </summary>
		public string tag { get { return mTag; } set { mTag = value ?? "Untagged"; } }

		public bool activeSelf { get { return mActiveSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = mTransform; t != null; t = t.mParent)
					if (!t.mGameObject.mActiveSelf) return false;
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (value == mActiveSelf) return;
			bool was = activeInHierarchy;
			mActiveSelf = value;
			bool now = activeInHierarchy;
			if (was != now)
				Host.ActivationChanged(this, now);
		}

		// --- components
		Component AddComponent(Type componentType)
		{
			if (componentType == typeof(Transform))
			{
				Debug.LogError("Can't add component 'Transform' to " + name);
				return null;
			}
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.mGameObject = this;
			mComponents.Add(c);
			Host.Register(c);
			if (!Host.Building && !mPrefab && activeInHierarchy)
				Host.AwakeComponent(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in mComponents)
			{
				T t = c as T;
				if ((object)t != null) return t;
			}
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component c in mComponents)
				if (c is T) found.Add((T)c);
			return found.ToArray();
		}

		public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			List<T> found = new List<T>();
			Collect(this, includeInactive, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, bool includeInactive, List<T> found) where T : Component
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			foreach (Component c in go.mComponents)
				if (c is T) found.Add((T)c);
			foreach (Transform child in go.mTransform.mChildren)
				Collect(child.mGameObject, includeInactive, found);
		}

		// Unity 4 shortcuts
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		// --- finding: active scene objects only, in creation order
		public static GameObject Find(string name)
		{
			// Only exact name matches here; Unity's Find also accepts a hierarchy path with
			// slashes.
			foreach (GameObject go in Host.sObjects)
				if (!go.mDestroyed && go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			foreach (GameObject go in Host.sObjects)
				if (!go.mDestroyed && go.mTag == tag && go.activeInHierarchy) return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			// An undefined tag gives an empty array here, unlike Unity, which throws.
			foreach (GameObject go in Host.sObjects)
				if (!go.mDestroyed && go.mTag == tag && go.activeInHierarchy) found.Add(go);
			return found.ToArray();
		}
	}
}
