// Stand-in for the Unity 4 engine: scripts, their messages found by name, coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool mStarted;
		MessageInfo mInfoCache;

		internal MessageInfo mInfo { get { return mInfoCache ?? (mInfoCache = MessageInfo.Get(GetType())); } }

		public static void print(object message) { Debug.Log(message); }

		internal override Component CloneComponent()
		{
			// a fresh script (field initialisers run); Host.Clone copies the serialized fields
			MonoBehaviour mb = (MonoBehaviour)Activator.CreateInstance(GetType(), true);
			mb.mEnabled = mEnabled;
			return mb;
		}

		// --- coroutines: run at once up to the first yield, then after Update (WaitForSeconds in scaled time)
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null) return null;
			if (!mGameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine(this, routine);
			co.Advance();
			if (!co.mDone)
				Host.sCoroutines.Add(co);
			return co;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine co in Host.sCoroutines)
				if (co.mOwner == this) co.mDone = true;
		}

		// --- Invoke, in scaled time
		public void Invoke(string methodName, float time)
		{
			Host.sInvokes.Add(new InvokeEntry { mOwner = this, mName = methodName, mDue = Host.sTime + time });
		}
	}

	internal sealed class InvokeEntry
	{
		internal MonoBehaviour mOwner;
		internal string mName;
		internal double mDue;
		internal bool mDone;
	}

	/// The messages a script type answers, looked up once per type: the method of that name on the
	/// most-derived type that declares one (private base methods count), with no parameter or one.
	internal sealed class MessageInfo
	{
		internal sealed class Handler
		{
			internal MethodInfo Method;
			internal bool HasArg;
			internal Action<MonoBehaviour> Fast;	// a delegate for void methods without parameter
		}

		static Action<MonoBehaviour> MakeFast<T>(MethodInfo m) where T : MonoBehaviour
		{
			Action<T> d = (Action<T>)m.CreateDelegate(typeof(Action<T>));
			return b => d((T)b);
		}

		static readonly Dictionary<Type, MessageInfo> sCache = new Dictionary<Type, MessageInfo>();

		readonly Type mType;
		readonly Dictionary<string, Handler> mByName = new Dictionary<string, Handler>();
		internal Handler Awake, OnEnable, OnDisable, Start, FixedUpdate, Update, LateUpdate, OnGUI, OnDestroy;

		internal static MessageInfo Get(Type t)
		{
			MessageInfo info;
			if (!sCache.TryGetValue(t, out info))
			{
				info = new MessageInfo(t);
				sCache[t] = info;
			}
			return info;
		}

		MessageInfo(Type t)
		{
			mType = t;
			Awake = Find("Awake"); OnEnable = Find("OnEnable"); OnDisable = Find("OnDisable");
			Start = Find("Start"); FixedUpdate = Find("FixedUpdate"); Update = Find("Update");
			LateUpdate = Find("LateUpdate"); OnGUI = Find("OnGUI"); OnDestroy = Find("OnDestroy");
		}

		internal Handler Find(string name)
		{
			Handler h;
			if (mByName.TryGetValue(name, out h)) return h;
			for (Type t = mType; h == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					int n = m.GetParameters().Length;
					if (n <= 1 && (h == null || n == 0))
						h = new Handler { Method = m, HasArg = n == 1 };
				}
			}
			if (h != null && !h.HasArg && h.Method.ReturnType == typeof(void))
				h.Fast = (Action<MonoBehaviour>)typeof(MessageInfo).GetMethod("MakeFast", BindingFlags.NonPublic | BindingFlags.Static)
					.MakeGenericMethod(h.Method.DeclaringType).Invoke(null, new object[] { h.Method });
			mByName[name] = h;
			return h;
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float mSeconds;
		public WaitForSeconds(float seconds) { mSeconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour mOwner;
		internal readonly IEnumerator mRoutine;
		internal bool mDone;
		int mResumeFrame;
		double mResumeAt;
		Coroutine mWaitFor;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			mOwner = owner;
			mRoutine = routine;
		}

		internal bool Ready
		{
			get
			{
				return Time.sFrame >= mResumeFrame && Host.sTime + Host.kEpsilon >= mResumeAt && (mWaitFor == null || mWaitFor.mDone);
			}
		}

		// runs the routine to its next yield
		internal void Advance()
		{
			try
			{
				if (!mRoutine.MoveNext())
				{
					mDone = true;
					return;
				}
			}
			catch (Exception e)
			{
				mDone = true;
				Host.ReportException(e);
				return;
			}
			object y = mRoutine.Current;
			mResumeFrame = Time.sFrame + 1;
			mResumeAt = 0;
			mWaitFor = null;
			if (y is WaitForSeconds)
				mResumeAt = Host.sTime + ((WaitForSeconds)y).mSeconds;
			else if (y is Coroutine)
				mWaitFor = (Coroutine)y;
			else if (y is IEnumerator)
				mWaitFor = mOwner.StartCoroutine((IEnumerator)y);
		}
	}
}
