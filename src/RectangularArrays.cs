/// <summary>
/// Builds jagged int, sbyte or short arrays in which each of Size1 outer entries gets its own
/// zero-filled inner array of length Size2, indexed [first][second], as the map code does with
/// [x][y].
/// </summary>
internal static class RectangularArrays
{
	internal static int[][] ReturnRectangularIntArray(int Size1, int Size2)
	{
		int[][] newArray = new int[Size1][];
		for (int Array1 = 0; Array1 < Size1; Array1++)
		{
			newArray[Array1] = new int[Size2];
		}

		return newArray;
	}

	internal static sbyte[][] ReturnRectangularSbyteArray(int Size1, int Size2)
	{
		sbyte[][] newArray = new sbyte[Size1][];
		for (int Array1 = 0; Array1 < Size1; Array1++)
		{
			newArray[Array1] = new sbyte[Size2];
		}

		return newArray;
	}

	internal static short[][] ReturnRectangularShortArray(int Size1, int Size2)
	{
		short[][] newArray = new short[Size1][];
		for (int Array1 = 0; Array1 < Size1; Array1++)
		{
			newArray[Array1] = new short[Size2];
		}

		return newArray;
	}
}
