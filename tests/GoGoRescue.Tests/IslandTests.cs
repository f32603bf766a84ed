/*
 * Drives the island screen, where the player picks a district and then a level, through the
 * running game. Each test first writes a progress state straight into the save data with Progress,
 * then reaches the island from the main menu with keys (ToIsland), and acts with keys or simulated
 * pointer taps. Screen positions of districts and level cells come from Island's private layout
 * methods through reflection, so taps land where the game draws them. Tests assert on
 * Island.stage, the game state and the level number that ends up loaded. Dispose turns both cheat
 * flags off after each test, so a cheat set by one test doesn't open levels in the next.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class IslandTests : IDisposable
{
	/// <summary>
	/// Finds private static and instance members of the game's classes, which these tests read or
	/// call by reflection.
	/// </summary>
	const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;

	public void Dispose()
	{
		// Set on the UI thread through On, like every other write to game state in these tests.
		GameHarness.On(() => GoGoRescue.bUnlockAll = GoGoRescue.bCheatLocks = false);
	}

	/// <summary>
	/// Medals on every level of districts 1..done and on the first upTo levels of the next one;
	/// intros seen or not, the ending already seen, no cheats; the island cursor on district 1.
	/// </summary>
	static void Progress(int done, int upTo, bool introsSeen)
	{
		GameHarness.Start();
		GameHarness.On(() =>
		{
			// Clearing first makes the state exact: a medal left by an earlier test would
			// otherwise open levels that a case expects to be locked.
			Array.Clear(GoGoRescue.level_state, 0, GoGoRescue.level_state.Length);
			// districts[d] holds pairs, with a level number in each odd slot masked to its low
			// byte. For example, Progress(1, 2, …) marks all of district 0 and the first two
			// levels of district 1. With done = 6, d stops at 5, so all six districts are marked.
			for (int d = 0; d < 6 && d <= done; d++)
				for (int k = 0; k < Game.districts[d].Length / 2 && (d < done || k < upTo); k++)
					GoGoRescue.level_state[Game.districts[d][k * 2 + 1] & 0xFF] = 2;
			// Only districts 2 to 6 get an intro state; introLevels[0] keeps the zero that the
			// clear gave it.
			for (int d = 1; d < 6; d++)
				GoGoRescue.level_state[Game.introLevels[d] & 0xFF] = introsSeen ? 1 : 0;
			// Marking the ending as seen keeps it from opening the island when every level has a
			// medal; the ending test sets it back to 0.
			GoGoRescue.savedata[GoGoRescue.SD_SEEN_WINSCREEN] = 1;
			GoGoRescue.bUnlockAll = GoGoRescue.bCheatLocks = GoGoRescue.bViewEnding = false;
			Island.district = 1;
			Island.new_reward = 0;
		});
	}

	/// <summary>From the main menu, Play with the keys, until the island has loaded.</summary>
	static void ToIsland()
	{
		GameHarness.ToMainMenu();
		// Menus keeps its row in a private field. Pressing Up until that field reads 0 reaches
		// Play, whatever row the main menu remembered.
		FieldInfo row = typeof(Menus).GetField("cursor", Hidden);
		while ((int)row.GetValue(GoGoRescue.menus) != 0)
			GameHarness.Key(Keys.Up);
		GameHarness.Key(Keys.Return);
		WaitIsland();
	}

	static void WaitIsland()
	{
		// Waits past the loading stage too, so the next key or tap reaches a district or level
		// stage.
		GameHarness.WaitFor(() => GoGoRescue.game_state == GoGoRescue.GAMESTATE_ISLAND && Island.stage != Island.STAGE_LOADING, 60000);
	}

	/// <summary>Moves the mouse to x,y on the canvas, presses and releases the left button there.</summary>
	static void Tap(int x, int y)
	{
		Point home = Point.Empty;
		GameHarness.On(() =>
		{
			home = Cursor.Position;
			// The system cursor takes screen coordinates, so the canvas point is offset by the
			// form's position, while pointerX and pointerY take canvas coordinates directly; both
			// views of the pointer agree at press time.
			Cursor.Position = new Point(x + BoxALCanvas.getXPosnOfForm(Form.ActiveForm), y + BoxALCanvas.getYPosnOfForm(Form.ActiveForm));
			BoxALApplication.pointerX = x;
			BoxALApplication.pointerY = y;
			GameHarness.Game.pointerPressed(0);
		});
		// Two frames pass between press and release, so the game sees the press in a frame of its
		// own.
		GameHarness.Frames(2);
		GameHarness.On(() => GameHarness.Game.pointerReleased(0));
		GameHarness.Frames(2);
		// Puts the real cursor back where it was before the tap.
		GameHarness.On(() => Cursor.Position = home);
	}

	static int At(string place, int i)
	{
		// Island's distX, distY, cellX and cellY take an index and return a canvas coordinate, so
		// the tests share the game's own layout.
		return (int)typeof(Island).GetMethod(place, Hidden).Invoke(null, new object[]{i});
	}

	static void TapDistrict(int d)
	{
		// Districts are counted from 1 in the tests but indexed from 0 by Island.
		Tap(At("distX", d - 1), At("distY", d - 1));
	}

	static void TapLevel(int k)
	{
		int c = Cell();
		// Taps the cell's centre, which is its top-left corner plus half the cell size.
		Tap(At("cellX", k) + c / 2, At("cellY", k) + c / 2);
	}

	static int Cell()
	{
		return (int)typeof(Island).GetMethod("cell", Hidden).Invoke(null, null);
	}

	static int Pixel(int x, int y)
	{
		int argb = 0;
		// Reads the rendered back buffer on the UI thread, so a test can compare how two cells
		// were drawn.
		GameHarness.On(() => argb = BoxALApplication.target_D3D_iDevice.BackBuffer.GetPixel(x, y).ToArgb());
		return argb;
	}

	[Fact]
	public void KeysPickADistrictAndALevelButNotLockedOnes()
	{
		// With no medals, only district 1 and its first level are open. Right then Return leaves
		// the stage unchanged, Left then Return opens the level list, and only level 0 of that
		// list loads.
		Progress(0, 0, true);
		ToIsland();
		Assert.Equal(Island.STAGE_DISTRICT, Island.stage);
		GameHarness.Key(Keys.Right);
		GameHarness.Key(Keys.Return);
		Assert.Equal(Island.STAGE_DISTRICT, Island.stage);
		GameHarness.Key(Keys.Left);
		GameHarness.Key(Keys.Return);
		Assert.Equal(Island.STAGE_LEVEL, Island.stage);
		GameHarness.Key(Keys.Right);
		GameHarness.Key(Keys.Return);
		Assert.Equal(GoGoRescue.GAMESTATE_ISLAND, GoGoRescue.game_state);
		GameHarness.Key(Keys.Left);
		GameHarness.Key(Keys.Return);
		Assert.NotEqual(GoGoRescue.GAMESTATE_ISLAND, GoGoRescue.game_state);
		Assert.Equal(Game.districts[0][1] & 0xFF, GamePlay.level_num);
	}

	[Fact]
	public void TheMousePicksADistrictAndALevelAndTheListShowsMedals()
	{
		// Level 0 has a medal and level 1 has none, so their cells, sampled three quarters across,
		// must differ in colour. After that, level 1 is open and level 2 is still locked.
		Progress(0, 1, true);
		ToIsland();
		TapDistrict(1);
		Assert.Equal(Island.STAGE_LEVEL, Island.stage);
		GameHarness.Frames(2);
		int c = Cell();
		Assert.NotEqual(Pixel(At("cellX", 1) + c * 3 / 4, At("cellY", 1) + c * 3 / 4), Pixel(At("cellX", 0) + c * 3 / 4, At("cellY", 0) + c * 3 / 4));
		TapLevel(2);
		Assert.Equal(GoGoRescue.GAMESTATE_ISLAND, GoGoRescue.game_state);
		TapLevel(1);
		Assert.NotEqual(GoGoRescue.GAMESTATE_ISLAND, GoGoRescue.game_state);
		Assert.Equal(Game.districts[0][3] & 0xFF, GamePlay.level_num);
	}

	[Fact]
	public void TheChosenLevelLoadsWithItsNameThenRuns()
	{
		Progress(0, 0, true);
		ToIsland();
		GameHarness.Key(Keys.Return);
		GameHarness.Key(Keys.Return);
		GameHarness.WaitFor(() => GoGoRescue.game_state == GoGoRescue.GAMESTATE_GAME, 60000);
		Assert.Equal(256, GoGoRescue.bar);
		Assert.Equal(GoGoRescue.DISPLAY_GAME, GoGoRescue.display_state);
		Assert.Equal(Game.districts[0][1] & 0xFF, GamePlay.level_num);
		// loadInfo holds exactly one entry: the title of districts[0][0] rendered in the menu
		// font.
		Assert.Single(Game.loadInfo);
		Assert.Equal(GoGoRescue.hfont[GoGoRescue.MENUFONT].getFromString(BoxALApplication.dictionary(Game.districts[0][0])), (sbyte[])Game.loadInfo[0]);
	}

	[Fact]
	public void AFirstVisitPlaysTheDistrictIntroAndSkippingItReturnsToTheIsland()
	{
		// A completed district 1 opens district 2, and with intros unseen, choosing it loads
		// introLevels[1] instead of a level list.
		Progress(1, 0, false);
		ToIsland();
		GameHarness.Key(Keys.Right);
		GameHarness.Key(Keys.Return);
		GameHarness.WaitFor(() => GoGoRescue.game_state == GoGoRescue.GAMESTATE_GAME, 60000);
		Assert.Equal(Game.introLevels[1] & 0xFF, GamePlay.level_num);
		// A tap at the centre of button 6 skips the intro.
		Tap(GoGoRescue.buttonX[6] + GoGoRescue.ICON_BUTTON_W / 2, GoGoRescue.buttonY[6] + GoGoRescue.ICON_BUTTON_H / 2);
		Assert.Equal(GoGoRescue.GAMESTATE_ISLAND, GoGoRescue.game_state);
		WaitIsland();
		Assert.Equal(Island.STAGE_LEVEL, Island.stage);
		Assert.Equal(2, Island.district);
		// After the skip, backing out and choosing district 2 again opens its level list, not the
		// intro.
		GameHarness.Key(Keys.Escape);
		GameHarness.Key(Keys.Return);
		Assert.Equal(GoGoRescue.GAMESTATE_ISLAND, GoGoRescue.game_state);
		Assert.Equal(Island.STAGE_LEVEL, Island.stage);
	}

	[Fact]
	public void TheEndingShowsOnceWhenEveryLevelHasAMedal()
	{
		// Every level has a medal here; resetting SD_SEEN_WINSCREEN to 0 makes the island open on
		// the ending with its tune.
		Progress(6, 0, true);
		GameHarness.On(() => GoGoRescue.savedata[GoGoRescue.SD_SEEN_WINSCREEN] = 0);
		ToIsland();
		Assert.Equal(Island.STAGE_ENDING, Island.stage);
		Assert.Equal(GoGoRescue.TUNE_GAME_COMPLETE, GoGoRescue.tuneCurrent);
		GameHarness.Key(Keys.Return);
		Assert.Equal(Island.STAGE_DISTRICT, Island.stage);
		// Dismissing the ending stores the seen flag, so the second visit goes straight to the
		// districts.
		Assert.Equal(1, GoGoRescue.savedata[GoGoRescue.SD_SEEN_WINSCREEN]);
		ToIsland();
		Assert.Equal(Island.STAGE_DISTRICT, Island.stage);
	}

	[Fact]
	public void BackGoesFromTheLevelsToTheDistrictsToTheMainMenu()
	{
		Progress(0, 0, true);
		ToIsland();
		GameHarness.Key(Keys.Return);
		Assert.Equal(Island.STAGE_LEVEL, Island.stage);
		GameHarness.Key(Keys.Back);
		Assert.Equal(Island.STAGE_DISTRICT, Island.stage);
		GameHarness.Key(Keys.Back);
		Assert.Equal(GoGoRescue.GAMESTATE_MENUS, GoGoRescue.game_state);
		Assert.Equal(GoGoRescue.MENU_MAIN, Game.menu_page);
	}

	[Fact]
	public void AfterALevelTheIslandShowsItsMedalAndWhatItOpened()
	{
		Progress(0, 0, true);
		ToIsland();
		GameHarness.Key(Keys.Return);
		GameHarness.Key(Keys.Return);
		GameHarness.WaitFor(() => GoGoRescue.game_state == GoGoRescue.GAMESTATE_GAME, 60000);
		// LeaveGame(0, true) ends the level without playing it; the test then waits for
		// completeState 6 before pressing Return.
		GameHarness.On(() => GamePlay.LeaveGame(0, true));
		GameHarness.WaitFor(() => GamePlay.completeState == 6, 60000);
		GameHarness.Key(Keys.Return);
		WaitIsland();
		Assert.Equal(Island.STAGE_LEVEL, Island.stage);
		// Value 1 for the level and the unlock message show the result was recorded; Right then
		// Return then loads the next level.
		Assert.Equal(1, GoGoRescue.level_state[Game.districts[0][1] & 0xFF]);
		Assert.True(Island.msgTimer > 0);
		Assert.Equal(GoGoRescue.TXT_UNLOCK_LEVELS, Island.msgText);
		GameHarness.Key(Keys.Right);
		GameHarness.Key(Keys.Return);
		Assert.Equal(Game.districts[0][3] & 0xFF, GamePlay.level_num);
	}

	/// <summary>
	/// Each row gives cheat, done, upTo, the district tapped, the level tapped and whether it
	/// loads. Row two: one medal opens level 1 but not level 2. Row three: all of district 1 opens
	/// district 2. Row four: a partly done district 1 leaves district 2 shut. Row five: cheats open
	/// level 12 of district 6 with no medals.
	/// </summary>
	[Theory]
	[InlineData(0, 0, 1, 1, 1, true)]
	[InlineData(0, 0, 1, 1, 2, false)]
	[InlineData(0, 1, 0, 2, 0, true)]
	[InlineData(0, 0, 9, 2, 0, false)]
	[InlineData(1, 0, 0, 6, 12, true)]
	public void ALevelOpensAfterTheOneBeforeADistrictAfterTheLastAndCheatsOpenAll(int cheat, int done, int upTo, int district, int k, bool open)
	{
		Progress(done, upTo, true);
		GameHarness.On(() =>
		{
			GoGoRescue.bUnlockAll = GoGoRescue.bCheatLocks = cheat == 1;
		});
		ToIsland();
		TapDistrict(district);
		// A locked district leaves the stage at STAGE_DISTRICT, so no level is tapped and the game
		// must still be on the island.
		if (Island.stage == Island.STAGE_LEVEL)
			TapLevel(k);
		Assert.Equal(open, GoGoRescue.game_state != GoGoRescue.GAMESTATE_ISLAND);
		if (open)
			Assert.Equal(Game.districts[district - 1][k * 2 + 1] & 0xFF, GamePlay.level_num);
	}
}
