// Stand-in for the Unity 4 engine: input (one finger as mouse button 0, keys, tilt), fed by the Host.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Menu = 319
	}

	public static class Input
	{
		// what the host asked for; taken over at the start of each frame
		internal static bool sWantDown;
		internal static Vector3 sWantPosition;
		internal static HashSet<KeyCode> sPendingKeys = new HashSet<KeyCode>();
		internal static Vector3 sAcceleration;

		static bool sDown, sWasDown;
		static Vector3 sPosition;
		static HashSet<KeyCode> sKeys = new HashSet<KeyCode>();

		internal static void Reset()
		{
			sWantDown = sDown = sWasDown = false;
			sWantPosition = sPosition = sAcceleration = Vector3.zero;
			sPendingKeys.Clear();
			sKeys.Clear();
		}

		internal static void BeginFrame()
		{
			sWasDown = sDown;
			sDown = sWantDown;
			sPosition = sWantPosition;
			HashSet<KeyCode> k = sKeys;
			sKeys = sPendingKeys;
			sPendingKeys = k;
			sPendingKeys.Clear();
		}

		public static Vector3 mousePosition { get { return sPosition; } }
		public static bool GetMouseButton(int button) { return button == 0 && sDown; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && sDown && !sWasDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !sDown && sWasDown; }

		public static bool GetKeyDown(KeyCode key) { return sKeys.Contains(key); }

		public static Vector3 acceleration { get { return sAcceleration; } }
	}
}
