// Stand-in for the Unity engine's Application and Screen: scene loads (now, async or additive) that the host carries out at the end of a frame.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		public static bool isLoadingLevel { get { return Host.loads.Count > 0; } }

		public static string dataPath { get { return Path.Combine(Environment.CurrentDirectory, "Assets"); } }

		public static int targetFrameRate { get; set; }

		static Application() { loadedLevel = -1; }

		public static void LoadLevel(int index) { Queue(index, false, -1); }

		public static void LoadLevel(string name) { LoadLevel(Host.SceneIndex(name)); }

		public static AsyncOperation LoadLevelAsync(int index) { return Queue(index, false, Time.frameCount); }

		public static AsyncOperation LoadLevelAsync(string name) { return LoadLevelAsync(Host.SceneIndex(name)); }

		public static void LoadLevelAdditive(string name) { Queue(Host.SceneIndex(name), true, -1); }

		static AsyncOperation Queue(int index, bool additive, int frame)
		{
			Host.SceneName(index);
			AsyncOperation op = new AsyncOperation { scene = index, additive = additive, frame = frame };
			Host.loads.Add(op);
			return op;
		}

		/// <summary>
		/// The body is empty, so no image file is written, unlike Unity, which saves a screenshot
		/// under the given file name.
		/// </summary>
		public static void CaptureScreenshot(string filename, int superSize)
		{
		}

		public static void OpenURL(string url) { Host.LastOpenedUrl = url; }

		public static void Quit()
		{
			Host.Quit();
			Host.QuitRequested = true;
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		internal int scene;
		internal bool additive;
		internal int frame;

		public AsyncOperation() { allowSceneActivation = true; }

		public bool isDone { get; internal set; }

		public bool allowSceneActivation { get; set; }
	}

	public static class Screen
	{
		/// <summary>
		/// Width and height are fixed at 1280 by 720, unlike Unity, which reports the real screen
		/// or window size.
		/// </summary>
		public static int width { get { return 1280; } }

		public static int height { get { return 720; } }

		public static int sleepTimeout { get; set; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}
}
