/*
 * Declares an exception type raised for failed input or output.
 */
using System;

internal class IOException : Exception
{
	public IOException() : base()
	{
	}
}
