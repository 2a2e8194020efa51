// Stand-in for Unity's Resources: assets are read from the Resources folder beside the program,
// typed by extension (.prefab a blank GameObject, .png a Sprite of the PNG's size, .ttf a Font,
// .mat a Material, .wav an AudioClip). A path with no file gives null.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	/// <summary>
	/// Unity's loaded prefab carries its saved children and components; this stub gives an empty
	/// GameObject flagged placeholder, and Transform.Find on a placeholder makes any child it
	/// lacks.
	/// </summary>
	public static class Resources
	{
		public static string folder = Path.Combine(AppContext.BaseDirectory, "Resources");

		private static Dictionary<string, Object> cache = new Dictionary<string, Object>();

		private static readonly string[] extensions = { ".prefab", ".png", ".ttf", ".mat", ".wav" };

		public static Object Load(string path)
		{
			foreach (string ext in extensions)
			{
				Object o = loadFile(path + ext);
				if (o != null)
					return o;
			}
			return null;
		}

		public static T Load<T>(string path) where T : Object
		{
			foreach (string ext in extensions)
			{
				Object o = loadFile(path + ext);
				if (o is T)
					return (T)o;
			}
			return null;
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			List<T> all = new List<T>();
			T one = Load<T>(path);
			if (one != null)
				all.Add(one);
			else if (Directory.Exists(Path.Combine(folder, path)))
			{
				foreach (string file in Directory.GetFiles(Path.Combine(folder, path)))
				{
					string name = Path.Combine(path, Path.GetFileNameWithoutExtension(file));
					T o = Load<T>(name);
					if (o != null && !all.Contains(o))
						all.Add(o);
				}
			}
			return all.ToArray();
		}

		private static Object loadFile(string file)
		{
			Object o;
			if (cache.TryGetValue(file, out o))
				return o;
			string full = Path.Combine(folder, file);
			if (!File.Exists(full))
				return null;
			string name = Path.GetFileNameWithoutExtension(file);
			switch (Path.GetExtension(file))
			{
				case ".prefab":
					GameObject prefab = new GameObject(name, false);
					prefab.placeholder = true;
					o = prefab;
					break;
				case ".png":
					byte[] b = File.ReadAllBytes(full);
					// Only the size is read, as big-endian width and height from the PNG's IHDR
					// chunk; no texture is loaded.
					int w = b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19];
					int h = b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23];
					o = new Sprite { rect = new Rect(0, 0, w, h) };
					break;
				case ".ttf":
					o = new Font();
					break;
				case ".mat":
					o = new Material();
					break;
				case ".wav":
					o = new AudioClip();
					break;
			}
			o.name = name;
			cache[file] = o;
			return o;
		}
	}
}
