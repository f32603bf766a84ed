// Stand-in for Managed DirectX DirectSound: it plays no audio. Buffers read and check their wave
// data, and keep their play state and a play position that moves on with the clock while playing.
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Microsoft.DirectX.DirectSound
{
	public enum CooperativeLevel
	{
		Normal = 1,
	}

	[Flags]
	public enum BufferPlayFlags
	{
		Looping = 1,
	}

	/// <summary>
	/// Whether a buffer is playing, and looping.
	/// </summary>
	public struct BufferStatus
	{
		internal BufferStatus(bool playing, bool looping)
		{
			Playing = playing;
			Looping = looping;
		}

		public bool Playing { get; }
		public bool Looping { get; }
	}

	/// <summary>
	/// The default playback device. Nothing is shown or heard, so the owner window may be null.
	/// </summary>
	public class Device
	{
		internal CooperativeLevel Level;

		public void SetCooperativeLevel(Control owner, CooperativeLevel level)
		{
			Level = level;
		}
	}

	/// <summary>
	/// A sound read whole from a RIFF WAVE stream of PCM samples when it is made, so the stream may
	/// be closed at once. Stop pauses; Play goes on from the current position.
	/// </summary>
	public class SecondaryBuffer : IDisposable
	{
		private byte[] data;
		private int blockAlign;
		private int bytesPerSecond;
		private bool playing;
		private bool looping;
		/// <summary>
		/// The position when the clock was last restarted, in bytes.
		/// </summary>
		private int startPosition;
		private readonly Stopwatch clock = new Stopwatch();

		public SecondaryBuffer(Stream source, Device parent)
		{
			if (parent.Level == 0)
			{
				throw new InvalidOperationException("SetCooperativeLevel must be called before buffers are made.");
			}
			BinaryReader reader = new BinaryReader(source);
			if (Tag(reader) != "RIFF")
			{
				throw new InvalidDataException("The sound has no RIFF header.");
			}
			reader.ReadInt32();
			if (Tag(reader) != "WAVE")
			{
				throw new InvalidDataException("The sound is not RIFF WAVE data.");
			}
			// Chunks are read in order until the samples; the format must come first.
			while (data == null)
			{
				string id = Tag(reader);
				int size = reader.ReadInt32();
				if (id == "fmt ")
				{
					int formatTag = reader.ReadInt16();
					int channels = reader.ReadInt16();
					int samplesPerSecond = reader.ReadInt32();
					reader.ReadInt32();
					blockAlign = reader.ReadInt16();
					int bitsPerSample = reader.ReadInt16();
					if (size < 16 || formatTag != 1 || channels == 0 || samplesPerSecond == 0 || blockAlign != channels * bitsPerSample / 8 || blockAlign == 0)
					{
						throw new InvalidDataException("The sound is not in a PCM format that can be played.");
					}
					bytesPerSecond = samplesPerSecond * blockAlign;
					reader.ReadBytes(size - 16 + (size & 1));
				}
				else if (id == "data")
				{
					if (blockAlign == 0)
					{
						throw new InvalidDataException("The sound's samples come before its format.");
					}
					data = reader.ReadBytes(size);
					if (data.Length != size)
					{
						throw new InvalidDataException("The sound's samples are cut short.");
					}
				}
				else
				{
					reader.ReadBytes(size + (size & 1));
				}
			}
		}

		private static string Tag(BinaryReader reader)
		{
			return Encoding.ASCII.GetString(reader.ReadBytes(4));
		}

		/// <summary>
		/// Hundredths of a decibel, from -10000 (silent) to 0 (full).
		/// </summary>
		public int Volume { get; set; }

		public BufferStatus Status
		{
			get
			{
				// Reading the position first stops a sound that has played to its end.
				int position = PlayPosition;
				return new BufferStatus(playing, playing && looping);
			}
		}

		/// <summary>
		/// Where playback is, in bytes. A sound that is not looping stops at its end and goes back
		/// to 0.
		/// </summary>
		public int PlayPosition
		{
			get
			{
				if (!playing)
				{
					return startPosition;
				}
				long position = startPosition + (long)(clock.Elapsed.TotalSeconds * bytesPerSecond) / blockAlign * blockAlign;
				if (position < data.Length)
				{
					return (int)position;
				}
				if (looping)
				{
					return (int)(position % data.Length);
				}
				playing = false;
				startPosition = 0;
				return 0;
			}
		}

		public void SetCurrentPosition(int newPosition)
		{
			startPosition = newPosition;
			clock.Restart();
		}

		public void Play(int priority, BufferPlayFlags flags)
		{
			SetCurrentPosition(PlayPosition);
			looping = (flags & BufferPlayFlags.Looping) != 0;
			playing = true;
		}

		public void Stop()
		{
			startPosition = PlayPosition;
			playing = false;
		}

		public void Dispose()
		{
			Stop();
			data = null;
		}
	}
}
