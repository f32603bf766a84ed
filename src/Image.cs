using Texture = Microsoft.DirectX.Direct3D.Texture;

/// <summary>
/// A picture held as a GDI+ bitmap. Its Direct3D texture is made when it is first drawn on the
/// screen, and made again after the image has been drawn into or the device has changed.
/// </summary>
public class Image
{
	internal System.Drawing.Bitmap bitmap;
	internal bool dirty;
	private Texture texture;
	private Microsoft.DirectX.Direct3D.Device textureDevice;

	private Image(System.Drawing.Bitmap b)
	{
		bitmap = b;
	}

	/// <summary>
	/// Loads a PNG from the data folder, with the same name rule as InputStream; throws if the
	/// file is missing or unreadable.
	/// </summary>
	public static Image createImage(string name)
	{
		return new Image(new System.Drawing.Bitmap(InputStream.ResourcePath(name)));
	}

	/// <summary>
	/// A new, fully transparent image to draw into.
	/// </summary>
	public static Image createImage(int w, int h)
	{
		return new Image(new System.Drawing.Bitmap(w, h));
	}

	/// <summary>
	/// A new GDI+ Graphics on each call; the caller disposes its gdiGraphics.
	/// </summary>
	public Graphics getGraphics()
	{
		return new Graphics(this);
	}

	public int getWidth()
	{
		return bitmap.Width;
	}

	public int getHeight()
	{
		return bitmap.Height;
	}

	internal Texture getTexture()
	{
		if (dirty || texture == null || textureDevice != BoxALApplication.target_D3D_iDevice)
		{
			textureDevice = BoxALApplication.target_D3D_iDevice;
			texture = new Texture(textureDevice, bitmap, Microsoft.DirectX.Direct3D.Usage.None, Microsoft.DirectX.Direct3D.Pool.Managed);
			dirty = false;
		}
		return texture;
	}
}
