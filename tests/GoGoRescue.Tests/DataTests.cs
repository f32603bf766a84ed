using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>
/// The shipped data files, loaded through the game's own readers, against the rules those readers
/// and their callers rest on.
/// </summary>
public class DataTests
{
	static void OnTheMenus()
	{
		GameHarness.Start();
		if (GoGoRescue.game_state != GoGoRescue.GAMESTATE_MENUS)
			GameHarness.ToMainMenu();
	}

	[Fact]
	public void TheConfigFileLoadsWholeWithTheKeysTheGameReads()
	{
		OnTheMenus();
		int count = 0;
		GameHarness.On(() => { GameHarness.Game.loadConfigData("cf.dat"); count = GoGoRescue.properties.Count; });
		// A duplicate key stops the reader, so every key line must arrive.
		int lines = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cf.dat")).Count(l => l.Split('#')[0].Contains("="));
		Assert.Equal(lines, count);
		foreach (string key in new[] { "MIDlet-Vendor", "MIDlet-Name", "MIDlet-Version", "ZALDELIX-LangList" })
			Assert.NotEqual("", GoGoRescue.getAppProperty(key));
		Assert.True(GoGoRescue.getAppProperty("ZALDELIX-LangList").Split(' ').All(l => Array.IndexOf(BoxALApplication.babble_languages, l) >= 0));
		Assert.Equal("", GoGoRescue.getAppProperty("BetaString"));
		foreach (string key in new[] { "EnableQAMenu", "VideoOnStartup", "VideoInMenuLoop" })
			Assert.Equal("false", GoGoRescue.getAppProperty(key));
	}

	/// <summary>A splash set in cf.dat needs a whole-number time and an image the game can load.</summary>
	[Theory]
	[InlineData("Publisher")]
	[InlineData("Developer")]
	[InlineData("GameSplash")]
	public void ASplashNamedInTheConfigHasATimeAndAnImage(string which)
	{
		GameHarness.Start();
		string logo = GoGoRescue.getAppProperty(which + "Logo"), time = GoGoRescue.getAppProperty(which + "Time");
		if (logo.Length == 0)
			return;
		int ms;
		Assert.True(time.Length == 0 || int.TryParse(time, out ms), which + "Time");
		Image img = Image.createImage("splash/" + logo);
		Assert.True(img.getWidth() > 0 && img.getHeight() > 0);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	public void EveryTextIsThereInEveryLanguage(int lang)
	{
		OnTheMenus();
		var missing = new List<int>();
		GameHarness.On(() =>
		{
			sbyte dialect = BoxALApplication.babdialect;
			BoxALApplication.babdata = null;
			BoxALApplication.bab_init("/language", null, lang);
			for (int w = 15; w < Game.babble_num_strings; w++)
				if (string.IsNullOrEmpty(BoxALApplication.bab(w)))
					missing.Add(w);
			BoxALApplication.bab_init("/language", null, dialect);
		});
		Assert.Equal(382, Game.babble_num_strings);
		Assert.Empty(missing);
	}

	[Fact]
	public void TheDataTablesHaveTheSizesAndShapesTheGameUses()
	{
		OnTheMenus();
		short[] def = null;
		// The loaded slots keep the graphics map they were loaded with.
		GameHarness.On(() => { short[] kept = Game.GFXDef; Game.LoadDataArrays(); def = Game.GFXDef; Game.GFXDef = kept; });
		short[] sin = Game.sin;
		Assert.True(sin.Length >= 64);
		Assert.Equal(0, sin[0]);
		for (int i = 1; i < 64; i++)
			Assert.True(sin[i] >= sin[i - 1] && sin[i] <= 256, "sin[" + i + "]");
		Assert.True(sin[63] >= 250);
		Assert.Equal(Game.NUM_GFXS * 3, def.Length);
		for (int s = 0; s < Game.NUM_GFXS; s++)
			Assert.InRange(def[s * 3], 0, Game.NUMBER_OF_ASSETS - 1);
		Assert.All(Game.standardGFX, s => Assert.InRange(s, 1, Game.NUM_GFXS - 1));
		Assert.Equal(Game.NUM_OBJTYPES, Game.obj_props.Length);
		short[][] anim = GamePlay.animseq;
		Assert.True(anim.Length > Game.ANIMSEQ_ARROW_LEFT);
		for (int t = 0; t < Game.NUM_OBJTYPES; t++)
		{
			Assert.Equal(7, Game.obj_props[t].Length);
			Assert.InRange(Game.obj_props[t][Game.OBJPROP_DRAW], 0, 23);
			Assert.InRange(Game.obj_props[t][Game.OBJPROP_ANIM], 0, anim.Length - 1);
		}
		for (int r = 1; r < anim.Length; r++)
			Assert.True(Terminated(anim[r], anim.Length), "animseq row " + r);
	}

	/// <summary>
	/// Walks an animation row as Anim_Update reads it: it must end (-1), hold (-2), switch rows (-4 n)
	/// or loop back (-3, -7 n) after a frame that waits, before running off its end.
	/// </summary>
	static bool Terminated(short[] row, int rows)
	{
		bool waited = false;
		for (int p = 0; p < row.Length; )
		{
			int v = row[p];
			if (v >= 0)
			{
				if (p + 4 >= row.Length)
					return false;
				waited |= row[p + 4] > 0;
				p += 5;
			}
			else if (v == -1 || v == -2)
				return true;
			else if (v == -3)
				return waited;
			else if (v == -4)
				return p + 1 < row.Length && row[p + 1] > 0 && row[p + 1] < rows;
			else if (v == -7)
				return waited && p + 1 < row.Length && row[p + 1] + 2 <= p + 1;
			else
				p += (v == -5 || v == -6 || v == -9 || v == -10 || v == -11) ? 2 : 1;
		}
		return false;
	}

	/// <summary>Every level the island offers, with its district: the district rows, then the intros.</summary>
	public static IEnumerable<object[]> Levels()
	{
		for (int d = 0; d < Game.districts.Length; d++)
			for (int i = 1; i < Game.districts[d].Length; i += 2)
				yield return new object[] { d + 1, Game.districts[d][i] };
		for (int d = 1; d < Game.introLevels.Length; d++)
			yield return new object[] { d, Game.introLevels[d] };
	}

	/// <summary>
	/// Operands each script command takes, for commands 100..177 ('x': no handler, whose operands
	/// would run as commands).
	/// </summary>
	const string ScriptOperands = "0110101011" + "3133111223" + "1212202021" + "11xx110011" + "21xx11116x" + "x3xxx51011" + "0471001111" + "31112200";

	[Theory]
	[MemberData(nameof(Levels))]
	public void EveryLevelHasAMapBackdropAndScriptTheGameCanRead(int district, int level)
	{
		OnTheMenus();
		sbyte[][] l1 = null, l2 = null;
		short[] script = null;
		int[] head = null;
		GameHarness.On(() =>
		{
			int was = Island.district;
			Island.district = district;
			GamePlay.setLevel(level);
			GamePlay.ReadMapArray();
			GamePlay.SetupScript();
			Island.district = was;
			head = new[] { GamePlay.map_block, GamePlay.map_floor, GamePlay.map_ladder, GamePlay.map_x_size, GamePlay.map_y_size, GamePlay.bgd_x_size, GamePlay.bgd_y_size };
			l1 = GamePlay.maptiles; l2 = GamePlay.maptiles2; script = GamePlay.script;
		});
		Assert.All(head.Take(3), v => Assert.InRange(v, 0, 5));
		Assert.InRange(head[3], 1, Game.MAP_MAX_X_SIZE);
		Assert.InRange(head[4], 1, Game.MAP_MAX_Y_SIZE);
		Assert.InRange(head[5], 1, 32);
		Assert.InRange(head[6], 1, 32);
		// Tiles 21, 29 and 30 draw frames 253..255, and values of 128 and up read past the end.
		Assert.All(l1.Concat(l2).SelectMany(c => c), t => Assert.True(t >= 0 && t != 21 && t != 29 && t != 30, "tile " + t));
		Assert.NotEmpty(script);
		for (int p = 0; p < script.Length; )
		{
			int op = script[p], n = op < 37 && op >= 0 ? 3 : op >= 100 && op <= 177 && ScriptOperands[op - 100] != 'x' ? ScriptOperands[op - 100] - '0' : -1;
			Assert.True(n >= 0 && p + n < script.Length, "script command " + op + " at " + p);
			if (op == 101 || op == 102)
				Assert.InRange(script[p + 1], 0, script.Length - 1);
			if (op == 110)
				Assert.InRange(script[p + 3], 0, script.Length - 1);
			p += 1 + n;
		}
	}

	[Fact]
	public void EverySoundLoadsAndPlays()
	{
		OnTheMenus();
		Assert.NotNull(BoxALApplication.iDirectSoundDevice);
		Assert.False(BoxALApplication.iDirectSoundDeviceFail);
		for (int i = 0; i < Game.soundFiles.Length; i++)
		{
			if (Game.soundFiles[i] == null)
				continue;
			Exception e = null;
			GameHarness.On(() =>
			{
				try
				{
					GoGoRescue.PlaySFX(i);
					GoGoRescue.StopSFX(i);
				}
				catch (Exception x)
				{
					e = x;
				}
			});
			Assert.True(e == null, Game.soundFiles[i] + ": " + e);
		}
	}
}
