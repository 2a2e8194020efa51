/*
 * Holds the upgrade state in static fields (DataGame's attack and HP, three skills, four armours)
 * and builds a screen that shows and changes it. Each upgrade has a start time taken from
 * MyCanvas.getTime in seconds and a duration, with -1 as the start time marking no running
 * upgrade. Buying goes through pay, which takes the gold, then stamps the start time and saves
 * with Data.saveData; checkUpdate later raises the level and saves again. start builds the views
 * once, and update calls refresh every frame while the screen is open, so countdowns and gold stay
 * current.
 */
using UnityEngine;

/// <summary>
/// The upgrade screen: gold, attack, HP, the four armours and the three skills, each bought with
/// gold and finished when its time has passed; one upgrade runs at a time.
/// </summary>
public class UpgradeScr : mScreen
{
	public static UpgradeScr me;

	/// <summary>
	/// loadDataRMS, checkUpdate and refresh write into these entries in place, so each one must
	/// exist before they run; index i matches MyT.HE and DataGame.listSkillData.
	/// </summary>
	public static SkillInfo[] skill = new SkillInfo[3];

	/// <summary>
	/// Entry i is shown in row 2 + i.
	/// </summary>
	public static DefInfo[] listDefInfo = new DefInfo[4];

	/// <summary>
	/// Drawn beside the back button.
	/// </summary>
	public static string namePLayer = "PLAYER";

	public MySpriteRender sprBgSkill_LV;

	public MySpriteRender sprBgSkill_Detail;

	public MySpriteRender sprBack;

	/// <summary>
	/// The rows: 0 attack, 1 HP, 2 to 5 the armours of listDefInfo; a tap on a row starts its
	/// upgrade.
	/// </summary>
	public MySpriteRender[] sprRow;

	/// <summary>
	/// The skill shown in sprBgSkill_Detail.
	/// </summary>
	public int indexSkill;

	private GameObject objBg;

	/// <summary>
	/// Non-null while a message is shown; updateKey checks it before anything else.
	/// </summary>
	private GameObject objMessage;

	/// <summary>
	/// Index 0 is the up image, 1 the pressed one.
	/// </summary>
	private MyImage[] imgBack;

	/// <summary>
	/// Set by a press on back and cleared by the next release.
	/// </summary>
	private bool isTouchBack;

	private MyTextMesh textGold;

	private MyTextMesh[] textRowName;

	private MyTextMesh[] textRowValue;

	private MyTextMesh[] textRowCost;

	private MyTextMesh[] textRowTime;

	private MyTextMesh[] textSkill;

	private MyTextMesh[] textDetail;

	public static UpgradeScr gI()
	{
		if (me == null)
			me = new UpgradeScr();
		return me;
	}

	/// <summary>
	/// Reads the record Data.saveData wrote, in the same order; nothing when it was never saved.
	/// </summary>
	public static void loadDataRMS()
	{
		sbyte[] data = RMS.loadRMS("saveData");
		if (data == null)
		{
			return;
		}
		DataInputStream dis = new DataInputStream(data);
		Data.gold = dis.readInt();
		DataGame.levelAttackNormal = dis.readByte();
		// Start times are stored as text and parsed back, so -1 comes back as -1.
		DataGame.timeStartUpdateNormal = long.Parse(dis.readUTF());
		DataGame.totalTimeUpdateNormal = dis.readInt();
		DataGame.levelHP = dis.readByte();
		DataGame.timeStartUpdateHP = long.Parse(dis.readUTF());
		DataGame.totalTimeUpdateHP = dis.readInt();
		DataGame.bonusGold = dis.readByte();
		DataGame.allNumberKC = dis.readInt();
		// The array lengths fix the record layout: three skill entries, then four armour entries.
		for (int i = 0; i < skill.Length; i++)
		{
			skill[i].level = dis.readInt();
			skill[i].timeStartUpdate = long.Parse(dis.readUTF());
			skill[i].totalTimeUpdate = dis.readInt();
		}
		for (int i = 0; i < listDefInfo.Length; i++)
		{
			listDefInfo[i].level = dis.readByte();
			listDefInfo[i].timeStartUpdate = long.Parse(dis.readUTF());
			listDefInfo[i].totalTimeUpdate = dis.readInt();
		}
		dis.close();
	}

	/// <summary>
	/// Skill cost: vang_Update_Lv plus up_Vang_Update_Lv for each level past 1.
	/// </summary>
	private static int getMoneyUpdateSkill(int i)
	{
		// With vang_Update_Lv 100 and up_Vang_Update_Lv 50, a level 3 skill costs 100 + 50 * 2 =
		// 200.
		return DataGame.listSkillData[i].vang_Update_Lv + DataGame.listSkillData[i].up_Vang_Update_Lv * (skill[i].level - 1);
	}

	/// <summary>
	/// Skill time in seconds: timeUpdate plus timeUpdate_Up for each level past 1.
	/// </summary>
	private static int getTimeUpdateSkill(int i)
	{
		// With timeUpdate 60 and timeUpdate_Up 30, level 3 takes 60 + 30 * 2 = 120 seconds.
		return DataGame.listSkillData[i].timeUpdate + DataGame.listSkillData[i].timeUpdate_Up * (skill[i].level - 1);
	}

	/// <summary>
	/// Raises the level of each running upgrade whose time has passed, clears its timer and
	/// saves; MyCanvas runs it every frame. It works on the saved state alone, so time spent with
	/// the game closed counts.
	/// </summary>
	public static void checkUpdate()
	{
		bool isDone = false;
		// Every timer is checked in the same call, so several upgrades can finish together, each
		// raising its level by one.
		if (isTimeOut(DataGame.timeStartUpdateNormal, DataGame.totalTimeUpdateNormal))
		{
			DataGame.levelAttackNormal++;
			// Resetting to -1 stops the same upgrade raising the level again on the next frame.
			DataGame.timeStartUpdateNormal = -1L;
			isDone = true;
		}
		if (isTimeOut(DataGame.timeStartUpdateHP, DataGame.totalTimeUpdateHP))
		{
			DataGame.levelHP++;
			DataGame.timeStartUpdateHP = -1L;
			isDone = true;
		}
		for (int i = 0; i < skill.Length; i++)
		{
			if (isTimeOut(skill[i].timeStartUpdate, skill[i].totalTimeUpdate))
			{
				skill[i].level++;
				skill[i].timeStartUpdate = -1L;
				isDone = true;
			}
		}
		for (int i = 0; i < listDefInfo.Length; i++)
		{
			if (isTimeOut(listDefInfo[i].timeStartUpdate, listDefInfo[i].totalTimeUpdate))
			{
				listDefInfo[i].level++;
				listDefInfo[i].timeStartUpdate = -1L;
				isDone = true;
			}
		}
		// Saves only when something finished, so frames with nothing due write nothing.
		if (isDone)
		{
			Data.saveData();
		}
	}

	private static bool isTimeOut(long timeStart, int totalTime)
	{
		// A start of 1000 with 180 seconds is due once now reaches 1180, since 1180 - 1000 >= 180.
		return timeStart != -1L && MyCanvas.getTime() - timeStart >= totalTime;
	}

	/// <summary>
	/// Seconds left of a running upgrade.
	/// </summary>
	private static long getTimeLeft(long timeStart, int totalTime)
	{
		// Clamped at zero for a frame where the time has passed but checkUpdate has not yet run; a
		// start of 1000 with 180 seconds at now 1100 leaves 80.
		return System.Math.Max(0L, totalTime - (MyCanvas.getTime() - timeStart));
	}

	/// <summary>
	/// Whether any upgrade is running.
	/// </summary>
	private static bool isUpdating()
	{
		// pay refuses while this is true, which keeps upgrades to one at a time.
		if (DataGame.timeStartUpdateNormal != -1L || DataGame.timeStartUpdateHP != -1L)
		{
			return true;
		}
		for (int i = 0; i < skill.Length; i++)
		{
			if (skill[i].timeStartUpdate != -1L)
				return true;
		}
		for (int i = 0; i < listDefInfo.Length; i++)
		{
			if (listDefInfo[i].timeStartUpdate != -1L)
				return true;
		}
		return false;
	}

	/// <summary>
	/// Minutes and seconds: 180 gives "3:00".
	/// </summary>
	private static string getTimeText(long seconds)
	{
		// 65 gives "1:05", since the seconds are padded to two digits.
		return seconds / 60 + ":" + (seconds % 60).ToString("00");
	}

	public void start()
	{
		// Drops any screen left from an earlier start.
		close();
		objBg = new GameObject();
		objBg.name = "UpgradeScr";
		// The negative sorting order keeps the background behind the rows and texts.
		MySpriteRender bg = new MySpriteRender(objBg, "bg", "update/bg", -11);
		bg.setPosition(0f, 0f);

		// Both back images are loaded once and swapped by updateKeyBack.
		imgBack = new MyImage[2];
		for (int i = 0; i < 2; i++)
		{
			imgBack[i] = new MyImage("update/back" + i);
		}
		sprBack = new MySpriteRender(objBg, "back", imgBack[0], -5);
		// Tall screens push the back button down by 80 design pixels instead of 20.
		sprBack.setPosition(20 * MyCanvas.perZoom, MyCanvas.getIPX() ? 80 * MyCanvas.perZoom : 20 * MyCanvas.perZoom);

		MyTextMesh textName = new MyTextMesh(objBg, namePLayer, 24, 0xffffff, -8, MyFont.fontBRAWLS);
		textName.setPosition(sprBack.x + sprBack.w + 30 * MyCanvas.perZoom, sprBack.y + 10 * MyCanvas.perZoom);
		// Left empty here; refresh fills it every frame.
		textGold = new MyTextMesh(objBg, string.Empty, 24, 0xffcc00, -8, MyFont.fontBRAWLS);
		textGold.setPosition(textName.x, sprBack.y + 60 * MyCanvas.perZoom);

		MyImage imgRow = new MyImage("update/panel");
		MyImage imgButton = new MyImage("update/btnUp");
		// The six row arrays are parallel: index i is one row in all of them.
		sprRow = new MySpriteRender[6];
		textRowName = new MyTextMesh[6];
		textRowValue = new MyTextMesh[6];
		textRowCost = new MyTextMesh[6];
		textRowTime = new MyTextMesh[6];
		for (int i = 0; i < sprRow.Length; i++)
		{
			sprRow[i] = new MySpriteRender(objBg, "row " + i, imgRow, -9);
			// Rows stack 10 design pixels apart: with perZoom 1 and rows 120 high, row i starts at
			// 160 + 130 * i.
			sprRow[i].setPosition(Screen.width / 2 - sprRow[i].w / 2, 160 * MyCanvas.perZoom + i * (sprRow[i].h + 10 * MyCanvas.perZoom));
			MySpriteRender button = new MySpriteRender(objBg, "button " + i, imgButton, -8);
			button.setPosition(sprRow[i].x + sprRow[i].w - button.w - 10 * MyCanvas.perZoom, sprRow[i].y + sprRow[i].h / 2 - button.h / 2);
			textRowName[i] = new MyTextMesh(objBg, string.Empty, 20, 0xffffff, -7, MyFont.fontBRAWLS);
			textRowName[i].setPosition(sprRow[i].x + 30 * MyCanvas.perZoom, sprRow[i].y + 10 * MyCanvas.perZoom);
			textRowValue[i] = new MyTextMesh(objBg, string.Empty, 20, 0xffffff, -7, MyFont.fontBRAWLS);
			textRowValue[i].setPosition(textRowName[i].x, sprRow[i].y + 58 * MyCanvas.perZoom);
			textRowCost[i] = new MyTextMesh(objBg, string.Empty, 20, 0xffcc00, -7, MyFont.fontBRAWLS);
			textRowCost[i].setPosition(button.x + 10 * MyCanvas.perZoom, button.y + 4 * MyCanvas.perZoom);
			textRowTime[i] = new MyTextMesh(objBg, string.Empty, 20, 0xffffff, -7, MyFont.fontBRAWLS);
			textRowTime[i].setPosition(textRowCost[i].x, button.y + 46 * MyCanvas.perZoom);
		}

		sprBgSkill_LV = new MySpriteRender(objBg, "bgSkill_LV", "update/bgSkill_LV", -9);
		// Placed under the last row.
		sprBgSkill_LV.setPosition(Screen.width / 2 - sprBgSkill_LV.w / 2, sprRow[5].y + sprRow[5].h + 30 * MyCanvas.perZoom);
		textSkill = new MyTextMesh[3];
		for (int i = 0; i < textSkill.Length; i++)
		{
			textSkill[i] = new MyTextMesh(objBg, string.Empty, 20, 0xffffff, -7, MyFont.fontBRAWLS);
			// The panel is split into three equal bands, one per skill; updateKey uses the same
			// bands to pick a skill.
			textSkill[i].setPosition(sprBgSkill_LV.x + 30 * MyCanvas.perZoom, sprBgSkill_LV.y + sprBgSkill_LV.h / 3 * i + 20 * MyCanvas.perZoom);
		}

		sprBgSkill_Detail = new MySpriteRender(objBg, "bgSkill_Detail", "update/bgSkill_Detail", -9);
		sprBgSkill_Detail.setPosition(Screen.width / 2 - sprBgSkill_Detail.w / 2, sprBgSkill_LV.y + sprBgSkill_LV.h + 30 * MyCanvas.perZoom);
		// Ten detail lines; refresh fills them from the top and blanks the rest.
		textDetail = new MyTextMesh[10];
		for (int i = 0; i < textDetail.Length; i++)
		{
			textDetail[i] = new MyTextMesh(objBg, string.Empty, 18, 0xffffff, -7, MyFont.fontBRAWLS);
			textDetail[i].setPosition(sprBgSkill_Detail.x + 30 * MyCanvas.perZoom, sprBgSkill_Detail.y + 20 * MyCanvas.perZoom + i * 44 * MyCanvas.perZoom);
		}

		// Texts are filled before showing, so the first frame already has numbers.
		refresh();
		show();
		LoadingDlg.gI().close();
	}

	/// <summary>
	/// Writes every number on the screen again from the current state.
	/// </summary>
	private void refresh()
	{
		textGold.setText(MyT.vang + ": " + Data.gold);
		setRow(0, MyT.ATTACK, DataGame.levelAttackNormal, MyT.satThuong + DataGame.getDameAttackNormal(), DataGame.getMoneyUpdateAttackNormal(), DataGame.getTimeUpdateAttackNormal(), DataGame.timeStartUpdateNormal, DataGame.totalTimeUpdateNormal, DataGame.levelAttackNormal >= DataGame.MAX_LEVEL);
		setRow(1, "HP", DataGame.levelHP, DataGame.getHP() + string.Empty, DataGame.getMoneyUpdateHP(), DataGame.getTimeUpdateHP(), DataGame.timeStartUpdateHP, DataGame.totalTimeUpdateHP, DataGame.levelHP >= DataGame.MAX_LEVEL);
		for (int i = 0; i < listDefInfo.Length; i++)
		{
			DefInfo def = listDefInfo[i];
			// nameDef is HP, fire, ice, thunder; DefInfo's order is NORMAL, LUU (fire), SET (thunder), BANG (ice)
			setRow(2 + i, MyT.nameDef[i == DefInfo.SET ? 3 : i == DefInfo.BANG ? 2 : i], def.level, MyT.ARMOR + ": " + def.getDef(), def.getMoneyUpdate(), def.getTimeUpdate(), def.timeStartUpdate, def.totalTimeUpdate, false);
		}

		for (int i = 0; i < textSkill.Length; i++)
		{
			string text = MyT.HE[i] + "  " + MyT.level + " " + skill[i].level + "  " + MyT.satThuong + skill[i].getDame();
			if (skill[i].timeStartUpdate != -1L)
			{
				text += "  " + getTimeText(getTimeLeft(skill[i].timeStartUpdate, skill[i].totalTimeUpdate));
			}
			textSkill[i].setText(text);
			// The selected skill is drawn in gold, the others in white.
			textSkill[i].textMesh.color = MyFont.getColor(i == indexSkill ? 0xffcc00 : 0xffffff);
		}

		// The lines: name and level, damage, effect, skill lines, no lines, then two lines for
		// time left, for cost and time, or blank at the top level.
		SkillInfo s = skill[indexSkill];
		int line = 0;
		textDetail[line++].setText(MyT.HE[indexSkill] + "  " + MyT.level + " " + s.level);
		textDetail[line++].setText(MyT.satThuong + s.getDame());
		textDetail[line++].setText(s.getPercentEff() + "%" + MyT.effect_Skill[indexSkill]);
		for (int i = 0; i < MyT.kyNang_Arr[indexSkill].Length; i++)
		{
			textDetail[line++].setText((i == 0 ? MyT.kyNang : string.Empty) + MyT.kyNang_Arr[indexSkill][i]);
		}
		for (int i = 0; i < MyT.no_Arr[indexSkill].Length; i++)
		{
			textDetail[line++].setText((i == 0 ? MyT.no : string.Empty) + MyT.no_Arr[indexSkill][i]);
		}
		if (s.timeStartUpdate != -1L)
		{
			textDetail[line++].setText(string.Empty);
			textDetail[line++].setText(MyT.time + ": " + getTimeText(getTimeLeft(s.timeStartUpdate, s.totalTimeUpdate)));
		}
		else if (s.level >= SkillInfo.MAX)
		{
			textDetail[line++].setText(string.Empty);
			textDetail[line++].setText(string.Empty);
		}
		else
		{
			textDetail[line++].setText(MyT.haoPhi + getMoneyUpdateSkill(indexSkill));
			textDetail[line++].setText(MyT.time + ": " + getTimeText(getTimeUpdateSkill(indexSkill)));
		}
		// Blanks lines left from a skill with more text, so no old text stays on screen.
		for (; line < textDetail.Length; line++)
		{
			textDetail[line].setText(string.Empty);
		}
	}

	/// <summary>
	/// One row: name and level, value, and on its button the cost and time, or the time left while
	/// it runs; nothing on the button at the top level.
	/// </summary>
	private void setRow(int i, string name, int level, string value, int cost, int time, long timeStart, int totalTime, bool isMax)
	{
		textRowName[i].setText(name + "  " + MyT.level + " " + level);
		textRowValue[i].setText(value);
		// A running timer takes precedence over the top level check.
		if (timeStart != -1L)
		{
			textRowCost[i].setText(string.Empty);
			textRowTime[i].setText(MyT.time + ": " + getTimeText(getTimeLeft(timeStart, totalTime)));
		}
		else if (isMax)
		{
			textRowCost[i].setText(string.Empty);
			textRowTime[i].setText(string.Empty);
		}
		else
		{
			textRowCost[i].setText(MyT.haoPhi + cost);
			textRowTime[i].setText(MyT.time + ": " + getTimeText(time));
		}
	}

	public override void update()
	{
		// Before start or after close objBg is null, so nothing is refreshed.
		if (objBg == null)
		{
			return;
		}
		refresh();
	}

	/// <summary>
	/// An open message takes the next tap and closes; else the back button (pressed, then released
	/// on it), the skills list, the skill detail and the rows.
	/// </summary>
	public override void updateKey()
	{
		// While a message is open, the next tap only closes it and nothing under it reacts.
		if (objMessage != null)
		{
			if (MyCanvas.isPointerClick)
			{
				MyCanvas.isPointerClick = false;
				closeMessage();
			}
			return;
		}
		// The back button is handled before the click check because it also acts on a release.
		updateKeyBack();
		if (!MyCanvas.isPointerClick)
		{
			return;
		}
		if (MyCanvas.isPoint(sprBgSkill_LV))
		{
			MyCanvas.isPointerClick = false;
			// The band is the distance below the top divided by a third of the height: a 300 high
			// panel tapped 250 below its top gives 2. Min caps a tap on the bottom edge, where the
			// ratio reaches 3.
			indexSkill = System.Math.Min(2, (int)((MyCanvas.py - sprBgSkill_LV.y) / (sprBgSkill_LV.h / 3)));
			// The training step goes from 0 to 1 when a skill is picked, and tapping the detail
			// panel at step 1 closes it.
			if (MyCanvas.train != null && MyCanvas.train.indexUpdate == 0)
			{
				MyCanvas.train.indexUpdate = 1;
			}
		}
		else if (MyCanvas.isPoint(sprBgSkill_Detail))
		{
			MyCanvas.isPointerClick = false;
			if (MyCanvas.train != null && MyCanvas.train.indexUpdate == 1)
			{
				MyCanvas.train.close();
			}
			// A tap anywhere on the detail panel starts the upgrade of the skill shown.
			startUpdateSkill(indexSkill);
		}
		else
		{
			// Only the first row under the pointer acts.
			for (int i = 0; i < sprRow.Length; i++)
			{
				if (MyCanvas.isPoint(sprRow[i]))
				{
					MyCanvas.isPointerClick = false;
					startUpdateRow(i);
					break;
				}
			}
		}
	}

	private void updateKeyBack()
	{
		// A press shows the pressed image and consumes the click, so nothing under the button also
		// takes it.
		if (MyCanvas.isPointerClick && MyCanvas.isPoint(sprBack))
		{
			MyCanvas.isPointerClick = false;
			isTouchBack = true;
			sprBack.setImage(imgBack[1]);
		}
		if (isTouchBack && MyCanvas.isPointerRelease)
		{
			MyCanvas.isPointerRelease = false;
			isTouchBack = false;
			sprBack.setImage(imgBack[0]);
			// Any release ends the press, but only a release over the button leaves for the world
			// map.
			if (MyCanvas.isPoint(sprBack))
			{
				WorldMap.gI().start();
				close();
			}
		}
	}

	/// <summary>
	/// Takes the cost when no upgrade runs and the gold is enough; else shows why not.
	/// </summary>
	private bool pay(int cost)
	{
		// The running check comes first, so with an upgrade running the error is shown even when
		// gold is short too.
		if (isUpdating())
		{
			showMessage(MyT.error);
			return false;
		}
		if (Data.gold < cost)
		{
			showMessage(MyT.textNotMoney);
			return false;
		}
		// Only gold changes here; the caller saves after stamping the timer.
		Data.gold -= cost;
		return true;
	}

	private void startUpdateRow(int i)
	{
		if (i == 0)
		{
			// The level cap is checked before pay, so a row at the top level costs nothing and
			// shows no message.
			if (DataGame.levelAttackNormal >= DataGame.MAX_LEVEL || !pay(DataGame.getMoneyUpdateAttackNormal()))
				return;
			DataGame.timeStartUpdateNormal = MyCanvas.getTime();
			DataGame.totalTimeUpdateNormal = DataGame.getTimeUpdateAttackNormal();
		}
		else if (i == 1)
		{
			if (DataGame.levelHP >= DataGame.MAX_LEVEL || !pay(DataGame.getMoneyUpdateHP()))
				return;
			DataGame.timeStartUpdateHP = MyCanvas.getTime();
			DataGame.totalTimeUpdateHP = DataGame.getTimeUpdateHP();
		}
		else
		{
			DefInfo def = listDefInfo[i - 2];
			// Armour rows have no level check before paying.
			if (!pay(def.getMoneyUpdate()))
				return;
			def.timeStartUpdate = MyCanvas.getTime();
			def.totalTimeUpdate = def.getTimeUpdate();
		}
		// Saved right away, so a start made before the game closes still counts.
		Data.saveData();
	}

	private void startUpdateSkill(int i)
	{
		if (skill[i].level >= SkillInfo.MAX || !pay(getMoneyUpdateSkill(i)))
			return;
		skill[i].timeStartUpdate = MyCanvas.getTime();
		skill[i].totalTimeUpdate = getTimeUpdateSkill(i);
		Data.saveData();
	}

	/// <summary>
	/// A panel with the lines in the middle of the screen; the next tap closes it.
	/// </summary>
	private void showMessage(string[] lines)
	{
		// Any open message is replaced, not stacked.
		closeMessage();
		objMessage = new GameObject("UpgradeMessage");
		// Parented to the screen, so close destroys it along with everything else.
		objMessage.transform.parent = objBg.transform;
		// Order 50 draws the message above the screen's sprites.
		MySpriteRender sprMessage = new MySpriteRender(objMessage, "message", "update/message", 50);
		sprMessage.setPosition(Screen.width / 2 - sprMessage.w / 2, Screen.height / 2 - sprMessage.h / 2);
		for (int i = 0; i < lines.Length; i++)
		{
			MyTextMesh text = new MyTextMesh(objMessage, lines[i], 24, 0xffffff, 51, MyFont.fontBRAWLS);
			text.setPosition(Screen.width / 2 - text.w / 2, sprMessage.y + 60 * MyCanvas.perZoom + i * 60 * MyCanvas.perZoom);
		}
	}

	private void closeMessage()
	{
		Object.DestroyObject(objMessage);
		// Cleared so updateKey stops treating taps as closing a message.
		objMessage = null;
	}

	public override void close()
	{
		Object.DestroyObject(objBg);
		// Null stops update from refreshing; objMessage was a child of objBg, so its reference is
		// dropped too.
		objBg = null;
		objMessage = null;
		isTouchBack = false;
	}
}
