/*
 * Integer absolute value, minimum and maximum, each one conditional expression.
 */
using UnityEngine;

public class MyMath
{
	public MyMath()
	{

	}

	public static int abs(int i)
	{
		return i > 0 ? i : -i;
	}

	public static int min(int x, int y)
	{
		return x < y ? x : y;
	}

	public static int max(int x, int y)
	{
		return x > y ? x : y;
	}
}
