using System;
using Rectangle = System.Drawing.Rectangle;
using RotateFlipType = System.Drawing.RotateFlipType;
using System.Drawing.Imaging;

/// <summary>
/// An image from the packed asset file: a sheet cut into elements (frames), each with a hotspot.
/// BoxALApplication reads the file header and asset table. Every asset then starts with u8 info
/// and a u24 length of what follows (all little-endian):
///   image (table byte = palette index):
///     u16 sheet width, u16 sheet height, u16 n (0 = no element table: one whole image)
///     n x { u16 x, u16 y, u16 w, u16 h, s16 hotX, s16 hotY }  element rectangle, hotspot offset
///     u16 m, m x { u16 x, u16 y, u16 w, u16 h, u8 colour }  boxes painted in order on a clear sheet
///   palette p (binary, the last numberOfPalettes assets): length / 4 x u32 ARGB
///   font header (binary): see BoxFont
/// </summary>
public class BoxImage
{
	private const int HXFLIP = 512;
	private const int VFLIP = 1024;

	private static readonly RotateFlipType[] flipTypes = { RotateFlipType.RotateNoneFlipNone, RotateFlipType.RotateNoneFlipX, RotateFlipType.RotateNoneFlipY, RotateFlipType.RotateNoneFlipXY };

	private static Rectangle screen;
	private static Rectangle cull;
	private static int[][] palettes;

	/// <summary>
	/// Colour index to ARGB; BoxFont recolours its own copy before finalise.
	/// </summary>
	internal int[] palette;
	private int width;
	private int height;
	/// <summary>
	/// Six ints per element: x, y, w, h, hotX, hotY.
	/// </summary>
	private int[] elem;
	private bool whole;
	private sbyte[] pix;
	private int[] argb;
	private int texW;
	private int texH;
	/// <summary>
	/// The finalised sheet as drawn with no flip, HXFLIP, vertical flip and both; made at first use.
	/// </summary>
	private Image[] flips = new Image[4];
	private int colour = -1;

	internal static void initialise(string name)
	{
		BoxALApplication.initialiseAssetManager(name);
	}

	internal static void initScreenArea(int w, int h)
	{
		screen = new Rectangle(0, 0, w, h);
	}

	/// <summary>
	/// Draws wholly outside the cull area are skipped.
	/// </summary>
	internal static void resetCullArea()
	{
		cull = screen;
	}

	/// <summary>
	/// Palette pal with each channel scaled by n/256 (256 keeps it) and entry transparent, unless
	/// -1, made clear. The first call caches it; later calls return the cached one. The last
	/// argument is not used.
	/// </summary>
	internal static int[] get_palette(int pal, int r, int g, int b, int a, int transparent, int unused)
	{
		if (palettes == null)
		{
			palettes = new int[BoxALApplication.numberOfPalettes][];
		}
		if (palettes[pal] == null)
		{
			sbyte[] f = BoxALApplication.loadAsset(BoxALApplication.numberOfAssets - BoxALApplication.numberOfPalettes + pal);
			int o = BoxALApplication.loadAsset_offset;
			int[] p = new int[BoxALApplication.loadAsset_len / 4];
			for (int i = 0; i < p.Length; i++, o += 4)
			{
				p[i] = scale(f[o + 3], a) << 24 | scale(f[o + 2], r) << 16 | scale(f[o + 1], g) << 8 | scale(f[o], b);
			}
			if (transparent >= 0)
			{
				p[transparent] = 0;
			}
			palettes[pal] = p;
		}
		return palettes[pal];
	}

	private static int scale(int channel, int n)
	{
		return Math.Min(255, ((channel & 255) * n) >> 8);
	}

	/// <summary>
	/// Reads an image asset. The buffer number has no use here.
	/// </summary>
	internal static BoxImage createBoxImage(int asset, int buffer)
	{
		BoxImage img = new BoxImage();
		img.palette = get_palette(BoxALApplication.paletteOrTypeForThisAsset[asset] & 255, 256, 256, 256, 256, -1, 0);
		BoxALApplication.disopen(BoxALApplication.pointerToAssetInFile[asset]);
		BoxALApplication.disskip(4);
		int w = img.width = BoxALApplication.disread_ushort();
		img.height = BoxALApplication.disread_ushort();
		int n = BoxALApplication.disread_ushort();
		img.whole = n == 0;
		img.elem = img.whole ? new int[] { 0, 0, w, img.height, 0, 0 } : new int[n * 6];
		for (int i = 0; i < n * 6; i++)
		{
			img.elem[i] = (short) BoxALApplication.disread_ushort();
		}
		img.pix = new sbyte[w * img.height];
		for (int m = BoxALApplication.disread_ushort(); m > 0; m--)
		{
			int x = BoxALApplication.disread_ushort();
			int y = BoxALApplication.disread_ushort();
			int bw = BoxALApplication.disread_ushort();
			int bh = BoxALApplication.disread_ushort();
			sbyte c = (sbyte) BoxALApplication.disread();
			for (int j = y; j < y + bh; j++)
			{
				for (int i = x; i < x + bw; i++)
				{
					img.pix[j * w + i] = c;
				}
			}
		}
		return img;
	}

	/// <summary>
	/// Drawn colour = image colour x n/256 per channel and alpha; (256,256,256,192) is 75% opaque.
	/// </summary>
	internal void modColours(int r, int g, int b, int a)
	{
		colour = Math.Min(255, a) << 24 | Math.Min(255, r) << 16 | Math.Min(255, g) << 8 | Math.Min(255, b);
	}

	/// <summary>
	/// Turns the colour indices into ARGB on a power-of-two sheet; the textures follow at first draw.
	/// </summary>
	internal void finalise()
	{
		texW = pow2(width);
		texH = pow2(height);
		argb = new int[texW * texH];
		for (int y = 0; y < height; y++)
		{
			for (int x = 0; x < width; x++)
			{
				argb[y * texW + x] = palette[pix[y * width + x] & 255];
			}
		}
		pix = null;
	}

	private static int pow2(int n)
	{
		int p = 1;
		while (p < n)
		{
			p <<= 1;
		}
		return p;
	}

	/// <summary>
	/// Frees the bitmaps behind the image in GFX slot `slot`, which the caller is about to drop; a
	/// later draw would make them again.
	/// </summary>
	internal static void disposePackedBuffer(int slot)
	{
		BoxImage img = GoGoRescue.image[slot];
		if (img != null)
		{
			foreach (Image f in img.flips)
			{
				if (f != null)
				{
					f.bitmap.Dispose();
				}
			}
			img.flips = new Image[4];
		}
	}

	internal int getWidth()
	{
		return width;
	}

	internal int getHeight()
	{
		return height;
	}

	/// <summary>
	/// The size of element 0 (the whole image when there is no element table).
	/// </summary>
	internal int getElementWidth()
	{
		return elem[2];
	}

	internal int getElementHeight()
	{
		return elem[3];
	}

	/// <summary>
	/// Draws one element at (x, y) moved by its hotspot. HXFLIP mirrors it about x, 1024 about y;
	/// a whole image (no element table) is flipped in place. Anchor bits in flags apply after the
	/// hotspot. A negative frame counts from 256; a frame past the last draws nothing.
	/// </summary>
	internal void draw(Graphics g, int x, int y, int frame, int flags)
	{
		if (frame < 0)
		{
			frame += 256;
		}
		int e = frame * 6;
		if (e >= elem.Length)
		{
			return;
		}
		int w = elem[e + 2];
		int h = elem[e + 3];
		int hx = elem[e + 4];
		int hy = elem[e + 5];
		if (!whole && (flags & HXFLIP) != 0)
		{
			hx = -hx - w;
		}
		if (!whole && (flags & VFLIP) != 0)
		{
			hy = -hy - h;
		}
		blit(g, elem[e], elem[e + 1], w, h, x + hx, y + hy, flags);
	}

	internal void drawimage(Graphics g, int x, int y, int frame, int flags)
	{
		draw(g, x, y, frame, flags);
	}

	/// <summary>
	/// Draws the whole image placed by the anchor (HCENTER 1, VCENTER 2, RIGHT 8, BOTTOM 32; no bit
	/// means left or top); HXFLIP and 1024 flip it in place.
	/// </summary>
	internal void draw(Graphics g, int x, int y, int anchor)
	{
		blit(g, 0, 0, width, height, x, y, anchor);
	}

	internal void drawimage(Graphics g, int x, int y, int anchor)
	{
		draw(g, x, y, anchor);
	}

	internal static void drawimage(Graphics g, BoxImage img, int x, int y, int anchor)
	{
		img.draw(g, x, y, anchor);
	}

	/// <summary>
	/// Draws the w x h area at (sx, sy) of the sheet, anchored at (x, y), flipped by flags.
	/// </summary>
	private void blit(Graphics g, int sx, int sy, int w, int h, int x, int y, int flags)
	{
		System.Drawing.Point at = Graphics.topLeft(x, y, w, h, flags);
		x = at.X;
		y = at.Y;
		if (!cull.IntersectsWith(new Rectangle(x, y, w, h)))
		{
			return;
		}
		int f = (flags >> 9) & 3;
		if ((f & 1) != 0)
		{
			sx = texW - sx - w;
		}
		if ((f & 2) != 0)
		{
			sy = texH - sy - h;
		}
		if (flips[f] == null)
		{
			Image im = Image.createImage(texW, texH);
			BitmapData d = im.bitmap.LockBits(new Rectangle(0, 0, texW, texH), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
			System.Runtime.InteropServices.Marshal.Copy(argb, 0, d.Scan0, argb.Length);
			im.bitmap.UnlockBits(d);
			im.bitmap.RotateFlip(flipTypes[f]);
			flips[f] = im;
		}
		g.drawTexture(flips[f].getTexture(), sx, sy, w, h, x, y, colour);
	}
}
