using System;
using UnityEngine;

/// <summary>
/// Log output, through Debug.
/// </summary>
public class Out
{
	public static void println(string s)
	{
		Debug.Log(s);
	}

	public static void logError(Exception e)
	{
		Debug.LogError(e.ToString());
	}
}
