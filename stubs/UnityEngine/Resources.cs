// Stand-in for the Unity engine (Unity can't run here): assets, Resources, the screen and the frame time.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public class Font : Object {
	}

	public class Sprite : Object {
	}

	public class TextAsset : Object {
		public string text;
	}

	public static class Resources {
		// The file Resources/<path>.<any extension> beside the program, as an asset of that type; null when there is none.
		public static Object Load(string path, Type systemTypeInstance) {
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			if (file == null) {
				return null;
			}
			Object asset = (Object)Activator.CreateInstance(systemTypeInstance);
			asset.name = Path.GetFileName(path);
			if (asset is TextAsset text) {
				text.text = File.ReadAllText(file);
			}
			return asset;
		}
	}

	public static class Screen {
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;

		public static void SetResolution(int width, int height, bool fullscreen) {
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Time {
		// Set by the host each frame.
		public static float deltaTime;
	}
}
