/// <summary>
/// Reads big-endian numbers and Java modified UTF-8 strings through another stream. Running out of
/// data throws System.IO.EndOfStreamException, and a bad string throws System.IO.IOException.
/// </summary>
public class DataInputStream : InputStream
{
	private InputStream input;

	public DataInputStream(InputStream inner)
	{
		input = inner;
	}

	public override int read()
	{
		return input.read();
	}

	public override int read(sbyte[] b, int off, int len)
	{
		return input.read(b, off, len);
	}

	public override long skip(long n)
	{
		return input.skip(n);
	}

	public override void reset()
	{
		input.reset();
	}

	public override void Close()
	{
		input.Close();
	}

	/// <summary>
	/// Two bytes, high byte first: 0x12, 0x34 gives 0x1234, and 0xFF, 0xFF gives -1.
	/// </summary>
	public short readShort()
	{
		int hi = read();
		int lo = read();
		if ((hi | lo) < 0)
		{
			throw new System.IO.EndOfStreamException();
		}
		return (short)((hi << 8) | lo);
	}

	/// <summary>
	/// Four bytes, high byte first.
	/// </summary>
	public int readInt()
	{
		int hi = readShort();
		return (hi << 16) | (readShort() & 0xFFFF);
	}

	/// <summary>
	/// An unsigned 16-bit byte count, then that many bytes of modified UTF-8: one byte for
	/// U+0001..U+007F, two for U+0080..U+07FF and for U+0000 (C0 80), three for the rest. Each half
	/// of a surrogate pair is its own three-byte unit.
	/// </summary>
	public string readUTF()
	{
		int len = readShort() & 0xFFFF;
		sbyte[] b = new sbyte[len];
		for (int n = 0; n < len; )
		{
			int got = read(b, n, len - n);
			if (got < 0)
			{
				throw new System.IO.EndOfStreamException();
			}
			n += got;
		}
		System.Text.StringBuilder sb = new System.Text.StringBuilder(len);
		for (int i = 0; i < len; )
		{
			int c = b[i++] & 0xFF;
			int more = c < 0x80 ? 0 : c < 0xC0 ? -1 : c < 0xE0 ? 1 : c < 0xF0 ? 2 : -1;
			if (more < 0 || i + more > len)
			{
				throw new System.IO.IOException("malformed modified UTF-8");
			}
			c &= more == 0 ? 0x7F : more == 1 ? 0x1F : 0x0F;
			for (; more > 0; more--)
			{
				int d = b[i++] & 0xFF;
				if ((d & 0xC0) != 0x80)
				{
					throw new System.IO.IOException("malformed modified UTF-8");
				}
				c = (c << 6) | (d & 0x3F);
			}
			sb.Append((char)c);
		}
		return sb.ToString();
	}
}
