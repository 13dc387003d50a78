// Stand-in for the Unity engine's asset loading: Resources (text files shipped in src/Resources, blank prefabs for the rest), WWW and AssetBundle without a network.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			Object asset;
			if (loaded.TryGetValue(path, out asset))
				return asset;
			string name = path.Substring(path.LastIndexOf('/') + 1);
			foreach (string extension in new[] { ".txt", ".json", ".xml", ".bytes" })
			{
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + extension);
				if (File.Exists(file))
					asset = new TextAsset { name = name, text = File.ReadAllText(file) };
			}
			loaded[path] = asset ?? Host.CreatePrefab(name);
			return loaded[path];
		}

		public static T[] FindObjectsOfTypeAll<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (GameObject g in Host.objects)
				foreach (Component c in g.components)
					if (c is T)
						found.Add((T)(Object)c);
			return found.ToArray();
		}

		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }

		internal static void Forget() { loaded.Clear(); }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	// There is no network here: a request ends at once with an error and no data.
	public class WWW : IDisposable
	{
		public WWW(string url)
		{
		}

		public WWW(string url, byte[] postData)
		{
		}

		public string text { get { return ""; } }

		public string error { get { return "no network"; } }

		public AssetBundle assetBundle { get { return null; } }

		public void Dispose()
		{
		}
	}

	public class WWWForm
	{
	}

	public class AssetBundle : Object
	{
		public Object Load(string name, Type type) { return null; }

		public bool Contains(string name) { return false; }

		public void Unload(bool unloadAllLoadedObjects)
		{
		}
	}
}
