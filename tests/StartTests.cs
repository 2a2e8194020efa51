/*
 * Two frames after a restart, StartScr shows under the loading dialog with the hub already in the
 * dump; 28 frames later the hub is current.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void StartShowsStartScrThenTheHub()
	{
		GameRunner.NewGame();
		GameRunner.Restart(2);
		Assert.IsType<StartScr>(MyCanvas.currentScr);
		Assert.Same(LoadingDlg.me, MyCanvas.currentDialog);
		Assert.Contains("[worldmap]", Engine.Dump());
		GameRunner.Frames(28);
		Assert.Same(WorldMap.me, MyCanvas.currentScr);
		Assert.Null(MyCanvas.currentDialog);
		GameRunner.AssertNoErrors();
	}
}
