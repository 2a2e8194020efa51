using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The battle: the hero and the level's boss take turns on an 8x8 board of gems. A move's runs of
/// three or more act for the side that moved: heal, armour, elemental hits, rage and the attack.
/// </summary>
public class MapScr : mScreen
{
	public static MapScr me;
	public static List<MyEffect> listEffect = new List<MyEffect>();
	public static Vector3 posToCamera;
	public static Vector3 posLookAtCamera;
	public static Vector3 posLookAtCameraTo;
	public static Sprite[] sprCard;
	public static Material[] matCard;
	public static Sprite[][] sprEffKC;
	public static Material[][] matEffKC;

	public Avatar avatar;
	public Enemy enemy;
	public Card[][] card;
	public List<MySkill> listSkillEffect = new List<MySkill>();
	public int numberAttack;
	public bool[] isAbleHe = new bool[3];
	public MySpriteRender[] sprHe = new MySpriteRender[3];
	/// <summary>
	/// The board's screen rectangle: its top-left corner and side, in pixels.
	/// </summary>
	public float xBg;
	public float yBg;
	public float wBG;

	/// <summary>
	/// Steps of a turn: waiting for the side to move, the board's swap, swap back, removal and
	/// fall, then the fighters' action; END shows the result.
	/// </summary>
	private const sbyte S_WAIT = 0;
	private const sbyte S_SWAP = 1;
	private const sbyte S_SWAP_BACK = 2;
	private const sbyte S_REMOVE = 3;
	private const sbyte S_FALL = 4;
	private const sbyte S_ACTION = 5;
	private const sbyte S_END = 6;

	/// <summary>
	/// Avatar.setSkill's index for the fire, thunder and ice skill buttons.
	/// </summary>
	private static readonly int[] INDEX_SKILL = new int[] { 3, 5, 1 };

	/// <summary>
	/// MyT.NAME_BOSS's index for each boss kind (level % 6).
	/// </summary>
	private static readonly int[] INDEX_NAME_BOSS = new int[] { 0, 1, 2, 3, 5, 6 };

	private sbyte state;
	private bool isTurnAvatar;
	private int level;
	private MapInfo map;
	private GameObject objBg;
	private GameObject objBoard;
	private GameObject objChar;
	private Animation animChar;
	private float wCard;
	private List<EffectKCFire> listEffKC = new List<EffectKCFire>();
	private List<FlyText> listFlyText = new List<FlyText>();

	/// <summary>
	/// Gems by ID taken by the move in course, and by the hero in the whole battle.
	/// </summary>
	private int[] numberKC = new int[6];
	private int[] numberKCAvatar = new int[6];
	private int xFire;
	private int yFire;
	private int dxFire;
	private int dyFire;
	private int xPress = -1;
	private int yPress = -1;
	private int timeEnemy;
	private bool isLostTurn;

	/// <summary>
	/// The source of the last hit on the boss, as MyT.TASK counts it: 1-3 fire, thunder, ice gems,
	/// 4 swords, 5-7 fire, thunder, ice skill; -1 the special.
	/// </summary>
	private int lastHit = -1;
	private int[] countSkill = new int[3];
	private int countSpecial;
	private MySkill skillSpecial;
	private Vector3 posCameraOld;
	private Vector3 angleCameraOld;
	private MySpriteRender[] sprBarHP = new MySpriteRender[2];
	private MySpriteRender[] sprBarNO = new MySpriteRender[2];
	private MyTextMesh[] textHP = new MyTextMesh[2];
	private MyTextMesh[] textDEF = new MyTextMesh[2];
	private MyTextMesh[] textHe = new MyTextMesh[3];
	private MySpriteRender sprReplay;
	private MySpriteRender sprContinue;

	public static MapScr gI()
	{
		if (me == null)
			me = new MapScr();
		return me;
	}

	public static void addEffect(GameObject obj, int time)
	{
		listEffect.Add(new MyEffect(obj, time));
	}

	public void start(int level)
	{
		this.level = level;
		map = MainMenu.gI().getMapCurrent();
		objBg = new GameObject();
		objBg.name = "MapScr";
		objBoard = new GameObject("board");
		objBoard.transform.parent = objBg.transform;
		loadImage();
		initCard();
		initChar();
		initHud();
		numberKCAvatar = new int[6];
		countSkill = new int[3];
		countSpecial = 0;
		lastHit = -1;
		xPress = -1;
		MySound.playMus(1, 0.2f, true);
		DataGame.updatePlayCoint();
		nextTurn(true);
		show();
		LoadingDlg.gI().close();
	}

	private void loadImage()
	{
		if (sprCard != null)
			return;
		sprCard = new Sprite[6];
		matCard = new Material[6];
		sprEffKC = new Sprite[6][];
		matEffKC = new Material[6][];
		for (int i = 0; i < 6; i++)
		{
			MyImage img = new MyImage("battle/gem" + i);
			sprCard[i] = img.sprite;
			matCard[i] = img.material;
			sprEffKC[i] = new Sprite[6];
			matEffKC[i] = new Material[6];
			for (int j = 0; j < 6; j++)
			{
				img = new MyImage("battle/effKC/" + i + "/" + j);
				sprEffKC[i][j] = img.sprite;
				matEffKC[i][j] = img.material;
			}
		}
	}

	/// <summary>
	/// The board fills the lower part of the screen; its gems are drawn so that no run of three
	/// stands at the start.
	/// </summary>
	private void initCard()
	{
		MySpriteRender sprBoard = new MySpriteRender(objBoard, "bg", "battle/board", -10);
		wBG = sprBoard.w;
		xBg = Screen.width / 2f - wBG / 2f;
		yBg = Screen.height - sprBoard.h - 80f * MyCanvas.perZoom;
		sprBoard.setPosition(xBg, yBg);
		wCard = wBG / 8f;
		card = new Card[8][];
		for (int x = 0; x < 8; x++)
		{
			card[x] = new Card[8];
			for (int y = 0; y < 8; y++)
			{
				sbyte id;
				do
				{
					id = (sbyte)CRes.rnd(6);
				}
				while ((x >= 2 && card[x - 1][y].ID == id && card[x - 2][y].ID == id) || (y >= 2 && card[x][y - 1].ID == id && card[x][y - 2].ID == id));
				Vector2 pos = getPosCard(x, y);
				MySpriteRender spr = new MySpriteRender(objBoard, "card", matCard[id], sprCard[id], -8, wCard - 10f * MyCanvas.perZoom);
				card[x][y] = new Card(id, spr, pos.x, pos.y);
			}
		}
	}

	/// <summary>
	/// The hero stands left and the boss right above the board, facing each other; the boss's
	/// kind is level % 6 and its element (level / 6) % 3.
	/// </summary>
	private void initChar()
	{
		float yFoot = yBg - 230f * MyCanvas.perZoom;
		avatar = new Avatar();
		avatar.create();
		avatar.transform.position = avatar.posOld = getPosWorld(Screen.width / 2f - wBG * 0.3f, yFoot);
		avatar.MAXHP = avatar.HP_To = avatar.HP = DataGame.getHP();
		avatar.PER_HP = avatar.MAXHP / 100 + 1;
		avatar.defPlus = UpgradeScr.listDefInfo[DefInfo.NORMAL].getDef();
		avatar.numberHe = new sbyte[3];
		sbyte type = (sbyte)(level / 6 % 3);
		Enemy[] listEnemy = new Enemy[] { new GauEnemy(type), new HaiDauEnemy(type), new FireEnemy(type), new ChoBaDauEnemy(type), new PhapSuEnemy(type), new DragonEnemy(type) };
		enemy = listEnemy[level % 6];
		enemy.create(getPosWorld(Screen.width / 2f + wBG * 0.3f, yFoot));
		enemy.posOld = enemy.transform.position;
		enemy.MAXHP = enemy.HP_To = enemy.HP = map.MAX_HP;
		enemy.PER_HP = enemy.MAXHP / 100 + 1;
		avatar.posKeDich = avatar.posLook = enemy.posOld;
		enemy.posKeDich = enemy.posLook = avatar.posOld;
		avatar.anim.Play("stand");
		enemy.anim.Play("stand");
		objChar = Main.loadmap("battle/portrait");
		objChar.name = "Portrait";
		objChar.transform.position = getPosWorld(80f * MyCanvas.perZoom, 150f * MyCanvas.perZoom);
		animChar = objChar.GetComponent<Animation>();
		setAnimChar("stand");
	}

	/// <summary>
	/// Both sides' name, HP and rage bars and armour, and the three skill buttons with their gem
	/// counts.
	/// </summary>
	private void initHud()
	{
		string[] name = new string[] { UpgradeScr.namePLayer, MyT.trum + " " + MyT.NAME_BOSS[INDEX_NAME_BOSS[level % 6]] };
		for (int i = 0; i < 2; i++)
		{
			float x = (160f + 400f * i) * MyCanvas.perZoom;
			MyTextMesh textName = new MyTextMesh(objBg, name[i], 24, 0xffffff, -4, MyFont.fontBRAWLS);
			textName.setPosition(x, 30f * MyCanvas.perZoom);
			new MySpriteRender(objBg, "bar", "battle/barBg", -6).setPosition(x, 80f * MyCanvas.perZoom);
			sprBarHP[i] = new MySpriteRender(objBg, "hp", "battle/barHP", -5);
			sprBarHP[i].setPosition(x, 80f * MyCanvas.perZoom);
			textHP[i] = new MyTextMesh(objBg, string.Empty, 26, 0xffffff, -4, MyFont.fontBRAWLS);
			textHP[i].setPosition(x + 10f * MyCanvas.perZoom, 80f * MyCanvas.perZoom);
			new MySpriteRender(objBg, "bar", "battle/barBg", -6).setPosition(x, 120f * MyCanvas.perZoom);
			sprBarNO[i] = new MySpriteRender(objBg, "no", "battle/barNO", -5);
			sprBarNO[i].setPosition(x, 127f * MyCanvas.perZoom);
			textDEF[i] = new MyTextMesh(objBg, string.Empty, 26, 0xffffff, -4, MyFont.fontBRAWLS);
			textDEF[i].setPosition(x, 160f * MyCanvas.perZoom);
		}
		for (int i = 0; i < 3; i++)
		{
			sprHe[i] = new MySpriteRender(objBg, "he " + i, "battle/he" + i, -6);
			sprHe[i].setPosition(Screen.width / 2f + (200f * (i - 1) - 70f) * MyCanvas.perZoom, yBg - 150f * MyCanvas.perZoom);
			textHe[i] = new MyTextMesh(objBg, string.Empty, 30, 0xffffff, -5, MyFont.fontBRAWLS);
			textHe[i].setPosition(sprHe[i].x + 10f * MyCanvas.perZoom, sprHe[i].y + sprHe[i].h - 40f * MyCanvas.perZoom);
		}
		updateHud();
	}

	private void updateHud()
	{
		MyObject[] obj = new MyObject[] { avatar, enemy };
		for (int i = 0; i < 2; i++)
		{
			setBar(sprBarHP[i], obj[i].HP, obj[i].MAXHP);
			setBar(sprBarNO[i], obj[i].NO, obj[i].MAXNO);
			textHP[i].setText(obj[i].HP + "/" + obj[i].MAXHP);
			textDEF[i].setText(MyT.ARMOR + ": " + obj[i].DEF);
		}
		for (int i = 0; i < 3; i++)
		{
			textHe[i].setText(avatar.numberHe[i] + "/" + DataGame.listSkillData[i].max_Kc_UnlooK_Skill);
		}
	}

	/// <summary>
	/// Draws a bar filled to value / max, its left edge kept.
	/// </summary>
	private void setBar(MySpriteRender spr, int value, int max)
	{
		float per = value <= 0 ? 0f : (value >= max ? 1f : (float)value / max);
		float scale = spr.w * MyCanvas.perW / (spr.spr.sprite.rect.width / spr.spr.sprite.pixelsPerUnit);
		spr.obj.transform.localScale = new Vector3(scale * per, spr.obj.transform.localScale.y, 1f);
		spr.obj.transform.position = new Vector3((spr.x + spr.w * per / 2f) * MyCanvas.perW - MyCanvas.w / 2f, spr.obj.transform.position.y, 0f);
	}

	/// <summary>
	/// The centre of cell (x, y) in screen pixels.
	/// </summary>
	private Vector2 getPosCard(int x, int y)
	{
		return new Vector2(xBg + (x + 0.5f) * wCard, yBg + (y + 0.5f) * wCard);
	}

	private Vector3 getPosWorld(float x, float y)
	{
		return new Vector3(x * MyCanvas.perW - MyCanvas.w / 2f, MyCanvas.h / 2f - y * MyCanvas.perH, 0f);
	}

	public override void update()
	{
		avatar.update();
		enemy.update();
		for (int i = 0; i < listEffect.Count; i++)
		{
			listEffect[i].update();
			if (listEffect[i].isRemove)
			{
				listEffect[i].close();
				listEffect.RemoveAt(i--);
			}
		}
		for (int i = 0; i < listSkillEffect.Count; i++)
		{
			listSkillEffect[i].update();
			if (listSkillEffect[i].isRemove)
			{
				listSkillEffect[i].close();
				listSkillEffect.RemoveAt(i--);
			}
		}
		for (int i = 0; i < listEffKC.Count; i++)
		{
			listEffKC[i].update();
			if (listEffKC[i].isRemove)
			{
				listEffKC[i].close();
				listEffKC.RemoveAt(i--);
			}
		}
		for (int i = 0; i < listFlyText.Count; i++)
		{
			listFlyText[i].update();
			if (listFlyText[i].isRemove)
			{
				listFlyText[i].close();
				listFlyText.RemoveAt(i--);
			}
		}
		updateCard();
		updateHud();
		if (state == S_WAIT && !isTurnAvatar)
		{
			timeEnemy--;
			if (timeEnemy == 0)
			{
				if (isLostTurn)
					nextTurn(true);
				else
					enemy.setCardGo();
			}
		}
	}

	public override void fixUpdate()
	{
		avatar.fixUpdate();
		enemy.fixUpdate();
		// While a special shows in perspective the camera glides to posToCamera and turns to a
		// look point that eases toward posLookAtCameraTo.
		if (!MyCanvas.camera.orthographic)
		{
			Transform cam = MyCanvas.camera.transform;
			cam.position = Vector3.MoveTowards(cam.position, posToCamera, 5f * Time.deltaTime);
			posLookAtCamera = Vector3.Lerp(posLookAtCamera, posLookAtCameraTo, 5f * Time.deltaTime);
			cam.LookAt(posLookAtCamera);
		}
	}

	public override void updateKey()
	{
		if (state == S_END)
		{
			updateKeyResult();
			return;
		}
		if (!isTurnAvatar || state != S_WAIT)
			return;
		if (MyCanvas.isPointerClick)
		{
			MyCanvas.isPointerClick = false;
			for (int i = 0; i < 3; i++)
			{
				if (MyCanvas.isPoint(sprHe[i]))
				{
					useSkill(i);
					return;
				}
			}
			xPress = getIndexCard(MyCanvas.px, xBg);
			yPress = getIndexCard(MyCanvas.py, yBg);
		}
		if (MyCanvas.isPointerRelease)
		{
			MyCanvas.isPointerRelease = false;
			int x = getIndexCard(MyCanvas.px, xBg);
			int y = getIndexCard(MyCanvas.py, yBg);
			if (xPress >= 0 && yPress >= 0 && x >= 0 && y >= 0 && System.Math.Abs(x - xPress) + System.Math.Abs(y - yPress) == 1)
			{
				fire(xPress, yPress, x - xPress, y - yPress);
			}
			xPress = -1;
		}
	}

	/// <summary>
	/// The board's row or column under a pointer coordinate, or -1 outside the board.
	/// </summary>
	private int getIndexCard(float p, float p0)
	{
		if (p < p0 || p >= p0 + wBG)
			return -1;
		return (int)((p - p0) / wCard);
	}

	/// <summary>
	/// Skill button i: a full rage casts special i, else enough gems of the element cast skill i.
	/// </summary>
	private void useSkill(int i)
	{
		bool isSpecial = avatar.NO_To >= avatar.MAXNO;
		if (!isSpecial && avatar.numberHe[i] < DataGame.listSkillData[i].max_Kc_UnlooK_Skill)
			return;
		setAbleHe(false);
		state = S_ACTION;
		if (isSpecial)
		{
			countSpecial++;
			avatar.setNo(-avatar.MAXNO);
			avatar.setSkillSpecial(2 * UpgradeScr.skill[i].getDame(), i);
		}
		else
		{
			countSkill[i]++;
			avatar.numberHe[i] -= (sbyte)DataGame.listSkillData[i].max_Kc_UnlooK_Skill;
			avatar.setSkill(UpgradeScr.skill[i].getDame(), INDEX_SKILL[i]);
		}
	}

	private void setAbleHe(bool isAble)
	{
		for (int i = 0; i < 3; i++)
		{
			isAbleHe[i] = isAble;
		}
	}

	/// <summary>
	/// Swaps card (x, y) with its neighbour (x + dx, y + dy) for the side whose turn it is.
	/// </summary>
	public void fire(int x, int y, int dx, int dy)
	{
		setAbleHe(false);
		xFire = x;
		yFire = y;
		dxFire = dx;
		dyFire = dy;
		numberKC = new int[6];
		swap(x, y, x + dx, y + dy);
		state = S_SWAP;
	}

	private void swap(int x1, int y1, int x2, int y2)
	{
		Card c = card[x1][y1];
		card[x1][y1] = card[x2][y2];
		card[x2][y2] = c;
		card[x1][y1].positionTo = getPosCard(x1, y1);
		card[x2][y2].positionTo = getPosCard(x2, y2);
	}

	/// <summary>
	/// Moves the cards, and once all have settled takes the board's next step.
	/// </summary>
	private void updateCard()
	{
		bool isSettled = true;
		for (int x = 0; x < 8; x++)
		{
			for (int y = 0; y < 8; y++)
			{
				if (!card[x][y].update())
					isSettled = false;
			}
		}
		if (!isSettled)
			return;
		switch (state)
		{
			case S_SWAP:
				if (checkCard())
				{
					state = S_REMOVE;
				}
				else
				{
					swap(xFire, yFire, xFire + dxFire, yFire + dyFire);
					state = S_SWAP_BACK;
				}
				break;
			case S_SWAP_BACK:
				// A swap that made no run is undone and the same side moves again.
				state = S_WAIT;
				setAbleHe(isTurnAvatar);
				break;
			case S_REMOVE:
				fall();
				state = S_FALL;
				break;
			case S_FALL:
				if (checkCard())
					state = S_REMOVE;
				else
					setMove();
				break;
		}
	}

	/// <summary>
	/// Marks every run of three or more, counts its gems for the side that moved and starts their
	/// removal; false when there is none.
	/// </summary>
	private bool checkCard()
	{
		bool[,] isRun = new bool[8, 8];
		for (int x = 0; x < 8; x++)
		{
			for (int y = 0; y < 8; y++)
			{
				sbyte id = card[x][y].ID;
				if (id < 0)
					continue;
				if (x < 6 && card[x + 1][y].ID == id && card[x + 2][y].ID == id)
					isRun[x, y] = isRun[x + 1, y] = isRun[x + 2, y] = true;
				if (y < 6 && card[x][y + 1].ID == id && card[x][y + 2].ID == id)
					isRun[x, y] = isRun[x, y + 1] = isRun[x, y + 2] = true;
			}
		}
		bool isFound = false;
		for (int x = 0; x < 8; x++)
		{
			for (int y = 0; y < 8; y++)
			{
				if (!isRun[x, y])
					continue;
				isFound = true;
				numberKC[card[x][y].ID]++;
				card[x][y].isRemove = true;
				EffectKCFire eff = new EffectKCFire(objBoard, card[x][y].ID, wCard);
				Vector2 pos = getPosCard(x, y);
				eff.setPosition(pos.x, pos.y);
				listEffKC.Add(eff);
			}
		}
		return isFound;
	}

	/// <summary>
	/// Gems fall into the emptied cells below them, and new random gems drop in from above the
	/// board to fill each column.
	/// </summary>
	private void fall()
	{
		for (int x = 0; x < 8; x++)
		{
			List<Card> listEmpty = new List<Card>();
			int yTo = 7;
			for (int y = 7; y >= 0; y--)
			{
				if (card[x][y].ID == -2)
				{
					listEmpty.Add(card[x][y]);
				}
				else
				{
					card[x][yTo] = card[x][y];
					card[x][yTo].positionTo = getPosCard(x, yTo);
					yTo--;
				}
			}
			for (int i = 0; i < listEmpty.Count; i++)
			{
				card[x][yTo] = listEmpty[i];
				listEmpty[i].setID((sbyte)CRes.rnd(6));
				listEmpty[i].setPosition(getPosCard(x, yTo - listEmpty.Count));
				listEmpty[i].positionTo = getPosCard(x, yTo);
				yTo--;
			}
		}
	}

	/// <summary>
	/// What the move's gems do for the side that moved, then its attack: the boss casts its skill
	/// when it took gems of its element, swords give the normal attack, else the turn passes.
	/// </summary>
	private void setMove()
	{
		state = S_ACTION;
		MyObject obj = isTurnAvatar ? (MyObject)avatar : enemy;
		if (numberKC[5] > 0)
		{
			obj.setHP(obj.hpPlus * numberKC[5]);
			addFlyDame(obj.posName.position, "+" + obj.hpPlus * numberKC[5], 0f, -1f, false, 0x00ff00, 0x004400);
		}
		if (numberKC[4] > 0)
		{
			obj.setDEF(obj.defPlus * numberKC[4]);
			addFlyDame(obj.posName.position, "+" + obj.defPlus * numberKC[4], 0f, -1f, false, 0x00ccff, 0x003344);
		}
		for (int he = 0; he < 3; he++)
		{
			if (numberKC[he] == 0)
				continue;
			if (isTurnAvatar)
			{
				avatar.numberHe[he] += (sbyte)numberKC[he];
				setAttackDameAvatar(avatar.dameHPSkill * numberKC[he], false, he, false);
			}
			else
			{
				setHit(avatar, enemy.dameHPSkill * numberKC[he], false);
			}
		}
		if (isTurnAvatar)
		{
			for (int i = 0; i < 6; i++)
			{
				numberKCAvatar[i] += numberKC[i];
			}
		}
		if (numberKC[3] > 0)
			obj.setNo(obj.manaAdd * numberKC[3]);
		numberAttack = numberKC[3];
		float d = (avatar.size.x + enemy.size.x) / 2f + 0.2f;
		if (avatar.isDie || enemy.isDie)
		{
			nextTurn(!isTurnAvatar);
		}
		else if (!isTurnAvatar && numberKC[enemy.type_He] > 0)
		{
			Out.println("boss skill: " + enemy.gameObject.name + " " + enemy.type_He);
			enemy.setSkill(map.MANA, enemy is GauEnemy ? 0 : (enemy is DragonEnemy ? enemy.type_He + 1 : enemy.type_He));
		}
		else if (numberAttack > 0)
		{
			if (isTurnAvatar)
				avatar.setFire(enemy.posOld - new Vector3(d, 0f, 0f));
			else
				enemy.setFire(avatar.posOld + new Vector3(d, 0f, 0f));
		}
		else
		{
			nextTurn(!isTurnAvatar);
		}
	}

	/// <summary>
	/// The one place the turn passes: a death ends the battle, the hero waits for the player,
	/// and the boss, unless an element effect still holds it, plays its move a moment later.
	/// </summary>
	private void nextTurn(bool isAvatar)
	{
		if (avatar.isDie || enemy.isDie)
		{
			setEnd();
			return;
		}
		Out.println(isAvatar ? "MapScr: hero's turn" : "MapScr: boss's turn");
		isTurnAvatar = isAvatar;
		state = S_WAIT;
		setAbleHe(isAvatar);
		if (!isAvatar)
		{
			enemy.yourTurn();
			isLostTurn = enemy.indexEffHe[0] > 0 || enemy.indexEffHe[1] > 0 || enemy.indexEffHe[2] > 0;
			if (isLostTurn)
				addFlyDame(enemy.posName.position, MyT.matLuot, 0f, -1f, false, 0xffffff, 0x333333);
			timeEnemy = 50;
		}
	}

	/// <summary>
	/// Every hit: armour first, then HP (MyObject.setAttack), the flinch, and death at HP 0.
	/// </summary>
	private void setHit(MyObject obj, int dame, bool isSpecial)
	{
		obj.setAttack(dame, isSpecial);
		obj.setDamage();
		if (obj.HP_To <= 0 && !obj.isDie)
			obj.setDie();
	}

	public void setAnimChar(string name)
	{
		animChar.Play(name);
	}

	/// <summary>
	/// The normal attack's hit: the boss takes the hero's attack per sword, or the hero the boss's.
	/// </summary>
	public void setAttackNormal(bool isAvatar)
	{
		if (isAvatar)
		{
			lastHit = 4;
			setHit(enemy, DataGame.getDameAttackNormal() * numberAttack, false);
		}
		else
		{
			setHit(avatar, enemy.dameHPNormal * numberAttack, false);
		}
	}

	/// <summary>
	/// The boss's skill hits the hero, less the hero's armour of the boss's element.
	/// </summary>
	public void setAttackDame(int dame, bool isSpecial)
	{
		dame -= UpgradeScr.listDefInfo[1 + enemy.type_He].getDef();
		setHit(avatar, dame < 0 ? 0 : dame, isSpecial);
	}

	/// <summary>
	/// The hero's gems or skill he hit the boss; a skill may also leave its element's effect.
	/// </summary>
	public void setAttackDameAvatar(int dame, bool isSkill, int he, bool isSpecial)
	{
		lastHit = isSpecial ? -1 : (isSkill ? 5 : 1) + he;
		setHit(enemy, dame, isSpecial);
		if (isSkill && CRes.rnd(100) < UpgradeScr.skill[he].getPercentEff())
		{
			enemy.setEffHe((sbyte)he);
			addFlyDame(enemy.posName.position, MyT.eff_Dame_Name[he], 0f, -1f, isSpecial, 0xffff00, 0x664400);
		}
	}

	/// <summary>
	/// The effect of the hero's skill in course (Avatar's index 3 fire, 5 thunder, 1 ice), sent
	/// toward the boss.
	/// </summary>
	public void setSkill(int dame)
	{
		Vector3 posHand = avatar.transform.position + new Vector3(0f, avatar.size.y / 2f, 0f);
		Vector3 posEnemy = enemy.transform.position + new Vector3(0f, enemy.size.y / 2f, 0f);
		MySkill skill;
		switch (avatar.indexSkill)
		{
			case 3:
				skill = new MySkill(GResource.Instantiate(GResource.objFire_0, posHand), MySkill.SKILL_FIRE_RUN, dame);
				skill.isLoop = true;
				break;
			case 5:
				skill = new MySkill(GResource.Instantiate(GResource.objSkillPlayer_5, posHand), MySkill.SKILL_PLAYER_5, dame);
				break;
			default:
				skill = new MySkill(GResource.Instantiate(GResource.objEff, posEnemy + new Vector3(0f, 2f, 0f)), MySkill.Skill_FREEZE, dame);
				skill.timeOffLoop = 40;
				break;
		}
		skill.posTo = posEnemy;
		skill.isMyPlayer = true;
		listSkillEffect.Add(skill);
	}

	/// <summary>
	/// A special starts: the board hides and the camera, kept to be put back, may go perspective.
	/// </summary>
	public void initSkillSpecial(int dame)
	{
		posCameraOld = posToCamera = MyCanvas.camera.transform.position;
		angleCameraOld = MyCanvas.camera.transform.eulerAngles;
		objBoard.SetActive(false);
	}

	/// <summary>
	/// The special's effect: 0 the fire dragon from the hero (Avatar moves it, as its skill), 1
	/// thunder and 2 ice on the boss.
	/// </summary>
	public void setSkillSpecial(int index)
	{
		MySkill skill;
		switch (index)
		{
			case 0:
				skill = new MySkill(GResource.Instantiate((GameObject)GResource.objSkillSpecialDragon, avatar.transform.position), MySkill.SKILL_SPECIAL_DRAGON, 0);
				skill.isLoop = true;
				avatar.skill = skillSpecial = skill;
				break;
			case 1:
				skill = new MySkill(GResource.Instantiate((GameObject)GResource.objSkillDien, enemy.transform.position), MySkill.SKILL_SPECIAL_SET, 0);
				break;
			default:
				skill = new MySkill(GResource.Instantiate((GameObject)GResource.objSkillSpecialBang, enemy.transform.position), MySkill.SKILL_SPECIAL_BANG, 0);
				break;
		}
		skill.isMyPlayer = true;
		listSkillEffect.Add(skill);
	}

	/// <summary>
	/// The special ends: camera and board come back, the dragon goes, and the hero's action ends.
	/// </summary>
	public void closeSkillSpecial()
	{
		MyCanvas.camera.orthographic = true;
		MyCanvas.camera.transform.position = posCameraOld;
		MyCanvas.camera.transform.eulerAngles = angleCameraOld;
		objBoard.SetActive(true);
		if (skillSpecial != null)
			skillSpecial.isRemove = true;
		skillSpecial = null;
		nextTurn(false);
	}

	public void doneFire(bool isAvatar)
	{
		nextTurn(!isAvatar);
	}

	public void doneFireSkill()
	{
		nextTurn(false);
	}

	public void doneFireSkillBoss()
	{
		nextTurn(true);
	}

	public void addFlyDame(Vector3 pos, string text, float dx, float dy, bool isSpecial, int color, int colorBg)
	{
		FlyText flyText = new FlyText(objBg, text, pos, 30, isSpecial ? 60 : 40, color, colorBg, isSpecial);
		// The text drifts dx, dy fiftieths of a world unit a frame.
		flyText.dx = dx * 0.02f;
		flyText.dy = dy * 0.02f;
		listFlyText.Add(flyText);
	}

	/// <summary>
	/// Whether the battle met a task of the level (MyT.TASK's types).
	/// </summary>
	private bool isTaskDone(TaskInfo task)
	{
		if (task.type == 0)
			return avatar.HP_To * 10 > avatar.MAXHP * 6;
		if (task.type <= 7)
			return lastHit == task.type;
		if (task.type <= 10)
			return countSkill[task.type - 8] >= 3;
		if (task.type <= 16)
			return numberKCAvatar[task.type - 11] >= task.numberKC;
		return countSpecial >= 2;
	}

	/// <summary>
	/// The battle is over: a win marks the tasks met, sets the stars and pays the gold; the level
	/// map learns the result and the result panel shows.
	/// </summary>
	private void setEnd()
	{
		state = S_END;
		setAbleHe(false);
		bool isWin = enemy.isDie;
		int gold = 0;
		if (isWin)
		{
			int numberTask = 0;
			map.star = 0;
			for (int i = 0; i < map.task.Length; i++)
			{
				if (isTaskDone(map.task[i]))
				{
					map.task[i].isDone = true;
					numberTask++;
				}
				if (map.task[i].isDone)
					map.star++;
			}
			gold = (100 + 100 * numberTask) * DataGame.bonusGold;
			Data.gold += gold;
			for (int i = 0; i < 6; i++)
			{
				DataGame.allNumberKC += numberKCAvatar[i];
			}
			if (MyCanvas.train != null)
				MyCanvas.train.indexMainMenu = 1;
		}
		Out.println("MapScr end: " + (isWin ? "win" : "lose") + ", gold " + gold);
		MainMenu.gI().setMapNew(isWin);
		initResult(isWin, gold);
	}

	private void initResult(bool isWin, int gold)
	{
		float z = MyCanvas.perZoom;
		MySpriteRender sprBg = new MySpriteRender(objBg, "result", isWin ? "battle/win" : "battle/lose", 20);
		sprBg.setPosition(Screen.width / 2f - sprBg.w / 2f, 400f * z);
		if (isWin)
		{
			for (int i = 0; i < map.star; i++)
			{
				new MySpriteRender(objBg, "star", "miniMap/icon/b_star", 21).setPosition(Screen.width / 2f + (80f * (i - 1) - 30f) * z, 450f * z);
			}
			MyTextMesh textGold = new MyTextMesh(objBg, MyT.vang + ": +" + gold, 40, 0xffff00, 21, MyFont.fontBRAWLS);
			textGold.setPosition(Screen.width / 2f - textGold.w / 2f, 820f * z);
		}
		for (int i = 0; i < map.task.Length; i++)
		{
			MyTextMesh textTask = new MyTextMesh(objBg, MyT.getTask(map.task[i].type, map.task[i].numberKC), 20, map.task[i].isDone ? 0x00ff00 : 0xffffff, 21, MyFont.fontBRAWLS);
			textTask.setPosition(180f * z, (580f + 60f * i) * z);
		}
		sprReplay = new MySpriteRender(objBg, "replay", "battle/button", 21);
		sprReplay.setPosition(Screen.width / 2f - 340f * z, 960f * z);
		sprContinue = new MySpriteRender(objBg, "continue", "battle/button", 21);
		sprContinue.setPosition(Screen.width / 2f + 40f * z, 960f * z);
		MySpriteRender[] spr = new MySpriteRender[] { sprReplay, sprContinue };
		string[] text = new string[] { MyT.replay, MyT.continueGame };
		for (int i = 0; i < 2; i++)
		{
			MyTextMesh textButton = new MyTextMesh(objBg, text[i], 36, 0xffffff, 22, MyFont.fontBRAWLS);
			textButton.setPosition(spr[i].x + spr[i].w / 2f - textButton.w / 2f, spr[i].y + 30f * z);
		}
	}

	private void updateKeyResult()
	{
		if (!MyCanvas.isPointerClick)
			return;
		MyCanvas.isPointerClick = false;
		if (MyCanvas.isPoint(sprReplay))
			LoadingDlg.gI().start(MyT.loading, new IActionReplay(), true);
		else if (MyCanvas.isPoint(sprContinue))
			LoadingDlg.gI().start(MyT.loading, new IActionContinue(), false);
	}

	public override void close()
	{
		foreach (MyEffect effect in listEffect)
			effect.close();
		listEffect.Clear();
		foreach (MySkill skill in listSkillEffect)
			skill.close();
		listSkillEffect.Clear();
		// The gem effects and fly texts go with objBg.
		listEffKC.Clear();
		listFlyText.Clear();
		avatar.close();
		enemy.close();
		Object.DestroyObject(objChar);
		Object.DestroyObject(objBg);
		setAbleHe(false);
	}

	private class IActionReplay : IAction
	{
		public void perform()
		{
			MapScr.gI().close();
			MainMenu.gI().indexPoint = MapScr.gI().level;
			MapScr.gI().start(MapScr.gI().level);
		}
	}

	private class IActionContinue : IAction
	{
		public void perform()
		{
			MainMenu.gI().start();
			MapScr.gI().close();
		}
	}
}
