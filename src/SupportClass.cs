using System;
	
class SupportClass
{
	/// <summary>
	/// Returns its argument unchanged; the overloads only fix a literal's type as long, ulong,
	/// float or double.
	/// </summary>
	internal static long Identity(long literal)
	{
		return literal;
	}
	internal static ulong Identity(ulong literal)
	{
		return literal;
	}
	internal static float Identity(float literal)
	{
		return literal;
	}
	internal static double Identity(double literal)
	{
		return literal;
	}
	/// <summary>
	/// Reinterprets each value: -1 becomes 255, 5 stays 5.
	/// </summary>
	internal static byte[] ToByteArray(sbyte[] sbyteArray)
	{
		byte[] byteArray = new byte[sbyteArray.Length];
		for (int index = 0; index < sbyteArray.Length; index++)
			byteArray[index] = (byte) sbyteArray[index];
		return byteArray;
	}
	internal static byte[] ToByteArray(System.String sourceString)
	{
		byte[] byteArray = new byte[sourceString.Length];
		for (int index = 0; index < sourceString.Length; index++)
			byteArray[index] = (byte) sourceString[index];
		return byteArray;
	}
	/// <summary>
	/// Copies sourceStart up to but not including sourceEnd; if sourceEnd is at or below
	/// sourceStart, nothing is copied. destinationArray must hold destinationStart plus the copied
	/// count.
	/// </summary>
	internal static void  GetCharsFromString(System.String sourceString, int sourceStart, int sourceEnd, 
		ref char[] destinationArray, int destinationStart)
	{
		int sourceCounter = sourceStart;
		int destinationCounter = destinationStart;
		while (sourceCounter < sourceEnd)
		{
			destinationArray[destinationCounter] = sourceString[sourceCounter];
			sourceCounter++;
			destinationCounter++;
		}
	}
	public class ThreadClass : IThreadRunnable
	{
		/// <summary>
		/// Returns the current thread instance
		/// </summary>
		/// <returns></returns>
		internal static ThreadClass Current()
		{
			// Wraps the calling thread, which is already running, so calling Start on the result
			// throws.
			ThreadClass CurrentThread = new ThreadClass();
			CurrentThread.Instance = System.Threading.Thread.CurrentThread;
			return CurrentThread;
		}
		
		/// <summary>
		/// The instance of System.Threading.Thread
		/// </summary>
		private System.Threading.Thread threadField;
		
		/// <summary>
		/// Initializes a new instance of the ThreadClass class
		/// </summary>
		internal ThreadClass()
		{
			// The new thread runs Run, which is empty here, so subclasses override Run.
			threadField = new System.Threading.Thread(new System.Threading.ThreadStart(Run));
		}
		
		/// <summary>
		/// Initializes a new instance of the Thread class.
		/// </summary>
		/// <param name="Start">A ThreadStart delegate that references the methods to be invoked when this thread begins executing</param>
		internal ThreadClass(System.Threading.ThreadStart Start)
		{
			threadField = new System.Threading.Thread(Start);
		}

        virtual public void Run()
        {
        }
		
		/// <summary>
		/// Starts the thread
		/// </summary>
		internal virtual void  Start()
		{
			this.threadField.Start();
		}
		
		/// <summary>
		/// Gets or sets the thread instance
		/// </summary>
		internal System.Threading.Thread Instance
		{
			get
			{
				return this.threadField;
			}
			
			set
			{
				this.threadField = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the scheduling priority of a thread
		/// </summary>
		internal System.Threading.ThreadPriority Priority
		{
			get
			{
				return this.threadField.Priority;
			}
			
			set
			{
				this.threadField.Priority = value;
			}
		}
	} // class ThreadClass
}
