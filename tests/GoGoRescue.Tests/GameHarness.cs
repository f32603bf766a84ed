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

	internal static void Start()
	{
		if (ui == null)
		{
			ui = new Thread(() => typeof(BoxALProgram).Assembly.EntryPoint.Invoke(null, null));
			ui.IsBackground = true;
			ui.SetApartmentState(ApartmentState.STA);
			ui.Start();
		}
		WaitFor(() => Framework.renderWindow != null && BoxALProgram.repaint_co > 0, 20000);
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
