using UnityEngine;

/// <summary>
/// The hub. (Skeleton: filled by the menu work.)
/// </summary>
public class WorldMap : mScreen
{
	public static WorldMap me;

	public MySpriteRender[] sprIcon;

	public MySpriteRender sprAva;

	private GameObject objBg;

	public static WorldMap gI()
	{
		if (me == null)
			me = new WorldMap();
		return me;
	}

	public void start()
	{
		objBg = new GameObject();
		objBg.name = "WorldMap";
		show();
		LoadingDlg.gI().close();
	}
}
