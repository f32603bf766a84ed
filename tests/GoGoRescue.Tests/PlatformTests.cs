/*
 * Runs the game's own save and load, rewind snapshot, text table reader, config reader, Ogg
 * decoder and HTTP helper against real files and a local listener. Tests that change saved state
 * run inside KeepingProgress, which copies savedata, level_state, level_score, the dialect and the
 * save file's bytes, and puts them back in a finally block. Temporary files are written next to
 * the test assembly with Beside and deleted in finally blocks, after which the normal language
 * table or cf.dat is loaded again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

/// <summary>
/// The J2ME-style streams under the game, tested through the game's own readers and writers: the
/// save file, the rewind snapshot, the text tables, the config file, the sound decoder and the web
/// request.
/// </summary>
public class PlatformTests
{
	static string Beside(string name)
	{
		// Files written here are the ones that bab_init and loadConfigData open by name in these
		// tests.
		return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
	}

	static T[] Part<T>(T[] a, int off, int n)
	{
		T[] p = new T[n];
		// Array.Copy throws ArgumentException if off+n runs past the end of a, so a file that is
		// too short fails here.
		Array.Copy(a, off, p, 0, n);
		return p;
	}

	/// <summary>Keeps the saved settings, medals, language and save file, and puts them back after a.</summary>
	static void KeepingProgress(Action a)
	{
		GameHarness.ToMainMenu();
		int[] sd = null, ls = null, sc = null;
		sbyte dialect = 0;
		// A null here records that no save existed, so the finally block deletes any file the test
		// wrote.
		byte[] file = File.Exists(GameHarness.SaveFile) ? File.ReadAllBytes(GameHarness.SaveFile) : null;
		// Clone gives separate arrays, so writes made by the test do not reach the kept values.
		GameHarness.On(() => { sd = (int[])GoGoRescue.savedata.Clone(); ls = (int[])GoGoRescue.level_state.Clone(); sc = (int[])GoGoRescue.level_score.Clone(); dialect = BoxALApplication.babdialect; });
		try
		{
			a();
		}
		finally
		{
			GameHarness.On(() =>
			{
				sd.CopyTo(GoGoRescue.savedata, 0); ls.CopyTo(GoGoRescue.level_state, 0); sc.CopyTo(GoGoRescue.level_score, 0);
				BoxALApplication.babdialect = dialect;
				// The sound slot that was put back is re-applied to the audio state.
				GoGoRescue.EnableSound(sd[GoGoRescue.SD_SOUND] > 0);
			});
			if (file != null)
				File.WriteAllBytes(GameHarness.SaveFile, file);
			else
				File.Delete(GameHarness.SaveFile);
		}
	}

	[Fact]
	public void SavedSettingsAndMedalsComeBackOnTheNextRun()
	{
		KeepingProgress(() =>
		{
			GameHarness.On(() =>
			{
				GoGoRescue.SD_Init();
				GoGoRescue.savedata[GoGoRescue.SD_SOUND] = 0;
				GoGoRescue.savedata[GoGoRescue.SD_LANGUAGE] = 2;
				// The negative value checks that the sign survives the file, and 0x01020304 on the
				// next lines shows the byte order.
				GoGoRescue.savedata[GoGoRescue.SD_BESTSCORE_15] = -2;
				GoGoRescue.level_state[0] = GoGoRescue.LEVELSTATE_GOLD;
				GoGoRescue.level_score[0] = 0x01020304;
				// In a file of 100 state/score pairs, level 99 is the last pair.
				GoGoRescue.level_state[99] = GoGoRescue.LEVELSTATE_BRONZE;
				GoGoRescue.SD_Save();
				// Resetting to defaults before loading proves the values come back from the file
				// and not from memory.
				GoGoRescue.SD_Init();
				GoGoRescue.SD_Load();
			});
			byte[] f = File.ReadAllBytes(GameHarness.SaveFile);
			// 19 savedata ints plus 200 level ints at 4 bytes each gives 876 bytes.
			Assert.Equal((19 + 200) * 4, f.Length);
			// Level 0's pair starts at byte 76, with its state (gold, written as 4) first and then
			// the score big-endian.
			Assert.Equal(new byte[] { 0, 0, 0, 4, 1, 2, 3, 4 }, Part(f, 19 * 4, 8));
			// Slot 18 holds the best score of -2 as FF FF FF FE.
			Assert.Equal(new byte[] { 0xFF, 0xFF, 0xFF, 0xFE }, Part(f, 18 * 4, 4));
			Assert.Equal(0, GoGoRescue.savedata[GoGoRescue.SD_SOUND]);
			// Loading applies the saved settings: sound off and language 2.
			Assert.False(BoxALApplication._isSoundOn);
			Assert.Equal(2, BoxALApplication.babdialect);
			Assert.Equal(-2, GoGoRescue.savedata[GoGoRescue.SD_BESTSCORE_15]);
			Assert.Equal(GoGoRescue.LEVELSTATE_GOLD, GoGoRescue.level_state[0]);
			Assert.Equal(0x01020304, GoGoRescue.level_score[0]);
			Assert.Equal(GoGoRescue.LEVELSTATE_BRONZE, GoGoRescue.level_state[99]);
		});
	}

	/// <summary>No save file is a fresh game; a cut-short one keeps what it holds and defaults the rest.</summary>
	[Theory]
	[InlineData(-1)]
	[InlineData(19 * 4 + 4)]
	public void AMissingOrShortSaveStartsFromTheDefaults(int keep)
	{
		KeepingProgress(() =>
		{
			GameHarness.On(() =>
			{
				GoGoRescue.SD_Init();
				GoGoRescue.savedata[GoGoRescue.SD_LANGUAGE] = 3;
				GoGoRescue.level_state[0] = GoGoRescue.LEVELSTATE_GOLD;
				GoGoRescue.level_score[0] = 500;
				GoGoRescue.level_state[1] = GoGoRescue.LEVELSTATE_SILVER;
				GoGoRescue.SD_Save();
			});
			byte[] f = File.ReadAllBytes(GameHarness.SaveFile);
			// keep -1 deletes the file. 19*4+4 = 80 bytes keeps every savedata slot and level 0's
			// state, and cuts off its score and everything after it.
			if (keep < 0)
				File.Delete(GameHarness.SaveFile);
			else
				File.WriteAllBytes(GameHarness.SaveFile, Part(f, 0, keep));
			GameHarness.On(() => { GoGoRescue.SD_Init(); GoGoRescue.SD_Load(); });
			Assert.Equal(keep < 0 ? 0 : 3, BoxALApplication.babdialect);
			Assert.Equal(keep < 0 ? GoGoRescue.LEVELSTATE_UNPLAYED : GoGoRescue.LEVELSTATE_GOLD, GoGoRescue.level_state[0]);
			// The score is 0 in both cases, because it lay past the cut.
			Assert.Equal(0, GoGoRescue.level_score[0]);
			Assert.Equal(GoGoRescue.LEVELSTATE_UNPLAYED, GoGoRescue.level_state[1]);
			Assert.True(BoxALApplication._isSoundOn);
		});
	}

	[Fact]
	public void ARewindSnapshotRestoresShortsAndIntsWithTheirSigns()
	{
		GameHarness.PlayLevel(1);
		sbyte[] snap = null;
		short victims = 0, flags = 0;
		int duration = 0, cell = 0;
		GameHarness.On(() =>
		{
			short v = GamePlay.num_victims, g = GamePlay.gameflags;
			int d = GamePlay.duration, o = GamePlay.obj[63][30];
			// Negative values, and values with the top bit set, check that signs come back. As a
			// short, 0x8001 is -32767.
			GamePlay.num_victims = -2;
			GamePlay.gameflags = unchecked((short)0x8001);
			GamePlay.duration = -70000;
			GamePlay.obj[63][30] = 0x7F00FF80;
			snap = GamePlay.SaveRollback();
			// Zeroing before the restore means the values read back can only come from the
			// snapshot.
			GamePlay.num_victims = 0; GamePlay.gameflags = 0; GamePlay.duration = 0; GamePlay.obj[63][30] = 0;
			GamePlay.RestoreRollback(snap);
			victims = GamePlay.num_victims; flags = GamePlay.gameflags; duration = GamePlay.duration; cell = GamePlay.obj[63][30];
			// The level's real values are put back so it can carry on playing.
			GamePlay.num_victims = v; GamePlay.gameflags = g; GamePlay.duration = d; GamePlay.obj[63][30] = o;
		});
		// The layout holds 3 shorts (6 bytes), 6 ints (24), 64 by 31 ints of obj (7936) and 8
		// bytes per platform.
		Assert.Equal(3 * 2 + 6 * 4 + 64 * 31 * 4 + GamePlay.num_platforms * 8, snap.Length);
		// The snapshot starts with num_victims big-endian, so -2 is FF FE, read as sbytes -1 and
		// -2.
		Assert.Equal(new sbyte[] { -1, -2 }, Part(snap, 0, 2));
		Assert.Equal(-2, victims);
		Assert.Equal(unchecked((short)0x8001), flags);
		Assert.Equal(-70000, duration);
		Assert.Equal(0x7F00FF80, cell);
	}

	/// <summary>
	/// A text table written to the game's layout: ids 15 and 16 hold modified UTF-8 (U+0000 as C0 80,
	/// 2- and 3-byte chars, a surrogate pair as two 3-byte units), 17 is malformed, 18 lies past the end.
	/// </summary>
	static byte[] TextTable()
	{
		// The file starts with a 4-byte size of the index and body, then one 4-byte offset per
		// entry, then each entry as a 2-byte id, a 2-byte length and its bytes.
		byte[][] texts = {
			new byte[] { 0x41, 0xC0, 0x80, 0x42 },
			new byte[] { 0xC3, 0xA9, 0xE2, 0x82, 0xAC, 0xE4, 0xB8, 0xAD, 0xED, 0xA0, 0xBD, 0xED, 0xB8, 0x80 },
			new byte[] { 0x41, 0x80 },
		};
		var idx = new List<byte>();
		var body = new List<byte>();
		for (int k = 0; k < texts.Length; k++)
		{
			// Each offset counts from the byte just after itself. Example: k=0 writes 12+0-4 = 8,
			// which leads from byte 8 to byte 16, where the body starts. k=1 writes 12+8-8 = 12,
			// which leads from byte 12 to byte 24.
			BigEndian(idx, texts.Length * 4 + body.Count - (4 * k + 4), 4);
			BigEndian(body, 15 + k, 2);
			BigEndian(body, texts[k].Length, 2);
			body.AddRange(texts[k]);
		}
		var file = new List<byte>();
		BigEndian(file, idx.Count + body.Count, 4);
		file.AddRange(idx);
		file.AddRange(body);
		return file.ToArray();
	}

	static void BigEndian(List<byte> to, int v, int n)
	{
		// The n low bytes of v are written most significant first, and the byte cast keeps the low
		// 8 bits. Example: v=300, n=2 appends 0x01, 0x2C.
		for (int i = n - 1; i >= 0; i--)
			to.Add((byte)(v >> (8 * i)));
	}

	[Fact]
	public void TextsReadAsJavaModifiedUtf8AndBadEntriesComeBackNull()
	{
		GameHarness.ToMainMenu();
		File.WriteAllBytes(Beside("testtexts.en-GB"), TextTable());
		string[] got = new string[5];
		sbyte dialect = 0;
		try
		{
			GameHarness.On(() =>
			{
				dialect = BoxALApplication.babdialect;
				BoxALApplication.bab_init("/testtexts", null, 0);
				// The bad entry is read first, and id 15 is read again at the end, to show that a
				// malformed or missing entry does not stop later reads.
				got[2] = BoxALApplication.bab(17);
				got[0] = BoxALApplication.bab(15);
				got[1] = BoxALApplication.bab(16);
				got[3] = BoxALApplication.bab(18);
				got[4] = BoxALApplication.bab(15);
			});
		}
		finally
		{
			File.Delete(Beside("testtexts.en-GB"));
			// The normal language table is loaded again with the dialect that was in use.
			GameHarness.On(() => BoxALApplication.bab_init("/language", null, dialect));
		}
		Assert.Equal("A\u0000B", got[0]);
		Assert.Equal("\u00e9\u20ac\u4e2d\ud83d\ude00", got[1]);
		Assert.Null(got[2]);
		Assert.Null(got[3]);
		Assert.Equal("A\u0000B", got[4]);
	}

	[Fact]
	public void AMissingFileIsASystemIOExceptionThatTheReadersSurvive()
	{
		GameHarness.ToMainMenu();
		Assert.ThrowsAny<System.IO.IOException>(() => InputStream.getResourceAsStream("/no-such-file.dat"));
		Assert.ThrowsAny<System.IO.IOException>(() => InputStream.OpenRead("no-such-file.dat"));
		string text = "", name = "x";
		sbyte dialect = 0;
		GameHarness.On(() =>
		{
			dialect = BoxALApplication.babdialect;
			// Clearing babdata means bab cannot answer from a table loaded earlier, so a missing
			// file gives null.
			BoxALApplication.babdata = null;
			BoxALApplication.bab_init("/no-such-file", null, 0);
			text = BoxALApplication.bab(15);
			// With no config file, a property reads as "", and cf.dat is loaded again afterwards.
			GameHarness.Game.loadConfigData("no-such-file.dat");
			name = GoGoRescue.getAppProperty("MIDlet-Name");
			BoxALApplication.bab_init("/language", null, dialect);
			GameHarness.Game.loadConfigData("cf.dat");
		});
		Assert.Null(text);
		Assert.Equal("", name);
	}

	/// <summary>
	/// The config reader takes bytes 0..255 as Latin-1 and stops at the -1 end of stream, so a
	/// byte above 0x7F is a character and a last line without a line break still counts.
	/// </summary>
	[Fact]
	public void ConfigLinesReadUpToTheEndOfTheFile()
	{
		GameHarness.ToMainMenu();
		// The bytes cover a CRLF line, spaces around '=', a byte above 0x7F, a '#' comment, and a
		// last line with no line break.
		File.WriteAllBytes(Beside("testcf.dat"), new byte[] { (byte)'A', (byte)'=', (byte)'1', 13, 10, (byte)'B', (byte)' ', (byte)'=', (byte)' ', 0xE9, (byte)'x', (byte)'#', (byte)'c', 10, (byte)'L', (byte)'=', (byte)'z' });
		string a = null, b = null, l = null;
		try
		{
			GameHarness.On(() =>
			{
				GameHarness.Game.loadConfigData("testcf.dat");
				a = GoGoRescue.getAppProperty("A");
				b = GoGoRescue.getAppProperty("B");
				l = GoGoRescue.getAppProperty("L");
			});
		}
		finally
		{
			File.Delete(Beside("testcf.dat"));
			GameHarness.On(() => GameHarness.Game.loadConfigData("cf.dat"));
		}
		Assert.Equal("1", a);
		// The value is trimmed, the comment is dropped, and byte 0xE9 reads as é.
		Assert.Equal("\u00e9x", b);
		Assert.Equal("z", l);
	}

	/// <summary>A sound decodes to a WAV whose header holds the sample's own rate and data size.</summary>
	[Fact]
	public void ASoundAbove65535HzDecodesWithItsOwnRate()
	{
		DepackOggVorbis ogg = new DepackOggVorbis(File.ReadAllBytes(Beside("silence96k.ogg")), 16);
		byte[] wav = ogg.unpackedStream.ToArray();
		// In the 44-byte WAV header the sample rate is at byte 24 and the data size at byte 40.
		Assert.Equal(96000, BitConverter.ToInt32(wav, 24));
		Assert.Equal(wav.Length - 44, BitConverter.ToInt32(wav, 40));
	}

	[Fact]
	public void AWebRequestSendsEachFieldAsItsOwnParameterAndReturnsTheReply()
	{
		// Port 0 makes the system pick a free port. Stopping the listener frees that port for the
		// HttpListener.
		var free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
		free.Start();
		string url = "http://localhost:" + ((System.Net.IPEndPoint)free.LocalEndpoint).Port + "/";
		free.Stop();
		var listener = new System.Net.HttpListener();
		listener.Prefixes.Add(url);
		listener.Start();
		try
		{
			// One request is served in the background, replying with the two bytes 1 and 200.
			var served = System.Threading.Tasks.Task.Run(() =>
			{
				var c = listener.GetContext();
				string query = c.Request.Url.Query;
				c.Response.OutputStream.Write(new byte[] { 1, 200 }, 0, 2);
				c.Response.Close();
				return query;
			});
			sbyte[] got = BoxALApplication.httpConnect(url + "score", new[] { "a", "b" }, new[] { "1", "2" }, 2);
			Assert.Equal("?a=1&b=2", served.Result);
			// Byte 200 read as an sbyte is -56.
			Assert.Equal(new sbyte[] { 1, -56 }, got);
		}
		finally
		{
			listener.Stop();
		}
	}
}
