using UnityEngine;

/// <summary>
/// The settings popup. (Skeleton: filled by the menu work.)
/// </summary>
public class SettingPopup : mScreen
{
	public static SettingPopup me;

	public static bool[] isOn = new bool[4];

	public static SettingPopup gI()
	{
		if (me == null)
			me = new SettingPopup();
		return me;
	}

	public static void loadData()
	{
	}

	public void start()
	{
	}
}
