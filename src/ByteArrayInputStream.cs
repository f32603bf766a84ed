/// <summary>
/// Wraps a signed byte array as an input stream read from position 0.
/// </summary>
internal class ByteArrayInputStream : InputStream 
{


	internal ByteArrayInputStream(sbyte[] in_stream_byte_array)
	{
		this.stream_byte_array = in_stream_byte_array;
		this.bytearrayreadposn = 0;
	}

}
