using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void StartShowsStartScrThenTheHub()
	{
		GameRunner.NewGame();
		Assert.Same(WorldMap.me, MyCanvas.currentScr);
		Assert.Null(MyCanvas.currentDialog);
		GameRunner.AssertNoErrors();
	}
}
