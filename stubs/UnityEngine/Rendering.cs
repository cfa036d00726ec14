// Stand-in for the Unity 4 engine: renderers, materials, animations, audio and cameras as state only. Nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		Material mMaterial;

		public Material material
		{
			// The first read gives a new blank material with an empty name; Unity instead returns
			// a copy of the shared material, named with " (Instance)" appended.
			get { return mMaterial ?? (mMaterial = new Material(null)); }
			set { mMaterial = value; }
		}

		internal override Component CloneComponent()
		{
			Renderer r = (Renderer)base.CloneComponent();
			r.mMaterial = mMaterial == null ? null : mMaterial.Copy();
			return r;
		}
	}

	public sealed class MeshRenderer : Renderer { }

	public sealed class Shader : Object
	{
		/// <summary>
		/// Always gives a new shader, even for an unknown name, where Unity returns null.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public sealed class Material : Object
	{
		Dictionary<string, Color> mColors = new Dictionary<string, Color>();

		public Vector2 mainTextureScale = new Vector2(1f, 1f);
		public Vector2 mainTextureOffset;

		public Material(Shader shader) { name = shader != null ? shader.name : ""; }

		public void SetColor(string propertyName, Color color) { mColors[propertyName] = color; }

		internal Material Copy()
		{
			Material m = (Material)CloneAsset();
			m.mColors = new Dictionary<string, Color>(mColors);
			return m;
		}
	}

	public sealed class AnimationClip : Object
	{
		public float length { get; set; }
		public AnimationClip() { name = ""; }
	}

	public sealed class AnimationState
	{
		internal AnimationClip mClip;
		internal bool mPlaying;
		internal float mTime;

		public float length { get { return mClip.length; } }
	}

	/// Named clips with a length. Play/CrossFade start one and stop the others; a clip stops once its
	/// length has passed (Unity's default wrap mode). Nothing moves.
	public sealed class Animation : Behaviour
	{
		Dictionary<string, AnimationState> mStates = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				return mStates.TryGetValue(name, out s) ? s : null;
			}
		}

		public void AddClip(AnimationClip clip, string newName) { mStates[newName] = new AnimationState { mClip = clip }; }

		public bool Play(string animation)
		{
			AnimationState s = this[animation];
			if (s == null)
			{
				Debug.Log("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			foreach (AnimationState o in mStates.Values)
				o.mPlaying = false;
			s.mPlaying = true;
			s.mTime = 0f;
			return true;
		}

		/// <summary>
		/// Switches at once like Play; Unity fades the weights over 0.3 seconds by default.
		/// </summary>
		public void CrossFade(string animation) { Play(animation); }

		public bool IsPlaying(string name)
		{
			AnimationState s = this[name];
			return s != null && s.mPlaying;
		}

		internal void Tick(float dt)
		{
			foreach (AnimationState s in mStates.Values)
			{
				if (!s.mPlaying) continue;
				s.mTime += dt;
				if (s.mTime >= s.length) s.mPlaying = false;
			}
		}

		internal override Component CloneComponent()
		{
			Animation a = (Animation)base.CloneComponent();
			a.mStates = new Dictionary<string, AnimationState>();
			foreach (KeyValuePair<string, AnimationState> kv in mStates)
				a.mStates[kv.Key] = new AnimationState { mClip = kv.Value.mClip };
			return a;
		}
	}

	public sealed class AudioClip : Object
	{
		public float length { get; set; }
		public AudioClip() { name = ""; }
	}

	/// A source that is playing or not: a clip that does not loop stops after its length (real time).
	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool mute;
		public bool playOnAwake = true;
		bool mPlaying;
		float mTime;

		public bool isPlaying { get { return mPlaying; } }

		public void Play()
		{
			if (clip == null) return;
			mPlaying = true;
			mTime = 0f;
		}

		public void Stop() { mPlaying = false; }

		internal override void EngineAwake()
		{
			if (playOnAwake && enabled) Play();
		}

		internal void Tick(float dt)
		{
			if (!mPlaying) return;
			mTime += dt;
			if (!loop && mTime >= clip.length)
				Stop();
		}

		internal override Component CloneComponent()
		{
			AudioSource a = (AudioSource)base.CloneComponent();
			a.mPlaying = false;
			return a;
		}
	}

	public sealed class Camera : Behaviour { }
}
