// Writes the five placeholder string tables data/language.<locale> that BoxALApplication.bab_init
// and bab read. Each text id 15..381 gets its TXT_ constant name from src/Game.cs as its text (the
// first name when several share an id, "TXT_<id>" when none has it).
// Run from the repo root: dotnet run tools/make_texts.cs -- data
using System.Text;
using System.Text.RegularExpressions;

const int First = 15, Count = 382;
string outDir = args.Length > 0 ? args[0] : "data";
var names = new Dictionary<int, string>();
foreach (Match m in Regex.Matches(File.ReadAllText("src/Game.cs"), @"const int (TXT_\w+)\s*=\s*(\d+)\s*;"))
	names.TryAdd(int.Parse(m.Groups[2].Value), m.Groups[1].Value);

// babdata: one big-endian int per id, the offset of its entry counted from the end of that int,
// then per entry a u16 (the id), a u16 byte length and the text (ASCII, so also modified UTF-8).
int n = Count - First;
var index = new MemoryStream();
var entries = new MemoryStream();
for (int k = 0; k < n; k++)
{
	int id = First + k;
	byte[] text = Encoding.ASCII.GetBytes(names.TryGetValue(id, out var name) ? name : "TXT_" + id);
	WriteBE(index, 4 * n + (int)entries.Length - (4 * k + 4), 4);
	WriteBE(entries, id, 2);
	WriteBE(entries, text.Length, 2);
	entries.Write(text);
}
var file = new MemoryStream();
WriteBE(file, (int)(index.Length + entries.Length), 4);
index.WriteTo(file);
entries.WriteTo(file);
Directory.CreateDirectory(outDir);
foreach (string locale in new[] { "en-GB", "fr-FR", "de-DE", "it-IT", "es-ES" })
	File.WriteAllBytes(Path.Combine(outDir, "language." + locale), file.ToArray());
Console.WriteLine($"{n} texts, {file.Length} bytes per language");

static void WriteBE(Stream s, int v, int bytes)
{
	for (int i = bytes - 1; i >= 0; i--)
		s.WriteByte((byte)(v >> (8 * i)));
}
