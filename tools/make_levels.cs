// Writes the placeholder levels into <dir>: maps0..9.dat and s0..9.dat (level n is entry n % 10 of
// file n / 10), tiledata.dat and backs.dat (entry = district, 6 bonus, 7 danger). Each file is a
// table of u32 LE offsets from the file start, one per entry, then the entries, each an RLE byte
// stream as GamePlay.ReadRLEVal reads it: a byte c < 0x80 is followed by c + 1 literal bytes, a
// byte c >= 0x80 by one byte repeated c - 0x80 + 3 times. 16-bit values are little-endian in it.
// Every level has one layout: a ledge with a ladder down to a floor cut by a gap to the bottom, the
// fireman on the ledge, a victim (a twonk) walking below, the exit beyond the gap, which is too
// wide to run or fall across (and the ledge's end drops into it), and a second fireman waiting on
// the floor past the exit. Throwing the victim over the gap ends the level by the game's own rule (the last victim through the exit);
// the script fails it when a fireman or the victim dies, and scores the rescue. The district
// intros (95..99) end by themselves after ten seconds. The levels Game.districts flags
// LEVEL_TUTORIAL (1 << 16) open with a tutorial tip (TXT_TUTOR_CONTROLS_00) for the player to dismiss.
// Run from the repo root: dotnet run tools/make_levels.cs -- data

// Tiles, with their tiledata properties: SOLID 1 | FLOOR 8 for blocks and floors, CLIMBABLE 0x10 for
// the ladder, whose top is also walked on.
const int W = 30, H = 19, Ledge = 12, LedgeEnd = 5, LadderX = 3, GapX = 10, GapEnd = 14;
const byte Block = 1, Floor = 22, Ladder = 26, LadderTop = 27;
var tiledata = new short[208];
for (int t = 1; t <= 25; t++) tiledata[t] = 9;
tiledata[21] = 0;
tiledata[Ladder] = tiledata[28] = 0x10;
tiledata[LadderTop] = 0x19;
tiledata[31] = 1;

byte Tile(int x, int y) =>
	y == 0 || x == 0 || x == W - 1 ? Block
	: y == H - 1 ? (x < GapX || x > GapEnd ? Floor : (byte)0)
	: y == Ledge && x <= LedgeEnd ? (x == LadderX ? LadderTop : Floor)
	: x == LadderX && y > Ledge ? Ladder : (byte)0;
// Header: block, floor and ladder sets, district (unused), width, height; then layer 1 and layer 2.
byte[] map = [0, 0, 0, 0, W, H, .. Enumerable.Range(0, W * H).Select(i => Tile(i % W, i / W)), .. new byte[W * H]];

// Script units are 16 a tile; y is the feet, just above the floor row.
int X(int col) => col * 16 + 8;
int Feet(int row) => row * 16 - 1;
short[] Script(bool intro, bool tutorial)
{
	int[] wait = intro ? [106, 200, 136] : tutorial ? [106, 1, 144, 282, 100] : [100];    // PAUSE 10 s, MISSION_COMPLETE; or PAUSE a tick, a tip, END; or END
	int saved = 40 + wait.Length, fail = saved + 3;
	int[] s = [
		10, X(1), Feet(Ledge), 1,         // fireman, group 1
		10, X(23), Feet(H - 1), 1,        // second fireman, group 1
		11, X(7), Feet(H - 1), 2,         // victim, group 2
		28, X(20), Feet(H - 1), 0,        // exit
		110, 0, 0, fail, 112, 1, 1, 0,    // task: a fireman removed (dead) -> fail
		110, 1, 0, fail, 112, 2, 0x2000, 0,   // task: a victim fell dead off the screen -> fail
		110, 2, 0, saved, 112, 2, 64, 0,  // task: a victim saved at the exit -> score
		.. wait,
		172, 1000, 100,                   // ADD_SCORE, END
		137];                             // MISSION_FAILED
	return [1, (short)s.Length, 0, .. s.Select(v => (short)v)];
}
byte[] Bytes(short[] v) => v.SelectMany(BitConverter.GetBytes).ToArray();

byte[] Rle(byte[] d)
{
	var o = new List<byte>();
	for (int i = 0; i < d.Length;)
	{
		int run = 1;
		while (i + run < d.Length && run < 130 && d[i + run] == d[i]) run++;
		if (run >= 3)
		{
			o.Add((byte)(0x80 + run - 3)); o.Add(d[i]);
			i += run;
			continue;
		}
		int n = 0;
		while (i + n < d.Length && n < 128 && !(i + n + 2 < d.Length && d[i + n] == d[i + n + 1] && d[i + n] == d[i + n + 2])) n++;
		o.Add((byte)(n - 1)); o.AddRange(d[i..(i + n)]);
		i += n;
	}
	return o.ToArray();
}

// Entries given as the same array share one block.
void Write(string name, params byte[][] entries)
{
	var at = new Dictionary<byte[], int>();
	var data = new List<byte>();
	foreach (byte[] e in entries)
	{
		if (at.ContainsKey(e)) continue;
		at[e] = 4 * entries.Length + data.Count;
		data.AddRange(Rle(e));
	}
	File.WriteAllBytes(Path.Combine(args[0], name), [.. entries.SelectMany(e => BitConverter.GetBytes(at[e])), .. data]);
}

string game = File.ReadAllText("src/Game.cs");
int districts = game.IndexOf("districts = new int[][]");
var tutorials = System.Text.RegularExpressions.Regex.Matches(game[districts..game.IndexOf(';', districts)], @"\d+")
	.Select(m => int.Parse(m.Value)).Where(v => (v & 0x10000) != 0).Select(v => v & 0xFFFF).ToHashSet();
byte[] level = Bytes(Script(false, false)), tutorial = Bytes(Script(false, true)), intro = Bytes(Script(true, false)), back = [1, 1, 0];
for (int f = 0; f < 10; f++)
{
	Write($"maps{f}.dat", [.. Enumerable.Repeat(map, 10)]);
	Write($"s{f}.dat", [.. Enumerable.Range(f * 10, 10).Select(n => n >= 95 ? intro : tutorials.Contains(n) ? tutorial : level)]);
}
Write("tiledata.dat", Bytes(tiledata));
Write("backs.dat", [.. Enumerable.Repeat(back, 8)]);
Console.WriteLine($"{args[0]}: maps0..9.dat, s0..9.dat, tiledata.dat, backs.dat");
