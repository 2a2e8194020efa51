/*
 * Plays through the menus as a player would, each test starting from an emptied save. Taps go to a
 * sprite's centre through GameRunner, clicks hit fixed screen points of the popups, and fifteen
 * frames let the loading dialog finish between screens. What is drawn is checked through
 * Engine.Dump's text, by searching it or by reading a sprite's position from it. Saved records are
 * checked by saving, restarting on the same save folder and reading the game's state again.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The hub, its settings popup, the level map with its popup, the tutorial arrow through them, and
/// the menus' saved records.
/// </summary>
public class MenuTests
{
	// SettingPopup's buttons, by its layout on the 1080x1920 screen.
	const float ENGLISH_X = 790, ENGLISH_Y = 710, DELETE_X = 540, DELETE_Y = 1020;
	const float YES_X = 390, NO_X = 710, ANSWER_Y = 1170, CLOSE_X = 915, CLOSE_Y = 485;

	/// <summary>
	/// The fifteen frames let the loading dialog finish before the level map is checked.
	/// </summary>
	static void toLevelMap()
	{
		GameRunner.Tap(WorldMap.me.sprIcon[1]);
		GameRunner.Frames(15);
		Assert.Same(MainMenu.me, MyCanvas.currentScr);
	}

	/// <summary>The first dump line starting with prefix, as its x, y.</summary>
	static (float, float) dumpAt(string prefix)
	{
		// The text after the first " at " up to the next space holds x,y, so a line with " at
		// 540,900 " gives (540, 900); First throws if no line starts with prefix, which fails the
		// test.
		string line = Engine.Dump().Split('\n').First(l => l.StartsWith(prefix));
		string[] at = line.Split(" at ")[1].Split(' ')[0].Split(',');
		return (float.Parse(at[0]), float.Parse(at[1]));
	}

	static void assertArrowOn(MySpriteRender spr)
	{
		(float x, float y) = dumpAt("sprite bg [arrow]");
		// The arrow must be within 10 pixels of the sprite's centre on each axis: a sprite at
		// (100, 200) sized 80 by 40 takes x from 130 to 150 and y from 210 to 230.
		Assert.InRange(x, spr.x + spr.w / 2 - 10, spr.x + spr.w / 2 + 10);
		Assert.InRange(y, spr.y + spr.h / 2 - 10, spr.y + spr.h / 2 + 10);
	}

	[Fact]
	public void HubIconOneGoesToTheLevelMapThroughLoading()
	{
		GameRunner.NewGame();
		// The loading dialog shows at once on the tap; the level map takes over only once the
		// frames run, and by then the hub's avatar sprite is gone.
		GameRunner.Tap(WorldMap.me.sprIcon[1]);
		Assert.Same(LoadingDlg.me, MyCanvas.currentDialog);
		GameRunner.Frames(15);
		Assert.Same(MainMenu.me, MyCanvas.currentScr);
		Assert.Null(MyCanvas.currentDialog);
		Assert.True(WorldMap.me.sprAva.obj == null);
		GameRunner.AssertNoErrors();
	}

	[Fact]
	public void HubButtonActsOnlyWhenReleasedOverIt()
	{
		GameRunner.NewGame();
		MySpriteRender icon = WorldMap.me.sprIcon[1];
		// The press starts on the icon but is released at (540, 900), off it, so nothing opens.
		GameRunner.Drag(icon.x + 10, icon.y + 10, 540, 900);
		GameRunner.Frames(15);
		Assert.Same(WorldMap.me, MyCanvas.currentScr);
		Assert.Null(MyCanvas.currentDialog);
	}

	[Fact]
	public void HubAvatarOpensTheUpgrades()
	{
		GameRunner.NewGame();
		GameRunner.Tap(WorldMap.me.sprAva);
		GameRunner.Frames(15);
		Assert.Same(UpgradeScr.me, MyCanvas.currentScr);
		Assert.True(WorldMap.me.sprAva.obj == null);
		GameRunner.AssertNoErrors();
	}

	[Fact]
	public void EnglishSwitchIsSavedForTheNextStart()
	{
		GameRunner.NewGame();
		GameRunner.Tap(WorldMap.me.sprIcon[0]);
		Assert.Same(SettingPopup.me, MyCanvas.currentPopup);
		// The text switches at once; isOn[3] and the English task text after the restart show the
		// choice was saved.
		GameRunner.Click(ENGLISH_X, ENGLISH_Y);
		Assert.Equal("Level", MyT.level);
		GameRunner.Click(CLOSE_X, CLOSE_Y);
		Assert.Null(MyCanvas.currentPopup);
		GameRunner.Restart();
		Assert.True(SettingPopup.isOn[3]);
		Assert.Equal("Get 17 fire diamonds.", MyT.getTask(11, 17));
		GameRunner.AssertNoErrors();
	}

	[Fact]
	public void DeleteDataAsksThenResetsTheLevelMap()
	{
		GameRunner.NewGame();
		toLevelMap();
		// Three stars are saved first so the reset can be seen: No must close the question and
		// keep them, Yes must show the success text, and the star count is read again only after a
		// restart.
		MainMenu.me.listMap[0].star = 3;
		MainMenu.me.saveDataMap();
		GameRunner.Tap(MainMenu.me.sprBack);
		GameRunner.Frames(15);
		GameRunner.Tap(WorldMap.me.sprIcon[0]);
		GameRunner.Click(DELETE_X, DELETE_Y);
		Assert.Contains(MyT.deleteData[0], Engine.Dump());
		GameRunner.Click(NO_X, ANSWER_Y);
		Assert.DoesNotContain(MyT.deleteData[0], Engine.Dump());
		Assert.Equal(3, MainMenu.me.listMap[0].star);
		GameRunner.Click(DELETE_X, DELETE_Y);
		GameRunner.Click(YES_X, ANSWER_Y);
		Assert.Contains(MyT.deleteDataSussess[0], Engine.Dump());
		GameRunner.Restart();
		toLevelMap();
		Assert.Equal(0, MainMenu.me.listMap[0].star);
		GameRunner.AssertNoErrors();
	}

	[Fact]
	public void NewSaveShowsNineteenPointsWithLevelOneUnlocked()
	{
		GameRunner.NewGame();
		toLevelMap();
		Assert.Equal(19, MainMenu.me.sprPoint.Length);
		Assert.Single(MainMenu.me.listMap, m => !m.isLock);
		Assert.False(MainMenu.me.listMap[0].isLock);
		Assert.Contains("text \"19\"", Engine.Dump());
		(float x0, float y0) = dumpAt("sprite cloud 0 ");
		// The cloud must move on at least one axis over five frames; the trailing space in the
		// prefix keeps it from matching a longer name such as cloud 01.
		GameRunner.Frames(5);
		(float x1, float y1) = dumpAt("sprite cloud 0 ");
		Assert.True(x1 != x0 || y1 != y0);
		GameRunner.AssertNoErrors();
	}

	[Fact]
	public void DraggingTheMapStopsAtBothEnds()
	{
		GameRunner.NewGame();
		toLevelMap();
		float bottom = MainMenu.me.sprPoint[0].y;
		// The map follows the finger, so a +200 drag moves the first point by 200; the 1800-pixel
		// drag then stops at 1080 past the start, and dragging back stops at the start.
		GameRunner.Drag(1000, 1000, 1000, 1200);
		Assert.Equal(bottom + 200, MainMenu.me.sprPoint[0].y);
		GameRunner.Drag(1000, 100, 1000, 1900);
		Assert.Equal(bottom + 1080, MainMenu.me.sprPoint[0].y);
		GameRunner.Drag(1000, 1900, 1000, 100);
		GameRunner.Drag(1000, 1900, 1000, 100);
		Assert.Equal(bottom, MainMenu.me.sprPoint[0].y);
	}

	[Fact]
	public void TapSelectsAPointAndOnlyAnUnlockedOneOpensItsPopup()
	{
		GameRunner.NewGame();
		toLevelMap();
		// Point 1 is locked on a new save: tapping it selects it but opens no popup, while point 0
		// opens MiniMapPopup.
		GameRunner.Tap(MainMenu.me.sprPoint[1]);
		Assert.Equal(1, MainMenu.me.indexPoint);
		Assert.Null(MyCanvas.currentPopup);
		GameRunner.Tap(MainMenu.me.sprPoint[0]);
		Assert.Equal(0, MainMenu.me.indexPoint);
		Assert.Same(MiniMapPopup.me, MyCanvas.currentPopup);
		string dump = Engine.Dump();
		Assert.Contains(MyT.level + " 1", dump);
		// Each task of the level must appear in the popup as MyT.getTask words it.
		foreach (TaskInfo t in MainMenu.me.listMap[0].task)
			Assert.Contains(MyT.getTask(t.type, t.numberKC), dump);
		GameRunner.Click(CLOSE_X, CLOSE_Y);
		Assert.Null(MyCanvas.currentPopup);
		GameRunner.AssertNoErrors();
	}

	[Fact]
	public void PopupStartJoinsTheBattleAndSavesTheMap()
	{
		GameRunner.NewGame();
		toLevelMap();
		GameRunner.Tap(MainMenu.me.sprPoint[0]);
		// The start closes the popup and begins loading; by the time the battle shows, the
		// saveDataMap record must exist.
		GameRunner.Tap(MiniMapPopup.me.sprStart);
		Assert.Null(MyCanvas.currentPopup);
		Assert.Same(LoadingDlg.me, MyCanvas.currentDialog);
		GameRunner.Frames(15);
		Assert.NotNull(RMS.loadRMS("saveDataMap"));
		Assert.Same(MapScr.me, MyCanvas.currentScr);
		Assert.True(MainMenu.me.sprBack.obj == null);
	}

	[Fact]
	public void BackButtonReturnsToTheHubThroughLoading()
	{
		GameRunner.NewGame();
		toLevelMap();
		GameRunner.Tap(MainMenu.me.sprBack);
		Assert.Same(LoadingDlg.me, MyCanvas.currentDialog);
		GameRunner.Frames(15);
		Assert.Same(WorldMap.me, MyCanvas.currentScr);
		Assert.True(MainMenu.me.sprBack.obj == null);
		GameRunner.AssertNoErrors();
	}

	[Fact]
	public void TutorialArrowLeadsThroughHubMapAndPopup()
	{
		GameRunner.NewGame();
		assertArrowOn(WorldMap.me.sprIcon[1]);
		toLevelMap();
		// Reaching the level map moves the tutorial's hub step to 1.
		Assert.Equal(1, MyCanvas.train.indexWorldMap);
		assertArrowOn(MainMenu.me.sprPoint[0]);
		GameRunner.Tap(MainMenu.me.sprPoint[0]);
		GameRunner.Frames(1);
		assertArrowOn(MiniMapPopup.me.sprStart);
		GameRunner.Click(CLOSE_X, CLOSE_Y);
		// 1 is the value a first win leaves, as the battle win test checks; on the next frame the
		// arrow must move to the back button.
		MyCanvas.train.indexMainMenu = 1;
		GameRunner.Frames(1);
		assertArrowOn(MainMenu.me.sprBack);
		GameRunner.Tap(MainMenu.me.sprBack);
		GameRunner.Frames(15);
		assertArrowOn(WorldMap.me.sprAva);
		GameRunner.AssertNoErrors();
	}

	[Fact]
	public void LevelMapSurvivesARestart()
	{
		GameRunner.NewGame();
		toLevelMap();
		// setMapNew(true) unlocks level 1 and selects its point; with the star, the done task, the
		// 300-pixel scroll and level 1's third task type, all must come back from saveDataMap
		// after the restart.
		MainMenu.me.setMapNew(true);
		MainMenu.me.listMap[0].star = 2;
		MainMenu.me.listMap[0].task[1].isDone = true;
		GameRunner.Drag(1000, 1000, 1000, 1300);
		float y = MainMenu.me.sprPoint[0].y;
		sbyte type = MainMenu.me.listMap[1].task[2].type;
		MainMenu.me.saveDataMap();
		GameRunner.Restart();
		Assert.Null(MyCanvas.train);
		toLevelMap();
		MapInfo[] map = MainMenu.me.listMap;
		Assert.Equal(1, MainMenu.me.indexPoint);
		Assert.Equal(new[] { false, false, true }, map.Take(3).Select(m => m.isLock));
		Assert.Equal(2, map[0].star);
		Assert.True(map[0].task[1].isDone);
		Assert.Equal(type, map[1].task[2].type);
		Assert.Equal(y, MainMenu.me.sprPoint[0].y);
		// Two star sprites must be drawn, one for each star on level 1.
		Assert.Equal(2, Engine.Dump().Split('\n').Count(l => l.StartsWith("sprite star")));
		GameRunner.AssertNoErrors();
	}

	[Fact]
	public void PlayCountRefillsOnlyAfterADay()
	{
		GameRunner.NewGame();
		Assert.Equal(10, DataGame.countPlayGame);
		// updatePlayCoint spends one of the 10 plays; backdating by 23 * 3600 = 82800 still leaves
		// 9 after a restart, while 24 * 3600 = 86400 refills to 10.
		DataGame.updatePlayCoint();
		DataGame.timePLayGame = MyCanvas.getTime() - 23 * 3600;
		DataGame.saveCountPlayGame();
		GameRunner.Restart();
		Assert.Equal(9, DataGame.countPlayGame);
		DataGame.timePLayGame = MyCanvas.getTime() - 24 * 3600;
		DataGame.saveCountPlayGame();
		GameRunner.Restart();
		Assert.Equal(10, DataGame.countPlayGame);
	}

	[Fact]
	public void PlayerNameSurvivesARestart()
	{
		GameRunner.NewGame();
		UpgradeScr.namePLayer = "Hero";
		DataGame.saveNamePlayer();
		GameRunner.Restart();
		Assert.Equal("Hero", UpgradeScr.namePLayer);
	}

	[Fact]
	public void WrappingKeepsALastOneLetterWord()
	{
		string[] lines = new string[] { "abcde fghij", "k" };
		// The instance and the static splitStrInLine get the same text, width 110 and size 20, and
		// both must give the final k a line of its own.
		Assert.Equal(lines, new MyFont().splitStrInLine("abcde fghij k", 110, null, 20));
		Assert.Equal(lines, MyFont.splitStrInLine("abcde fghij k", 110, 20));
	}
}
