/// <summary>
/// Collects written bytes in memory; toByteArray returns a copy of exactly what was written.
/// </summary>
public class ByteArrayOutputStream
{
	internal System.IO.MemoryStream bytes = new System.IO.MemoryStream();

	public sbyte[] toByteArray()
	{
		byte[] b = bytes.ToArray();
		sbyte[] s = new sbyte[b.Length];
		System.Buffer.BlockCopy(b, 0, s, 0, b.Length);
		return s;
	}

	/// <summary>
	/// toByteArray still works after Close; further writes do not.
	/// </summary>
	public void Close()
	{
		bytes.Close();
	}
}
