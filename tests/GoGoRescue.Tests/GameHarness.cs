using System;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Samples.DirectX.UtilityToolkit;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game once for the whole test run through its own entry point (BoxALProgram.Main on a
/// UI thread of its own) and drives it as a player does: keys go in through
/// BoxALProgram.keyboardhandler, frames are counted by Canvas.repaint.
/// </summary>
internal static class GameHarness
{
	static Thread ui;

	internal static GoGoRescue Game { get { return (GoGoRescue)BoxALApplication.made_BoxALApplication; } }

	/// <summary>The menu page the game showed first, on a first boot with no save file.</summary>
	internal static int FirstPage = -1;

	internal static string SaveFile { get { return BoxALApplication.getSavePath() + "/GoGoSave_0.sd"; } }

	/// <summary>
	/// Boots the game once, from no save file, and waits until its first menu page is up.
	/// </summary>
	internal static void Start()
	{
		if (ui != null)
			return;
		// Each test run saves into a folder of its own, which starts empty.
		string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "gogosave-" + System.Diagnostics.Process.GetCurrentProcess().Id);
		System.IO.Directory.CreateDirectory(dir);
		System.IO.File.Delete(dir + "/GoGoSave_0.sd");
		typeof(BoxALApplication).GetField("gotSavePath", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, dir);
		ui = new Thread(() => typeof(BoxALProgram).Assembly.EntryPoint.Invoke(null, null));
		ui.IsBackground = true;
		ui.SetApartmentState(ApartmentState.STA);
		ui.Start();
		WaitFor(() => GoGoRescue.game_state == GoGoRescue.GAMESTATE_MENUS, 60000);
		FirstPage = global::Game.menu_page;
	}

	/// <summary>
	/// Arranges a test: back on the main menu from wherever the last test left the game.
	/// </summary>
	internal static void ToMainMenu()
	{
		Start();
		On(() =>
		{
			if (GoGoRescue.game_state == GoGoRescue.GAMESTATE_GAME || GoGoRescue.game_state == GoGoRescue.GAMESTATE_GAMEPAUSED)
				GamePlay.release();
			// Another page than the main one, so the main menu opens on its own remembered row.
			global::Game.menu_page = GoGoRescue.MENU_CON_EXIT;
			Game.setGameState(GoGoRescue.GAMESTATE_MENUS);
		});
		Frames(2);
	}

	/// <summary>
	/// Arranges a test: the given level loaded and running, as the island starts it.
	/// </summary>
	internal static void PlayLevel(int level)
	{
		ToMainMenu();
		On(() =>
		{
			GamePlay.setLevel(level);
			Game.setGameState(GoGoRescue.GAMESTATE_LOADGAME);
		});
		WaitFor(() => GoGoRescue.game_state == GoGoRescue.GAMESTATE_GAME, 60000);
		Frames(2);
	}

	/// <summary>Runs a on the game's UI thread, between two frames.</summary>
	internal static void On(Action a)
	{
		Framework.renderWindow.Invoke(a);
	}

	internal static void Frames(int n)
	{
		long target = BoxALProgram.repaint_co + n;
		WaitFor(() => BoxALProgram.repaint_co >= target, 60000);
	}

	internal static void WaitFor(Func<bool> done, int ms)
	{
		DateTime end = DateTime.Now.AddMilliseconds(ms);
		while (!done())
		{
			Assert.True(DateTime.Now < end, "timed out waiting for the game");
			Thread.Sleep(10);
		}
	}

	/// <summary>Presses and releases a key on the window, a couple of frames each.</summary>
	internal static void Key(Keys k)
	{
		On(() => BoxALProgram.keyboardhandler(new KeyEventArgs(k), true));
		Frames(2);
		On(() => BoxALProgram.keyboardhandler(new KeyEventArgs(k), false));
		Frames(2);
	}
}
