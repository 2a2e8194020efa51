/*
 * Builds the level popup under one root object: a centred background, a close button, the level
 * title, three stars, one row per task of the current map and a start button, all offset in
 * 1080-wide design pixels scaled by perZoom. It then makes itself MyCanvas.currentPopup so the
 * canvas sends it input. updateKey closes it on a release over either button, and a release on
 * start also calls MainMenu.gI().joinMap().
 */
using UnityEngine;

/// <summary>
/// The level popup over the level map: the selected level's number, stars and three tasks, with a
/// start button that joins the battle and a close button. Buttons act on release over them.
/// </summary>
public class MiniMapPopup : mScreen
{
	public static MiniMapPopup me;

	public MySpriteRender sprStart;

	private MySpriteRender sprClose;

	private GameObject objBg;

	/// <summary>
	/// The button the pointer went down on: 0 start, 1 close, -1 none.
	/// </summary>
	private int indexTouch = -1;

	public static MiniMapPopup gI()
	{
		if (me == null)
			me = new MiniMapPopup();
		return me;
	}

	public void start(sbyte star)
	{
		// Removes the panel of any earlier call, so opening the popup again does not leave the old
		// one on screen.
		close();
		objBg = new GameObject();
		objBg.name = "MiniMapPopup";
		MySpriteRender sprBg = new MySpriteRender(objBg, "bg", "popup/bg", 10);
		// Centres the background: on a 1080-wide screen with a 900-wide background, x0 is 540 -
		// 450 = 90.
		float x0 = Screen.width / 2 - sprBg.w / 2;
		float y0 = Screen.height / 2 - sprBg.h / 2;
		sprBg.setPosition(x0, y0);
		sprClose = new MySpriteRender(objBg, "close", "popup/close", 11);
		sprClose.setPosition(x0 + sprBg.w - sprClose.w - 20 * MyCanvas.perZoom, y0 + 20 * MyCanvas.perZoom);

		MyTextMesh textLevel = new MyTextMesh(objBg, MyT.level + " " + (MainMenu.gI().indexPoint + 1), 40, 0xffffff, 12, MyFont.fontBRAWLS);
		textLevel.setPosition(Screen.width / 2 - textLevel.w / 2, y0 + 60 * MyCanvas.perZoom);

		for (int i = 0; i < 3; i++)
		{
			// Star i is lit when i is below star; with star 2, stars 0 and 1 are lit and star 2 is
			// dark.
			MySpriteRender sprStar = new MySpriteRender(objBg, "star " + i, i < star ? "popup/star1" : "popup/star0", 11);
			// The first star starts 1.5 star widths plus one gap left of centre and each step is a
			// width plus a gap, so the middle star is centred on the screen.
			sprStar.setPosition(Screen.width / 2 - sprStar.w * 1.5f - 20 * MyCanvas.perZoom + i * (sprStar.w + 20 * MyCanvas.perZoom), y0 + 170 * MyCanvas.perZoom);
		}

		TaskInfo[] task = MainMenu.gI().getMapCurrent().task;
		for (int i = 0; i < task.Length; i++)
		{
			MySpriteRender sprTask = new MySpriteRender(objBg, "task " + i, task[i].isDone ? "popup/task1" : "popup/task0", 11);
			// Task rows start 360 design pixels below the top and are 130 apart.
			sprTask.setPosition(x0 + 60 * MyCanvas.perZoom, y0 + (360 + 130 * i) * MyCanvas.perZoom);
			MyTextMesh textTask = new MyTextMesh(objBg, MyT.getTask(task[i].type, task[i].numberKC), 20, task[i].isDone ? 0x00ff00 : 0xffffff, 12, MyFont.fontBRAWLS);
			textTask.setPosition(x0 + 140 * MyCanvas.perZoom, sprTask.y + sprTask.h / 2 - textTask.h / 2);
		}

		sprStart = new MySpriteRender(objBg, "start", "popup/start", 11);
		sprStart.setPosition(Screen.width / 2 - sprStart.w / 2, y0 + sprBg.h - sprStart.h - 80 * MyCanvas.perZoom);
		indexTouch = -1;
		show();
	}

	public override void show()
	{
		MyCanvas.currentPopup = this;
	}

	public override void updateKey()
	{
		// The array order fixes the result: 0 is start, 1 is close.
		int index = MyCanvas.updateButtons(new MySpriteRender[] { sprStart, sprClose }, ref indexTouch);
		if (index != -1)
		{
			// Closing first clears currentPopup before joinMap runs.
			close();
			if (index == 0)
			{
				MainMenu.gI().joinMap();
			}
		}
	}

	public override void close()
	{
		Object.DestroyObject(objBg);
		// Clears the canvas slot only when it still holds this popup, so a popup opened since is
		// left alone.
		if (MyCanvas.currentPopup == this)
			MyCanvas.currentPopup = null;
	}
}
