/// <summary>
/// Writes numbers high byte first into a ByteArrayOutputStream, the layout DataInputStream reads.
/// </summary>
public class DataOutputStream
{
	private ByteArrayOutputStream output;

	public DataOutputStream(ByteArrayOutputStream o)
	{
		output = o;
	}

	/// <summary>
	/// The low 16 bits: 0x1234 writes 0x12, 0x34.
	/// </summary>
	public void writeShort(int v)
	{
		output.bytes.WriteByte((byte)(v >> 8));
		output.bytes.WriteByte((byte)v);
	}

	public void writeInt(int v)
	{
		writeShort(v >> 16);
		writeShort(v);
	}

	/// <summary>
	/// Closes the ByteArrayOutputStream too, as in Java.
	/// </summary>
	public void Close()
	{
		output.Close();
	}
}
