/// <summary>
/// Random numbers for the whole game, from one MyRandom.
/// </summary>
public class CRes
{
	public static MyRandom random = new MyRandom();

	/// <summary>
	/// A number in [0, n).
	/// </summary>
	public static int rnd(int n)
	{
		return random.nextInt(n);
	}

	/// <summary>
	/// A number in [a, b).
	/// </summary>
	public static int rndNext(int a, int b)
	{
		return random.nextInt(a, b);
	}
}
