// Stand-in for the Unity 4 engine: Time (fixed 0.02 s frames, scaled) and Application (levels, quit).
namespace UnityEngine
{
	public static class Time
	{
		internal static int sFrame;
		internal static float sTimeScale = 1f;
		internal static float sFixedDeltaTime = 0.02f;
		internal static bool sInFixed;

		internal static void Reset()
		{
			sFrame = 0;
			sTimeScale = 1f;
			sInFixed = false;
		}

		// inside FixedUpdate and the physics messages: the fixed step
		public static float deltaTime { get { return sInFixed ? sFixedDeltaTime : 0.02f * sTimeScale; } }
		public static float time { get { return (float)Host.sTime; } }
		public static float timeScale { get { return sTimeScale; } set { sTimeScale = value < 0f ? 0f : value; } }
	}

	public sealed class AsyncOperation : YieldInstruction { }

	public static class Application
	{
		public static int targetFrameRate { get; set; }

		// A script's level load happens at the end of the current frame.
		public static void LoadLevel(int index) { Host.RequestLevel(index); }

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			Host.RequestLevel(Host.LevelIndex(levelName));
			return new AsyncOperation();
		}

		public static void Quit() { Host.QuitRequested = true; }
	}
}
