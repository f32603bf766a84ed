/*
 * Plays shipped levels through the running game as a player would. Keys go in through Press and
 * HoldUntil, and the pointer through the real cursor together with pointerPressed and
 * pointerReleased. The tests then read object arrays, GamePlay flags and the save file. In an
 * object array, index 2 holds the state number the tests wait on, 4 and 5 hold x and y in world
 * units, and 3 links to the next active object. WithPointer wraps each pointer test, so the
 * cursor, the touch flag and the button go back even when an assert fails. PlayWithNoMedal clears
 * and saves the level's medal first, so the saved result read afterwards comes from this play.
 */
using System;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The player's jobs inside a level, played on the shipped level (a ledge with a ladder down to a
/// floor, a gap, two firemen, a victim and an exit) through keys and the pointer.
/// </summary>
public class LevelJobsTests
{
	/// <summary>
	/// One tile in world units; dividing y by it gives the tile row, for example 11 on the ledge
	/// and 17 on the floor.
	/// </summary>
	const int Tile = 4096;

	static int[] O(int a)
	{
		return GamePlay.obj[a];
	}

	static int Victim()
	{
		int a = GamePlay.actlist;
		// Follows the active list through index 3 until it finds an object of type 11, and returns
		// -1 when the list ends without one.
		while (a != -1 && O(a)[0] != 11)
			a = O(a)[3];
		return a;
	}

	static void Press(Keys k, bool down)
	{
		GameHarness.On(() => BoxALProgram.keyboardhandler(new KeyEventArgs(k), down));
	}

	/// <summary>Holds the keys until done, then lets go.</summary>
	static void HoldUntil(Func<bool> done, params Keys[] keys)
	{
		foreach (Keys k in keys)
			Press(k, true);
		GameHarness.WaitFor(done, 20000);
		// All keys go down before the wait and come up together after it; two frames then let the
		// release reach the game.
		foreach (Keys k in keys)
			Press(k, false);
		GameHarness.Frames(2);
	}

	/// <summary>Walks the fireman off the end of the ledge and waits until he lands on the floor.</summary>
	static int ToFloor()
	{
		int f = GamePlay.active;
		// Waits for state 6, the first sign he has left the ledge, then for state 0 again, once he
		// stands on the floor.
		HoldUntil(() => O(f)[2] == 6, Keys.Right);
		GameHarness.WaitFor(() => O(f)[2] == 0, 5000);
		return f;
	}

	/// <summary>Walks the fireman into the victim and picks it up with Enter on the way.</summary>
	static void PickUp(int f, int v)
	{
		GameHarness.WaitFor(() => O(v)[2] == 0, 5000);
		// The walking direction is fixed once, from where the victim stands after it reaches state
		// 0.
		Keys toward = O(v)[4] < O(f)[4] ? Keys.Left : Keys.Right;
		Press(toward, true);
		// The walk stops once the two are within 1024 units, a quarter of a tile. Return is
		// pressed while the direction key is still held.
		GameHarness.WaitFor(() => Math.Abs(O(f)[4] - O(v)[4]) < 1024, 20000);
		GameHarness.Key(Keys.Return);
		Press(toward, false);
		GameHarness.Frames(2);
		// After the pickup, the fireman is in state 4 and the victim's index 16 names him as its
		// holder.
		Assert.Equal(4, O(f)[2]);
		Assert.Equal(f, O(v)[16]);
	}

	/// <summary>Moves the real pointer, which BoxALCanvas.handleMouse reads every frame.</summary>
	static void Point(int x, int y)
	{
		GameHarness.On(() => Cursor.Position = new System.Drawing.Point(x, y));
		GameHarness.Frames(1);
	}

	/// <summary>The left button's press or release edge, as handleMouse reports it.</summary>
	static void Button(bool down)
	{
		GameHarness.On(() =>
		{
			if (down)
			{
				// Touch is switched on before the press; WithPointer restores the earlier value.
				BoxALApplication.bEnableTouch = true;
				GameHarness.Game.pointerPressed(0);
			}
			else
				GameHarness.Game.pointerReleased(0);
		});
		GameHarness.Frames(2);
	}

	static void Tap(int x, int y)
	{
		Point(x, y);
		Button(true);
		Button(false);
	}

	/// <summary>Runs a pointer test and puts the pointer back where it was.</summary>
	static void WithPointer(Action test)
	{
		System.Drawing.Point was = new System.Drawing.Point();
		bool touch = BoxALApplication.bEnableTouch;
		GameHarness.On(() => was = Cursor.Position);
		try
		{
			test();
		}
		finally
		{
			GameHarness.On(() =>
			{
				// Releasing first clears any button that a failed test left held; then the cursor
				// and the touch flag go back.
				GameHarness.Game.pointerReleased(0);
				Cursor.Position = was;
				BoxALApplication.bEnableTouch = touch;
			});
			GameHarness.Frames(2);
		}
	}

	static bool Showing(int button)
	{
		return (GoGoRescue.buttonState[button] & GoGoRescue.BUTTON_SHOWING) != 0;
	}

	static void TapButton(int button)
	{
		Tap(GoGoRescue.buttonX[button] + GoGoRescue.ICON_BUTTON_W / 2, GoGoRescue.buttonY[button] + GoGoRescue.ICON_BUTTON_H / 2);
	}

	static sbyte[] TitleOf(int txt)
	{
		sbyte[] t = null;
		// Renders the text in font 3, so the sbyte array can be compared with the end screen's
		// title.
		GameHarness.On(() => t = GoGoRescue.hfont[3].getFromString(BoxALApplication.dictionary(txt)));
		return t;
	}

	/// <summary>The medal stored for a level in the save file (big-endian ints after the settings).</summary>
	static int SavedMedal(int level)
	{
		byte[] b = System.IO.File.ReadAllBytes(GameHarness.SaveFile);
		// The settings take NUM_SDS four-byte ints, then each level has 8 bytes with its medal
		// first; for example, level 1's medal starts at 4 * NUM_SDS + 8.
		int at = 4 * GoGoRescue.NUM_SDS + 8 * level;
		return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3];
	}

	static void PlayWithNoMedal(int level)
	{
		GameHarness.PlayLevel(level);
		GameHarness.On(() =>
		{
			GoGoRescue.level_state[level & 0xFF] = 0;
			// The cleared medal is saved at once, so the file holds 0 unless this play writes a
			// new medal.
			GoGoRescue.SD_Save();
		});
	}

	[Fact]
	public void TheFiremanWalksFallsOffTheLedgeLandsAndClimbsTheLadder()
	{
		GameHarness.PlayLevel(1);
		int f = GamePlay.active;
		int x = O(f)[4];
		Assert.Equal(11, O(f)[5] / Tile);
		HoldUntil(() => O(f)[2] == 6, Keys.Right);
		Assert.True(O(f)[4] > x + 3 * Tile);
		GameHarness.WaitFor(() => O(f)[2] == 0, 5000);
		Assert.Equal(17, O(f)[5] / Tile);
		// Left and Up together reach the ladder. The climb is checked with x snapped to the
		// ladder's centre: column 3 plus half a tile.
		HoldUntil(() => O(f)[2] == 3, Keys.Left, Keys.Up);
		Assert.Equal(3 * Tile + Tile / 2, O(f)[4]);
		HoldUntil(() => O(f)[2] == 0, Keys.Up);
		Assert.Equal(11, O(f)[5] / Tile);
		Assert.Equal(3, O(f)[4] / Tile);
	}

	[Fact]
	public void TheFiremanPicksUpCarriesDropsAimsAndThrowsTheVictim()
	{
		GameHarness.PlayLevel(1);
		int f = ToFloor(), v = Victim();
		PickUp(f, v);
		// way is -1 when the victim is right of column 5 and 1 otherwise. The carry must cover
		// more than a tile that way, and the victim must follow by more than half a tile.
		int x = O(v)[4], way = x > 5 * Tile ? -1 : 1;
		HoldUntil(() => (O(f)[4] - x) * way > Tile, way < 0 ? Keys.Left : Keys.Right);
		Assert.True((O(v)[4] - x) * way > Tile / 2);
		GameHarness.Key(Keys.Down);
		// Down drops the victim: it has no holder (-1), and the fireman's index 17 goes back to 0.
		Assert.Equal(-1, O(v)[16]);
		Assert.Equal(0, O(f)[17]);
		PickUp(f, v);
		// Return while carrying gives state 5. Holding Up until index 6 reaches 0 sets the aim,
		// and the next Return throws, so the victim rises more than two tiles.
		GameHarness.Key(Keys.Return);
		Assert.Equal(5, O(f)[2]);
		HoldUntil(() => O(f)[6] == 0, Keys.Up);
		int y = O(v)[5];
		GameHarness.Key(Keys.Return);
		Assert.Equal(6, O(v)[2]);
		GameHarness.WaitFor(() => O(v)[5] < y - 2 * Tile, 5000);
	}

	[Fact]
	public void TabZeroAndATapSwitchTheActiveFireman()
	{
		WithPointer(() =>
		{
			GameHarness.PlayLevel(1);
			int first = GamePlay.active, second = GamePlay.actlist;
			// Looks for the other type-10 object; Tab must make it both the active fireman and the
			// arrow's target.
			while (O(second)[0] != 10 || second == first)
				second = O(second)[3];
			GameHarness.Key(Keys.Tab);
			Assert.Equal(second, GamePlay.active);
			Assert.Equal(second, GamePlay.arrow_obj);
			int x = O(first)[4];
			HoldUntil(() => O(second)[4] < 22 * Tile, Keys.Left);
			// The first fireman doesn't move while the second walks, so keys reach only the active
			// one.
			Assert.Equal(x, O(first)[4]);
			GameHarness.Key(Keys.D0);
			Assert.Equal(first, GamePlay.active);
			// World units become pixels by shifting right by 7 and subtracting the scroll; the tap
			// lands 32 pixels above the feet.
			Tap((O(second)[4] >> 7) - GamePlay.scrollx, (O(second)[5] >> 7) - GamePlay.scrolly - 32);
			Assert.Equal(second, GamePlay.active);
		});
	}

	[Fact]
	public void TheLookIconLetsThePlayerDragTheViewAroundAndGiveItBack()
	{
		WithPointer(() =>
		{
			GameHarness.PlayLevel(1);
			int f = GamePlay.active, x = O(f)[4];
			Assert.True(Showing(4));
			TapButton(4);
			Assert.True(GamePlay.bLookAround);
			int sx = GamePlay.scrollx;
			Point(400, 300);
			Button(true);
			// Drags from x 400 to 300 in steps of 20 pixels, one frame each, while the button is
			// held.
			for (int px = 380; px >= 300; px -= 20)
				Point(px, 300);
			Button(false);
			Assert.NotEqual(sx, GamePlay.scrollx);
			// Right is held for a single check; the fireman's x must stay put while looking
			// around.
			HoldUntil(() => true, Keys.Right);
			GameHarness.Frames(5);
			Assert.Equal(x, O(f)[4]);
			TapButton(4);
			Assert.False(GamePlay.bLookAround);
		});
	}

	[Fact]
	public void BackspaceShowsTheMomentBeforeTheJumpAndEnterRewindsToIt()
	{
		GameHarness.PlayLevel(1);
		int f = ToFloor();
		Assert.True(Showing(5));
		// Backspace opens the rewind view. Left shows the moment before the drop (row 11), Right
		// returns to now (row 17), and Return rewinds to the step shown.
		GameHarness.Key(Keys.Back);
		Assert.True(GamePlay.minimap);
		GameHarness.Key(Keys.Left);
		Assert.Equal(11, O(f)[5] / Tile);
		GameHarness.Key(Keys.Right);
		Assert.Equal(17, O(f)[5] / Tile);
		GameHarness.Key(Keys.Left);
		GameHarness.Key(Keys.Return);
		Assert.False(GamePlay.minimap);
		Assert.Equal(11, O(f)[5] / Tile);
		int x = O(f)[4];
		HoldUntil(() => O(f)[4] < x - Tile, Keys.Left);
	}

	[Fact]
	public void TheRewindViewOpenedWithNothingToRewindIsLeftWithEnter()
	{
		GameHarness.PlayLevel(1);
		GameHarness.Key(Keys.Back);
		Assert.True(GamePlay.minimap);
		// With nothing recorded, button 0 isn't showing, yet Return still closes the view and
		// walking works.
		Assert.False(Showing(0));
		GameHarness.Key(Keys.Return);
		Assert.False(GamePlay.minimap);
		int f = GamePlay.active, x = O(f)[4];
		HoldUntil(() => O(f)[4] > x, Keys.Right);
	}

	[Fact]
	public void ATutorialTipFreezesTheLevelUntilThePlayerDismissesIt()
	{
		// The first level of district 1 shows a tip: gamemode 2, a caption with height, and button
		// 0 showing.
		GameHarness.PlayLevel(Game.districts[0][1]);
		int v = Victim();
		GameHarness.WaitFor(() => GamePlay.gamemode == 2, 10000);
		Assert.True(Menus.cap_h > 0);
		Assert.True(Showing(0));
		int x = O(v)[4];
		GameHarness.Frames(10);
		Assert.Equal(x, O(v)[4]);
		// The test waits until the overlay has been up for 500 ms before pressing Return to
		// dismiss it.
		GameHarness.WaitFor(() => BoxALApplication.timeInMillis() - GamePlay.overlay_time >= 500, 5000);
		GameHarness.Key(Keys.Return);
		Assert.Equal(0, GamePlay.gamemode);
		Assert.Equal(0, Menus.cap_h);
		Assert.False(Showing(0));
		GameHarness.WaitFor(() => O(v)[4] != x, 5000);
	}

	[Fact]
	public void SavingTheVictimShowsTheGoldMedalAndEnterReturnsToTheIsland()
	{
		PlayWithNoMedal(1);
		int f = ToFloor(), v = Victim();
		PickUp(f, v);
		HoldUntil(() => O(f)[4] > 9 * Tile + Tile / 2, Keys.Right);
		GameHarness.Key(Keys.Return);
		GameHarness.Key(Keys.Return);
		GameHarness.WaitFor(() => GamePlay.completeState == 6, 20000);
		Assert.Equal(TitleOf(GoGoRescue.TXT_MISSION_COMPLETE), GamePlay.completeStr1);
		// Medal value 4 must appear both in memory and in the save file.
		Assert.Equal(4, GoGoRescue.level_state[1]);
		Assert.Equal(4, SavedMedal(1));
		GameHarness.Key(Keys.Return);
		Assert.Equal(GoGoRescue.GAMESTATE_ISLAND, GoGoRescue.game_state);
	}

	[Fact]
	public void LosingTheFiremanInTheGapFailsTheLevelWithoutAMedal()
	{
		PlayWithNoMedal(1);
		int f = ToFloor();
		// A second walk right from the floor ends in the gap; the level fails and the file keeps
		// 0.
		HoldUntil(() => O(f)[2] == 6, Keys.Right);
		GameHarness.WaitFor(() => GamePlay.completeState >= 2, 20000);
		Assert.Equal(TitleOf(GoGoRescue.TXT_LEVEL_FAILED), GamePlay.completeStr1);
		Assert.Equal(0, SavedMedal(1));
	}

	[Fact]
	public void ATimedLevelEndsWhenItsClockRunsOut()
	{
		PlayWithNoMedal(Game.districts[0][19]);
		GameHarness.On(() =>
		{
			// The clock is set to one, with its matching string, so it runs out at once; quittimer
			// then starts and level_time reads 0.
			GamePlay.level_time = 1;
			GamePlay.level_time_str = GamePlay.setTimeStr(1);
		});
		GameHarness.WaitFor(() => GamePlay.quittimer > 0, 5000);
		Assert.Equal(0, GamePlay.level_time);
		GameHarness.WaitFor(() => GamePlay.completeState >= 2, 20000);
		Assert.Equal(TitleOf(GoGoRescue.TXT_LEVEL_FAILED), GamePlay.completeStr1);
		Assert.Equal(0, SavedMedal(Game.districts[0][19] & 0xFF));
	}

	[Fact]
	public void WithTheMouseThePlayerWalksTapsTheBubblesAndPausesWithTheIcon()
	{
		WithPointer(() =>
		{
			GameHarness.PlayLevel(1);
			int f = GamePlay.active, v = Victim();
			// Holding the button 200 pixels right of the fireman walks him that way until he falls
			// off the ledge.
			Point((O(f)[4] >> 7) - GamePlay.scrollx + 200, (O(f)[5] >> 7) - GamePlay.scrolly - 32);
			Button(true);
			GameHarness.WaitFor(() => O(f)[2] == 6, 10000);
			Button(false);
			GameHarness.WaitFor(() => O(f)[2] == 0, 5000);
			// Each bubble is tapped only once both bits of 0x8400 are set in its state; bubble 0
			// picks up, 2 aims and 3 throws.
			GameHarness.WaitFor(() => (GamePlay.bubbleState[0] & 0x8400) == 0x8400 && Math.Abs(O(f)[4] - O(v)[4]) < 1024, 20000);
			Tap(GamePlay.bubbleX[0], GamePlay.bubbleY[0]);
			Assert.Equal(4, O(f)[2]);
			GameHarness.WaitFor(() => (GamePlay.bubbleState[2] & 0x8400) == 0x8400, 5000);
			Tap(GamePlay.bubbleX[2], GamePlay.bubbleY[2]);
			Assert.Equal(5, O(f)[2]);
			GameHarness.WaitFor(() => (GamePlay.bubbleState[3] & 0x8400) == 0x8400, 5000);
			Tap(GamePlay.bubbleX[3], GamePlay.bubbleY[3]);
			Assert.Equal(6, O(v)[2]);
			// Tapping button 3 pauses the game.
			TapButton(3);
			Assert.Equal(GoGoRescue.GAMESTATE_GAMEPAUSED, GoGoRescue.game_state);
		});
	}
}
