/*
 * Tests that drive the game through GameRunner the way a player would: start a new game, set gold
 * or levels on the static Data, DataGame and UpgradeScr fields, open the upgrade screen with a tap
 * on the hub avatar, tap its rows, then run frames. They check gold, levels and timers, and read
 * the rendered text from Engine.Dump. Every test begins with GameRunner.NewGame, so state from one
 * test does not leak into the next. A start time of -1 means no upgrade is running, and Restart
 * reloads whatever was saved.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class UpgradeTests
{
	/// <summary>From the hub, as the player opens it: a tap on the avatar.</summary>
	private static UpgradeScr open()
	{
		GameRunner.Tap(WorldMap.gI().sprAva);
		// The tap has to make the upgrade screen current before the helper returns it, so callers
		// can tap its sprites at once.
		Assert.Same(UpgradeScr.me, MyCanvas.currentScr);
		return UpgradeScr.gI();
	}

	private static bool shows(string text)
	{
		// The closing quote makes this an exact match on a whole text node, not a prefix match.
		return Engine.Dump().Contains("text \"" + text + "\"");
	}

	/// <summary>Frames for a number of seconds of game time, and one more second.</summary>
	private static void wait(int seconds)
	{
		// Each second of game time is 50 frames, and the extra second absorbs rounding in the
		// remaining-time display. For example, wait(180) runs 9050 frames.
		GameRunner.Frames((seconds + 1) * 50);
	}

	[Fact]
	public void OpensFromTheHubAndGoesBack()
	{
		GameRunner.NewGame();
		UpgradeScr scr = open();
		Assert.True(shows(UpgradeScr.namePLayer));
		Assert.True(shows(MyT.vang + ": 0"));
		Assert.True(shows(MyT.ATTACK + "  " + MyT.level + " 1"));
		GameRunner.Tap(scr.sprBack);
		Assert.Same(WorldMap.me, MyCanvas.currentScr);
		// Leaving the screen must also remove its skill panel from the scene.
		Assert.DoesNotContain("[bgSkill_LV]", Engine.Dump());
		GameRunner.AssertNoErrors();
	}

	[Fact]
	public void AttackUpgradeTakesGoldAndRaisesTheLevelWhenTheTimeIsOut()
	{
		GameRunner.NewGame();
		Data.gold = 1000;
		UpgradeScr scr = open();
		GameRunner.Tap(scr.sprRow[0]);
		// Level 1 attack costs 240 gold, so 1000 leaves 760.
		Assert.Equal(760, Data.gold);
		Assert.Equal(180, DataGame.totalTimeUpdateNormal);
		// Either text is accepted, because a second may already have ticked since the tap.
		Assert.True(shows(MyT.time + ": 2:59") || shows(MyT.time + ": 3:00"));
		// After 178 of the 180 seconds the level is still 1. Three more seconds pass the end, so
		// the level becomes 2 and the timer is cleared.
		GameRunner.Frames(178 * 50);
		Assert.Equal(1, DataGame.levelAttackNormal);
		GameRunner.Frames(3 * 50);
		Assert.Equal(2, DataGame.levelAttackNormal);
		Assert.Equal(-1L, DataGame.timeStartUpdateNormal);
		Assert.True(shows(MyT.satThuong + DataGame.getDameAttackNormal()));
		GameRunner.AssertNoErrors();
	}

	[Fact]
	public void AnHpUpgradeFinishedAwayFromTheScreenShowsInTheNextBattle()
	{
		GameRunner.NewGame();
		Data.gold = 1000;
		UpgradeScr scr = open();
		GameRunner.Tap(scr.sprRow[1]);
		GameRunner.Tap(scr.sprBack);
		wait(DataGame.totalTimeUpdateHP);
		Assert.Equal(2, DataGame.levelHP);
		MainMenu.gI().start();
		MainMenu.gI().joinMap();
		GameRunner.Frames(15);
		// The 15 frames let the map build the avatar, whose maximum HP must reflect HP level 2.
		Assert.Equal(590, MapScr.gI().avatar.MAXHP);
		GameRunner.AssertNoErrors();
	}

	[Fact]
	public void HpArmourAndSkillUpgradesRaiseTheirLevels()
	{
		GameRunner.NewGame();
		Data.gold = 10000;
		UpgradeScr scr = open();
		GameRunner.Tap(scr.sprRow[1]);
		wait(DataGame.totalTimeUpdateHP);
		Assert.Equal(2, DataGame.levelHP);
		// Rows 0 and 1 are attack and HP, and the defence rows follow from index 2.
		GameRunner.Tap(scr.sprRow[2 + DefInfo.SET]);
		wait(UpgradeScr.listDefInfo[DefInfo.SET].totalTimeUpdate);
		Assert.Equal(2, UpgradeScr.listDefInfo[DefInfo.SET].level);
		Assert.True(shows(MyT.nameDef[3] + "  " + MyT.level + " 2"));
		// A click near the bottom of the skill panel, 100 pixels in, selects skill 2.
		GameRunner.Click(scr.sprBgSkill_LV.x + 100, scr.sprBgSkill_LV.y + scr.sprBgSkill_LV.h - 20);
		Assert.Equal(2, scr.indexSkill);
		GameRunner.Tap(scr.sprBgSkill_Detail);
		// The spend is 300 for HP, 270 for the defence item and 1000 for a level 1 skill.
		Assert.Equal(10000 - 300 - 270 - 1000, Data.gold);
		wait(90);
		Assert.Equal(2, UpgradeScr.skill[2].level);
		Assert.True(shows(MyT.HE[2] + "  " + MyT.level + " 2"));
		GameRunner.AssertNoErrors();
	}

	[Fact]
	public void TooLittleGoldAndASecondUpgradeAreRefused()
	{
		GameRunner.NewGame();
		// This is one gold short of the 240 that the attack upgrade costs.
		Data.gold = 239;
		UpgradeScr scr = open();
		GameRunner.Tap(scr.sprRow[0]);
		Assert.True(shows(MyT.textNotMoney[0]));
		Assert.Equal(-1L, DataGame.timeStartUpdateNormal);
		Assert.Equal(239, Data.gold);
		// A click at this fixed point is expected to close the message.
		GameRunner.Click(540, 100);
		Assert.False(shows(MyT.textNotMoney[0]));
		Data.gold = 1000;
		GameRunner.Tap(scr.sprRow[0]);
		// An attack upgrade is already running, so the HP upgrade is refused with an error, and
		// gold stays at 760.
		GameRunner.Tap(scr.sprRow[1]);
		Assert.True(shows(MyT.error[0]));
		Assert.Equal(-1L, DataGame.timeStartUpdateHP);
		Assert.Equal(760, Data.gold);
		GameRunner.AssertNoErrors();
	}

	[Fact]
	public void ARunningUpgradeOutlivesARestart()
	{
		GameRunner.NewGame();
		Data.gold = 1000;
		UpgradeScr scr = open();
		GameRunner.Tap(scr.sprRow[2]);
		// The start time is kept so the test can check that it was saved, not restarted.
		long timeStart = UpgradeScr.listDefInfo[0].timeStartUpdate;
		GameRunner.Restart();
		Assert.Equal(730, Data.gold);
		Assert.Equal(timeStart, UpgradeScr.listDefInfo[0].timeStartUpdate);
		Assert.Equal(180, UpgradeScr.listDefInfo[0].totalTimeUpdate);
		// The screen is reopened so the timer is advanced while it is shown.
		open();
		wait(180);
		Assert.Equal(2, UpgradeScr.listDefInfo[0].level);
		GameRunner.Restart();
		Assert.Equal(2, UpgradeScr.listDefInfo[0].level);
		Assert.Equal(-1L, UpgradeScr.listDefInfo[0].timeStartUpdate);
		GameRunner.AssertNoErrors();
	}

	[Fact]
	public void TutorialPointsAtTheSkillsThenTheDetailThenCloses()
	{
		GameRunner.NewGame();
		UpgradeScr scr = open();
		Assert.NotNull(MyCanvas.train);
		Assert.Equal(0, MyCanvas.train.indexUpdate);
		// One frame has to pass before the arrow is placed.
		GameRunner.Frames(1);
		assertArrowOn(scr.sprBgSkill_LV);
		GameRunner.Tap(scr.sprBgSkill_LV);
		Assert.Equal(1, MyCanvas.train.indexUpdate);
		assertArrowOn(scr.sprBgSkill_Detail);
		GameRunner.Tap(scr.sprBgSkill_Detail);
		// Tapping the detail panel ends the tutorial and removes its arrow.
		Assert.Null(MyCanvas.train);
		Assert.DoesNotContain("[arrow]", Engine.Dump());
		GameRunner.AssertNoErrors();
	}

	/// <summary>The tutorial arrow's corner is on the centre of the sprite (give or take its pulse).</summary>
	private static void assertArrowOn(MySpriteRender spr)
	{
		// First throws if no arrow is drawn, and that fails the test. The position is read from
		// the "at x,y" part of the line.
		string line = Engine.Dump().Split('\n').First(l => l.Contains("[arrow]"));
		string[] at = line.Split(" at ")[1].Split(' ')[0].Split(',');
		// The tolerance is ±10 pixels around the centre. For x = 100 and w = 60, the arrow must
		// sit between 120 and 140.
		Assert.InRange(float.Parse(at[0]), spr.x + spr.w / 2 - 10, spr.x + spr.w / 2 + 10);
		Assert.InRange(float.Parse(at[1]), spr.y + spr.h / 2 - 10, spr.y + spr.h / 2 + 10);
	}

	[Fact]
	public void SaveDataAndLoadDataRmsRoundTripEveryField()
	{
		GameRunner.NewGame();
		Data.gold = 12345;
		DataGame.levelAttackNormal = 3;
		DataGame.timeStartUpdateNormal = 1700000000123L;
		DataGame.totalTimeUpdateNormal = 360;
		DataGame.levelHP = 4;
		DataGame.timeStartUpdateHP = 1700000000456L;
		DataGame.totalTimeUpdateHP = 480;
		DataGame.bonusGold = 2;
		DataGame.allNumberKC = 777;
		for (int i = 0; i < 3; i++)
		{
			UpgradeScr.skill[i].level = 5 + i;
			UpgradeScr.skill[i].timeStartUpdate = 1700000001000L + i;
			UpgradeScr.skill[i].totalTimeUpdate = 100 + i;
		}
		for (int i = 0; i < 4; i++)
		{
			UpgradeScr.listDefInfo[i].level = (sbyte)(6 + i);
			UpgradeScr.listDefInfo[i].timeStartUpdate = 1700000002000L + i;
			UpgradeScr.listDefInfo[i].totalTimeUpdate = 200 + i;
		}
		Data.saveData();
		GameRunner.Restart();
		Assert.Equal(12345, Data.gold);
		// Comparing as long arrays checks fields of mixed types in one assertion. The distinct
		// value for each field exposes any fields that are swapped on save.
		Assert.Equal(new long[] { 3, 1700000000123L, 360, 4, 1700000000456L, 480, 2, 777 }, new long[] { DataGame.levelAttackNormal, DataGame.timeStartUpdateNormal, DataGame.totalTimeUpdateNormal, DataGame.levelHP, DataGame.timeStartUpdateHP, DataGame.totalTimeUpdateHP, DataGame.bonusGold, DataGame.allNumberKC });
		for (int i = 0; i < 3; i++)
		{
			Assert.Equal(new long[] { 5 + i, 1700000001000L + i, 100 + i }, new long[] { UpgradeScr.skill[i].level, UpgradeScr.skill[i].timeStartUpdate, UpgradeScr.skill[i].totalTimeUpdate });
		}
		for (int i = 0; i < 4; i++)
		{
			Assert.Equal(new long[] { 6 + i, 1700000002000L + i, 200 + i }, new long[] { UpgradeScr.listDefInfo[i].level, UpgradeScr.listDefInfo[i].timeStartUpdate, UpgradeScr.listDefInfo[i].totalTimeUpdate });
		}
		GameRunner.AssertNoErrors();
	}

	[Fact]
	public void AnUpgradeWhoseTimePassedWhileClosedIsDoneWhenTheScreenOpens()
	{
		GameRunner.NewGame();
		UpgradeScr.skill[1].timeStartUpdate = MyCanvas.getTime() - 1000;
		UpgradeScr.skill[1].totalTimeUpdate = 90;
		Data.saveData();
		GameRunner.Restart();
		// Opening the screen alone, with no extra frames, must complete the expired skill upgrade.
		open();
		Assert.Equal(2, UpgradeScr.skill[1].level);
		Assert.Equal(-1L, UpgradeScr.skill[1].timeStartUpdate);
		// The completion must have been saved, not only applied in memory.
		GameRunner.Restart();
		Assert.Equal(2, UpgradeScr.skill[1].level);
	}

	[Fact]
	public void SkillCostAndTimeGrowWithTheLevel()
	{
		GameRunner.NewGame();
		UpgradeScr.skill[0].level = 3;
		Data.gold = 3000;
		UpgradeScr scr = open();
		// A level 3 skill costs 3000, against 1000 at level 1, and its time is 96 seconds instead
		// of 90.
		Assert.True(shows(MyT.haoPhi + "3000"));
		GameRunner.Tap(scr.sprBgSkill_Detail);
		Assert.Equal(0, Data.gold);
		Assert.Equal(96, UpgradeScr.skill[0].totalTimeUpdate);
	}

	[Fact]
	public void NothingStartsAtTheTopLevel()
	{
		GameRunner.NewGame();
		DataGame.levelAttackNormal = DataGame.MAX_LEVEL;
		UpgradeScr.skill[0].level = SkillInfo.MAX;
		Data.gold = 100000;
		UpgradeScr scr = open();
		// At the maximum level, neither tap may charge gold or start a timer, even with plenty of
		// gold.
		GameRunner.Tap(scr.sprRow[0]);
		GameRunner.Tap(scr.sprBgSkill_Detail);
		Assert.Equal(100000, Data.gold);
		Assert.Equal(-1L, DataGame.timeStartUpdateNormal);
		Assert.Equal(-1L, UpgradeScr.skill[0].timeStartUpdate);
	}
}
