using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example does: a 1080x1920 screen, a save folder, Main on a GameObject,
/// frames from the stand-in's loop. A restart puts the game's static fields back to their first
/// values, as a new process would, and keeps the save folder.
/// </summary>
public static class GameRunner
{
	public static readonly string SaveDir = Path.Combine(Path.GetTempPath(), "game-tests-save-" + Environment.ProcessId);

	private static readonly List<(FieldInfo, object)> firstValues = new List<(FieldInfo, object)>();

	static GameRunner()
	{
		foreach (Type t in typeof(Main).Assembly.GetTypes())
		{
			if (t.ContainsGenericParameters)
				continue;
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (!f.IsLiteral && !f.IsInitOnly)
					firstValues.Add((f, copy(f.GetValue(null))));
			}
		}
	}

	private static object copy(object v)
	{
		if (v is Array)
			return ((Array)v).Clone();
		if (v is IList && v.GetType().IsGenericType)
			return Activator.CreateInstance(v.GetType(), v);
		return v;
	}

	/// <summary>A first run: the save folder is emptied.</summary>
	public static void NewGame()
	{
		if (Directory.Exists(SaveDir))
			Directory.Delete(SaveDir, true);
		Restart();
	}

	/// <summary>The game started again on the same save, run for some frames: by default until the hub shows.</summary>
	public static void Restart(int frames = 30)
	{
		Engine.Reset();
		foreach ((FieldInfo f, object v) in firstValues)
			f.SetValue(null, copy(v));
		Screen.width = 1080;
		Screen.height = 1920;
		Application.persistentDataPath = SaveDir;
		new GameObject("Main").AddComponent<Main>();
		Frames(frames);
	}

	public static void Frames(int n)
	{
		Engine.RunFrames(n);
	}

	public static void Click(float x, float y)
	{
		Engine.Click(x, y);
	}

	/// <summary>A tap on the centre of a sprite.</summary>
	public static void Tap(MySpriteRender spr)
	{
		Engine.Click(spr.x + spr.w / 2f, spr.y + spr.h / 2f);
	}

	public static void Drag(float x1, float y1, float x2, float y2)
	{
		Engine.Drag(x1, y1, x2, y2);
	}

	/// <summary>No script has thrown since the start.</summary>
	public static void AssertNoErrors()
	{
		Assert.True(Engine.errors.Count == 0, string.Join("\n", Engine.errors.Select(e => e.ToString())));
	}
}
