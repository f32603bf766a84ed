using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using Microsoft.DirectX.Direct3D;
using Xunit;

/// <summary>
/// The drawing rules, read back from the Direct3D stand-in's back buffer: each case draws on a
/// black screen inside a frame of its own, wrapped the way Canvas.repaint wraps paint.
/// </summary>
public class DrawingTests
{
	/// <summary>
	/// Clear ORs in full alpha, so a cleared pixel reads exactly 0xFF000000; anything else counts
	/// as drawn.
	/// </summary>
	const int Black = unchecked((int)0xFF000000);
	/// <summary>
	/// Set by each Render from the back buffer size and read by the helpers that index the pixel
	/// arrays.
	/// </summary>
	static int W, H;

	/// <summary>Draws on the UI thread inside a frame of its own and returns the back buffer.</summary>
	static int[] Draw(Action<global::Graphics> paint)
	{
		GameHarness.Start();
		int[] px = null;
		GameHarness.On(() => px = Render(paint));
		return px;
	}

	/// <summary>Like Draw, on the calling (UI) thread; the screen Graphics' clip is put back after.</summary>
	static int[] Render(Action<global::Graphics> paint)
	{
		Device d = BoxALApplication.target_D3D_iDevice;
		Sprite s = BoxALApplication.target_D3D_iSprite;
		global::Graphics g = BoxALProgram.getTheformMainGraphicsObject();
		// Kept so the clip a paint sets does not leak into the next case or the game's own frames.
		Rectangle clip = g.clip;
		Bitmap b = d.BackBuffer;
		W = b.Width;
		H = b.Height;
		d.BeginScene();
		d.Clear(ClearFlags.Target, Color.Black, 1, 0);
		s.Begin(SpriteFlags.AlphaBlend);
		try
		{
			paint(g);
		}
		finally
		{
			// End flushes the sprite batch into the locked scene pixels, so it must come before
			// EndScene unlocks them; in finally so a failing paint still leaves the device out of
			// a scene.
			s.End();
			d.EndScene();
			g.setClip(clip.X, clip.Y, clip.Width, clip.Height);
		}
		// Read after EndScene because the scene lock is released; the copy takes W * H ints
		// straight from Scan0.
		BitmapData data = b.LockBits(new Rectangle(0, 0, W, H), ImageLockMode.ReadOnly, PixelFormat.Format32bppPArgb);
		int[] px = new int[W * H];
		System.Runtime.InteropServices.Marshal.Copy(data.Scan0, px, 0, px.Length);
		b.UnlockBits(data);
		return px;
	}

	/// <summary>The smallest rectangle holding every pixel that is not black.</summary>
	static Rectangle Drawn(int[] px)
	{
		// Starts inverted so the first drawn pixel sets all four edges; if none is found x1 stays
		// -1 and Empty is returned. Pixels drawn at (3,5) and (7,9) give FromLTRB(3,5,8,10), 5 by
		// 5.
		int x0 = W, y0 = H, x1 = -1, y1 = -1;
		for (int y = 0; y < H; y++)
			for (int x = 0; x < W; x++)
				if (px[y * W + x] != Black)
				{
					x0 = Math.Min(x0, x); x1 = Math.Max(x1, x);
					y0 = Math.Min(y0, y); y1 = Math.Max(y1, y);
				}
		return x1 < 0 ? Rectangle.Empty : Rectangle.FromLTRB(x0, y0, x1 + 1, y1 + 1);
	}

	/// <summary>Asserts that pixel (x, y) of actual is pixel (fx(x), fy(y)) of from, or black outside it and outside keep.</summary>
	static void AssertMapped(int[] from, int[] actual, Func<int, int> fx, Func<int, int> fy, Rectangle keep)
	{
		// Fails an empty reference up front, so two blank renders cannot pass as matching.
		Assert.NotEqual(Rectangle.Empty, Drawn(from));
		for (int y = 0; y < H; y++)
			for (int x = 0; x < W; x++)
			{
				int sx = fx(x), sy = fy(y);
				int want = keep.Contains(x, y) && sx >= 0 && sx < W && sy >= 0 && sy < H ? from[sy * W + sx] : Black;
				if (actual[y * W + x] != want)
					Assert.Fail(string.Format("pixel ({0},{1}) is {2:X8}, expected {3:X8}", x, y, actual[y * W + x], want));
			}
	}

	static void AssertMoved(int[] from, int[] actual, int dx, int dy)
	{
		// actual(x, y) must equal from(x - dx, y - dy): the reference shifted right by dx and down
		// by dy, with black where it shifts in from off screen.
		AssertMapped(from, actual, x => x - dx, y => y - dy, new Rectangle(0, 0, W, H));
	}

	static BoxImage Load(int asset)
	{
		BoxImage img = null;
		GameHarness.Start();
		GameHarness.On(() =>
		{
			img = BoxImage.createBoxImage(asset, 0);
			img.finalise();
		});
		return img;
	}

	static int Pixel(int[] px, int x, int y)
	{
		return px[y * W + x];
	}

	[Fact]
	public void EveryGfxSlotLoadsFromResDatWithItsFrameCount()
	{
		GameHarness.Start();
		Dictionary<int, int> frames = new Dictionary<int, int>();
		// Maps each IMG_ constant's value to its frame count from the matching _total_elements
		// constant, or 1 when there is none; the unboxing casts need both to be short.
		foreach (FieldInfo f in typeof(Game).GetFields(BindingFlags.Public | BindingFlags.Static))
			if (f.IsLiteral && f.Name.StartsWith("IMG_") && !f.Name.EndsWith("_total_elements"))
			{
				FieldInfo n = typeof(Game).GetField(f.Name + "_total_elements");
				frames[(short)f.GetValue(null)] = n == null ? 1 : (short)n.GetValue(null);
			}
		GameHarness.On(() =>
		{
			// loadState and the image array are copied so the forced reload below can be undone
			// for later cases.
			int[] state = (int[])Game.loadState.Clone();
			BoxImage[] images = (BoxImage[])GoGoRescue.image.Clone();
			try
			{
				for (int i = 0; i < Game.NUM_GFXS; i++)
					Game.loadState[i] = Game.LS_REQUIRED;
				int calls = 0;
				while (Game.LoadNextGFX())
					Assert.True(++calls <= Game.NUM_GFXS, "LoadNextGFX keeps picking a slot that does not load");
				Assert.Equal(Game.NUM_GFXS, calls);
				for (int i = 0; i < Game.NUM_GFXS; i++)
				{
					BoxImage img = GoGoRescue.image[i];
					// GFXDef holds three entries per slot; the first is the asset id that frames
					// is keyed by.
					int asset = Game.GFXDef[i * 3];
					Assert.Equal(Game.LS_REQUIRED | Game.LS_LOADED, Game.loadState[i]);
					Assert.True(img.getWidth() > 0 && img.getHeight() > 0 && img.getElementWidth() > 0 && img.getElementHeight() > 0, "slot " + i + " has a size of 0");
					int n = frames[asset];
					// Render is called directly because this code already runs on the UI thread.
					// Each half of the screen is clipped, so a wide last frame cannot spill into
					// the right half, and anything in the right half can only come from frame n.
					Rectangle r = Drawn(Render(g =>
					{
						g.setClip(0, 0, W / 2, H);
						img.draw(g, W / 4, H / 2, n - 1, 0);
						g.setClip(W / 2, 0, W / 2, H);
						img.draw(g, W * 3 / 4, H / 2, n, 0);
					}));
					Assert.True(r != Rectangle.Empty, "slot " + i + ": last frame " + (n - 1) + " draws nothing");
					Assert.True(r.Right <= W / 2, "slot " + i + ": frame " + n + " past the last draws");
				}
			}
			finally
			{
				Array.Copy(state, Game.loadState, state.Length);
				Array.Copy(images, GoGoRescue.image, images.Length);
			}
		});
	}

	[Theory]
	[InlineData(Game.SMLFONT, Game.FONT_SML_CHARSPACE)]
	[InlineData(Game.LRGFONT, Game.FONT_GAME_CHARSPACE)]
	[InlineData(Game.MENUFONT, Game.FONT_LRG_CHARSPACE)]
	public void TextWidthIsTheAdvancesPlusCharSpacingBetweenLetters(int font, int charSpacing)
	{
		GameHarness.Start();
		BoxFont f = GoGoRescue.hfont[font];
		int a = f.getWidth(f.getFromString("A")), sp = f.getWidth(f.getFromString(" ")), m = f.getWidth(f.getFromString("M"));
		Assert.True(a > 0);
		Assert.Equal(0, f.getWidth(f.getFromString("")));
		// Three glyphs with two gaps between them, hence two charSpacing terms; the empty string
		// is 0 wide.
		Assert.Equal(a + sp + m + 2 * charSpacing, f.getWidth(f.getFromString("A M")));
	}

	[Fact]
	public void DrawTextLinePlacesEachGlyphOneAdvancePlusCharSpacingOn()
	{
		BoxFont f = GoGoRescue.hfont[Game.SMLFONT];
		sbyte[] ab = f.getFromString("AB");
		int next = f.getWidth(f.getFromString("A")) + Game.FONT_SML_CHARSPACE;
		int[] line = Draw(g => f.drawTextLine(g, ab, 100, 100, 20, null, 0, 0));
		int[] apart = Draw(g =>
		{
			f.drawTextLine(g, f.getFromString("A"), 100, 100, 20, null, 0, 0);
			f.drawTextLine(g, f.getFromString("B"), 100 + next, 100, 20, null, 0, 0);
		});
		AssertMoved(apart, line, 0, 0);
	}

	/// <summary>The anchor rule itself is the one AWholeImageIsPlacedByItsAnchorInEveryForm checks.</summary>
	[Fact]
	public void DrawTextLineAnchorsTheLineByItsWidthAndHeight()
	{
		BoxFont f = GoGoRescue.hfont[Game.LRGFONT];
		sbyte[] t = f.getFromString("Go 12:34");
		int[] topLeft = Draw(g => f.drawTextLine(g, t, 400, 300, 20, null, 0, 0));
		int[] anchored = Draw(g => f.drawTextLine(g, t, 400, 300, 1 | 32, null, 0, 0));
		// With anchor 1 | 32 the line is centred horizontally and its bottom sits on the point:
		// shifted left by half its width and up by its height.
		AssertMoved(topLeft, anchored, -f.getWidth(t) / 2, -f.getHeight());
	}

	[Fact]
	public void DrawTextLineMovesEachLetterByItsOffsetAndHidesMinus9999()
	{
		BoxFont f = GoGoRescue.hfont[Game.LRGFONT];
		int adv = f.getWidth(f.getFromString("A"));
		Action<global::Graphics, string, int, int> letter = (g, s, i, dy) => f.drawTextLine(g, f.getFromString(s), 100 + i * adv, 100 + dy, 20, null, 0, 0);
		// The expected picture has A down 10, B down 20 and C at 0, so with start 1 and count 3
		// letter i takes offsets[(i + 1) mod 3].
		int[] rippled = Draw(g => f.drawTextLine(g, f.getFromString("ABC"), 100, 100, 20, new int[] { 0, 10, 20 }, 1, 3));
		AssertMoved(Draw(g => { letter(g, "A", 0, 10); letter(g, "B", 1, 20); letter(g, "C", 2, 0); }), rippled, 0, 0);
		// An offset of -9999 leaves that letter out while the others keep their places; null text
		// draws nothing.
		int[] hidden = Draw(g => f.drawTextLine(g, f.getFromString("ABC"), 100, 100, 20, new int[] { 0, -9999, 0 }, 0, 3));
		AssertMoved(Draw(g => { letter(g, "A", 0, 0); letter(g, "C", 2, 0); }), hidden, 0, 0);
		Assert.Equal(Rectangle.Empty, Drawn(Draw(g => f.drawTextLine(g, null, 100, 100, 20, null, 0, 0))));
	}

	[Theory]
	[InlineData(512)]
	[InlineData(1024)]
	public void AFlippedFrameIsMirroredAboutTheDrawPoint(int flip)
	{
		BoxImage font = Load(Game.IMG_FONT_LARGE);
		int glyph = GoGoRescue.hfont[Game.LRGFONT].getFromString("F")[0];
		int[] plain = Draw(g => font.draw(g, 300, 200, glyph, 0));
		int[] flipped = Draw(g => font.draw(g, 300, 200, glyph, flip));
		// Flag 512 mirrors about x = 300, so x maps to 2 * 300 - 1 - x = 599 - x; flag 1024
		// mirrors about y = 200, giving 399 - y.
		AssertMapped(plain, flipped, x => (flip & 512) != 0 ? 599 - x : x, y => (flip & 1024) != 0 ? 399 - y : y, new Rectangle(0, 0, W, H));
		Assert.Equal(Drawn(plain), Drawn(Draw(g => font.drawimage(g, 300, 200, glyph, 0))));
	}

	[Theory]
	[InlineData(Game.IMG_ARROWS_total_elements, false)]
	[InlineData(1 - 256, true)]
	public void AFramePastTheLastDrawsNothingAndANegativeOneCountsFrom256(int frame, bool drawsFrame1)
	{
		BoxImage arrows = Load(Game.IMG_ARROWS);
		int[] px = Draw(g => arrows.draw(g, 300, 200, frame, 0));
		if (drawsFrame1)
			AssertMoved(Draw(g => arrows.draw(g, 300, 200, 1, 0)), px, 0, 0);
		else
			Assert.Equal(Rectangle.Empty, Drawn(px));
	}

	[Theory]
	[InlineData(1 | 32, 2, 1)]
	[InlineData(8 | 2, 1, 2)]
	[InlineData(20, 0, 0)]
	public void AWholeImageIsPlacedByItsAnchorInEveryForm(int anchor, int xDivisor, int yDivisor)
	{
		BoxImage sheet = Load(Game.IMG_MENU_SUN);
		int w = sheet.getWidth(), h = sheet.getHeight();
		// From the cases: 1 | 32 shifts by (-w/2, -h), 8 | 2 by (-w, -h/2), 20 not at all.
		int dx = xDivisor == 0 ? 0 : -w / xDivisor, dy = yDivisor == 0 ? 0 : -h / yDivisor;
		int[] topLeft = Draw(g => sheet.draw(g, 400, 300, 0));
		// Identity mapping kept to (400, 300, w, h) proves the top-left draw puts nothing outside
		// that rectangle.
		AssertMapped(topLeft, topLeft, x => x, y => y, new Rectangle(400, 300, w, h));
		AssertMoved(topLeft, Draw(g => sheet.draw(g, 400, 300, anchor)), dx, dy);
		AssertMoved(topLeft, Draw(g => sheet.drawimage(g, 400, 300, anchor)), dx, dy);
		AssertMoved(topLeft, Draw(g => BoxImage.drawimage(g, sheet, 400, 300, anchor)), dx, dy);
	}

	/// <summary>The clouds flip a whole image in its anchor form, the intro border in its frame form.</summary>
	[Fact]
	public void AWholeImageIsFlippedInPlace()
	{
		BoxImage sheet = Load(Game.IMG_FONT_LARGE);
		int w = sheet.getWidth();
		int[] plain = Draw(g => sheet.draw(g, 100, 50, 0));
		// The whole image is mirrored within its own rectangle: with w = 200, column 100 holds
		// what was at 299.
		AssertMapped(plain, Draw(g => sheet.draw(g, 100, 50, 512)), x => 2 * 100 + w - 1 - x, y => y, new Rectangle(0, 0, W, H));
		BoxImage border = Load(Game.IMG_INTRO_BORDER);
		Assert.Equal(new Rectangle(100, 50, border.getWidth(), border.getHeight()), Drawn(Draw(g => border.draw(g, 100, 50, 0, 1024))));
	}

	[Fact]
	public void SetClipCutsBoxImageDrawsAndReplacesTheOldClip()
	{
		BoxImage sheet = Load(Game.IMG_FONT_LARGE);
		Rectangle clip = new Rectangle(130, 90, 57, 83);
		int[] whole = Draw(g => sheet.draw(g, 100, 50, 0));
		int[] clipped = Draw(g =>
		{
			g.setClip(0, 0, 10, 10);
			// The second clip must replace the first; intersected with (0, 0, 10, 10) nothing
			// inside clip would show.
			g.setClip(clip.X, clip.Y, clip.Width, clip.Height);
			sheet.draw(g, 100, 50, 0);
		});
		AssertMapped(whole, clipped, x => x, y => y, clip);
		int[] glyphs = Draw(g => { g.setClip(clip.X, clip.Y, clip.Width, clip.Height); sheet.draw(g, 120, 80, 12, 0); });
		AssertMapped(Draw(g => sheet.draw(g, 120, 80, 12, 0)), glyphs, x => x, y => y, clip);
	}

	[Fact]
	public void SetClipCutsFillRect()
	{
		int[] px = Draw(g =>
		{
			g.setClip(-20, -30, 50, 50);
			g.setColor(0xffffff);
			g.fillRect(-100, -100, 1000, 1000);
		});
		// The clip spans x -20..30 and y -30..20; cut to the screen that leaves (0, 0, 30, 20).
		Assert.Equal(new Rectangle(0, 0, 30, 20), Drawn(px));
		// setColor(0xffffff) gains full alpha, so the pixel reads 0xFFFFFFFF, which is -1.
		Assert.Equal(-1, Pixel(px, 0, 0));
	}

	[Theory]
	[InlineData(-90, 90, "0001")]
	[InlineData(0, 360, "1111")]
	public void FillArcFillsThePieFromThreeOClockAnticlockwise(int start, int arc, string quadrants)
	{
		int[] px = Draw(g => { g.setColor(0xffffff); g.fillArc(200, 200, 40, 40, start, arc); });
		// Sample points in the oval centred at (220, 220): upper right, upper left, lower left,
		// lower right. Start -90 with arc 90 runs from six o'clock to three o'clock, so only the
		// lower right fills.
		int[][] at = { new[] { 230, 210 }, new[] { 210, 210 }, new[] { 210, 230 }, new[] { 230, 230 } };
		for (int q = 0; q < 4; q++)
			Assert.True((Pixel(px, at[q][0], at[q][1]) != Black) == (quadrants[q] == '1'), "quadrant " + q + " of fillArc(" + start + ", " + arc + ")");
		// About 27 pixels from the centre, outside the radius of 20, so it stays black even for
		// the full circle.
		Assert.Equal(Black, Pixel(px, 201, 201));
		Assert.True(Drawn(px).Width <= 40 && Drawn(px).Height <= 40);
	}
}
