using System;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The rules of play on the shipped level: a ledge (row 12, columns 0-5) with a ladder (column 3)
/// down to the floor (row 18), a gap (columns 10-14), the fireman on the ledge, a victim walking
/// on the floor and the exit (column 20) beyond the gap. A tile is 4096 world units; feet stand
/// on the last unit above a floor tile.
/// </summary>
public class GamePlayTests
{
	const int Ledge = 12 * 4096 - 1, Floor = 18 * 4096 - 1;

	static int[][] Obj { get { return GamePlay.obj; } }

	static int Col(double c)
	{
		return (int)(c * 4096);
	}

	/// <summary>The first live object of a type on the active list.</summary>
	static int Find(int type)
	{
		for (int i = GamePlay.actlist; i != -1; i = Obj[i][3])
		{
			if (Obj[i][0] == type)
				return i;
		}
		return -1;
	}

	/// <summary>Runs game ticks on the UI thread until done holds (true) or max ticks pass (false).</summary>
	static bool TickUntil(Func<bool> done, int max)
	{
		bool r = false;
		GameHarness.On(() =>
		{
			for (int n = 0; n < max && !(r = done()); n++)
				GamePlay.Tick();
		});
		return r;
	}

	/// <summary>Holds a key down through the game's frames until done holds.</summary>
	static void HoldUntil(Keys k, Func<bool> done)
	{
		GameHarness.On(() => BoxALProgram.keyboardhandler(new KeyEventArgs(k), true));
		try
		{
			GameHarness.WaitFor(done, 10000);
		}
		finally
		{
			GameHarness.On(() => BoxALProgram.keyboardhandler(new KeyEventArgs(k), false));
		}
	}

	/// <summary>The victim walking along the floor from column c, facing right.</summary>
	static int PlaceVictim(double c)
	{
		int v = Find(11);
		Obj[v][4] = Col(c);
		Obj[v][5] = Floor;
		Obj[v][9] &= ~0x20;
		return v;
	}

	/// <summary>Makes tiles of a breakable kind and rebuilds the level's platform groups.</summary>
	static void SetTiles(int props, int col, int row, int w, int h)
	{
		for (int x = col; x < col + w; x++)
		{
			for (int y = row; y < row + h; y++)
				GamePlay.tileprops[x][y] = (short)props;
		}
		GamePlay.CreatePlatformGroups();
	}

	[Fact]
	public void AVictimDroppedFromThreeTilesUpLandsStandingOnTheFloorUnhurt()
	{
		GameHarness.PlayLevel(1);
		int v = 0;
		GameHarness.On(() =>
		{
			v = PlaceVictim(7.5);
			Obj[v][5] = Floor - 3 * 4096;
			GamePlay.SetObjectState(v, 6, 2);
			Obj[v][18] = Obj[v][19] = 0;
		});
		Assert.True(TickUntil(() => Obj[v][2] != 6, 100));
		Assert.Equal(0, Obj[v][2]);
		Assert.Equal(Floor, Obj[v][5]);
	}

	[Fact]
	public void AWallStopsTheFiremanWalkingIntoIt()
	{
		GameHarness.PlayLevel(1);
		int f = GamePlay.active;
		HoldUntil(Keys.Left, () => Obj[f][4] <= Col(1.25));
		GameHarness.Frames(5);
		Assert.Equal(Col(1.25), Obj[f][4]);
		Assert.Equal(Ledge, Obj[f][5]);
	}

	[Fact]
	public void ABombBlastKillsBreaksAndSetsOffWhatIsInRangeOnly()
	{
		GameHarness.PlayLevel(1);
		int bomb = 0, near = 0, far = 0, v = 0;
		GameHarness.On(() =>
		{
			SetTiles(0x801, 8, 16, 1, 2);
			SetTiles(0x801, 17, 16, 1, 2);
			v = PlaceVictim(7.5);
			bomb = GamePlay.AddObject(16, Col(6.5), Floor);
			near = GamePlay.AddObject(16, Col(5.5), Floor);
			far = GamePlay.AddObject(16, Col(16.5), Floor);
			Obj[bomb][30] = 2;
			GamePlay.StartBombTicking(bomb);
		});
		Assert.True(TickUntil(() => (Obj[bomb][9] & 1) != 0, 10));
		Assert.Equal(30, Obj[v][2]);
		Assert.True(Obj[GamePlay.active][2] < 30);
		Assert.Equal(0, GamePlay.tileprops[8][17] & 1);
		Assert.Equal(1, GamePlay.tileprops[17][17] & 1);
		Assert.NotEqual(0, Obj[near][9] & 0x10000);
		Assert.Equal(0, Obj[far][9] & 0x10000);
		Assert.Contains(Effects.part, p => p[0] == 7 && p[5] > 0 && p[1] == Col(6.5) && p[2] == Floor);
		Assert.True(GamePlay.shake_count > 0);
	}

	[Fact]
	public void ASwitchOpensTheShutterThatHeldTheVictimBack()
	{
		GameHarness.PlayLevel(1);
		int v = 0, sh = 0, f = GamePlay.active;
		GameHarness.On(() =>
		{
			// Linked and closed as PreprocessObjects does at level start.
			int sw = GamePlay.AddObject(4, Col(1.5), Ledge);
			sh = GamePlay.AddObject(7, Col(8.5), Floor);
			Obj[sw][14] = sh;
			Obj[sh][14] = sw;
			GamePlay.SetDoorCollision(sh, 4097);
			v = PlaceVictim(6.5);
			Obj[f][4] = Col(4.5);
		});
		Assert.True(TickUntil(() => (Obj[v][9] & 0x20) != 0, 40));
		Assert.True(Obj[v][4] < Col(8) - 1024);
		HoldUntil(Keys.Left, () => Obj[sh][2] == 10);
		Assert.Equal(0, GamePlay.tileprops[8][17] & 1);
		Assert.True(TickUntil(() => Obj[v][4] > Col(9), 400));
	}

	[Fact]
	public void AKeyCarriedToALockedDoorUnlocksIt()
	{
		GameHarness.PlayLevel(1);
		int door = 0, key = 0, f = GamePlay.active;
		GameHarness.On(() =>
		{
			door = GamePlay.AddObject(25, Col(4.5), Ledge);
			GamePlay.SetDoorCollision(door, 4097);
			key = GamePlay.AddObject(19, Obj[f][4], Obj[f][5]);
			GamePlay.PickupObject(f, key);
		});
		Assert.Equal(1, GamePlay.tileprops[4][11] & 1);
		HoldUntil(Keys.Right, () => Obj[door][2] == 10);
		Assert.Equal(0, GamePlay.tileprops[4][11] & 1);
		Assert.Equal(0, GamePlay.tileprops[4][10] & 1);
		Assert.Equal(0, Obj[f][17]);
	}

	[Fact]
	public void AVictimEnteringARegionSetsOffTheScriptTaskWaitingForIt()
	{
		GameHarness.PlayLevel(1);
		int v = 0, score = 0;
		GameHarness.On(() =>
		{
			v = PlaceVictim(5.5);
			score = GamePlay.level_score;
			// Region 0 over columns 7-8 of the floor, in script units (16 a tile), and a task
			// that runs the level's scoring code once group 2 (the victim) sends MSG_REGION0.
			short[] r = GamePlay.region[0];
			r[0] = 7 * 16;
			r[1] = 16 * 16;
			r[2] = 9 * 16;
			r[3] = 18 * 16;
			short[] t = GamePlay.tasks[3];
			t[0] = 1;
			t[1] = 0;
			t[2] = GamePlay.tasks[2][2];
			t[3] = 2;
			t[4] = 0x100;
			t[5] = 0;
		});
		Assert.True(TickUntil(() => GamePlay.level_score != score, 60));
		Assert.Equal(score + 1000, GamePlay.level_score);
		Assert.InRange(Obj[v][4], Col(7), Col(9));
	}

	[Fact]
	public void ASecondFocusFarOffMovesTheViewHalfAScreenFromThePlayerTowardIt()
	{
		GameHarness.PlayLevel(1);
		int offset = 0;
		GameHarness.On(() =>
		{
			int f = GamePlay.active, min = GamePlay.scroll_minx, max = GamePlay.scroll_maxx;
			int view = (Obj[f][4] >> 7) + GamePlay.active_dir * (GamePlay.canvas_width >> 3);
			GamePlay.scroll_minx = -100000;
			GamePlay.scroll_maxx = 100000;
			for (int n = 0; n < 200; n++)
			{
				GamePlay.camfocus2_x = Obj[f][4] + (3 * GamePlay.canvas_width << 7);
				GamePlay.camfocus2_y = Obj[f][5];
				GamePlay.Scroll();
			}
			offset = GamePlay.scrollx + GamePlay.canvas_midx - view;
			GamePlay.scroll_minx = min;
			GamePlay.scroll_maxx = max;
		});
		Assert.InRange(offset, GamePlay.canvas_width / 2 - 2, GamePlay.canvas_width / 2 + 2);
	}

	/// <summary>A segment loop (-7, n) goes back over the n entries before it, frame by frame.</summary>
	[Fact]
	public void AnAnimationSegmentLoopReplaysItsFramesFromTheFirst()
	{
		GameHarness.PlayLevel(1);
		int[] frames = new int[4];
		GameHarness.On(() =>
		{
			int v = Find(11), row = Obj[v][22];
			short img = (short)Obj[v][24];
			short[] was = GamePlay.animseq[row];
			GamePlay.animseq[row] = new short[] { img, 0, 0, 0, 0, img, 1, 0, 0, 0, img, 2, 0, 0, 0, -7, 10 };
			Obj[v][22] = 0;
			GamePlay.Anim_Start(v, row);
			for (int n = 0; n < frames.Length; n++)
			{
				GamePlay.Anim_Update(v);
				frames[n] = Obj[v][25];
			}
			GamePlay.animseq[row] = was;
			Obj[v][22] = 0;
			GamePlay.Anim_Start(v, row);
		});
		Assert.Equal(new[] { 1, 2, 1, 2 }, frames);
	}
}
