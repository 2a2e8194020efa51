/// <summary>
/// The player's record. (Skeleton: filled by the upgrade work.)
/// </summary>
public class Data
{
	public static int gold;

	public static void saveData()
	{
	}
}
