/// <summary>
/// Holds the GDI+ surface of the Graphics it was made from; null for the screen Graphics.
/// </summary>
public class DirectGraphics
{
	internal System.Drawing.Graphics gdiGraphics;

	public DirectGraphics(System.Drawing.Graphics g)
	{
		gdiGraphics = g;
	}
}
