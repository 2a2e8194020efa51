/*
 * Runs a singleton screen that shows a tall, vertically draggable stage map with 19 numbered
 * points, drifting clouds and a back button. start builds every sprite under one GameObject and
 * calls initMap, which creates default stage data and then overlays any saved data. update
 * animates the clouds and the point highlights and keeps the points pinned to the scrolled map.
 * updateKey handles the back button first and then map dragging and point picks. Loading dialogs
 * get small IAction objects that call back through gI() to leave the screen or enter a stage, and
 * stage progress is written and read by saveDataMap and loadDataMap in one fixed byte order.
 */
using UnityEngine;

public class MainMenu : mScreen
{
	/// <summary>
	/// Holds the single instance that gI() creates lazily; the nested IAction classes reach the
	/// screen only through it.
	/// </summary>
	public static MainMenu me;
	
	public MySpriteRender[] sprPoint;
	private MySpriteRender sprMap;
	public MySpriteRender sprBack;
	private MyImage[] imgBack;
	private MyImage[] imgSelect;
	private MyImage[] imgNew;
	private MyImage imgUnLock;
	private MyImage imgLock;
	/// <summary>
	/// Point centres in unscaled map-image pixels, paired by index; both arrays must keep the same
	/// length, since posX.Length sizes listMap and sprPoint, and falling posY values place point 0
	/// near the map's bottom.
	/// </summary>
	int[] posX = new int[] { 416, 532, 674, 568, 698, 494, 418, 216, 422, 734, 632, 290, 124, 196, 606, 814, 616, 242, 700 };
	int[] posY = new int[] { 2836, 2658, 2532, 2336, 2176, 2000, 1836, 1708, 1622, 1614, 1392, 1360, 1038, 780, 770, 674, 546, 398, 198 };
	MySpriteRender[] sprCloud = new MySpriteRender[10];
	
	/// <summary>
	/// The selected stage, which is also the first byte of the saved stage data.
	/// </summary>
	public int indexPoint = 0;
	public int indexBack = 0;
	
	
	GameObject objBg;
	
	public MapInfo[] listMap;

	public MainMenu()
	{
	}

	public static MainMenu gI()
	{
		if (me == null)
			me = new MainMenu();
		return me;
	}

	public void start()
	{
		// Every sprite is parented under objBg, so close and back remove the whole screen with one
		// destroy call.
		objBg = new GameObject();
		objBg.name = "MainMenu";
		//load image
		MyImage[] imgCloud = new MyImage[3];
		for (int i = 0; i < 3; i++)
		{
			imgCloud[i] = new MyImage("worldMap/smoke" + i);
		}
		for (int i = 0; i < sprCloud.Length; i++)
		{
			// Each cloud takes one of the three smoke images at random and starts anywhere across
			// a width a third wider than the screen, so some clouds begin off the right edge.
			sprCloud[i] = new MySpriteRender(objBg, "cloud " + i, imgCloud[CRes.rnd(3)], -7);
			sprCloud[i].setPosition(CRes.rnd(Screen.width + Screen.width / 3), CRes.rnd(Screen.height) - 500 * MyCanvas.perZoom);
		}
		imgBack = new MyImage[2];
		for (int i = 0; i < 2; i++)
		{
			imgBack[i] = new MyImage("update/back" + i);
		}
		sprMap = new MySpriteRender(objBg, "Map", "miniMap/Map1", -10);
		// Bottom-anchoring gives y = Screen.height - h, which is negative when the map is taller
		// than the screen, so the first stages show first.
		sprMap.setPosition(Screen.width / 2 - sprMap.w / 2, Screen.height - sprMap.h);

		imgLock = new MyImage("miniMap/icon/lock");
		imgUnLock = new MyImage("miniMap/icon/normal");
		imgSelect = new MyImage[4];
		imgNew = new MyImage[6];
		for (int i = 0; i < 4; i++)
		{
			imgSelect[i] = new MyImage("miniMap/icon/choose_" + i);
		}
		for (int i = 0; i < 6; i++)
		{
			imgNew[i] = new MyImage("miniMap/icon/new_" + i);
		}
		// Must run before the point loop, which reads each stage's lock flag and star count from
		// listMap.
		initMap();
		sprPoint = new MySpriteRender[posX.Length];
		MyImage[] imgStar = new MyImage[2];
		imgStar[0] = new MyImage("miniMap/icon/b_star");
		imgStar[1] = new MyImage("miniMap/icon/s_star");
		for (int i = 0; i < sprPoint.Length; i++)
		{
			sprPoint[i] = new MySpriteRender(objBg, "point " + i, imgLock, -9);
		
			// Centres point i on its map coordinate; for point 0 this is x = sprMap.x + 416 *
			// perZoom - w / 2.
			sprPoint[i].setPosition(sprMap.x + posX[i] * MyCanvas.perZoom - sprPoint[i].w / 2, sprMap.y + posY[i] * MyCanvas.perZoom - sprPoint[i].h / 2);
			if (!listMap[i].isLock)
			{
				sprPoint[i].setImage(imgUnLock);
			}
			
			// The visible number is white when unlocked and orange when locked, drawn on layer -7
			// above the cyan copies below.
			MyTextMesh text = new MyTextMesh(sprPoint[i].obj, (i + 1) + "", 20, (!listMap[i].isLock ? 0xffffff : 0xff8a00), -7, MyFont.fontBRAWLS);
			text.textMesh.fontStyle = FontStyle.Bold;
			text.setPosition(sprPoint[i].x + sprPoint[i].w / 2 - text.w / 2, sprPoint[i].y);
			// This and the next three cyan copies sit 3 * perZoom to the right, left, below and
			// above the number on layer -8, so together they form an outline behind it.
			MyTextMesh textEffect1 = new MyTextMesh(sprPoint[i].obj, (i + 1) + "", 20, 0x00CCFF, -8, MyFont.fontBRAWLS);
			textEffect1.textMesh.fontStyle = FontStyle.Bold;
			textEffect1.setPosition(sprPoint[i].x + sprPoint[i].w / 2 - textEffect1.w / 2 + 3 * MyCanvas.perZoom, sprPoint[i].y);

			MyTextMesh textEffect2 = new MyTextMesh(sprPoint[i].obj, (i + 1) + "", 20, 0x00CCFF, -8, MyFont.fontBRAWLS);
			textEffect2.textMesh.fontStyle = FontStyle.Bold;
			textEffect2.setPosition(sprPoint[i].x + sprPoint[i].w / 2 - textEffect2.w / 2 - 3 * MyCanvas.perZoom, sprPoint[i].y);

			MyTextMesh textEffect3 = new MyTextMesh(sprPoint[i].obj, (i + 1) + "", 20, 0x00CCFF, -8, MyFont.fontBRAWLS);
			textEffect3.textMesh.fontStyle = FontStyle.Bold;
			textEffect3.setPosition(sprPoint[i].x + sprPoint[i].w / 2 - textEffect3.w / 2, sprPoint[i].y + 3 * MyCanvas.perZoom);

			MyTextMesh textEffect4 = new MyTextMesh(sprPoint[i].obj, (i + 1) + "", 20, 0x00CCFF, -8, MyFont.fontBRAWLS);
			textEffect4.textMesh.fontStyle = FontStyle.Bold;
			textEffect4.setPosition(sprPoint[i].x + sprPoint[i].w / 2 - textEffect4.w / 2, sprPoint[i].y - 3 * MyCanvas.perZoom);

			//star
			for (int j = 0; j < listMap[i].star; j++)
			{
				// Star j == 1 uses the b_star image and the others use s_star.
				MySpriteRender star = new MySpriteRender(sprPoint[i].obj, "star", imgStar[j == 1 ? 0 : 1], -8);
				// The w / 2 terms cancel, so star j's left edge sits at the point's centre plus
				// (30 * j - 45) * perZoom, e.g. -45, -15 and +15; stars other than j == 1 are
				// shifted 6 * perZoom lower.
				star.setPosition(sprPoint[i].x + sprPoint[i].w / 2 - star.w / 2 - 45 * MyCanvas.perZoom + 30 * j * MyCanvas.perZoom + star.w / 2,
					sprPoint[i].y - star.h - 10 * MyCanvas.perZoom + (j != 1 ? 6 * MyCanvas.perZoom : 0));
			}
		}
		sprPoint[indexPoint].setImage(imgSelect[0]);
		sprBack = new MySpriteRender(objBg, "back", imgBack[0], -5);
		// The button is placed 80 * perZoom from the top instead of 20 when MyCanvas.getIPX() is
		// true.
		sprBack.setPosition(20 * MyCanvas.perZoom, MyCanvas.getIPX()? 80 * MyCanvas.perZoom: 20 * MyCanvas.perZoom);
		if (MyCanvas.currentScr == MapScr.me)
			MySound.playMus(0, 0.2f, true);
		show();
		LoadingDlg.gI().close();
	}

	void initMap()
	{
		listMap = new MapInfo[posX.Length];
		for (int i = 0; i < listMap.Length; i++)
		{
			listMap[i] = new MapInfo();
			listMap[i].isLock = true;
			// Example: stage 0 gets 1000 HP and stage 18 gets 100 * 18 + 1000 = 2800.
			listMap[i].HP = listMap[i].MAX_HP = 100 * i + 1000;
			listMap[i].MANA = 200;
			listMap[i].MAX_MANA = 1000;
		}
		// Stage 0 is unlocked before loading, so this default holds only when no save exists,
		// because loadDataMap overwrites the lock flags and tasks.
		unlockMap(0);
		loadData();
	}
	
	void unlockMap(int index)
	{
		Out.println("unlockMap: " + index);
		listMap[index].isLock = false;
		listMap[index].isNew = true;
		
		// Each unlocked stage gets three tasks; the second and third types are drawn with the
		// earlier types excluded, so the three types differ.
		listMap[index].task = new TaskInfo[3];
		listMap[index].task[0] = new TaskInfo();
		listMap[index].task[0].type = (sbyte)CRes.rnd(2);
		listMap[index].task[0].numberKC = (sbyte)CRes.rndNext(13, 26);
		
		listMap[index].task[1] = new TaskInfo();
		listMap[index].task[1].type = (sbyte)rnd(new System.Collections.Generic.List<int> { listMap[index].task[0].type});
		listMap[index].task[1].numberKC = (sbyte)CRes.rndNext(13, 26);

		listMap[index].task[2] = new TaskInfo();
		listMap[index].task[2].type = (sbyte)rnd(new System.Collections.Generic.List<int> { listMap[index].task[0].type, listMap[index].task[1].type });
		listMap[index].task[2].numberKC = (sbyte)CRes.rndNext(13, 26);
	}
	
	/// <summary>
	/// Redraws CRes.rnd(18) until the result is not in excludedNumbers.
	/// </summary>
	private int rnd(System.Collections.Generic.List<int> excludedNumbers)
	{
		int randomNumber;
		do
		{
			randomNumber = CRes.rnd(18);
		}
		while (excludedNumbers.Contains(randomNumber));

		return randomNumber;
	}
	
	public override void update()
	{

		if (objBg == null)
		{
			return;
		}
		for (int i = 0; i < sprCloud.Length; i++)
		{
			// Clouds move left 3 pixels per frame, except cloud 1, which moves 2.
			sprCloud[i].setPosition(sprCloud[i].x - (i == 1 ? 2 : 3), sprCloud[i].y);
			if (sprCloud[i].x + sprCloud[i].w < 0)
			{
				// Once a cloud's right edge passes x = 0, it reappears beyond the right edge, up
				// to half a screen width further out, at a new random height.
				sprCloud[i].setPosition(Screen.width + CRes.rnd(Screen.width / 2), CRes.rnd(Screen.height) - 500 * MyCanvas.perZoom);
			}
		}

		// Points are re-placed every frame so they follow sprMap as dragging changes its y.
		for (int i = 0; i < sprPoint.Length; i++)
		{
			sprPoint[i].setPosition(sprMap.x + posX[i] * MyCanvas.perZoom - sprPoint[i].w / 2, sprMap.y + posY[i] * MyCanvas.perZoom - sprPoint[i].h / 2);
		}

		for (int i = 0; i < listMap.Length; i++)
		{
			if (listMap[i].isNew)
			{
				// Only the first stage flagged new is animated; gameTick % 24 / 4 cycles 0 to 5,
				// one value for each of the six new_ images.
				sprPoint[i].setImage(imgNew[MyCanvas.gameTick % 24 / 4]);
				break;
			}
		}

		// gameTick % 24 / 6 cycles 0 to 3 over the four choose_ images; it is set last, so it
		// overrides the new animation when both apply to the same point.
		sprPoint[indexPoint].setImage(imgSelect[MyCanvas.gameTick % 24 / 6]);
	}

	public override void updateKey()
	{
		// The button runs first and clears isPointerClick when it is hit, so the same press is not
		// also taken as a map tap.
		updateKeyButton();
		updateKeyMap();
	}

	bool isTouchMap = false;
	bool isTouchKey = false;
	float yMapOld = 0;
	bool isClickMap = false;
	
	void updateKeyButton()
	{
		// Pressing the back button shows image 1; sliding off restores image 0, and releasing
		// while image 1 still shows starts the loading dialog that later calls back().
		if (MyCanvas.isPointerClick && MyCanvas.isPoint(sprBack))
		{
			MyCanvas.isPointerClick = false;
			isTouchKey = true;
			indexBack = 1;
			sprBack.setImage(imgBack[1]);
		}

		if (isTouchKey)
		{
			if (MyCanvas.isPointerDown && indexBack == 1 && !MyCanvas.isPoint(sprBack))
			{
				indexBack = 0;
				sprBack.setImage(imgBack[0]);
			}
			if (MyCanvas.isPointerRelease)
			{
				MyCanvas.isPointerRelease = false;
				isTouchKey = false;
				if (indexBack == 1)
				{
					indexBack = 0;
					sprBack.setImage(imgBack[0]);
					LoadingDlg.gI().start(MyT.loading, new IActionBack(), false);
				}
			}
		}
	}
	
	void back()
	{
		WorldMap.gI().start();
		Object.DestroyObject(objBg);
	}
	
	void joinUpdate()
	{
	}
	
	public void returnUpdate()
	{
		objBg.SetActive(true);
		show();
	}
	
	public void joinMap()
	{
		// Locked stages cannot be entered.
		if(listMap[indexPoint].isLock)
			return;
		LoadingDlg.gI().start(MyT.loading, new IActionJoinGame(), true);
		
	}
	
	void joinGame()
	{
		Out.println("joinGame");
		// Progress is saved before the stage screen starts, and close then destroys this screen's
		// objects.
		saveDataMap();
		MapScr.gI().start(indexPoint);
		close();
	}
	
	private void updateKeyMap()
	{
		if (MyCanvas.isPointerClick)
		{
			isTouchMap = true;
			// yMapOld anchors the drag, so each frame sets y = yMapOld - dy() rather than adding
			// to the current y.
			yMapOld = sprMap.y;
			MyCanvas.isPointerClick = false;
			for (int i = 0; i < sprPoint.Length; i++)
			{
				if (MyCanvas.isPoint(sprPoint[i]))
				{
					// A tapped point becomes selected; every other point falls back to its lock or
					// unlock image, which clears the previous highlight.
					indexPoint = i;
					MySound.playSound(5, 1);
					isClickMap = true;
					sprPoint[i].setImage(imgSelect[0]);
				}
				else if (listMap[i].isLock)
				{
					sprPoint[i].setImage(imgLock);
				}
				else
				{
					sprPoint[i].setImage(imgUnLock);
				}
			}
		}
		if (isTouchMap)
		{
			if (MyCanvas.isPointerDown)
			{
				sprMap.setPosition(sprMap.x, yMapOld - MyCanvas.dy());
				// The clamp keeps the map's top at or above the screen top and its bottom at or
				// below the screen bottom; a drag that would set y to 50 is pinned to 0.
				if (sprMap.y > 0)
				{
					sprMap.setPosition(sprMap.x, 0);
				}
				else if (sprMap.y + sprMap.h < Screen.height)
				{
					sprMap.setPosition(sprMap.x, Screen.height - sprMap.h);
				}
			}
			if (MyCanvas.isPointerRelease)
			{
				MyCanvas.isPointerRelease = false;
				isTouchMap = false;
				// On release, the stage popup opens with the star count only if a point was hit
				// during this touch and that stage is unlocked.
				if (isClickMap && !listMap[indexPoint].isLock)
				{
					MiniMapPopup.gI().start(listMap[indexPoint].star);
				}
				isClickMap = false;
			}
		}
	}
	
	public override void close()
	{
		Object.DestroyObject(objBg);
	}
	
	private sbyte countSelect = 0;

	
	
	private class IActionBack: IAction
	{
		public IActionBack() { }

		public void perform()
		{
			MainMenu.gI().back();
		}
	}
	
	private class IActionJoinGame: IAction
	{
		public IActionJoinGame() { }

		public void perform()
		{
			MainMenu.gI().joinGame();
		}
	}

	#region data save
	/// <summary>
	/// Layout: a byte indexPoint, then for each stage a bool isLock, a bool isNew and a byte star,
	/// plus an isDone, type and numberKC triple for each task of unlocked stages only, then the map
	/// x and y as ints (0 and -1090 when sprMap is null); loadDataMap must read in exactly this
	/// order.
	/// </summary>
	public void saveDataMap()
	{
		Out.println("saveDataMap");
		DataOutputStream dos = new DataOutputStream();
		dos.writeByte(indexPoint);
		for (int i = 0; i < listMap.Length; i++)
		{
			dos.writeBool(listMap[i].isLock);
			dos.writeBool(listMap[i].isNew);
			dos.writeByte(listMap[i].star);

			if (!listMap[i].isLock)
			{
				for (int j = 0; j < listMap[i].task.Length; j++)
				{
					dos.writeBool(listMap[i].task[j].isDone);
					dos.writeByte(listMap[i].task[j].type);
					dos.writeByte(listMap[i].task[j].numberKC);
				}
			}
		}
		if (sprMap != null)
		{
			dos.writeInt((int)sprMap.x);
			dos.writeInt((int)sprMap.y);
		}
		else
		{
			dos.writeInt(0);
			dos.writeInt(-1090);
		}
		RMS.saveData("saveDataMap", dos.toByteArray());
		dos.close();
	}
	
	public void resetDataMap()
	{
		Out.println("resetDataMap");
		// initMap already loads the saved data, so the loop below forces every stage back to
		// locked before unlocking stage 0 and overwriting the save.
		initMap();
		indexPoint = 0;
		for (int i = 0; i < listMap.Length; i++)
		{
			listMap[i].isLock = true;
			listMap[i].isNew = false;
			listMap[i].star = 0;
			listMap[i].task = null;
		}
		unlockMap(0);
		saveDataMap();
	}
	
	void loadData()
	{
		sbyte[] data = RMS.loadRMS("saveDataMap");
		if (data == null)
			return;
		loadDataMap(data);
	}

	public void loadDataMap(sbyte[] data)
	{
		DataInputStream dis = new DataInputStream(data);
		// Task triples are read only for unlocked stages, mirroring saveDataMap, so each lock flag
		// decides where the next stage's bytes begin.
		if (dis != null)
		{
			Out.println("loadDataMap");
			indexPoint = dis.readByte();
			for (int i = 0; i < listMap.Length; i++)
			{
				listMap[i].isLock = dis.readBoolean();
				listMap[i].isNew = dis.readBoolean();
				listMap[i].star = dis.readByte();

				if (!listMap[i].isLock)
				{
					listMap[i].task = new TaskInfo[3];
					for (int j = 0; j < listMap[i].task.Length; j++)
					{
						listMap[i].task[j] = new TaskInfo();
						listMap[i].task[j].isDone = dis.readBoolean();
						listMap[i].task[j].type = dis.readByte();
						listMap[i].task[j].numberKC = dis.readByte();
					}
				}
			}

			// The map position is read only if bytes remain after the stages; the two readInt
			// calls run left to right, giving x then y.
			if (dis.available() > 0)
			{
				if (sprMap != null)
				{
					sprMap.setPosition(dis.readInt(), dis.readInt());
				}
			}
			dis.close();
		}
	}
	#endregion
	
	/// <summary>
	/// Clears the current stage's new flag; after a win, the next stage is unlocked and selected if
	/// it exists and was locked, otherwise the selection stays, and all progress is saved.
	/// </summary>
	public void setMapNew(bool isWin)
	{
		Out.println("setMapNew");
		listMap[indexPoint].isNew = false;
		if (isWin)
		{
			int index = indexPoint;
			if (indexPoint < listMap.Length - 1 && listMap[indexPoint + 1].isLock)
			{
				listMap[indexPoint + 1].isLock = false;
				unlockMap(indexPoint + 1);
				index = indexPoint + 1;
			}
			indexPoint = index;
			saveDataMap();
			Data.saveData();
			RMS.saveVersion();
		}
	}
	
	public MapInfo getMapCurrent()
	{
		return listMap[indexPoint];
	}
}
