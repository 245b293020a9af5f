// Stand-in for the Unity engine (Unity can't run here): input, as the host sets it frame by frame.
using System.Collections.Generic;

namespace UnityEngine {
	public enum KeyCode {
		A, D, S, W, X, UpArrow, DownArrow, LeftArrow, RightArrow, Keypad2, Keypad4, Keypad6, Keypad8, Menu, Mouse2,
		JoystickButton7, JoystickButton8, JoystickButton9, JoystickButton10, JoystickButton11
	}

	public enum TouchPhase {
		Began
	}

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	// Keys and buttons are held by name (a KeyCode's name, "Fire1", "enter", "Mouse0"...); Down and Up
	// compare this frame with the last one.
	public static class Input {
		static HashSet<string> held = new HashSet<string>();
		static HashSet<string> last = new HashSet<string>();
		static HashSet<string> oneFrame = new HashSet<string>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		static List<Touch> touches = new List<Touch>();

		public static Vector3 mousePosition;
		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch(int index) {
			return touches[index];
		}

		public static bool GetMouseButtonDown(int button) {
			return down("Mouse" + button);
		}

		public static float GetAxisRaw(string axisName) {
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}

		public static float GetAxis(string axisName) {
			return GetAxisRaw(axisName);
		}

		public static bool GetKey(KeyCode key) {
			return held.Contains(key.ToString());
		}

		public static bool GetKey(string name) {
			return held.Contains(name);
		}

		public static bool GetKeyDown(KeyCode key) {
			return down(key.ToString());
		}

		public static bool GetKeyUp(KeyCode key) {
			return up(key.ToString());
		}

		public static bool GetKeyUp(string name) {
			return up(name);
		}

		public static bool GetButton(string buttonName) {
			return held.Contains(buttonName);
		}

		public static bool GetButtonDown(string buttonName) {
			return down(buttonName);
		}

		public static bool GetButtonUp(string buttonName) {
			return up(buttonName);
		}

		static bool down(string name) {
			return held.Contains(name) && !last.Contains(name);
		}

		static bool up(string name) {
			return !held.Contains(name) && last.Contains(name);
		}

		// The host's side.
		public static void press(string name) {
			held.Add(name);
		}

		public static void release(string name) {
			held.Remove(name);
		}

		public static void setAxis(string axisName, float value) {
			axes[axisName] = value;
		}

		// Mouse0 pressed afresh at x, y for the next frame.
		public static void click(float x, float y) {
			mousePosition = new Vector3(x, y, 0);
			last.Remove("Mouse0");
			held.Add("Mouse0");
			oneFrame.Add("Mouse0");
		}

		// A touch that begins at x, y in the next frame.
		public static void touch(float x, float y) {
			touches.Add(new Touch { position = new Vector2(x, y), phase = TouchPhase.Began });
		}

		public static void endFrame() {
			last = new HashSet<string>(held);
			held.ExceptWith(oneFrame);
			oneFrame.Clear();
			touches.Clear();
		}
	}
}
