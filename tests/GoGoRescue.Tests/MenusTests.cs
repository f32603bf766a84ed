/*
 * Drives the game's menus from outside, using key presses, pointer calls inside GameHarness.On,
 * and real mouse events sent with xdotool, then checks the page on show, the highlighted row and
 * the bytes of the save file. The menu's private state (cursor, items, rows, title, lines, scroll,
 * top, y0, rowH, areaTop, areaBot) is read by reflection through Field, so the checks see what the
 * menu itself holds. The tests share one running game, so each test first puts it on a known page
 * with ToMain, ToOptions, FirstBoot or GameHarness.PlayLevel. MoveTo and Choose then walk the
 * cursor to a row id, and Saved reads the save file as big-endian ints, four bytes per slot.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class MenusTests
{
	static int Page { get { return Game.menu_page; } }

	/// <summary>
	/// GetField returns null for a name Menus does not declare, so a misspelt name fails here with
	/// a NullReferenceException rather than reading a wrong field.
	/// </summary>
	static object Field(string name)
	{
		return typeof(Menus).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(GoGoRescue.menus);
	}

	/// <summary>
	/// Cursor is an index into Items, not a row id, and MoveTo allows for it to be past the last
	/// row.
	/// </summary>
	static int Cursor { get { return (int)Field("cursor"); } }
	static int[] Items { get { return (int[])Field("items"); } }

	/// <summary>
	/// Rows, the title and text lines hold font-encoded sbyte arrays, so texts are compared after
	/// encoding with the font that drew them.
	/// </summary>
	static sbyte[] Enc(string s, int font)
	{
		return GoGoRescue.hfont[font].getFromString(s);
	}

	/// <summary>True when a row, the title or a text line of the page on show reads s.</summary>
	static bool Shows(string s)
	{
		// Rows and the title are compared in the menu font; text lines may be in either font, so
		// both encodings are kept.
		sbyte[] m = Enc(s, GoGoRescue.MENUFONT), t = Enc(s, GoGoRescue.SMLFONT);
		// A page without rows or lines leaves these fields null; an empty array or list then means
		// no match rather than a crash.
		var rows = (sbyte[][])Field("rows") ?? new sbyte[0][];
		var lines = (ArrayList)Field("lines") ?? new ArrayList();
		return rows.Any(r => r.SequenceEqual(m)) || m.SequenceEqual((sbyte[])Field("title") ?? new sbyte[0]) || lines.Cast<sbyte[]>().Any(l => l.SequenceEqual(m) || l.SequenceEqual(t));
	}

	static string Txt(int id)
	{
		// The text is looked up in the current language, so expected strings change with the
		// language chosen.
		return BoxALApplication.dictionary(id);
	}

	/// <summary>Moves the highlight to the row with this id, up or down as is shorter.</summary>
	static void MoveTo(int id)
	{
		int n = Items.Length, i = Array.IndexOf(Items, id);
		Assert.True(i >= 0, "no row " + id);
		// The forward distance from the cursor to the target, wrapped modulo n, picks the
		// direction. Example: n=5, cursor 4, target 1 gives (1-4+5)%5 = 2, which is at most 5/2 =
		// 2, so the cursor moves down and wraps.
		bool down = (i - Cursor % n + n) % n <= n / 2;
		// This keeps pressing while the cursor is past the last row or on another id. The k bound
		// fails the test after n+1 presses instead of looping on a row the keys never reach.
		for (int k = 0; Cursor >= n || Items[Cursor] != id; k++)
		{
			Assert.True(k <= n, "cannot reach row " + id);
			GameHarness.Key(down ? Keys.Down : Keys.Up);
		}
	}

	static void Choose(int id)
	{
		MoveTo(id);
		GameHarness.Key(Keys.Enter);
	}

	/// <summary>A left click at (x, y) within a frame, as BoxALCanvas.handleMouse reports one.</summary>
	static void Tap(int x, int y)
	{
		// Both pointer calls take the same coordinates, so the menu sees a press and release at
		// one spot. The three frames let it act on the click.
		GameHarness.On(() =>
		{
			BoxALApplication.pointerX = x;
			BoxALApplication.pointerY = y;
			GameHarness.Game.pointerPressed(0);
			GameHarness.Game.pointerReleased(0);
		});
		GameHarness.Frames(3);
	}

	static void TapSoftKey(int n)
	{
		int y = GoGoRescue.soft_ypos + 4;
		// Soft key 1 is centred soft1_w/2 right of an 8-pixel margin, and soft key 2 is mirrored
		// from the right edge. Example: canvas_width 240 and soft2_w 40 give x = 240-8-20 = 212.
		Tap(n == 1 ? 8 + GoGoRescue.soft1_w / 2 : GoGoRescue.canvas_width - 8 - GoGoRescue.soft2_w / 2, y);
	}

	static int RowY(int id)
	{
		// r counts rows below the first visible row (top), so a row that has scrolled out of view
		// gives a y outside the list.
		int r = Array.IndexOf(Items, id) - (int)Field("top");
		// The result is the middle of the row. Example: y0 50, rowH 20, r 2 gives 50+40+10 = 100.
		return (int)Field("y0") + r * (int)Field("rowH") + ((int)Field("rowH") >> 1);
	}

	static void Xdotool(string args)
	{
		// Waiting for xdotool to exit means the event has been sent before any frames are run.
		System.Diagnostics.Process.Start("xdotool", args).WaitForExit();
	}

	/// <summary>Clicks a real mouse button, which handleMouse reads, and puts the pointer back.</summary>
	static void Click(int button, int x, int y)
	{
		var home = Control.MousePosition;
		// The pointer position and the touch flag are restored afterwards, so a real click leaves
		// both as they were for later tests.
		bool touch = BoxALApplication.bEnableTouch;
		// Buttons use X numbering (1 left, 3 right). The button stays down for three frames so the
		// game sees it held before the release.
		Xdotool("mousemove " + x + " " + y + " mousedown " + button);
		GameHarness.Frames(3);
		Xdotool("mouseup " + button);
		GameHarness.Frames(3);
		Xdotool("mousemove " + home.X + " " + home.Y);
		BoxALApplication.bEnableTouch = touch;
	}

	/// <summary>An int of the saved file: a savedata slot, or a level's state.</summary>
	static int Saved(int slot)
	{
		byte[] b = System.IO.File.ReadAllBytes(GameHarness.SaveFile);
		// Example: bytes 00 00 00 50 at 4*slot read as 80.
		return b[4 * slot] << 24 | b[4 * slot + 1] << 16 | b[4 * slot + 2] << 8 | b[4 * slot + 3];
	}

	static int SavedLevelState(int level)
	{
		// Level data follows the NUM_SDS savedata slots as two ints per level, with the state
		// first.
		return Saved(GoGoRescue.NUM_SDS + 2 * level);
	}

	/// <summary>Arranges a first boot again: no save file, defaults, the menus entered from boot.</summary>
	static void FirstBoot()
	{
		// The game is brought to the menus first, and only then is the file deleted and savedata
		// reset to defaults. Re-entering the menus state on MENU_LANG repeats what a boot with no
		// save shows.
		ToMain();
		GameHarness.On(() =>
		{
			System.IO.File.Delete(GameHarness.SaveFile);
			GoGoRescue.SD_Init();
			Game.menu_page = GoGoRescue.MENU_LANG;
			GameHarness.Game.setGameState(GoGoRescue.GAMESTATE_MENUS);
		});
		GameHarness.Frames(2);
	}

	/// <summary>
	/// The main menu on its first row. GameHarness.ToMainMenu keeps the row of the page it left,
	/// which a shorter main menu cannot show.
	/// </summary>
	static void ToMain()
	{
		GameHarness.ToMainMenu();
		GameHarness.On(() =>
		{
			// Clearing remember[0] makes the main menu open on its first row.
			GoGoRescue.menus.remember[0] = 0;
			Game.menu_page = GoGoRescue.MENU_CON_EXIT;
			GameHarness.Game.setGameState(GoGoRescue.GAMESTATE_MENUS);
		});
		GameHarness.Frames(2);
	}

	static void ToOptions()
	{
		ToMain();
		Choose(GoGoRescue.TXT_OPTIONS);
		Assert.Equal(GoGoRescue.MENU_OPTIONS, Page);
	}

	[Fact]
	public void KeysAndClicksMoveThroughTheMenusAndUnknownKeysAreIgnored()
	{
		ToMain();
		// Starting from Play, one Down reaching Options shows that Options is the next row.
		MoveTo(GoGoRescue.TXT_PLAY);
		GameHarness.Key(Keys.Down);
		Assert.Equal(GoGoRescue.TXT_OPTIONS, Items[Cursor]);
		// Two Ups from Options pass Play and wrap to Exit Game, the last row.
		GameHarness.Key(Keys.Up);
		GameHarness.Key(Keys.Up);
		Assert.Equal(GoGoRescue.TXT_EXIT_GAME, Items[Cursor]);
		// Keys with no meaning in the menus must leave the page and the highlighted row unchanged.
		GameHarness.Key(Keys.F5);
		GameHarness.Key(Keys.Q);
		GameHarness.Key(Keys.NumPad5);
		Assert.Equal(GoGoRescue.MENU_MAIN, Page);
		Assert.Equal(GoGoRescue.TXT_EXIT_GAME, Items[Cursor]);

		// A tap on a row selects that row at once, without moving the highlight first.
		Tap(GoGoRescue.canvas_midx, RowY(GoGoRescue.TXT_OPTIONS));
		Assert.Equal(GoGoRescue.MENU_OPTIONS, Page);
		Assert.Equal(GoGoRescue.TXT_BACK, GoGoRescue.soft2);
		TapSoftKey(2);
		Assert.Equal(GoGoRescue.MENU_MAIN, Page);
		MoveTo(GoGoRescue.TXT_HELP);
		// Soft key 1 selects the highlighted row.
		TapSoftKey(1);
		Assert.Equal(GoGoRescue.MENU_HELP, Page);
		GameHarness.Key(Keys.Back);
		Assert.Equal(GoGoRescue.MENU_MAIN, Page);
		// A right-button click on a row also selects it.
		Click(3, GoGoRescue.canvas_midx, RowY(GoGoRescue.TXT_OPTIONS));
		Assert.Equal(GoGoRescue.MENU_OPTIONS, Page);
	}

	[Fact]
	public void TheLanguageIsAskedAtFirstBootAndChangedFromOptionsAndSaved()
	{
		GameHarness.Start();
		Assert.Equal(GoGoRescue.MENU_LANG, GameHarness.FirstPage);
		FirstBoot();
		Assert.Equal(GoGoRescue.MENU_LANG, Page);
		Assert.True(Shows("ENGLISH") && Shows("DEUTSCH"));
		// On a first boot Escape cannot leave the language choice.
		GameHarness.Key(Keys.Escape);
		Assert.Equal(GoGoRescue.MENU_LANG, Page);
		// Language rows use the language index as their id. The "Oui" check below shows that index
		// 1 switches the texts.
		Choose(1);
		Assert.Equal(GoGoRescue.MENU_ENABLE_SOUND, Page);
		Assert.Equal("Oui", Txt(GoGoRescue.TXT_YES));
		// The choice is in the save file before the sound question is answered.
		Assert.Equal(1, Saved(GoGoRescue.SD_LANGUAGE));
		GameHarness.Key(Keys.Enter);
		Assert.Equal(GoGoRescue.MENU_MAIN, Page);
		Assert.Equal("Quitter", Txt(GoGoRescue.soft2));

		Choose(GoGoRescue.TXT_OPTIONS);
		Choose(GoGoRescue.TXT_CHANGE_LANGUAGE);
		Assert.Equal(GoGoRescue.MENU_LANG, Page);
		// Entered from Options, a language choice goes back to Options rather than to the sound
		// question.
		Choose(0);
		Assert.Equal(GoGoRescue.MENU_OPTIONS, Page);
		Assert.Equal("Back", Txt(GoGoRescue.soft2));
		Assert.Equal(0, Saved(GoGoRescue.SD_LANGUAGE));
	}

	[Fact]
	public void SoundIsAskedAtFirstBootAndSwitchedFromOptions()
	{
		FirstBoot();
		Choose(0);
		Assert.Equal(GoGoRescue.MENU_ENABLE_SOUND, Page);
		Assert.Equal(GoGoRescue.TXT_NO, GoGoRescue.soft2);
		// Soft key 2 answers no, which saves sound as off and sets both volumes to 0.
		TapSoftKey(2);
		Assert.Equal(GoGoRescue.MENU_MAIN, Page);
		Assert.Equal(0, Saved(GoGoRescue.SD_SOUND));
		Assert.Equal(0, GoGoRescue.volMusic);
		Assert.Equal(0, GoGoRescue.volSound);

		Choose(GoGoRescue.TXT_OPTIONS);
		// An option row reads its label, ": ", then its current state.
		Assert.True(Shows(Txt(GoGoRescue.TXT_SOUNDS) + ": " + Txt(GoGoRescue.TXT_SOUND_OFF)));
		Choose(GoGoRescue.TXT_SOUNDS);
		Assert.Equal(GoGoRescue.MENU_SOUND, Page);
		TapSoftKey(1);
		Assert.Equal(GoGoRescue.MENU_OPTIONS, Page);
		Assert.True(Shows(Txt(GoGoRescue.TXT_SOUNDS) + ": " + Txt(GoGoRescue.TXT_SOUND_ON)));
		Assert.Equal(1, Saved(GoGoRescue.SD_SOUND));
		Assert.True(GoGoRescue.volMusic > 0 && GoGoRescue.volSound > 0);
	}

	[Fact]
	public void TheVolumeSlidersMoveWithKeysAndTheMouseAndAreSaved()
	{
		ToOptions();
		GameHarness.On(() =>
		{
			// Sound is switched on and both saved volumes are zeroed directly, so the slider steps
			// start from a known point.
			GoGoRescue.savedata[GoGoRescue.SD_SOUND] = 1;
			GoGoRescue.savedata[GoGoRescue.SD_VOLUME_MUSIC] = GoGoRescue.savedata[GoGoRescue.SD_VOLUME_SOUND] = 0;
		});
		MoveTo(GoGoRescue.TXT_VOLUME_MUSIC);
		// As checked here, one Right from a saved 0 gives 100, and each Left then takes off 10.
		GameHarness.Key(Keys.Right);
		Assert.Equal(100, GoGoRescue.volMusic);
		GameHarness.Key(Keys.Left);
		GameHarness.Key(Keys.Left);
		Assert.Equal(80, GoGoRescue.volMusic);
		Assert.Equal(80, Saved(GoGoRescue.SD_VOLUME_MUSIC));

		int y = RowY(GoGoRescue.TXT_VOLUME_SOUND);
		// widgetX, called with the row's index, gives the left x of the slider bar, and bw is the
		// bar's width in pixels.
		int bx = (int)typeof(Menus).GetMethod("widgetX", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(GoGoRescue.menus, new object[] { Array.IndexOf(Items, GoGoRescue.TXT_VOLUME_SOUND) });
		int bw = GoGoRescue.image[GoGoRescue.GFX_VOLUME_BAR].getWidth();
		var home = Control.MousePosition;
		bool touch = BoxALApplication.bEnableTouch;
		try
		{
			// Pressing 3/10 of the way along the bar sets 30. Example: bw 100 means a press at
			// bx+30.
			Xdotool("mousemove " + (bx + bw * 3 / 10) + " " + y + " mousedown 1");
			GameHarness.Frames(3);
			Assert.Equal(30, GoGoRescue.volSound);
			// Dragging with the button held tracks the pointer, so the last pixel of the bar gives
			// 100.
			Xdotool("mousemove " + (bx + bw - 1) + " " + y);
			GameHarness.Frames(3);
			Assert.Equal(100, GoGoRescue.volSound);
			// The value saved is the one at release, 50 at the middle of the bar.
			Xdotool("mousemove " + (bx + bw / 2) + " " + y);
			GameHarness.Frames(3);
			Xdotool("mouseup 1");
			GameHarness.Frames(3);
		}
		finally
		{
			// The button is released and the pointer put back even if an assertion fails, so a
			// held button cannot leak into later tests.
			Xdotool("mouseup 1 mousemove " + home.X + " " + home.Y);
			GameHarness.Frames(2);
			BoxALApplication.bEnableTouch = touch;
		}
		Assert.Equal(50, GoGoRescue.volSound);
		Assert.Equal(50, Saved(GoGoRescue.SD_VOLUME_SOUND));
		Assert.Equal(GoGoRescue.MENU_OPTIONS, Page);
	}

	[Fact]
	public void VibrationIsSwitchedFromOptionsAndSaved()
	{
		ToOptions();
		Choose(GoGoRescue.TXT_VIBRATION);
		Assert.Equal(GoGoRescue.MENU_VIBRATION, Page);
		// Leaving the vibration page with Back changes nothing, so vibration stays off.
		GameHarness.Key(Keys.Back);
		Assert.Equal(GoGoRescue.MENU_OPTIONS, Page);
		Assert.Equal(0, Saved(GoGoRescue.SD_OPT_VIBRATION));
		Assert.True(Shows(Txt(GoGoRescue.TXT_VIBRATION) + ": " + Txt(GoGoRescue.TXT_VIBRATION_OFF)));
		Choose(GoGoRescue.TXT_VIBRATION);
		// Enter on the vibration page switches it on and saves 1.
		GameHarness.Key(Keys.Enter);
		Assert.Equal(1, Saved(GoGoRescue.SD_OPT_VIBRATION));
		Assert.True(Shows(Txt(GoGoRescue.TXT_VIBRATION) + ": " + Txt(GoGoRescue.TXT_VIBRATION_ON)));
	}

	static int[] ScrollStep()
	{
		// The scroll value is taken before and after its next change, with a timeout of 2000
		// passed to WaitFor.
		int s = (int)Field("scroll");
		GameHarness.WaitFor(() => (int)Field("scroll") != s, 2000);
		return new[] { s, (int)Field("scroll") };
	}

	[Fact]
	public void HelpPagesAboutAndCreditsShowTheirTextsAndAboutRollsUp()
	{
		ToMain();
		Choose(GoGoRescue.TXT_HELP);
		Assert.Equal(GoGoRescue.MENU_HELP, Page);
		// The Help page's rows are the first six help titles, compared as shorts.
		Assert.Equal(Game.helptitles.Take(6), Items.Select(i => (short)i));
		Choose(Game.helptitles[1]);
		Assert.Equal(GoGoRescue.MENU_HELP_1, Page);
		Assert.True(Shows(Txt(Game.helptitles[1])) && Shows(Txt(GoGoRescue.TXT_HELP_1)));
		GameHarness.Key(Keys.Back);
		Assert.Equal(GoGoRescue.MENU_HELP, Page);
		GameHarness.Key(Keys.Back);
		Assert.Equal(GoGoRescue.MENU_MAIN, Page);

		Choose(GoGoRescue.TXT_ABOUT);
		Assert.Equal(GoGoRescue.MENU_ABOUT, Page);
		Assert.True(Shows(Txt(GoGoRescue.TXT_ABOUT_TEXT)) && Shows(GoGoRescue.jad_name + " " + GoGoRescue.jad_version) && Shows(Txt(GoGoRescue.TXT_ABOUT_URL)));
		// h is the height of all the text lines in the small font, and ah is the height of the
		// visible text area.
		int h = ((ArrayList)Field("lines")).Count * GoGoRescue.hfont[GoGoRescue.SMLFONT].getHeight();
		int ah = (int)Field("areaBot") - (int)Field("areaTop");
		int[] step = ScrollStep();
		// The scroll rises as the text rolls up. When the text has gone it wraps to -ah and comes
		// in again from below.
		Assert.True(step[1] > step[0] || step[1] == -ah, "the text rolls up by itself and comes again from below");
		// A press with no release holds Up. The release after the measurement stops the key
		// leaking into later steps.
		GameHarness.On(() => BoxALProgram.keyboardhandler(new KeyEventArgs(Keys.Up), true));
		GameHarness.Frames(2);
		step = ScrollStep();
		GameHarness.On(() => BoxALProgram.keyboardhandler(new KeyEventArgs(Keys.Up), false));
		// While Up is held the scroll falls, and at the top it wraps to h.
		Assert.True(step[1] < step[0] || step[1] == h, "holding up rolls it back");
		GameHarness.Key(Keys.Back);
		Choose(GoGoRescue.TXT_CREDITS);
		Assert.Equal(GoGoRescue.MENU_CREDITS, Page);
		Assert.True(Shows(Txt(GoGoRescue.TXT_CREDITS_TEXT)));
		GameHarness.Key(Keys.Back);
		Assert.Equal(GoGoRescue.MENU_MAIN, Page);
	}

	[Fact]
	public void ResetProgressAsksFirstThenClearsTheMedals()
	{
		GameHarness.On(() =>
		{
			// Medals on levels 0 and 7 are saved first, so a reset has something to clear.
			GoGoRescue.level_state[0] = GoGoRescue.LEVELSTATE_GOLD;
			GoGoRescue.level_state[7] = GoGoRescue.LEVELSTATE_SILVER;
			GoGoRescue.SD_Save();
		});
		ToOptions();
		Choose(GoGoRescue.TXT_RESET);
		Assert.Equal(GoGoRescue.MENU_RESET, Page);
		Assert.True(Shows(Txt(GoGoRescue.TXT_CONFIRM_RESET)));
		// Soft key 2 declines the reset, and the saved medal must still be there.
		TapSoftKey(2);
		Assert.Equal(GoGoRescue.MENU_OPTIONS, Page);
		Assert.Equal(GoGoRescue.LEVELSTATE_GOLD, SavedLevelState(0));

		Choose(GoGoRescue.TXT_RESET);
		// Soft key 1 confirms. The medals are then cleared both in the file and in memory.
		TapSoftKey(1);
		Assert.Equal(GoGoRescue.MENU_GAME_RESET, Page);
		Assert.True(Shows(Txt(GoGoRescue.TXT_GAME_WAS_RESET)));
		Assert.Equal(GoGoRescue.LEVELSTATE_UNPLAYED, SavedLevelState(0));
		Assert.Equal(GoGoRescue.LEVELSTATE_UNPLAYED, SavedLevelState(7));
		Assert.Equal(GoGoRescue.LEVELSTATE_UNPLAYED, GoGoRescue.level_state[0]);
		GameHarness.Key(Keys.Enter);
		Assert.Equal(GoGoRescue.MENU_OPTIONS, Page);
	}

	[Fact]
	public void EscapeOrThePauseIconPausesTheLevelAndContinueResumesIt()
	{
		GameHarness.PlayLevel(1);
		GameHarness.Key(Keys.Escape);
		Assert.Equal(GoGoRescue.GAMESTATE_GAMEPAUSED, GoGoRescue.game_state);
		Assert.Equal(GoGoRescue.MENU_PAUSE, Page);
		Assert.Equal(GoGoRescue.DISPLAY_PAUSE, GoGoRescue.display_state);
		Assert.True(Shows(Txt(GoGoRescue.TXT_PAUSE)) && Shows(Txt(GoGoRescue.TXT_CONTINUE)));
		// The cycle counter must not move while the pause menu is on show.
		int c = GamePlay.cycle;
		GameHarness.Frames(3);
		Assert.Equal(c, GamePlay.cycle);
		GameHarness.Key(Keys.Escape);
		Assert.Equal(GoGoRescue.GAMESTATE_GAME, GoGoRescue.game_state);
		Assert.Equal(GoGoRescue.DISPLAY_GAME, GoGoRescue.display_state);

		// A tap 10 pixels inside the corner of pause button 3 pauses the game. The wait allows for
		// the pause taking effect after the tap's frames.
		Tap(GoGoRescue.buttonX[3] + 10, GoGoRescue.buttonY[3] + 10);
		GameHarness.WaitFor(() => GoGoRescue.game_state == GoGoRescue.GAMESTATE_GAMEPAUSED, 2000);
		// The pause menu opens with Continue highlighted.
		Assert.Equal(GoGoRescue.TXT_CONTINUE, Items[Cursor]);
		GameHarness.Key(Keys.Enter);
		Assert.Equal(GoGoRescue.GAMESTATE_GAME, GoGoRescue.game_state);
		Assert.Equal(GoGoRescue.DISPLAY_GAME, GoGoRescue.display_state);
	}

	[Fact]
	public void RestartFromThePauseMenuStartsTheLevelAgain()
	{
		GameHarness.PlayLevel(1);
		// Twenty frames let the cycle counter advance, so a restart must bring it below the
		// recorded value.
		GameHarness.Frames(20);
		GameHarness.Key(Keys.Escape);
		int c = GamePlay.cycle;
		Choose(GoGoRescue.TXT_RESTART);
		Assert.Equal(GoGoRescue.GAMESTATE_GAME, GoGoRescue.game_state);
		Assert.True(GamePlay.cycle < c, "cycle " + GamePlay.cycle + " after restart, was " + c);
		GameHarness.Key(Keys.Escape);
		Assert.Equal(GoGoRescue.TXT_CONTINUE, Items[Cursor]);
	}

	[Fact]
	public void QuitFromThePauseMenuAsksThenGoesToTheIslandOrTheMainMenu()
	{
		GameHarness.PlayLevel(1);
		GameHarness.Key(Keys.Escape);
		Choose(GoGoRescue.TXT_QUIT_ISLAND);
		Assert.Equal(GoGoRescue.MENU_CON_QUIT, Page);
		Assert.True(Shows(Txt(GoGoRescue.TXT_ARE_YOU_SURE)));
		// Back from the confirmation returns to the pause menu, still paused.
		GameHarness.Key(Keys.Back);
		Assert.Equal(GoGoRescue.MENU_PAUSE, Page);
		Assert.Equal(GoGoRescue.GAMESTATE_GAMEPAUSED, GoGoRescue.game_state);
		// The first Enter selects the highlighted pause row again and the second confirms. Going
		// to the island must release the level's map tiles.
		GameHarness.Key(Keys.Enter);
		GameHarness.Key(Keys.Enter);
		GameHarness.WaitFor(() => GoGoRescue.game_state == GoGoRescue.GAMESTATE_ISLAND, 5000);
		Assert.Null(GamePlay.maptiles);

		GameHarness.PlayLevel(1);
		GameHarness.Key(Keys.Escape);
		Choose(GoGoRescue.TXT_QUIT_MENU);
		// Soft key 1 confirms the quit to the main menu.
		TapSoftKey(1);
		Assert.Equal(GoGoRescue.GAMESTATE_MENUS, GoGoRescue.game_state);
		Assert.Equal(GoGoRescue.MENU_MAIN, Page);
		Assert.Equal(GoGoRescue.DISPLAY_MENU, GoGoRescue.display_state);
		Assert.Null(GamePlay.maptiles);
	}

	static void Type(string digits)
	{
		// Keys.D0 to Keys.D9 are consecutive in the enum, so adding the digit's value gives its
		// key.
		foreach (char d in digits)
			GameHarness.Key(Keys.D0 + (d - '0'));
	}

	[Fact]
	public void TheQAMenuWhenEnabledTogglesCheatsByCodeAndStartsALevel()
	{
		try
		{
			ToMain();
			// The QA row is hidden until qa_enabled is set and the main menu is re-entered.
			Assert.False(Shows("QA"));
			GameHarness.On(() => GoGoRescue.qa_enabled = true);
			ToMain();
			Assert.True(Shows("QA"));
			// The QA row has id -2.
			Choose(-2);
			Assert.Equal(GoGoRescue.MENU_QA_LEVEL, Page);
			// Digit codes typed on the QA level page switch the cheats on, two at a time.
			Type("123467");
			Assert.True(GoGoRescue.bUnlockAll && GoGoRescue.bCheatLocks);
			Type("112233");
			Assert.True(GoGoRescue.bRewindCheat && GoGoRescue.bViewEnding);
			// A row shows "QA " followed by the combined flags of the two cheats that were
			// switched on.
			Assert.True(Shows("QA " + (GoGoRescue.CHEAT_ALLLEVELS | GoGoRescue.CHEAT_DEBUG)));

			int id = Items[Cursor];
			GameHarness.Key(Keys.Enter);
			GameHarness.WaitFor(() => GoGoRescue.game_state == GoGoRescue.GAMESTATE_GAME, 60000);
			// A QA row id holds the district in its upper bits and the level's position within the
			// district in its low 8 bits. Example: id 0x0203 reads districts[2][7] for the level
			// number and expects Island.district 3.
			Assert.Equal(Game.districts[id >> 8][(id & 255) * 2 + 1] & 0xFF, GamePlay.level_num);
			Assert.Equal((id >> 8) + 1, Island.district);
		}
		finally
		{
			// All cheats and the QA switch are cleared even on failure, so later tests see a
			// normal game.
			GameHarness.On(() =>
			{
				GoGoRescue.qa_enabled = GoGoRescue.bUnlockAll = GoGoRescue.bCheatLocks = GoGoRescue.bRewindCheat = GoGoRescue.bViewEnding = false;
				GoGoRescue.cheat_flags = GoGoRescue.cheat_rec = 0;
			});
			ToMain();
		}
	}

	/// <summary>
	/// Each case gives a text, a string whose encoded width is the line limit, and the expected
	/// lines joined by '|'. The cases cover a break at a space, an exact fit, a forced newline, a
	/// word wider than the line standing alone on its line, and empty text giving one empty line.
	/// </summary>
	[Theory]
	[InlineData("aaa bbb ccc", "aaa bbb", "aaa bbb|ccc")]
	[InlineData("aaa bbb ccc", "aaa bbb ccc", "aaa bbb ccc")]
	[InlineData("aaa\nbbb ccc", "aaa bbb ccc", "aaa|bbb ccc")]
	[InlineData("a longestword b", "aaaa", "a|longestword|b")]
	[InlineData("", "aaaa", "")]
	public void TextSplitsIntoLinesThatFitAndKeepsEveryWord(string text, string fits, string expected)
	{
		GameHarness.Start();
		var lines = new ArrayList();
		// The limit is the width in font 0 of the encoded fits string.
		GameHarness.On(() => Menus.textSplitLines(text, GoGoRescue.hfont[0].getWidth(Enc(fits, 0)), lines, 0));
		Assert.Equal(expected.Split('|').Select(l => Enc(l, 0)), lines.Cast<sbyte[]>());
	}
}
