internal class DirectUtils
{

internal static DirectGraphics getDirectGraphics(Graphics g)
{
	System.Drawing.Graphics grf = (System.Drawing.Graphics)(g.jsharpgraphics);
	return new DirectGraphics(grf);
}

/// <summary>
/// When i3 is zero or more, the new image is filled with opaque magenta over its full i1 by i2 area
/// before it is returned.
/// </summary>
internal static Image createImage(int i1, int i2, int i3)
{
	Image iii = Image.createImage(i1, i2);
	if (i3 >= 0)
	{
		Graphics ggg = iii.getGraphics();
		ggg.setColor(255, 0, 255);
		ggg.fillRect(0, 0, i1, i2);
		ggg.jsharpgraphics.Dispose();
	}
	return iii;
}

}
