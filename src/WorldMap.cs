using UnityEngine;

/// <summary>
/// The hub: sprIcon[0] opens the settings, sprIcon[1] goes to the level map and sprAva to the
/// upgrades. A button acts when the pointer is released over the button it went down on.
/// </summary>
public class WorldMap : mScreen
{
	public static WorldMap me;

	public MySpriteRender[] sprIcon;

	public MySpriteRender sprAva;

	private GameObject objBg;

	/// <summary>
	/// The button the pointer went down on: 0 and 1 the icons, 2 the avatar, -1 none.
	/// </summary>
	private int indexTouch = -1;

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
		MySpriteRender sprBg = new MySpriteRender(objBg, "bg", "worldMap/worldmap", -11);
		sprBg.setPosition(0, 0);
		sprIcon = new MySpriteRender[2];
		sprIcon[0] = new MySpriteRender(objBg, "icon 0", "worldMap/icon0", -5);
		sprIcon[0].setPosition(Screen.width - sprIcon[0].w - 20 * MyCanvas.perZoom, MyCanvas.getIPX() ? 80 * MyCanvas.perZoom : 20 * MyCanvas.perZoom);
		sprIcon[1] = new MySpriteRender(objBg, "icon 1", "worldMap/icon1", -5);
		sprIcon[1].setPosition(Screen.width / 2 - sprIcon[1].w / 2, Screen.height - sprIcon[1].h - 300 * MyCanvas.perZoom);
		sprAva = new MySpriteRender(objBg, "ava", "worldMap/ava", -5);
		sprAva.setPosition(20 * MyCanvas.perZoom, MyCanvas.getIPX() ? 80 * MyCanvas.perZoom : 20 * MyCanvas.perZoom);
		indexTouch = -1;
		MySound.playMus(0, 0.2f, true);
		show();
		LoadingDlg.gI().close();
	}

	public override void updateKey()
	{
		int index = MyCanvas.updateButtons(new MySpriteRender[] { sprIcon[0], sprIcon[1], sprAva }, ref indexTouch);
		if (index != -1)
		{
			doButton(index);
		}
	}

	private void doButton(int index)
	{
		switch (index)
		{
			case 0:
				SettingPopup.gI().start();
				break;
			case 1:
				if (MyCanvas.train != null && MyCanvas.train.indexWorldMap == 0)
				{
					MyCanvas.train.indexWorldMap = 1;
				}
				LoadingDlg.gI().start(MyT.loading, new IActionMainMenu(), false);
				break;
			case 2:
				UpgradeScr.gI().start();
				close();
				break;
		}
	}

	public override void close()
	{
		Object.DestroyObject(objBg);
	}

	private class IActionMainMenu : IAction
	{
		public void perform()
		{
			MainMenu.gI().start();
			WorldMap.gI().close();
		}
	}
}
