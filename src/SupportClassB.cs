using System;
using System.Text;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;


/// <summary>
/// Supporting class used to handle Boolean, Character and Array
/// implementations
/// </summary>
public class SupportClassB
{

	/// <summary>
	/// These overloads return their argument unchanged.
	/// </summary>
	public static long Identity(long literal)
	{
		return literal;
	}

	public static ulong Identity(ulong literal)
	{
		return literal;
	}

	public static float Identity(float literal)
	{
		return literal;
	}

	public static double Identity(double literal)
	{
		return literal;
	}

	
	/// <summary>
	/// Reads a number of characters from the current source Stream and writes the data to the target array at the
	/// specified index.
	/// </summary>
	/// <param name="sourceStream">The source Stream to read from.</param>
	/// <param name="target">Contains the array of characteres read from the source Stream.</param>
	/// <param name="start">Contains the index of the array at which to begin inserting data.</param>
	/// <param name="count">The maximum number of characters to read from the source Stream.</param>
	/// <returns>The number of characters read. The number will be less than or equal to count depending on the 
	/// data available in the source Stream. Returns -1 if the end of the stream is reached.</returns>
	public static int ReadInput(System.IO.Stream sourceStream, sbyte[] target, int start, int count)
	{
		// Returns the number of bytes read
		if (target.Length == 0) // if the thread sending 0 bytes before calling read()
			return 0;

		byte[] receiver = new byte[target.Length];
		// The read lands at the same start index in a buffer as long as target, so start + count
		// must fit in target. A zero-byte read returns -1, and an empty target returns 0 without
		// reading.
		int bytesRead = sourceStream.Read(receiver, start, count);

		// Returns -1 if EOF
		if (bytesRead == 0)
			return -1;

		// Bytes above 127 become negative; for example, 200 becomes -56.
		for (int i = start; i < start + bytesRead; i++)
			target[i] = (sbyte)receiver[i];

		return bytesRead;
	}

	/// <summary>
	/// Reads a number of characters from the current source TextReader and writes the data to the target array at the
	/// specified index.
	/// </summary>
	/// <param name="sourceTextReader">The source TextReader to read from</param>
	/// <param name="target">Contains the array of characteres read from the source TextReader.</param>
	/// <param name="start">The starting index of the target array.</param>
	/// <param name="count">The maximum number of characters to read from the source TextReader.</param>
	/// <returns>The number of characters read. The number will be less than or equal to count depending on the 
	/// data available in the source TextReader. Returns -1 if the end of the stream is reached.</returns>
	public static int ReadInput(System.IO.TextReader sourceTextReader, sbyte[] target, int start, int count)
	{
		// Returns the number of bytes read
		if (target.Length == 0) // if the thread sending 0 bytes before calling read()
			return 0;
		char[] charArray = new char[target.Length];
		int bytesRead = sourceTextReader.Read(charArray, start, count);

		// Returns -1 if EOF
		if (bytesRead == 0)
			return -1;

		for (int index = start; index < start + bytesRead; index++)
			target[index] = (sbyte)charArray[index];

		return bytesRead;
	}

	/***************************************/
	/* 
	 * Converts an array of sbytes to an array of bytes
	 * @param sbyteArray The array of sbytes to be converted
	 * @return The new array of bytes
	 */
	public static byte[] ToByteArray(sbyte[] sbyteArray)
	{
		byte[] byteArray = null;
		// Null input gives null output. Values are reinterpreted, so -1 becomes 255.
		if (sbyteArray != null)
		{
			byteArray = new byte[sbyteArray.Length];
			for (int index = 0; index < sbyteArray.Length; index++)
				byteArray[index] = (byte)sbyteArray[index];
		}
		return byteArray;
	}

	/*
	 * Converts a string to an array of bytes
	 * @param sourceString The string to be converted
	 * @return The new array of bytes
	 */
	public static byte[] ToByteArray(string sourceString)
	{
		// UTF-8, so each non-ASCII char takes two or more bytes. A null string throws.
		return System.Text.Encoding.UTF8.GetBytes(sourceString);
	}
	
	
	/*
	 * Converts an array of objects to an array of bytes
	 * @param tempObjectArray The array to be converted
	 * @return The new array of bytes
	 */
	public static byte[] ToByteArray(Object[] tempObjectArray)
	{
		byte[] byteArray = null;
		if (tempObjectArray != null)
		{
			byteArray = new byte[tempObjectArray.Length];
			for (int index = 0; index < tempObjectArray.Length; index++)
				byteArray[index] = (byte)tempObjectArray[index];
		}
		return byteArray;
	}


	/// <summary>
	/// Copies an array of characters obtained from a String into a specified array.
	/// </summary>
	/// <param name="sourceString">The String to get the chars from</param>
	/// <param name="sourceStart">Position of the String to start getting the chars</param>
	/// <param name="sourceEnd">Position of the String to end getting the chars</param>
	/// <param name="destinationArray">Array to return the chars</param>
	/// <param name="destinationStart">Position of the destination array of chars to start storing the info</param>
	public static void GetCharsFromString(string sourceString, int sourceStart, int sourceEnd, char[] destinationArray, int destinationStart)
	{
		// sourceEnd is exclusive. Copies sourceEnd - sourceStart chars, or none when sourceEnd <=
		// sourceStart.
		int sourceCounter = sourceStart; 
		int destinationCounter = destinationStart;
		while(sourceCounter < sourceEnd) 
		{
			destinationArray[destinationCounter] = sourceString[sourceCounter];
			sourceCounter++;
			destinationCounter++;
		} 
	}

	/// <summary>
	/// Converts an array of bytes to an array of sbytes
	/// </summary>
	/// <param name="byteArray">The array of bytes to convert</param>
	/// <returns>The new array of sbytes</returns>
	public static sbyte[] ToSByteArray(byte[] byteArray)
	{
		sbyte[] sbyteArray = null;
		// Null input gives null output; 255 becomes -1.
		if (byteArray != null)
		{
			sbyteArray = new sbyte[byteArray.Length];
			for (int index = 0; index < byteArray.Length; index++)
				sbyteArray[index] = (sbyte)byteArray[index];
		} 
		return sbyteArray;
	}
}
