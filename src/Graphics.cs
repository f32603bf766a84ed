using Texture = Microsoft.DirectX.Direct3D.Texture;
using Vector3 = Microsoft.DirectX.Vector3;
using Rectangle = System.Drawing.Rectangle;

/// <summary>
/// MIDP-style drawing. The screen Graphics (gdiGraphics null) draws with the sprite and device
/// in BoxALApplication as they are at each call, so it must be used between Sprite.Begin and End,
/// as in Canvas.repaint. A Graphics from Image.getGraphics only fills rectangles, unclipped, into
/// that image with GDI+.
/// </summary>
public class Graphics
{
	public System.Drawing.Graphics gdiGraphics;

	/// <summary>
	/// The clip in screen coordinates; every screen draw is cut to it and to the screen.
	/// </summary>
	internal Rectangle clip;

	private int argb = unchecked((int)0xFF000000);
	private Image target;

	/// <summary>
	/// The clip starts as the whole screen.
	/// </summary>
	public Graphics(Microsoft.DirectX.Direct3D.Device device)
	{
		clip = new Rectangle(0, 0, BoxALProgram.SCREENWIDTH, BoxALProgram.SCREENHEIGHT);
	}

	internal Graphics(Image img)
	{
		target = img;
		gdiGraphics = System.Drawing.Graphics.FromImage(img.bitmap);
	}

	/// <summary>
	/// The part of the rectangle inside the clip and the screen; empty when w or h is not above 0.
	/// </summary>
	private Rectangle clipped(int x, int y, int w, int h)
	{
		Rectangle r = Rectangle.Intersect(clip, new Rectangle(x, y, w, h));
		return Rectangle.Intersect(r, new Rectangle(0, 0, BoxALProgram.SCREENWIDTH, BoxALProgram.SCREENHEIGHT));
	}

	/// <summary>
	/// The top byte is ignored: 0x00ffffff is opaque white.
	/// </summary>
	public void setColor(int rgb)
	{
		argb = unchecked((int)0xFF000000) | (rgb & 0xFFFFFF);
	}

	public void setColor(int r, int g, int b)
	{
		setColor((r << 16) | (g << 8) | b);
	}

	/// <summary>
	/// Replaces the clip; it is not intersected with the old one.
	/// </summary>
	public void setClip(int x, int y, int w, int h)
	{
		clip = new Rectangle(x, y, w, h);
	}

	public void fillRect(int x, int y, int w, int h)
	{
		if (gdiGraphics != null)
		{
			// The image needs a new texture.
			target.dirty = true;
			using (System.Drawing.SolidBrush b = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(argb)))
			{
				gdiGraphics.FillRectangle(b, x, y, w, h);
			}
			return;
		}
		Rectangle r = clipped(x, y, w, h);
		if (r.Width > 0 && r.Height > 0)
		{
			Canvas.DXFillRectOnScreen(r.X, r.Y, r.Width, r.Height, System.Drawing.Color.FromArgb(argb));
		}
	}

	/// <summary>
	/// Draws the w by h area at (sx, sy) of tex with its top left at (x, y), tinted by the ARGB
	/// colour (-1 draws it as is). Only the part inside the clip and the screen is drawn; the
	/// source area moves with the cut.
	/// </summary>
	internal void drawTexture(Texture tex, int sx, int sy, int w, int h, int x, int y, int colour)
	{
		Rectangle r = clipped(x, y, w, h);
		if (r.Width > 0 && r.Height > 0)
		{
			BoxALApplication.target_D3D_iSprite.Draw(tex, new Rectangle(sx + r.X - x, sy + r.Y - y, r.Width, r.Height), BoxALApplication.iVector3D_0_0_0, new Vector3(r.X, r.Y, 0), colour);
		}
	}

	/// <summary>
	/// The top left corner of a w x h area whose MIDP anchor point is (x, y): HCENTER 1,
	/// VCENTER 2, RIGHT 8 and BOTTOM 32 move it; LEFT 4 and TOP 16 leave it.
	/// </summary>
	internal static System.Drawing.Point topLeft(int x, int y, int w, int h, int anchor)
	{
		if ((anchor & 1) != 0)
		{
			x -= w / 2;
		}
		else if ((anchor & 8) != 0)
		{
			x -= w;
		}
		if ((anchor & 2) != 0)
		{
			y -= h / 2;
		}
		else if ((anchor & 32) != 0)
		{
			y -= h;
		}
		return new System.Drawing.Point(x, y);
	}

	/// <summary>
	/// MIDP anchors: HCENTER 1, VCENTER 2, LEFT 4, RIGHT 8, TOP 16, BOTTOM 32; 20 is top left.
	/// </summary>
	public void drawImage(Image img, int x, int y, int anchor)
	{
		int w = img.getWidth();
		int h = img.getHeight();
		System.Drawing.Point at = topLeft(x, y, w, h, anchor);
		drawTexture(img.getTexture(), 0, 0, w, h, at.X, at.Y, -1);
	}

	/// <summary>
	/// Fills the pie of the ellipse in the box from startAngle through arcAngle (0 to 360) degrees;
	/// 0 is at 3 o'clock and angles turn anticlockwise. As in MIDP, 45 degrees points at the box's
	/// top right corner. Each row is filled as runs of pixels whose centres are inside.
	/// </summary>
	public void fillArc(int x, int y, int w, int h, int startAngle, int arcAngle)
	{
		startAngle = (startAngle % 360 + 360) % 360;
		double rx = w / 2.0, ry = h / 2.0;
		for (int j = 0; j < h; j++)
		{
			int run = -1;
			for (int i = 0; i <= w; i++)
			{
				double dx = (i + 0.5 - rx) / rx, dy = (j + 0.5 - ry) / ry;
				double ang = System.Math.Atan2(-dy, dx) * 180 / System.Math.PI;
				bool inside = i < w && dx * dx + dy * dy <= 1 && (arcAngle >= 360 || (ang - startAngle + 720) % 360 < arcAngle);
				if (inside && run < 0)
				{
					run = i;
				}
				else if (!inside && run >= 0)
				{
					fillRect(x + run, y + j, i - run, 1);
					run = -1;
				}
			}
		}
	}
}
