// Stand-in for the Unity 4 engine: GUI elements, textures, GUI.Button, the on-screen keyboard and Screen. No drawing.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; set; } = 800;
		public static int height { get; set; } = 480;
	}

	// blank placeholders with a name
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class GUIElement : Behaviour
	{
	}

	/// Lives in viewport space: transform.position x/y in 0..1, z is the depth.
	public sealed class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		// screen rect in pixels, y up: viewport position plus inset, scale in screen sizes
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position, s = transform.localScale;
			float w = Screen.width, h = Screen.height;
			return new Rect(p.x * w + pixelInset.x - s.x * w / 2f, p.y * h + pixelInset.y - s.y * h / 2f,
				pixelInset.width + s.x * w, pixelInset.height + s.y * h);
		}

		public bool HitTest(Vector3 screenPosition) { return GetScreenRect().Contains(screenPosition); }
	}

	public sealed class GUIText : GUIElement
	{
		public string text = "";
		public int fontSize;
	}

	public static class GUI
	{
		// true on the frame a touch is released inside the rect (GUI rects measure y from the top)
		internal static readonly Dictionary<string, Rect> sButtons = new Dictionary<string, Rect>();

		public static bool Button(Rect position, string text)
		{
			sButtons[text] = position;
			Vector3 m = Input.mousePosition;
			return Input.GetMouseButtonUp(0) && position.Contains(new Vector2(m.x, Screen.height - m.y));
		}
	}

	public enum TouchScreenKeyboardType { Default = 0, ASCIICapable = 1, NumbersAndPunctuation = 2, URL = 3, NumberPad = 4, PhonePad = 5, NamePhonePad = 6, EmailAddress = 7 }

	/// The host types into the open keyboard and closes it (Host.KeyboardType/KeyboardDone/KeyboardCancel).
	public sealed class TouchScreenKeyboard
	{
		internal static TouchScreenKeyboard sOpen;

		string mText;
		bool mActive = true, mDone, mCanceled;

		TouchScreenKeyboard(string text) { mText = text ?? ""; }

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType = TouchScreenKeyboardType.Default,
			bool autocorrection = true, bool multiline = false, bool secure = false, bool alert = false, string textPlaceholder = "")
		{
			if (sOpen != null) sOpen.mActive = false;
			sOpen = new TouchScreenKeyboard(text);
			return sOpen;
		}

		public string text { get { return mText; } set { mText = value ?? ""; } }
		public bool done { get { return mDone; } }
		public bool wasCanceled { get { return mCanceled; } }

		public bool active
		{
			get { return mActive; }
			set
			{
				mActive = value;
				if (!value && sOpen == this) sOpen = null;
			}
		}

		internal void Close(bool canceled)
		{
			mDone = true;
			mCanceled = canceled;
			active = false;
		}
	}
}
