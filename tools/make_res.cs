// Writes the placeholder packed asset file <dir>/res.dat (layout: the comment on BoxImage in
// src/BoxImage.cs). Every image is blank: each element a flat box of its asset's colour with a
// darker 1-px edge; font glyphs are boxes inside their advance, the space is empty.
// Run from the repo root: dotnet run tools/make_res.cs -- data
using System.Text.RegularExpressions;

// Asset ids and element counts, as the game declares them.
var names = new Dictionary<int, string>();
var elements = new Dictionary<string, int>();
foreach (Match m in Regex.Matches(File.ReadAllText("src/Game.cs"), @"const short ((?:IMG|HF)_\w+) = (\d+);"))
{
	string name = m.Groups[1].Value;
	int v = int.Parse(m.Groups[2].Value);
	if (name.EndsWith("_total_elements")) elements[name[..^15]] = v; else names[v] = name;
}
int count = names.Count;

// Element (or whole image) size by asset id, the last matching range wins; top left hotspot or centred.
(int from, int to, int w, int h, bool topLeft)[] sizes = [
	(0, 184, 32, 32, false), (6, 8, 800, 600, true), (9, 9, 16, 16, false), (10, 10, 800, 600, true),
	(11, 11, 256, 64, true), (12, 12, 256, 32, true), (13, 13, 96, 96, true), (15, 41, 32, 32, true),
	(71, 71, 64, 64, true), (72, 72, 8, 8, true), (84, 84, 16, 16, true), (91, 91, 48, 48, false),
	(95, 95, 64, 64, false), (96, 96, 8, 8, true), (97, 97, 64, 64, true), (98, 122, 8, 8, false),
	(123, 123, 24, 24, false), (125, 125, 24, 32, false), (127, 127, 800, 600, true), (153, 156, 64, 64, false),
	(163, 163, 64, 64, true), (165, 165, 800, 600, true), (167, 173, 72, 42, true), (174, 177, 200, 200, true),
	(180, 180, 64, 16, true), (181, 181, 200, 24, true), (182, 182, 24, 32, true)];
// Fonts: sheet id, header id, advance, cell height. All list the glyph characters in one order.
(int img, int hdr, int adv, int h)[] fonts = [(0, 1, 20, 37), (2, 3, 24, 40), (4, 5, 34, 60)];
string chars = string.Concat(Enumerable.Range(32, 95).Select(c => (char)c)) + "àáâäçèéêëìíîïñòóôöùúûüßÀÉÑ¿¡";

// One asset: u8 info, u24 length, then the body.
byte[] Asset(int info, Action<BinaryWriter> body)
{
	var ms = new MemoryStream();
	body(new BinaryWriter(ms));
	byte[] d = ms.ToArray();
	return [(byte)info, (byte)d.Length, (byte)(d.Length >> 8), (byte)(d.Length >> 16), .. d];
}
void Box(BinaryWriter o, int x, int y, int w, int h, int colour)
{
	foreach (int v in new[] { x, y, w, h }) o.Write((ushort)v);
	o.Write((byte)colour);
}

var table = new List<(byte type, byte[] data)>();
for (int id = 0; id < count; id++)
{
	var font = fonts.FirstOrDefault(f => f.img == id || f.hdr == id);
	int k = elements.GetValueOrDefault(names[id], 0);
	if (names[id].StartsWith("HF_"))
	{
		table.Add((0xFC, Asset(0, o =>
		{
			o.Write((byte)font.h);
			foreach (char c in chars[..elements[names[font.img]]]) { o.Write((ushort)c); o.Write((byte)font.adv); }
		})));
		continue;
	}
	var s = sizes.Last(z => z.from <= id && id <= z.to);
	bool glyphs = font.adv > 0;
	int w = glyphs ? font.adv : s.w, h = glyphs ? font.h : s.h;
	int cols = k == 0 ? 1 : (int)Math.Ceiling(Math.Sqrt(k)), rows = k == 0 ? 1 : (k + cols - 1) / cols;
	table.Add(((byte)id, Asset(0, o =>
	{
		o.Write((ushort)(cols * w)); o.Write((ushort)(rows * h)); o.Write((ushort)k);
		for (int i = 0; i < k; i++)
		{
			foreach (int v in new[] { i % cols * w, i / cols * h, w, h }) o.Write((ushort)v);
			o.Write((short)(s.topLeft || glyphs ? 0 : -w / 2)); o.Write((short)(s.topLeft || glyphs ? 0 : -h / 2));
		}
		var boxes = new List<(int x, int y, int w, int h)>();
		for (int i = 0; i < Math.Max(k, 1); i++)
		{
			if (!glyphs) boxes.Add((i % cols * w, i / cols * h, w, h));
			else if (chars[i] != ' ') boxes.Add((i % cols * w, i / cols * h + h / 5, w * 3 / 5, h * 3 / 5));
		}
		o.Write((ushort)(boxes.Count * 2));
		foreach (var b in boxes) { Box(o, b.x, b.y, b.w, b.h, 2); Box(o, b.x + 1, b.y + 1, b.w - 2, b.h - 2, 1); }
	})));
}
// Palette i, for image i: transparent, fill, edge.
for (int i = 0; i < count; i++)
{
	int r = 64 + i * 97 % 192, g = 64 + i * 57 % 192, b = 64 + i * 31 % 192;
	table.Add((0xFC, Asset(0, o =>
	{
		o.Write(0);
		o.Write(unchecked((int)0xFF000000) | r << 16 | g << 8 | b);
		o.Write(unchecked((int)0xFF000000) | r * 3 / 5 << 16 | g * 3 / 5 << 8 | b * 3 / 5);
	})));
}

// Header: u24 file size, u16 asset count, u8 palette count; table: u24 offset, u8 palette or type.
int size = 6 + 4 * table.Count + table.Sum(t => t.data.Length), at = 6 + 4 * table.Count;
var file = new List<byte> { (byte)size, (byte)(size >> 8), (byte)(size >> 16), (byte)table.Count, (byte)(table.Count >> 8), (byte)count };
foreach (var t in table) { file.AddRange([(byte)at, (byte)(at >> 8), (byte)(at >> 16), t.type]); at += t.data.Length; }
foreach (var t in table) file.AddRange(t.data);
File.WriteAllBytes(Path.Combine(args[0], "res.dat"), file.ToArray());
Console.WriteLine($"{args[0]}/res.dat: {size} bytes, {count} assets, {count} palettes");
