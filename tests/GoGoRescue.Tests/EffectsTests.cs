using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>
/// Particles as the level makes them, run by the game's ticks: part[n] is type, x, y, dx, dy,
/// ticks left (0 = free) and age.
/// </summary>
public class EffectsTests
{
	static int[][] Obj { get { return GamePlay.obj; } }

	static List<int> Live(Func<int[], bool> kind)
	{
		return Enumerable.Range(0, Effects.part.Length).Where(i => Effects.part[i][5] > 0 && kind(Effects.part[i])).ToList();
	}

	[Fact]
	public void GlassABombFallsThroughShattersIntoDebrisThatFliesApartFallsAndEnds()
	{
		GameHarness.PlayLevel(1);
		int hit = 12 * 4096 + 2048;
		List<int> debris = null;
		var track = new Dictionary<int, List<int[]>>();
		GameHarness.On(() =>
		{
			// A pane of glass two tiles square over the gap, and a bomb falling onto it.
			for (int x = 12; x < 14; x++)
			{
				for (int y = 8; y < 10; y++)
					GamePlay.tileprops[x][y] = 0x41;
			}
			GamePlay.CreatePlatformGroups();
			int bomb = GamePlay.AddObject(16, hit, 6 * 4096);
			GamePlay.SetObjectState(bomb, 6, 2);
			for (int n = 0; n < 40 && GamePlay.tileprops[12][9] != 0; n++)
				GamePlay.Tick();
			debris = Live(p => p[0] == 1 || p[0] == 2);
			for (int n = 0; n < 40 && debris.Any(i => Effects.part[i][5] > 0); n++)
			{
				foreach (int i in debris.Where(i => Effects.part[i][5] > 0))
				{
					if (!track.ContainsKey(i))
						track[i] = new List<int[]>();
					track[i].Add(new int[] { Effects.part[i][1], Effects.part[i][2] });
				}
				GamePlay.Tick();
			}
		});
		// The top row of a group gives no debris: the lower row's two tiles give a big shard and
		// two small ones each.
		Assert.Equal(6, debris.Count);
		Assert.All(debris, i => Assert.Equal(0, Effects.part[i][5]));
		foreach (List<int[]> t in track.Values)
		{
			int[] first = t[0], before = t[t.Count - 2], last = t[t.Count - 1];
			Assert.True((last[0] - first[0]) * Math.Sign(first[0] - hit) >= 0, "flies away from the break");
			Assert.True(last[1] > before[1], "falls at the end");
		}
	}

	[Fact]
	public void ASmokeTrailPuffsEveryTickWithoutFillingThePool()
	{
		GameHarness.PlayLevel(1);
		int most = 0, exit = -1;
		List<int> now = null;
		GameHarness.On(() =>
		{
			for (int i = GamePlay.actlist; exit == -1; i = Obj[i][3])
			{
				if (Obj[i][0] == 28)
					exit = i;
			}
			// The animation flag that trails smoke from an object, on the level's exit.
			Obj[exit][29] |= 32;
			for (int n = 0; n < 3 * Effects.MAX_PARTS; n++)
			{
				GamePlay.Tick();
				most = Math.Max(most, Live(p => p[0] == Effects.PART_SMOKE).Count);
			}
			now = Live(p => p[0] == Effects.PART_SMOKE && p[6] == 0);
		});
		Assert.InRange(most, 1, Effects.partLife[Effects.PART_SMOKE]);
		Assert.Single(now);
		Assert.InRange(Effects.part[now[0]][1], Obj[exit][4] - 1024, Obj[exit][4] + 1024);
	}
}
