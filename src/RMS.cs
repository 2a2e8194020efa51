using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Named records saved as files under Application.persistentDataPath.
/// </summary>
public class RMS
{
	public const int VERSION = 1;

	private static string getPath(string name)
	{
		return Path.Combine(Application.persistentDataPath, name);
	}

	public static void saveData(string name, sbyte[] data)
	{
		byte[] bytes = new byte[data.Length];
		Buffer.BlockCopy(data, 0, bytes, 0, data.Length);
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllBytes(getPath(name), bytes);
	}

	/// <summary>
	/// The saved record, or null when it was never saved.
	/// </summary>
	public static sbyte[] loadRMS(string name)
	{
		if (!File.Exists(getPath(name)))
		{
			return null;
		}
		byte[] bytes = File.ReadAllBytes(getPath(name));
		sbyte[] data = new sbyte[bytes.Length];
		Buffer.BlockCopy(bytes, 0, data, 0, bytes.Length);
		return data;
	}

	/// <summary>
	/// Records which version of the save format the saved records follow.
	/// </summary>
	public static void saveVersion()
	{
		DataOutputStream dos = new DataOutputStream();
		dos.writeInt(VERSION);
		saveData("version", dos.toByteArray());
		dos.close();
	}
}
