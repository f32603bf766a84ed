/// <summary>
/// Byte input with Java stream meanings. A stream reads the array in stream_byte_array from
/// bytearrayreadposn (a null array reads as empty) unless it has a file in fileStream.
/// </summary>
public class InputStream
{
	protected internal sbyte[] stream_byte_array;
	protected internal int bytearrayreadposn;
	public System.IO.Stream fileStream;

	/// <summary>
	/// Data files live in the program's folder. One leading '/' is dropped and inner folders are
	/// kept, so "/res.dat" and "splash/a.png" both resolve there.
	/// </summary>
	internal static string ResourcePath(string name)
	{
		if (name.StartsWith("/"))
		{
			name = name.Substring(1);
		}
		return System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, name);
	}

	/// <summary>
	/// A missing file throws System.IO.FileNotFoundException, which is a System.IO.IOException.
	/// </summary>
	public static System.IO.FileStream OpenRead(string name)
	{
		return new System.IO.FileStream(ResourcePath(name), System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
	}

	public static InputStream getResourceAsStream(string name)
	{
		InputStream s = new InputStream();
		s.fileStream = OpenRead(name);
		return s;
	}

	private int remaining()
	{
		if (fileStream != null)
		{
			return (int)(fileStream.Length - fileStream.Position);
		}
		return stream_byte_array == null ? 0 : stream_byte_array.Length - bytearrayreadposn;
	}

	/// <summary>
	/// The next byte as 0..255, or -1 at the end.
	/// </summary>
	public virtual int read()
	{
		if (fileStream != null)
		{
			return fileStream.ReadByte();
		}
		return remaining() > 0 ? stream_byte_array[bytearrayreadposn++] & 0xFF : -1;
	}

	/// <summary>
	/// Copies up to len bytes into b at off and returns the count; -1 when len is above zero and
	/// nothing is left.
	/// </summary>
	public virtual int read(sbyte[] b, int off, int len)
	{
		int n = System.Math.Min(len, remaining());
		if (n > 0)
		{
			if (fileStream != null)
			{
				byte[] t = new byte[n];
				n = fileStream.Read(t, 0, n);
				System.Buffer.BlockCopy(t, 0, b, off, n);
			}
			else
			{
				System.Buffer.BlockCopy(stream_byte_array, bytearrayreadposn, b, off, n);
				bytearrayreadposn += n;
			}
		}
		return (n <= 0 && len > 0) ? -1 : System.Math.Max(n, 0);
	}

	/// <summary>
	/// Skips up to n bytes, never past the end, and returns the count skipped; nothing when n
	/// is negative.
	/// </summary>
	public virtual long skip(long n)
	{
		int k = (int)System.Math.Max(0, System.Math.Min(n, remaining()));
		if (fileStream != null)
		{
			fileStream.Position += k;
		}
		else
		{
			bytearrayreadposn += k;
		}
		return k;
	}

	/// <summary>
	/// Goes back to the start, which is the only mark.
	/// </summary>
	public virtual void reset()
	{
		bytearrayreadposn = 0;
		if (fileStream != null)
		{
			fileStream.Position = 0;
		}
	}

	/// <summary>
	/// Closes the file, if any; closing twice is harmless.
	/// </summary>
	public virtual void Close()
	{
		if (fileStream != null)
		{
			fileStream.Close();
		}
	}
}
