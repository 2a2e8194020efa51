// The host's part, which Unity itself would play: a 1080x1920 screen, a save folder, Main added to
// a GameObject, and frames and pointer input run from commands read on standard input:
//   frames N | click X Y | drag X1 Y1 X2 Y2 | dump      (pixels from the top left; # comments)
//   seed N: the game's random numbers from seed N, so a command file plays the same boards again
using System;
using System.IO;
using UnityEngine;

class Program
{
	static void Main(string[] args)
	{
		Screen.width = 1080;
		Screen.height = 1920;
		Application.persistentDataPath = args.Length > 0 ? args[0] : Path.Combine(Directory.GetCurrentDirectory(), "save");
		new GameObject("Main").AddComponent<global::Main>();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (a.Length == 0 || a[0].StartsWith("#"))
				continue;
			Console.WriteLine("> " + line.Trim());
			switch (a[0])
			{
				case "frames":
					Engine.RunFrames(int.Parse(a[1]));
					break;
				case "click":
					Engine.Click(float.Parse(a[1]), float.Parse(a[2]));
					break;
				case "drag":
					Engine.Drag(float.Parse(a[1]), float.Parse(a[2]), float.Parse(a[3]), float.Parse(a[4]));
					break;
				case "seed":
					CRes.random.r = new System.Random(int.Parse(a[1]));
					break;
				case "dump":
					Console.WriteLine("screen " + name(MyCanvas.currentScr) + ", popup " + name(MyCanvas.currentPopup) + ", dialog " + name(MyCanvas.currentDialog));
					Console.Write(Engine.Dump());
					break;
				default:
					Console.WriteLine("unknown command: " + a[0]);
					break;
			}
		}
	}

	static string name(mScreen s)
	{
		return s == null ? "-" : s.GetType().Name;
	}
}
