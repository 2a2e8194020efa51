using UnityEngine;

/// <summary>
/// The level popup. (Skeleton: filled by the menu work.)
/// </summary>
public class MiniMapPopup : mScreen
{
	public static MiniMapPopup me;

	public MySpriteRender sprStart;

	public static MiniMapPopup gI()
	{
		if (me == null)
			me = new MiniMapPopup();
		return me;
	}

	public void start(sbyte star)
	{
	}
}
