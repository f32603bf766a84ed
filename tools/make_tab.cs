// Writes the placeholder data tables <dir>/tab.dat that Game.LoadDataArrays reads, in its order:
// sin, GFXDef, standardGFX, obj_props, levelprop, animseq. All little-endian; a 1-d table is
// i16 1, i16 count, i16 0, then the values; a 2-d table is i16 rows, then per row i16 length,
// i16 0 and the values (int for obj_props and levelprop, short for the others).
// Run from the repo root: dotnet run tools/make_tab.cs -- data
using System.Text.RegularExpressions;

string game = File.ReadAllText("src/Game.cs");
Dictionary<string, int> Consts(string prefix) => Regex.Matches(game, $@"const (?:int|short) {prefix}(\w+) = (\d+);")
	.Where(m => !m.Groups[1].Value.EndsWith("_total_elements"))
	.ToDictionary(m => m.Groups[1].Value, m => int.Parse(m.Groups[2].Value));

// sin: the quarter wave Sin() reads, 256 steps a turn, 256 = 1.0.
short[] sin = Enumerable.Range(0, 64).Select(i => (short)Math.Round(256 * Math.Sin(i * Math.PI / 128))).ToArray();

// GFXDef: per slot the asset of the same name (the names that differ are listed), unused, buffer 0.
var img = Consts("IMG_");
var slots = Consts("GFX_").Where(g => g.Value < 152).ToDictionary(g => g.Value, g => g.Key);
var sameAs = new Dictionary<string, string> {
	["PLACEHOLDER"] = "TITLE", ["BACKGROUND"] = "BACKGROUND_00", ["GENERIC"] = "GENERIC_TILES",
	["BLOCKS"] = "BLOCKS_00", ["FLOORS"] = "FLOORS_00", ["LADDERS"] = "LADDERS_00", ["BOUNCY_MATT"] = "MATTRESS",
	["SAFETY_MATT"] = "PILLOW", ["SMOKE"] = "SMOKE_SPHERE", ["DEBRIS_GLASS"] = "GLASS", ["DEBRIS_GLASS_SMALL"] = "GLASS_SMALL",
	["DEBRIS_CONCRETE"] = "CONCRETE", ["DEBRIS_WOOD"] = "WOOD", ["DEBRIS_WOOD_SMALL"] = "WOOD_SMALL", ["FEATHERS"] = "FEATHER",
	["MINITILES"] = "MAP_TILES", ["MAP_EXITDOOR"] = "MAP_EXIT", ["LEVEL_BLIMPY"] = "LEVEL_BLIMPYS",
	["CLOUD_REFLECT"] = "MENU_CLOUD_REFLECT", ["BIG_MEDAL_BRONZE"] = "BIGMEDAL_BRONZE", ["BIG_MEDAL_SILVER"] = "BIGMEDAL_SILVER",
	["BIG_MEDAL_GOLD"] = "BIGMEDAL_GOLD", ["BIG_ROSETTE"] = "BIGROSETTE", ["WATER_FILL"] = "WATERFILL", ["VOLUME_SLIDER"] = "VOLUME_SLIDE" };
short[] gfxDef = Enumerable.Range(0, slots.Count)
	.SelectMany(s => new[] { (short)img[sameAs.GetValueOrDefault(slots[s], slots[s])], (short)0, (short)0 }).ToArray();

// standardGFX: what a level draws besides its map and object graphics: the loading backdrop and
// buttons (commonGFX), arrows, generic tiles, sprites, effects, minimap and rewind, HUD medals,
// touch bubble and the intro border.
short[] standard = [5, 6, 7, 8, 10, .. Enumerable.Range(14, 78).Select(i => (short)i), 118, 119, 120, 121,
	.. Enumerable.Range(131, 9).Select(i => (short)i), 146];

// obj_props per object type: SIZE and HEIGHT in pixels (a door or shutter covers them in whole
// tiles), DRAW bucket, GFX slot, minimap slot, first animseq row, OBJ_FLAGS.
const int Anims = 0x100, Settle = 0x4000, Keep = 0x2, NoCol = 0x400;
const int Person = 0x30004182, Carry = 0x20004980, Victim = Person | 0x200 | 0x800, Effect = 0x22400;
int[][] props = [
	[0, 0, 0, 0, 0, 0, 0],                            // none
	[0, 0, 20, 0, 0, 0, Keep | NoCol],                // aim line
	[32, 32, 6, 26, 68, 88, Anims],                   // fire baby
	[32, 16, 3, 33, 79, 185, Anims | Settle],         // switches: hold (green), single (blue),
	[32, 16, 3, 33, 78, 187, Anims | Settle],         //   timed (red), toggle (purple)
	[32, 16, 3, 33, 81, 189, Anims | Settle],
	[32, 16, 3, 33, 80, 191, Anims | Settle],
	[32, 64, 4, 36, 83, 203, Anims | Keep],           // shutters: vertical, left, right
	[64, 32, 4, 34, 71, 193, Anims | Keep],
	[64, 32, 4, 35, 71, 198, Anims | Keep],
	[32, 64, 12, 14, 69, 1, Person],                  // fireman
	[32, 48, 10, 15, 82, 25, Victim],                 // twonk, screeb, funzee
	[32, 48, 10, 16, 76, 44, Victim],
	[32, 48, 10, 17, 70, 64, Victim],
	[32, 48, 9, 27, 75, 108, Person],                 // robot
	[16, 16, 8, 21, 67, 117, Carry],                  // extinguisher, bomb, sticky bomb, chemicals,
	[16, 16, 8, 28, 63, 129, Carry],                  //   door key, pachinko
	[16, 16, 8, 29, 77, 142, Carry],
	[16, 16, 8, 30, 64, 155, Carry],
	[16, 16, 8, 23, 72, 167, Carry],
	[16, 16, 8, 51, 87, 92, Carry],
	[16, 16, 7, 52, 86, 90, Anims],                   // coin
	[16, 16, 5, 38, 85, 179, Anims | Settle],         // mine
	[64, 16, 5, 31, 73, 181, Anims],                  // bouncy and safety mattress
	[64, 16, 5, 32, 74, 183, Anims],
	[32, 64, 4, 22, 65, 208, Anims | Keep],           // door
	[32, 64, 4, 37, 66, 210, Anims | Keep | Settle],  // teleporter
	[32, 32, 6, 20, 68, 214, Anims | Settle],         // fire
	[32, 64, 3, 24, 84, 219, Anims | Keep | Settle],  // exit
	[0, 0, 19, 0, 0, 0, Keep | NoCol],                // flood and fire wall
	[0, 0, 19, 0, 0, 0, Keep | NoCol],
	[0, 0, 21, 0, 0, 0, Effect],                      // zz, grunt, scream letter, fuse digit
	[0, 0, 21, 0, 0, 0, Effect],
	[0, 0, 21, 0, 0, 0, Effect],
	[0, 0, 21, 0, 0, 0, Effect],
	[16, 16, 20, 8, 0, 229, Anims | NoCol],           // arrow
	[32, 32, 20, 39, 0, 221, Anims | NoCol]];         // explosion

// levelprop: no reader; one zero row of NUM_LEV_PARAMS per level.
int[][] levelprop = Enumerable.Range(0, 100).Select(_ => new int[14]).ToArray();

// animseq: each row one frame of its owner's graphic (the type whose first row is the nearest at
// or below it), centred 16 px above the feet, for half a second, then: hold; or start the row the
// motion leads on to; or end, for the rows the code waits out; or DEATH_REMOVAL (16) for the death
// rows; or TRIGGER (8), again and again, for the teleporter, which waits for it.
var owners = props.Where(p => p[5] > 0).OrderBy(p => p[5]).ToArray();
int[] ends = [26, 45, 65, 91, 209, 215];
var deaths = new HashSet<int> { 109 };
var next = new Dictionary<int, int>();
void Leads(int[] bases, params int[] pairs)
{
	foreach (int b in bases)
		for (int i = 0; i < pairs.Length; i += 2) next[b + pairs[i]] = b + pairs[i + 1];
}
Leads([1], 4, 0, 6, 0, 7, 8, 10, 21, 13, 12, 14, 0, 20, 21, 23, 0);   // wake, throw, aim, carry, turn, pick up, drop
Leads([25, 44, 64], 3, 4, 7, 8, 10, 4, 13, 12, 14, 12);              // picked up, aimed, turn -> walk
Leads([64], 20, 21, 23, 12);                                         // funzee: pick up, drop
Leads([92, 117, 129, 142, 155, 167], 3, 4, 7, 8, 10, 4);
Leads([108], 5, 3);
Leads([181, 183], 1, 0);
Leads([193, 198, 203], 1, 2, 3, 0, 4, 2);                            // opening, closing, jitter
Leads([214], 2, 0);                                                  // gloat
Leads([219], 1, 0);                                                  // exit open
foreach (int b in new[] { 1, 25, 44, 64 })
	for (int i = 15; i <= 18; i++) deaths.Add(b + i);
short[][] animseq = Enumerable.Range(0, 256).Select(r =>
{
	int[] owner = owners.Last(p => p[5] <= Math.Max(r, 1));
	int[] frame = [owner[3], r >= 229 && r <= 232 ? r - 229 : 0, 0, -8, 10];
	int[] tail = ends.Contains(r) ? [-1] : deaths.Contains(r) ? [-10, 16, -2] : r >= 210 && r <= 213 ? [-10, 8, -3]
		: next.TryGetValue(r, out int n) ? [-4, n] : [-2];
	return frame.Concat(tail).Select(v => (short)v).ToArray();
}).ToArray();

using var o = new BinaryWriter(File.Create(Path.Combine(args[0], "tab.dat")));
void Table(short[] a)
{
	o.Write((short)1); o.Write((short)a.Length); o.Write((short)0);
	foreach (short v in a) o.Write(v);
}
void Rows<T>(T[][] rows, Action<T> write)
{
	o.Write((short)rows.Length);
	foreach (T[] r in rows)
	{
		o.Write((short)r.Length); o.Write((short)0);
		foreach (T v in r) write(v);
	}
}
Table(sin);
Table(gfxDef);
Table(standard);
Rows(props, o.Write);
Rows(levelprop, o.Write);
Rows(animseq, o.Write);
Console.WriteLine($"{args[0]}/tab.dat: {o.BaseStream.Length} bytes, {slots.Count} slots, {props.Length} types, {animseq.Length} anims");
