/*
 * Wraps one System.Random per instance; each nextInt overload forwards to the matching Next call.
 */
using System;
using UnityEngine;

public class MyRandom
{

	public System.Random r;

	public MyRandom()
	{
		r = new System.Random();
	}

	public int nextInt()
	{
		return r.Next();
	}

	public int nextInt(int a)
	{
		return r.Next(a);
	}

	public int nextInt(int a, int b)
	{
		return r.Next(a, b);
	}
}
