/*
 * Drives battles the way a player reaches them: a new game, the level map moved on to the wanted
 * level, MainMenu.joinMap and fifteen frames of loading. Most tests then set the board with
 * setBoard, seed CRes.random so the game's draws repeat, and act through GameRunner's drags, taps
 * and clicks or by setting fields directly. They run a set number of frames for the animations to
 * settle, or poll with waitHeroTurn until the hero may act again. Most end by checking that no
 * script threw.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The battle, joined as the level map joins it: the popup's start runs MainMenu.joinMap.
/// </summary>
public class BattleTests
{
	/// <summary>
	/// Seed 1 is set before start so whatever joining draws from CRes.random repeats each run; each
	/// setMapNew(true) unlocks and selects the next point, so level 0 joins the first map.
	/// </summary>
	private static MapScr join(int level)
	{
		GameRunner.NewGame();
		CRes.random.r = new System.Random(1);
		MainMenu.gI().start();
		for (int i = 0; i < level; i++)
			MainMenu.gI().setMapNew(true);
		MainMenu.gI().joinMap();
		GameRunner.Frames(15);
		return MapScr.gI();
	}

	/// <summary>
	/// The board as 2x2 tiles of the four base IDs, which has no run and no move, then the cells
	/// given as x, y, ID triples.
	/// </summary>
	private static void setBoard(int[] ids, params int[] cells)
	{
		// With ids {0, 1, 2, 3}, even columns alternate 0 and 2 down the rows and odd columns
		// alternate 1 and 3, so (3, 3) gets ids[1 + 2] = 3 and (4, 3) gets ids[0 + 2] = 2; the
		// extra triples are written afterwards and override the tiling.
		Card[][] card = MapScr.gI().card;
		for (int x = 0; x < 8; x++)
		{
			for (int y = 0; y < 8; y++)
				card[x][y].setID((sbyte)ids[x % 2 + 2 * (y % 2)]);
		}
		for (int i = 0; i < cells.Length; i += 3)
			card[cells[i]][cells[i + 1]].setID((sbyte)cells[i + 2]);
	}

	/// <summary>A move for ID k: swapping (2, 6) down makes a run on row 7.</summary>
	private static int[] moveRow7(int k)
	{
		// When k is not among the base ids, these three cells are its only gems, so this is the
		// only run k can make.
		return new int[] { 0, 7, k, 1, 7, k, 2, 6, k };
	}

	private static void waitHeroTurn()
	{
		// Polls one frame at a time, up to 3000, until the first skill button is enabled again;
		// the assert fails the test if that never happens.
		for (int i = 0; i < 3000 && !MapScr.gI().isAbleHe[0]; i++)
			GameRunner.Frames(1);
		Assert.True(MapScr.gI().isAbleHe[0]);
	}

	private static void dragCell(int x, int y, int dx, int dy)
	{
		MapScr scr = MapScr.gI();
		// Cells are wBG/8 wide from xBg and yBg, so the drag runs between the centres of (x, y)
		// and (x + dx, y + dy); dragCell(2, 6, 0, 1) is the swap moveRow7 describes.
		float w = scr.wBG / 8f;
		GameRunner.Drag(scr.xBg + (x + 0.5f) * w, scr.yBg + (y + 0.5f) * w, scr.xBg + (x + dx + 0.5f) * w, scr.yBg + (y + dy + 0.5f) * w);
	}

	private static bool hasRun()
	{
		Card[][] c = MapScr.gI().card;
		for (int x = 0; x < 8; x++)
		{
			for (int y = 0; y < 8; y++)
			{
				// Each cell is tried as the start of a horizontal and a vertical triple; the x < 6
				// and y < 6 bounds keep x + 2 and y + 2 on the 8 by 8 board.
				if ((x < 6 && c[x + 1][y].ID == c[x][y].ID && c[x + 2][y].ID == c[x][y].ID) || (y < 6 && c[x][y + 1].ID == c[x][y].ID && c[x][y + 2].ID == c[x][y].ID))
					return true;
			}
		}
		return false;
	}

	[Fact]
	public void JoiningALevelShowsTheBattle()
	{
		MapScr scr = join(0);
		Assert.Same(scr, MyCanvas.currentScr);
		Assert.Null(MyCanvas.currentDialog);
		Assert.False(hasRun());
		Assert.IsType<GauEnemy>(scr.enemy);
		Assert.Equal(MainMenu.gI().listMap[0].MAX_HP, scr.enemy.HP_To);
		Assert.Equal(DataGame.getHP(), scr.avatar.HP_To);
		Assert.True(scr.isAbleHe[0] && scr.isAbleHe[1] && scr.isAbleHe[2]);
		Assert.Equal("1", MySound.music.clip.name);
		GameRunner.AssertNoErrors();
	}

	[Fact]
	public void ASwapWithoutARunGoesBackAndTheTurnStays()
	{
		MapScr scr = join(0);
		setBoard(new int[] { 0, 1, 2, 3 });
		// After this swap row 3 reads 2 3 2 2 3 3 2 3 and column 3 reads 1 3 1 2 1 3 1 3, so no
		// run forms and both IDs must be back in place.
		dragCell(3, 3, 1, 0);
		GameRunner.Frames(60);
		Assert.Equal(3, scr.card[3][3].ID);
		Assert.Equal(2, scr.card[4][3].ID);
		Assert.True(scr.isAbleHe[0]);
	}

	[Fact]
	public void ARunAndItsCascadeActForTheHeroThenTheTurnPasses()
	{
		MapScr scr = join(0);
		scr.avatar.HP_To = 100;
		// Swapping (0, 7) and (1, 7) makes armour on column 0; the HP gem above falls onto the
		// HP gems on row 7.
		setBoard(new int[] { 0, 1, 2, 3 }, 0, 4, 5, 0, 5, 4, 0, 6, 4, 0, 7, 5, 1, 7, 4, 2, 7, 5);
		// Seeded just before the swap, so any draws the move makes from CRes.random repeat across
		// runs.
		CRes.random.r = new System.Random(3);
		dragCell(0, 7, 1, 0);
		GameRunner.Frames(110);
		Assert.Equal(3 * UpgradeScr.listDefInfo[DefInfo.NORMAL].getDef(), scr.avatar.DEF_To);
		Assert.Equal(100 + 3 * scr.avatar.hpPlus, scr.avatar.HP_To);
		Assert.False(hasRun());
		Assert.False(scr.isAbleHe[0]);
	}

	[Fact]
	public void TheBossPrefersSwordsToArmourAndItsAttackEndsItsTurn()
	{
		MapScr scr = join(0);
		scr.doneFire(true);
		setBoard(new int[] { 0, 1, 2, 5 }, moveRow7(4));
		// Swords, ID 3, sit at (5, 0), (6, 0) and (7, 1), so moving (7, 1) to (7, 0) would make a
		// run on row 0; with armour's row-7 move also open, the boss has two choices.
		int[] swords = new int[] { 5, 0, 3, 6, 0, 3, 7, 1, 3 };
		for (int i = 0; i < 9; i += 3)
			scr.card[swords[i]][swords[i + 1]].setID((sbyte)swords[i + 2]);
		CRes.random.r = new System.Random(2);
		waitHeroTurn();
		Assert.Equal(0, scr.enemy.DEF_To);
		// Three sword gems take three dameHPNormal off the hero's starting HP, and the boss gains
		// no armour.
		Assert.Equal(DataGame.getHP() - 3 * scr.enemy.dameHPNormal, scr.avatar.HP_To);
		GameRunner.AssertNoErrors();
	}

	[Fact]
	public void EveryBossCastsItsSkillWhenItTakesItsElement()
	{
		for (int level = 0; level < 18; level++)
		{
			MapScr scr = join(level);
			int he = scr.enemy.type_He;
			// Only Gau has the barrel; its hand is noted before the fight so the barrel's return
			// there can be checked afterwards.
			Transform barrel = scr.enemy is GauEnemy ? scr.enemy.transform.Find("hong/nguc/L_tay1/L_tay2/L_tay3/caithungClone") : null;
			Transform hand = barrel?.parent;
			scr.doneFire(true);
			// Putting 5 in place of the boss's element in the tiling leaves the row-7 move as its
			// only run; for type_He 1 the base ids are {0, 5, 2, 3} with moveRow7(1).
			setBoard(new int[] { he == 0 ? 5 : 0, he == 1 ? 5 : 1, he == 2 ? 5 : 2, 3 }, moveRow7(he));
			CRes.random.r = new System.Random(2);
			waitHeroTurn();
			int armour = UpgradeScr.listDefInfo[1 + he].getDef();
			// The expected HP is the starting HP less three dameHPSkill and less 200 minus the
			// armour at listDefInfo[1 + he]; with armour 50 that last part would be 150.
			Assert.Equal(DataGame.getHP() - 3 * scr.enemy.dameHPSkill - (200 - armour), scr.avatar.HP_To);
			// Gau's barrel, once exploded, is back in its hand for the next throw.
			if (barrel != null)
				Assert.Same(hand, barrel.parent);
			GameRunner.AssertNoErrors();
		}
	}

	[Fact]
	public void AnEffectWithoutParticleSystemsEndsOnceItsLoopIsOff()
	{
		GameObject obj = new GameObject("effect");
		new GameObject("child").transform.parent = obj.transform;
		MySkill skill = new MySkill(obj, MySkill.Skill_LOC_XOAY, 0);
		skill.isLoop = true;
		// With isLoop set and timeOffLoop at 1, a single update must be enough to mark the effect
		// for removal.
		skill.timeOffLoop = 1;
		skill.update();
		Assert.True(skill.isRemove);
	}

	[Fact]
	public void EachSkillButtonSpendsItsGemsAndHitsTheBoss()
	{
		MapScr scr = join(0);
		// HP this high keeps the hero alive through the boss's turns between the three skills.
		scr.avatar.MAXHP = scr.avatar.HP_To = 100000;
		int[] time = new int[] { 180, 320, 270 };
		for (int i = 0; i < 3; i++)
		{
			waitHeroTurn();
			// Damage is measured on HP plus DEF together, so any part the boss's armour absorbs
			// still counts toward getDame.
			int hp = scr.enemy.HP_To + scr.enemy.DEF_To;
			scr.avatar.numberHe[i] = (sbyte)DataGame.listSkillData[i].max_Kc_UnlooK_Skill;
			GameRunner.Tap(scr.sprHe[i]);
			Assert.Equal(0, scr.avatar.numberHe[i]);
			Assert.False(scr.isAbleHe[i]);
			if (i == 2)
			{
				// The freeze's second stage tints the boss.
				GameRunner.Frames(100);
				Assert.Equal(new Color(0.75686276f, 0.92156863f, 1f), scr.enemy.gameObject.GetComponent<MeshRenderer>().material.colors["_Color"]);
			}
			// time[i] is the total wait after each tap, 180, 320 and 270 frames; for the freeze,
			// 100 of them were already spent before the tint check.
			GameRunner.Frames(time[i] - (i == 2 ? 100 : 0));
			Assert.Equal(UpgradeScr.skill[i].getDame(), hp - scr.enemy.HP_To - scr.enemy.DEF_To);
		}
		GameRunner.AssertNoErrors();
	}

	[Fact]
	public void FullRageCastsEachSpecialAndPutsTheCameraBack()
	{
		MapScr scr = join(0);
		scr.avatar.MAXHP = scr.avatar.HP_To = 100000;
		// Both sides get 100000 HP so neither dies during the three specials.
		scr.enemy.MAXHP = scr.enemy.HP_To = 100000;
		Vector3 posCamera = MyCanvas.camera.transform.position;
		int[] time = new int[] { 510, 310, 440 };
		for (int i = 0; i < 3; i++)
		{
			waitHeroTurn();
			int hp = scr.enemy.HP_To + scr.enemy.DEF_To;
			scr.avatar.setNo(scr.avatar.MAXNO);
			GameRunner.Tap(scr.sprHe[i]);
			Assert.Equal(0, scr.avatar.NO_To);
			// 150 frames in, the camera is in perspective and the board's first card is hidden; by
			// time[i] frames in all, 510, 310 or 440, both must be as they were.
			GameRunner.Frames(150);
			Assert.False(MyCanvas.camera.orthographic);
			Assert.False(scr.card[0][0].transform.gameObject.activeInHierarchy);
			GameRunner.Frames(time[i] - 150);
			Assert.True(MyCanvas.camera.orthographic);
			Assert.Equal(posCamera, MyCanvas.camera.transform.position);
			Assert.True(scr.card[0][0].transform.gameObject.activeInHierarchy);
			// A special must do twice the getDame of the skill button with the same index.
			Assert.Equal(2 * UpgradeScr.skill[i].getDame(), hp - scr.enemy.HP_To - scr.enemy.DEF_To);
			// The hero's action ends with the special.
			GameRunner.Frames(50);
			Assert.Equal(0, scr.avatar.action);
		}
		Assert.DoesNotContain(scr.listSkillEffect, s => s.type == MySkill.SKILL_SPECIAL_DRAGON);
		GameRunner.AssertNoErrors();
	}

	[Fact]
	public void AWinMarksTheTasksPaysAndGoesBackToTheLevelMap()
	{
		MapScr scr = join(0);
		MapInfo map = MainMenu.gI().listMap[0];
		// The three task types are set so the outcome is known: the first two are expected done by
		// this win and the third not, which gives two stars.
		map.task[0].type = 4;
		map.task[1].type = 0;
		map.task[2].type = 17;
		int gold = Data.gold;
		// At 1 HP the hero's three swords from the row-7 move end the battle.
		scr.enemy.HP_To = 1;
		setBoard(new int[] { 0, 1, 2, 5 }, moveRow7(3));
		CRes.random.r = new System.Random(2);
		dragCell(2, 6, 0, 1);
		GameRunner.Frames(300);
		Assert.True(scr.enemy.isDie);
		Assert.Equal(2, map.star);
		Assert.True(map.task[0].isDone && map.task[1].isDone && !map.task[2].isDone);
		Assert.Equal(gold + 300 * DataGame.bonusGold, Data.gold);
		Assert.False(MainMenu.gI().listMap[1].isLock);
		Assert.Equal(1, MyCanvas.train.indexMainMenu);
		// This point is clicked on the end-of-battle screen to go back to the level map; fifteen
		// frames cover the loading.
		GameRunner.Click(730, 1010);
		GameRunner.Frames(15);
		Assert.Same(MainMenu.me, MyCanvas.currentScr);
		Assert.True(scr.avatar.gameObject == null);
		Assert.Empty(MapScr.listEffect);
		GameRunner.AssertNoErrors();
	}

	[Fact]
	public void ALossReplaysTheSameLevel()
	{
		MapScr scr = join(0);
		// At 1 HP the hero falls to the boss; no swap is made, so the frames alone must bring the
		// boss's row-7 swords.
		scr.avatar.HP_To = 1;
		scr.doneFire(true);
		setBoard(new int[] { 0, 1, 2, 5 }, moveRow7(3));
		CRes.random.r = new System.Random(2);
		GameRunner.Frames(400);
		Assert.True(scr.avatar.isDie);
		Assert.True(MainMenu.gI().listMap[1].isLock);
		// This point is the replay choice: the same MapScr must come back at point 0 with the hero
		// alive and its turn open.
		GameRunner.Click(340, 1010);
		GameRunner.Frames(15);
		Assert.Same(scr, MyCanvas.currentScr);
		Assert.Equal(0, MainMenu.gI().indexPoint);
		Assert.False(scr.avatar.isDie);
		Assert.True(scr.isAbleHe[0]);
		GameRunner.AssertNoErrors();
	}
}
