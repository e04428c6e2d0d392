// Plain stand-in for the Unity engine's immediate-mode GUI: it keeps what was drawn this frame
// for the example to show, and answers buttons from this frame's mouse click. The engine itself
// can't run here.
using System.Collections.Generic;

namespace UnityEngine {
	public enum ScaleMode { ScaleToFit }

	public class GUISkin : Object {
	}

	public class Texture2D : Object {
	}

	public static class GUI {
		public static GUISkin skin;
		public static Matrix4x4 matrix = Matrix4x4.Scale(new Vector3(1, 1, 1));
		/// <summary>This frame's mouse click in screen points, origin top left; a button that
		/// takes it clears it.</summary>
		public static Vector2? click;
		/// <summary>What was drawn this frame: kind, style, text and rect on the screen.</summary>
		public static List<string> drawn = new List<string>();

		public static void DrawTexture (Rect position, Texture2D image, ScaleMode scaleMode) {
			Draw("texture", image.name, string.Empty, position);
		}

		public static void Label (Rect position, string text, string style) {
			Draw("label", style, text, position);
		}

		public static bool Button (Rect position, string text, string style) {
			Rect onScreen = Draw("button", style, text, position);
			if (click == null || !onScreen.Contains(click.Value))
				return false;
			click = null;
			return true;
		}

		static Rect Draw (string kind, string style, string text, Rect position) {
			Rect onScreen = new Rect(position.x * matrix.m00, position.y * matrix.m11,
				position.width * matrix.m00, position.height * matrix.m11);
			drawn.Add(string.Format("{0} {1} {2} at {3},{4} {5}x{6}", kind, style, text,
				onScreen.x, onScreen.y, onScreen.width, onScreen.height).Replace("  ", " "));
			return onScreen;
		}
	}
}
