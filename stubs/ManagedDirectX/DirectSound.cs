// Stand-in for Managed DirectX DirectSound: it plays no audio. Buffers read and check their wave
// data when they are made, and playing, stopping or setting the volume changes nothing.
using System;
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
	/// be closed at once.
	/// </summary>
	public class SecondaryBuffer : IDisposable
	{
		public SecondaryBuffer(Stream source, Device parent)
		{
			if (parent.Level == 0)
			{
				throw new InvalidOperationException("SetCooperativeLevel must be called before buffers are made.");
			}
			int blockAlign = 0;
			byte[] data = null;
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

		public void SetCurrentPosition(int newPosition)
		{
		}

		public void Play(int priority, BufferPlayFlags flags)
		{
		}

		public void Stop()
		{
		}

		public void Dispose()
		{
		}
	}
}
