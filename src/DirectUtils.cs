internal class DirectUtils
{

internal static DirectGraphics getDirectGraphics(Graphics g)
{
	return new DirectGraphics(g.gdiGraphics);
}

/// <summary>
/// When fill is zero or more, the new image is filled with opaque magenta over its full width by
/// height area before it is returned.
/// </summary>
internal static Image createImage(int width, int height, int fill)
{
	Image image = Image.createImage(width, height);
	if (fill >= 0)
	{
		Graphics g = image.getGraphics();
		g.setColor(255, 0, 255);
		g.fillRect(0, 0, width, height);
		g.gdiGraphics.Dispose();
	}
	return image;
}

}
