using Xunit;

public class StartTests
{
	[Fact]
	public void StartFromMainShowsTheLanguageChoiceOnAFirstBoot()
	{
		GameHarness.Start();
		Assert.Equal(GoGoRescue.MENU_LANG, GameHarness.FirstPage);
	}

	[Fact]
	public void ALevelLoadsAndRuns()
	{
		GameHarness.PlayLevel(1);
		Assert.Equal(GoGoRescue.DISPLAY_GAME, GoGoRescue.display_state);
		GameHarness.ToMainMenu();
		Assert.Equal(GoGoRescue.MENU_MAIN, Game.menu_page);
	}
}
