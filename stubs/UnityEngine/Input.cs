// Plain stand-in for the Unity engine's input, time and screen: this frame's values, which the
// example sets. The engine itself can't run here.
using System.Collections.Generic;

namespace UnityEngine {
	public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow, Return, Space }

	public struct Touch {
		public Vector2 position;
	}

	public static class Input {
		public static Touch[] touches = new Touch[0];
		/// <summary>The keys released this frame.</summary>
		public static List<KeyCode> keysUp = new List<KeyCode>();

		public static int touchCount { get { return touches.Length; } }

		public static bool GetKeyUp (KeyCode key) {
			return keysUp.Contains(key);
		}
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Screen {
		public static int width = 800, height = 550;
	}
}
