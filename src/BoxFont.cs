using System.Collections;

/// <summary>
/// A bitmap font: glyph i is element i of the sheet image. The header asset (binary, after its
/// 4-byte prefix) holds u8 cell height, then per glyph { u16 character, u8 advance }. Every font
/// lists its characters in the same order, so a character has the same index in each font. Sheet
/// colour 1 is the fill and colour 2 the outline; each font recolours its own copy.
/// </summary>
public class BoxFont
{
	private BoxImage sheet;
	private Hashtable index = new Hashtable();
	private int[] advance;
	private int cellHeight;
	private int charSpacing;
	private int lineSpacing;

	/// <summary>
	/// Colours are RGB and drawn opaque. The last argument (always true) is not used.
	/// </summary>
	internal BoxFont(int header, int image, int colour, int outlineColour, bool unused)
	{
		sbyte[] f = BoxALApplication.loadAsset(header);
		int o = BoxALApplication.loadAsset_offset;
		cellHeight = f[o] & 255;
		advance = new int[(BoxALApplication.loadAsset_len - 1) / 3];
		for (int i = 0; i < advance.Length; i++)
		{
			int p = o + 1 + i * 3;
			index[(char) ((f[p] & 255) | (f[p + 1] & 255) << 8)] = (sbyte) i;
			advance[i] = f[p + 2] & 255;
		}
		sheet = BoxImage.createBoxImage(image, 0);
		sheet.palette = (int[]) sheet.palette.Clone();
		sheet.palette[1] = colour | unchecked((int) 0xFF000000);
		sheet.palette[2] = outlineColour | unchecked((int) 0xFF000000);
		sheet.finalise();
	}

	/// <summary>
	/// Added between letters; negative values overlap them.
	/// </summary>
	internal void setCharSpacing(int n)
	{
		charSpacing = n;
	}

	internal void setLineSpacing(int n)
	{
		lineSpacing = n;
	}

	/// <summary>
	/// The line advance: cell height plus line spacing.
	/// </summary>
	internal int getHeight()
	{
		return cellHeight + lineSpacing;
	}

	/// <summary>
	/// Glyph indices of s; a character the font lacks becomes a space. Null gives an empty line.
	/// </summary>
	internal sbyte[] getFromString(string s)
	{
		if (s == null)
		{
			return new sbyte[0];
		}
		sbyte[] t = new sbyte[s.Length];
		for (int i = 0; i < t.Length; i++)
		{
			t[i] = (sbyte) (index.ContainsKey(s[i]) ? index[s[i]] : index[' ']);
		}
		return t;
	}

	/// <summary>
	/// Sum of the advances plus the char spacing between letters.
	/// </summary>
	internal int getWidth(sbyte[] text)
	{
		int w = 0;
		for (int i = 0; i < text.Length; i++)
		{
			w += advance[text[i]] + (i > 0 ? charSpacing : 0);
		}
		return w;
	}

	/// <summary>
	/// Draws one line placed by the anchor (HCENTER 1, VCENTER 2, RIGHT 8, BOTTOM 32; no bit means
	/// left or top). With yOffsets, letter i moves down by yOffsets[(i + phase) % count]. A null
	/// text draws nothing.
	/// </summary>
	internal void drawTextLine(Graphics g, sbyte[] text, int x, int y, int anchor, int[] yOffsets, int phase, int count)
	{
		if (text == null)
		{
			return;
		}
		System.Drawing.Point at = Graphics.topLeft(x, y, getWidth(text), cellHeight, anchor);
		x = at.X;
		y = at.Y;
		for (int i = 0; i < text.Length; i++)
		{
			sheet.draw(g, x, y + (yOffsets == null ? 0 : yOffsets[(i + phase) % count]), text[i], 0);
			x += advance[text[i]] + charSpacing;
		}
	}

	internal void drawString(Graphics g, string s, int x, int y, int anchor)
	{
		drawTextLine(g, getFromString(s), x, y, anchor, null, 0, 0);
	}

	/// <summary>
	/// The last argument (false at the one caller) is not used.
	/// </summary>
	internal void drawString(Graphics g, sbyte[] text, int x, int y, int anchor, bool unused)
	{
		drawTextLine(g, text, x, y, anchor, null, 0, 0);
	}

	/// <summary>
	/// Breaks s at spaces into lines no wider than width (a longer word keeps its own line) and
	/// draws them getHeight() apart. Each line is placed across by the anchor; the block starts at
	/// y, or is centred on y (VCENTER) or ends at y (BOTTOM).
	/// </summary>
	internal void drawStringWrapped(Graphics g, string s, int x, int y, int width, int anchor)
	{
		ArrayList lines = new ArrayList();
		string line = null;
		foreach (string word in (s ?? "").Split(' '))
		{
			string t = line == null ? word : line + " " + word;
			if (line != null && getWidth(getFromString(t)) > width)
			{
				lines.Add(line);
				t = word;
			}
			line = t;
		}
		lines.Add(line);
		y = Graphics.topLeft(x, y, 0, lines.Count * getHeight(), anchor).Y;
		foreach (string l in lines)
		{
			drawTextLine(g, getFromString(l), x, y, anchor & 13, null, 0, 0);
			y += getHeight();
		}
	}
}
