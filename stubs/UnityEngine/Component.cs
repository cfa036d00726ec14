// Stand-in for the Unity 4 engine: components and behaviours (the enabled flag). No rendering.

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject mGameObject;
		internal bool mAwoken;

		public GameObject gameObject { get { return mGameObject; } }
		public Transform transform { get { return mGameObject.mTransform; } }

		public override string name { get { return mGameObject.name; } set { mGameObject.name = value; } }
		public string tag { get { return mGameObject.tag; } set { mGameObject.tag = value; } }

		public T GetComponent<T>() where T : Component { return mGameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return mGameObject.GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component { return mGameObject.GetComponentsInChildren<T>(includeInactive); }

		// Unity 4 shortcuts
		public GUIText guiText { get { return mGameObject.guiText; } }
		public GUITexture guiTexture { get { return mGameObject.guiTexture; } }
		public Rigidbody rigidbody { get { return mGameObject.rigidbody; } }
		public Collider collider { get { return mGameObject.collider; } }
		public Renderer renderer { get { return mGameObject.renderer; } }

		// Copy for Instantiate: engine components copy their state; scripts copy their serialized fields (Host.Clone).
		internal virtual Component CloneComponent()
		{
			Component c = (Component)CloneAsset();
			c.mAwoken = false;
			return c;
		}

		// engine components that act when their object first becomes active (AudioSource.playOnAwake...)
		internal virtual void EngineAwake() { }
	}

	public class Behaviour : Component
	{
		internal bool mEnabled = true;

		public bool enabled
		{
			get { return mEnabled; }
			set
			{
				if (value == mEnabled) return;
				mEnabled = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb != null && mAwoken && !mDestroyed && !mGameObject.mPrefab && mGameObject.activeInHierarchy)
					Host.Call(mb, value ? mb.mInfo.OnEnable : mb.mInfo.OnDisable, null);
			}
		}
	}
}
