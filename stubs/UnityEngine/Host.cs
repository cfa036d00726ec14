// Stand-in for the Unity 4 engine: the host's side (levels, frames, input feed) and the world it runs. Not Unity API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// Drives the world the way Unity's player would: the host builds levels in code, steps frames and
	/// feeds touch, keys, tilt and the on-screen keyboard.
	public static class Host
	{
		internal const double kEpsilon = 1e-5;

		sealed class Level
		{
			internal string Name;
			internal Action Build;
		}

		// the scene (no prefabs), in creation order; destroyed entries leave at the end of the frame
		internal static readonly List<GameObject> sObjects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> sBehaviours = new List<MonoBehaviour>();
		internal static readonly List<Collider> sColliders = new List<Collider>();
		internal static readonly List<Rigidbody> sBodies = new List<Rigidbody>();
		internal static readonly List<Behaviour> sTicking = new List<Behaviour>();	// animations and audio sources
		internal static readonly List<MonoBehaviour> sPendingStart = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> sCoroutines = new List<Coroutine>();
		internal static readonly List<InvokeEntry> sInvokes = new List<InvokeEntry>();
		static readonly List<GameObject> sPrefabs = new List<GameObject>();
		static readonly List<Object> sDoomed = new List<Object>();
		static readonly Dictionary<int, Level> sLevels = new Dictionary<int, Level>();
		static readonly Dictionary<Type, FieldInfo[]> sFields = new Dictionary<Type, FieldInfo[]>();

		internal static double sTime;
		static double sFixedAccum;
		static int sRequestedLevel = -1;
		static bool sInStep;

		public static bool Building { get; private set; }
		public static bool QuitRequested { get; internal set; }

		/// Exceptions thrown by scripts: logged to standard error and counted, the frame goes on (as in Unity).
		public static int ExceptionCount { get; private set; }

		public static Vector3 Acceleration { get { return Input.sAcceleration; } set { Input.sAcceleration = value; } }

		public static string PrefsPath { get { return PlayerPrefs.Path; } set { PlayerPrefs.Path = value; } }
		// the GUI.Button labels drawn last frame, with their rects (y from the top)
		public static IDictionary<string, Rect> GuiButtons { get { return GUI.sButtons; } }
		// every PlayerPrefs key with its value (int, float or string), in the order first set
		public static IEnumerable<KeyValuePair<string, object>> Prefs { get { return PlayerPrefs.All; } }

		public static IEnumerable<GameObject> SceneObjects { get { return sObjects.FindAll(o => !o.mDestroyed && !o.mPrefab); } }

		public static void Reset(int seed = 1)
		{
			foreach (GameObject go in sObjects) MarkDestroyed(go);
			foreach (GameObject go in sPrefabs) MarkDestroyed(go);
			sObjects.Clear(); sBehaviours.Clear(); sColliders.Clear(); sBodies.Clear(); sTicking.Clear();
			sPendingStart.Clear(); sCoroutines.Clear(); sInvokes.Clear(); sPrefabs.Clear(); sDoomed.Clear(); sLevels.Clear();
			sTime = sFixedAccum = 0;
			sRequestedLevel = -1;
			sInStep = false;
			Building = false;
			QuitRequested = false;
			ExceptionCount = 0;
			Time.Reset();
			Input.Reset();
			Physics.Reset();
			Random.seed = seed;
			// The screen is a fixed 800 by 480 here, whereas Unity's player reports the device's
			// actual resolution.
			Screen.width = 800;
			Screen.height = 480;
			TouchScreenKeyboard.sOpen = null;
			Application.targetFrameRate = 0;
		}

		// --- levels
		public static void RegisterLevel(int index, string name, Action build)
		{
			sLevels[index] = new Level { Name = name, Build = build };
		}

		internal static int LevelIndex(string name)
		{
			foreach (KeyValuePair<int, Level> kv in sLevels)
				if (kv.Value.Name == name) return kv.Key;
			Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
			return -1;
		}

		internal static void RequestLevel(int index)
		{
			if (!sLevels.ContainsKey(index))
			{
				if (index >= 0) Debug.LogError("Level " + index + " couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			sRequestedLevel = index;
		}

		public static void LoadLevel(int index)
		{
			Level level;
			if (!sLevels.TryGetValue(index, out level))
			{
				Debug.LogError("Level " + index + " couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in sObjects.ToArray())
				if (!go.mDestroyed && !go.mPrefab && go.mTransform.mParent == null && !go.mKeep)
					DestroyNow(go);
			Compact();
			Building = true;
			try { level.Build(); }
			finally { Building = false; }
			// like a scene load: Awake (then OnEnable) for everything active that has not woken yet
			foreach (GameObject go in sObjects.ToArray())
				AwakenObject(go);
		}

		public static void MakePrefab(GameObject go)
		{
			Transform p = go.mTransform.mParent;
			if (p != null && !p.mGameObject.mPrefab)
			{
				p.mChildren.Remove(go.mTransform);
				go.mTransform.mParent = null;
			}
			if (p == null || !p.mGameObject.mPrefab) sPrefabs.Add(go);
			MarkPrefab(go);
			sObjects.RemoveAll(o => o.mPrefab);
			if (!sInStep) Compact();
		}

		static void MarkPrefab(GameObject go)
		{
			go.mPrefab = true;
			foreach (Transform c in go.mTransform.mChildren) MarkPrefab(c.mGameObject);
		}

		// --- input
		public static void Touch(bool down, Vector3 position)
		{
			Input.sWantDown = down;
			Input.sWantPosition = position;
		}

		public static void PressKey(KeyCode key) { Input.sPendingKeys.Add(key); }

		public static void KeyboardType(string text)
		{
			if (TouchScreenKeyboard.sOpen != null) TouchScreenKeyboard.sOpen.text = text;
		}

		public static void KeyboardDone() { if (TouchScreenKeyboard.sOpen != null) TouchScreenKeyboard.sOpen.Close(false); }
		public static void KeyboardCancel() { if (TouchScreenKeyboard.sOpen != null) TouchScreenKeyboard.sOpen.Close(true); }

		// --- one frame
		public static void Step()
		{
			sInStep = true;
			try
			{
				Time.sFrame++;
				// Each frame advances game time by exactly 0.02 seconds times the time scale,
				// whatever the wall clock does. Unity's player uses the real length of each frame
				// instead. When the fixed step equals this delta, the accumulator below reaches it
				// once per Step, so each frame runs one FixedUpdate pass.
				double dt = 0.02 * Time.sTimeScale;
				sTime += dt;
				Input.BeginFrame();

				RunStarts();
				sFixedAccum += dt;
				while (sFixedAccum + 1e-9 >= Time.sFixedDeltaTime)
				{
					sFixedAccum -= Time.sFixedDeltaTime;
					Time.sInFixed = true;
					try
					{
						RunPhase(i => i.FixedUpdate);
						Physics.Step(Time.sFixedDeltaTime);
					}
					finally { Time.sInFixed = false; }
				}
				RunPhase(i => i.Update);
				RunCoroutines();
				RunInvokes();
				RunTicks();
				RunPhase(i => i.LateUpdate);
				GUI.sButtons.Clear();
				RunPhase(i => i.OnGUI);
				EndOfFrame();
			}
			finally { sInStep = false; }
		}

		static void RunStarts()
		{
			int n = sPendingStart.Count;
			for (int i = 0; i < n; i++)
			{
				MonoBehaviour b = sPendingStart[i];
				if (b.mStarted || b.mDestroyed || !b.mEnabled || b.mGameObject.mPrefab || !b.mGameObject.activeInHierarchy) continue;
				b.mStarted = true;
				Call(b, b.mInfo.Start, null);
			}
			sPendingStart.RemoveAll(b => b.mStarted || b.mDestroyed);
		}

		static void RunPhase(Func<MessageInfo, MessageInfo.Handler> pick)
		{
			int n = sBehaviours.Count;
			for (int i = 0; i < n; i++)
			{
				MonoBehaviour b = sBehaviours[i];
				if (!b.mStarted || b.mDestroyed || !b.mEnabled) continue;
				MessageInfo.Handler h = pick(b.mInfo);
				if (h != null && !b.mGameObject.mPrefab && b.mGameObject.activeInHierarchy)
					Call(b, h, null);
			}
		}

		static void RunCoroutines()
		{
			int n = sCoroutines.Count;
			for (int i = 0; i < n; i++)
			{
				Coroutine co = sCoroutines[i];
				if (co.mDone) continue;
				if (co.mOwner.mDestroyed || !co.mOwner.mGameObject.activeInHierarchy)
					co.mDone = true;
				else if (co.Ready)
					co.Advance();
			}
			sCoroutines.RemoveAll(c => c.mDone);
		}

		static void RunInvokes()
		{
			int n = sInvokes.Count;
			for (int i = 0; i < n; i++)
			{
				InvokeEntry e = sInvokes[i];
				if (e.mDone || e.mOwner.mDestroyed || sTime + kEpsilon < e.mDue) continue;
				e.mDone = true;
				MessageInfo.Handler h = e.mOwner.mInfo.Find(e.mName);
				if (h == null)
					Debug.LogError("Trying to Invoke method: " + e.mOwner.GetType().Name + "." + e.mName + " couldn't be called.");
				else
					Call(e.mOwner, h, null);
			}
			sInvokes.RemoveAll(e => e.mDone || e.mOwner.mDestroyed);
		}

		static void RunTicks()
		{
			int n = sTicking.Count;
			for (int i = 0; i < n; i++)
			{
				Behaviour b = sTicking[i];
				if (b.mDestroyed || !b.mEnabled || !b.mGameObject.activeInHierarchy) continue;
				Animation a = b as Animation;
				if (a != null) a.Tick(Time.deltaTime);
				else ((AudioSource)b).Tick(0.02f);
			}
		}

		static void EndOfFrame()
		{
			for (int i = 0; i < sDoomed.Count; i++)
				DestroyNow(sDoomed[i]);
			sDoomed.Clear();
			if (sRequestedLevel >= 0)
			{
				int level = sRequestedLevel;
				sRequestedLevel = -1;
				LoadLevel(level);
			}
			Compact();
		}

		static void Compact()
		{
			sObjects.RemoveAll(o => o.mDestroyed || o.mPrefab);
			sBehaviours.RemoveAll(c => c.mDestroyed || c.mGameObject.mPrefab);
			sColliders.RemoveAll(c => c.mDestroyed || c.mGameObject.mPrefab);
			sBodies.RemoveAll(c => c.mDestroyed || c.mGameObject.mPrefab);
			sTicking.RemoveAll(c => c.mDestroyed || c.mGameObject.mPrefab);
			sPendingStart.RemoveAll(c => c.mDestroyed || c.mGameObject.mPrefab);
		}

		// --- calling scripts
		internal static void Call(MonoBehaviour b, MessageInfo.Handler h, object arg)
		{
			if (h == null) return;
			try
			{
				if (h.Fast != null)
				{
					h.Fast(b);
					return;
				}
				// Any handler that returns an IEnumerator is started as a coroutine here, even
				// Update or LateUpdate. Unity refuses those messages as coroutines and reports a
				// script error instead.
				object r = h.Method.Invoke(b, BindingFlags.DoNotWrapExceptions, null, h.HasArg ? new object[] { arg } : null, null);
				IEnumerator routine = r as IEnumerator;
				if (routine != null) b.StartCoroutine(routine);
			}
			catch (Exception e)
			{
				ReportException(e);
			}
		}

		internal static void ReportException(Exception e)
		{
			ExceptionCount++;
			Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		// trigger and collision messages go to every script on the object, enabled or not (as in Unity)
		internal static void SendPhysicsMessage(GameObject go, string message, object arg)
		{
			if (go.mDestroyed) return;
			foreach (Component c in go.mComponents.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && b.mAwoken && !b.mDestroyed)
					Call(b, b.mInfo.Find(message), arg);
			}
		}

		// --- lifecycle
		internal static void Register(Component c)
		{
			if (c.mGameObject.mPrefab) return;
			if (c is MonoBehaviour) sBehaviours.Add((MonoBehaviour)c);
			else if (c is Collider) sColliders.Add((Collider)c);
			else if (c is Rigidbody) sBodies.Add((Rigidbody)c);
			else if (c is Animation || c is AudioSource) sTicking.Add((Behaviour)c);
		}

		internal static void AwakeComponent(Component c)
		{
			if (c.mAwoken || c.mDestroyed) return;
			c.mAwoken = true;
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null)
			{
				c.EngineAwake();
				return;
			}
			Call(b, b.mInfo.Awake, null);
			if (b.mEnabled && !b.mDestroyed && b.mGameObject.activeInHierarchy)
				Call(b, b.mInfo.OnEnable, null);
			sPendingStart.Add(b);
		}

		static void AwakenObject(GameObject go)
		{
			if (go.mDestroyed || go.mPrefab || !go.activeInHierarchy) return;
			foreach (Component c in go.mComponents.ToArray())
				AwakeComponent(c);
		}

		static void AwakenTree(GameObject go)
		{
			AwakenObject(go);
			foreach (Transform t in go.mTransform.mChildren.ToArray())
				AwakenTree(t.mGameObject);
		}

		internal static void ActivationChanged(GameObject go, bool active)
		{
			if (go.mPrefab || go.mDestroyed) return;
			if (!active)
				Deactivate(go);
			else if (!Building)
				Activate(go);
		}

		static void Activate(GameObject go)
		{
			foreach (Component c in go.mComponents.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (!c.mAwoken) AwakeComponent(c);
				else if (b != null && b.mEnabled) Call(b, b.mInfo.OnEnable, null);
			}
			foreach (Transform t in go.mTransform.mChildren.ToArray())
				if (t.mGameObject.mActiveSelf) Activate(t.mGameObject);
		}

		static void Deactivate(GameObject go)
		{
			foreach (Component c in go.mComponents.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null || !b.mAwoken) continue;
				if (b.mEnabled) Call(b, b.mInfo.OnDisable, null);
				foreach (Coroutine co in sCoroutines)
					if (co.mOwner == b) co.mDone = true;
			}
			foreach (Transform t in go.mTransform.mChildren.ToArray())
				if (t.mGameObject.mActiveSelf) Deactivate(t.mGameObject);
		}

		internal static void QueueDestroy(Object obj)
		{
			if (obj != null) sDoomed.Add(obj);
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			GameObject go = obj as GameObject;
			Component c = obj as Component;
			if (go != null)
			{
				if (!go.mPrefab) SendDestroyMessages(go, go.activeInHierarchy);
				Transform p = go.mTransform.mParent;
				if (p != null) p.mChildren.Remove(go.mTransform);
				MarkDestroyed(go);
			}
			else if (c is Transform)
				Debug.LogError("Can't destroy Transform component of '" + c.name + "'. Destroy the game object instead.");
			else if (c != null)
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && b.mAwoken && !c.mGameObject.mPrefab)
				{
					if (b.mEnabled && c.mGameObject.activeInHierarchy) Call(b, b.mInfo.OnDisable, null);
					Call(b, b.mInfo.OnDestroy, null);
				}
				c.mGameObject.mComponents.Remove(c);
				c.mDestroyed = true;
			}
			else
				obj.mDestroyed = true;
		}

		static void SendDestroyMessages(GameObject go, bool active)
		{
			foreach (Component c in go.mComponents.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null || !b.mAwoken || b.mDestroyed) continue;
				if (active && b.mEnabled) Call(b, b.mInfo.OnDisable, null);
				Call(b, b.mInfo.OnDestroy, null);
			}
			foreach (Transform t in go.mTransform.mChildren.ToArray())
				SendDestroyMessages(t.mGameObject, active && t.mGameObject.mActiveSelf);
		}

		static void MarkDestroyed(GameObject go)
		{
			go.mDestroyed = true;
			foreach (Component c in go.mComponents) c.mDestroyed = true;
			foreach (Transform t in go.mTransform.mChildren) MarkDestroyed(t.mGameObject);
		}

		// --- Instantiate: the whole hierarchy, references inside it pointing at the copies
		internal static Object Clone(Object original, bool placed, Vector3 position, Quaternion rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original is Component ? ((Component)original).mGameObject : null);
			if (src == null)
			{
				Object asset = original.CloneAsset();
				asset.name = original.name + "(Clone)";
				return asset;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			GameObject root = CloneTree(src, null, map, scripts);
			foreach (MonoBehaviour s in scripts)
				CopyFields(s, map[s], SerializedFields(s.GetType(), typeof(MonoBehaviour)), map, 0);
			root.name = src.name + "(Clone)";
			Transform t = root.mTransform;
			t.mLocalPosition = placed ? position : src.mTransform.position;
			t.mLocalRotation = placed ? rotation : src.mTransform.rotation;
			if (!Building) AwakenTree(root);
			return original is GameObject ? root : map[original];
		}

		static GameObject CloneTree(GameObject src, GameObject parent, Dictionary<Object, Object> map, List<MonoBehaviour> scripts)
		{
			GameObject dst = new GameObject(src.name);
			dst.tag = src.tag;
			dst.layer = src.layer;
			dst.mActiveSelf = src.mActiveSelf;
			Transform st = src.mTransform, dt = dst.mTransform;
			dt.mLocalPosition = st.mLocalPosition;
			dt.mLocalRotation = st.mLocalRotation;
			dt.mLocalScale = st.mLocalScale;
			if (parent != null)
			{
				dt.mParent = parent.mTransform;
				parent.mTransform.mChildren.Add(dt);
			}
			map[src] = dst;
			map[st] = dt;
			foreach (Component c in src.mComponents)
			{
				if (c is Transform) continue;
				Component k = c.CloneComponent();
				k.mGameObject = dst;
				dst.mComponents.Add(k);
				Register(k);
				map[c] = k;
				if (c is MonoBehaviour) scripts.Add((MonoBehaviour)c);
			}
			foreach (Transform child in st.mChildren)
				CloneTree(child.mGameObject, dst, map, scripts);
			return dst;
		}

		// public fields and [SerializeField] ones of the kinds Unity serializes
		static FieldInfo[] SerializedFields(Type type, Type stop)
		{
			FieldInfo[] fields;
			if (sFields.TryGetValue(type, out fields)) return fields;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t != stop && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Serializable(f.FieldType))
						list.Add(f);
			fields = list.ToArray();
			sFields[type] = fields;
			return fields;
		}

		static bool Serializable(Type t)
		{
			// Any value-type field passes this test and is copied as it is. Unity's serializer
			// only copies the value types it knows, so some fields that Unity would leave at their
			// defaults on an instantiated copy keep their values here.
			if (t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			return t.IsClass && !t.IsAbstract && !typeof(Delegate).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false);
		}

		static void CopyFields(object src, object dst, FieldInfo[] fields, Dictionary<Object, Object> map, int depth)
		{
			foreach (FieldInfo f in fields)
				f.SetValue(dst, CopyValue(f.GetValue(src), map, depth));
		}

		static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
		{
			if (v == null) return null;
			Object o = v as Object;
			if ((object)o != null)
			{
				Object copy;
				return map.TryGetValue(o, out copy) ? copy : o;
			}
			Type t = v.GetType();
			if (t.IsValueType || v is string) return v;
			Array a = v as Array;
			if (a != null)
			{
				Array n = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map, depth), i);
				return n;
			}
			IList list = v as IList;
			if (list != null)
			{
				IList n = (IList)Activator.CreateInstance(t);
				foreach (object x in list) n.Add(CopyValue(x, map, depth));
				return n;
			}
			if (depth >= 7) return null;
			object c = t.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(t)
				: System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
			CopyFields(v, c, SerializedFields(t, typeof(object)), map, depth + 1);
			return c;
		}
	}
}
