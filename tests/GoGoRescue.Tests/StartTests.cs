using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Samples.DirectX.UtilityToolkit;
using Xunit;

/// <summary>
/// Starting and quitting (the built game as a child process, driven with xdotool), full screen and
/// windowed, and switching away and back (in the shared game).
/// </summary>
public class StartTests
{
	[Fact]
	public void StartFromMainShowsTheLanguageChoiceOnAFirstBootInFullScreen()
	{
		GameHarness.Start();
		Assert.Equal(GoGoRescue.MENU_LANG, GameHarness.FirstPage);
		Assert.False(Windowed());
	}

	[Theory]
	[InlineData(null)]
	[InlineData("4.09.00.0903")]
	public void WithoutDirectX9cTheGameOnlyShowsItsMessageAndEndsWhenItIsDismissed(string version)
	{
		string registry = Path.Combine(Path.GetTempPath(), "registry-" + Guid.NewGuid());
		string key = Path.Combine(registry, "LocalMachine", "software", "microsoft", "directx");
		Directory.CreateDirectory(key);
		if (version != null)
			File.WriteAllText(Path.Combine(key, "values.xml"), "<values>\n<value name=\"Version\" type=\"string\">" + version + "</value>\n</values>\n");
		try
		{
			int buttons = Windows("^OK$", false).Count;
			using (Child game = new Child(registry))
			{
				Assert.Single(game.Windows);
				Assert.Equal(buttons + 1, Windows("^OK$", false).Count);
				game.Press("key Return");
				Assert.Equal(0, game.ExitCode());
			}
		}
		finally
		{
			Directory.Delete(registry, true);
		}
	}

	[Theory]
	[InlineData("alt+F4")]
	[InlineData("ctrl+F4")]
	public void AltOrCtrlF4QuitsTheGame(string keys)
	{
		using (Child game = new Child(null))
		{
			game.Press("key " + keys);
			Assert.Equal(0, game.ExitCode());
		}
	}

	[Fact]
	public void ExitInTheMainMenuAndConfirmingQuitsTheGame()
	{
		using (Child game = new Child(null))
		{
			// Up from the first row reaches Exit, the last; on a first boot it picks a language and
			// answers yes to sound first. Held together, so a frame sees either both keys or none.
			for (int i = 0; i < 40 && !game.Ended; i++)
				game.Press("keydown Up+Return sleep 0.2 keyup Return+Up sleep 0.3");
			Assert.Equal(0, game.ExitCode());
		}
	}

	[Fact]
	public void ClosingTheWindowQuitsTheGame()
	{
		using (Child game = new Child(null))
		{
			// What a window manager sends when the window's close button is clicked: a
			// ClientMessage (33) of type WM_PROTOCOLS, format 32, holding WM_DELETE_WINDOW.
			IntPtr display = XOpenDisplay(IntPtr.Zero);
			IntPtr[] ev = new IntPtr[24];
			ev[0] = (IntPtr)33;
			ev[3] = display;
			ev[4] = (IntPtr)long.Parse(game.Windows[0]);
			ev[5] = XInternAtom(display, "WM_PROTOCOLS", false);
			ev[6] = (IntPtr)32;
			ev[7] = XInternAtom(display, "WM_DELETE_WINDOW", false);
			XSendEvent(display, ev[4], false, IntPtr.Zero, ev);
			XCloseDisplay(display);
			Assert.Equal(0, game.ExitCode());
		}
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void F4WithoutAltHeldDoesNotQuit(bool altPressedAndReleasedFirst)
	{
		GameHarness.ToMainMenu();
		if (altPressedAndReleasedFirst)
			GameHarness.Key(Keys.Menu);
		GameHarness.Key(Keys.F4);
		GameHarness.Frames(2);
		Assert.True(BoxALCanvas.keepLooping);
		Assert.False(BoxALCanvas.exitWhenReady);
	}

	[Fact]
	public void TheFullScreenOptionSwitchesToAWindowAndBack()
	{
		GameHarness.ToMainMenu();
		Mode(false);
		Pick(GoGoRescue.TXT_OPTIONS);
		Assert.Equal(GoGoRescue.MENU_OPTIONS, Game.menu_page);
		Pick(GoGoRescue.TXT_FULL_SCREEN);
		GameHarness.WaitFor(() => Windowed() && Framework.fullScreenCounter < 1, 10000);
		Assert.True(Menus.bWantedMode);
		GameHarness.Key(Keys.Return);
		GameHarness.WaitFor(() => !Windowed() && Framework.fullScreenCounter < 1, 10000);
		Assert.False(Menus.bWantedMode);
		Assert.Equal(GoGoRescue.MENU_OPTIONS, Game.menu_page);
	}

	[Fact]
	public void SwitchingAwaySuspendsTheLevelWithNoKeyHeldAndAClickGoesOn()
	{
		GameHarness.PlayLevel(1);
		int f = GamePlay.active;
		// Right is held down here and let go in the other window, where the game never hears it.
		GameHarness.On(() => BoxALProgram.keyboardhandler(new KeyEventArgs(Keys.Right), true));
		IntPtr away = Away();
		int cycle = GamePlay.cycle, time = GamePlay.level_time;
		GameHarness.Frames(10);
		Assert.Equal(1, GoGoRescue.suspended);
		Assert.Equal(cycle, GamePlay.cycle);
		Back(away);
		GameHarness.Frames(5);
		Assert.Equal(1, GoGoRescue.suspended);
		Assert.Equal(cycle, GamePlay.cycle);
		Click();
		Assert.Equal(0, GoGoRescue.suspended);
		Assert.InRange(GoGoRescue.time_taken, 0, 1000);
		Assert.InRange(GamePlay.level_time - time, 0, 1);
		int x = GamePlay.obj[f][4];
		GameHarness.Frames(5);
		Assert.True(GamePlay.cycle > cycle);
		Assert.Equal(x, GamePlay.obj[f][4]);
		Mode(false);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void LosingFocusInFullScreenDropsToAWindowAndComingBackKeepsIt(bool windowed)
	{
		GameHarness.ToMainMenu();
		Mode(windowed);
		IntPtr away = Away();
		GameHarness.WaitFor(() => Windowed() && Framework.fullScreenCounter < 1, 10000);
		Back(away);
		Click();
		GameHarness.Frames(12);
		Assert.True(Windowed());
		Assert.True(Menus.bWantedMode);
		Mode(false);
	}

	static bool Windowed()
	{
		return BoxALProgram.sampleFramework.PresentParameters.Windowed;
	}

	/// <summary>Asks for the mode as the game does, and waits until the switch has run its course.</summary>
	static void Mode(bool windowed)
	{
		GameHarness.On(() => BoxALApplication.setDesiredWindowState(windowed));
		GameHarness.WaitFor(() => Windowed() == windowed && Framework.fullScreenCounter < 1, 10000);
		GameHarness.Frames(1);
	}

	static bool Focused()
	{
		bool focused = false;
		GameHarness.On(() => focused = Framework.renderWindow.Focused);
		return focused;
	}

	static string GameWindow()
	{
		string id = null;
		GameHarness.On(() => id = Framework.renderWindow.Handle.ToString());
		return id;
	}

	/// <summary>
	/// The game's window has the focus, then the window of another program (a connection of its
	/// own) takes it.
	/// </summary>
	static IntPtr Away()
	{
		Xdotool("windowfocus " + GameWindow());
		GameHarness.WaitFor(Focused, 10000);
		IntPtr display = XOpenDisplay(IntPtr.Zero);
		IntPtr other = XCreateSimpleWindow(display, XDefaultRootWindow(display), 0, 0, 100, 100, 0, UIntPtr.Zero, UIntPtr.Zero);
		XMapWindow(display, other);
		XSync(display, false);
		Xdotool("windowfocus " + other);
		GameHarness.WaitFor(() => !Focused(), 10000);
		return display;
	}

	/// <summary>
	/// The focus comes back to the game's window; then the other program ends and the focus is
	/// left on the desktop, as at the start, where the game keeps it and windows that open later
	/// do not take it.
	/// </summary>
	static void Back(IntPtr display)
	{
		Xdotool("windowfocus " + GameWindow());
		GameHarness.WaitFor(Focused, 10000);
		Xdotool("windowfocus " + XDefaultRootWindow(display));
		XCloseDisplay(display);
	}

	/// <summary>A click on the window, which resumes the suspended game.</summary>
	static void Click()
	{
		GameHarness.On(() => GameHarness.Game.pointerPressed(0));
		GameHarness.Frames(2);
		GameHarness.On(() => GameHarness.Game.pointerReleased(0));
		GameHarness.Frames(1);
	}

	/// <summary>Moves up the menu page on show to the row with this id, and selects it.</summary>
	static void Pick(int id)
	{
		const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;
		FieldInfo cursor = typeof(Menus).GetField("cursor", Hidden);
		int[] items = (int[])typeof(Menus).GetField("items", Hidden).GetValue(GoGoRescue.menus);
		for (int i = 0; i < items.Length && items[(int)cursor.GetValue(GoGoRescue.menus)] != id; i++)
			GameHarness.Key(Keys.Up);
		Assert.Equal(id, items[(int)cursor.GetValue(GoGoRescue.menus)]);
		GameHarness.Key(Keys.Return);
	}

	static string Xdotool(string args)
	{
		ProcessStartInfo info = new ProcessStartInfo("xdotool", args);
		info.UseShellExecute = false;
		info.RedirectStandardOutput = true;
		info.RedirectStandardError = true;
		using (Process p = Process.Start(info))
		{
			string output = p.StandardOutput.ReadToEnd();
			p.StandardError.ReadToEnd();
			p.WaitForExit();
			return output;
		}
	}

	/// <summary>Top-level windows on the screen (or any shown window whose name matches).</summary>
	static List<string> Windows(string name, bool topLevel)
	{
		string output = Xdotool("search --onlyvisible " + (topLevel ? "--maxdepth 1 " : "") + "--name \"" + name + "\"");
		return output.Split(new[]{'\n'}, StringSplitOptions.RemoveEmptyEntries).ToList();
	}

	/// <summary>
	/// The built game run as a player runs it, with the given registry folder (or the test run's
	/// own); ready once it shows a window of its own. Killed if it is still running at the end.
	/// </summary>
	sealed class Child : IDisposable
	{
		readonly Process process;
		internal readonly List<string> Windows;

		internal Child(string registry)
		{
			string exe = typeof(GoGoRescue).Assembly.Location;
			List<string> before = StartTests.Windows("", true);
			ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\"");
			info.WorkingDirectory = Path.GetDirectoryName(exe);
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			if (registry != null)
				info.EnvironmentVariables["MONO_REGISTRY_PATH"] = registry;
			process = Process.Start(info);
			process.OutputDataReceived += (s, e) => { };
			process.BeginOutputReadLine();
			List<string> now = null;
			GameHarness.WaitFor(() =>
			{
				Assert.False(process.HasExited, "the game ended before it showed a window");
				now = StartTests.Windows("", true).Except(before).ToList();
				return now.Count > 0;
			}, 30000);
			Windows = now;
		}

		internal bool Ended
		{
			get { return process.HasExited; }
		}

		/// <summary>Keys go to the focused window, so the game's window takes the focus first.</summary>
		internal void Press(string keys)
		{
			Xdotool("windowfocus " + Windows[0] + " " + keys);
		}

		internal int ExitCode()
		{
			Assert.True(process.WaitForExit(30000), "the game is still running");
			process.WaitForExit();
			return process.ExitCode;
		}

		public void Dispose()
		{
			if (!process.HasExited)
				process.Kill();
			process.Dispose();
		}
	}

	[DllImport("libX11.so.6")]
	static extern IntPtr XOpenDisplay(IntPtr name);
	[DllImport("libX11.so.6")]
	static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
	[DllImport("libX11.so.6")]
	static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr mask, IntPtr[] ev);
	[DllImport("libX11.so.6")]
	static extern int XCloseDisplay(IntPtr display);
	[DllImport("libX11.so.6")]
	static extern IntPtr XDefaultRootWindow(IntPtr display);
	[DllImport("libX11.so.6")]
	static extern IntPtr XCreateSimpleWindow(IntPtr display, IntPtr parent, int x, int y, uint width, uint height, uint borderWidth, UIntPtr border, UIntPtr background);
	[DllImport("libX11.so.6")]
	static extern int XMapWindow(IntPtr display, IntPtr window);
	[DllImport("libX11.so.6")]
	static extern int XSync(IntPtr display, bool discard);
}
