/*
 * Decodes an Ogg Vorbis sample through native oggplay.dll into an in-memory WAV (44-byte PCM
 * header followed by sample data). The constructor opens the decoder and writes a placeholder
 * header. It then pulls decoded frames into a 4096-byte buffer until the decoder returns less than
 * 1, taking channels and rate from the first frame, and pads the data to an even length and to at
 * least 16384 bytes. Last, it frees the decoder, rewrites the header with the final sizes, and
 * leaves unpackedStream at position 0 ready to read.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;


class DepackOggVorbis {

  /// <summary>
  /// Opens the decoder on the packed bytes and writes its handle through vf_out; a return of 0
  /// means the frame loop may run.
  /// </summary>
  [DllImport( "oggplay.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.Cdecl )]
  public static extern unsafe int initoggunpack(Byte[] stream, Int32 sizeOfStream, void** vf_out);


  /// <summary>
  /// Fills buf_out with up to buf_byte_size decoded bytes and returns the count written; a count
  /// below 1 ends decoding.
  /// </summary>
  [DllImport( "oggplay.dll", CallingConvention=CallingConvention.Cdecl )]
  public static extern unsafe int frameunpack(void* vf_ptr, void* buf_out, Int32 buf_byte_size, Int32 bits_per_sample, Int32* channels_cnt, Int32* sampling_rate, Int32* err_ov_hole_cnt, Int32* err_ov_ebadlink_cnt);


  [DllImport( "oggplay.dll", CallingConvention=CallingConvention.Cdecl )]
  public static extern unsafe int oggdispose(void* vf_ptr);

  /// <summary>
  /// Slot 0 receives the hole count and slot 1 the bad-link count; the array is static, so all
  /// instances share it.
  /// </summary>
  static Int32[] errorCounts = new Int32[2];

  /// <summary>
  /// Static and rebuilt per instance, so its first write is only a placeholder overwritten at the
  /// end of the constructor.
  /// </summary>
  static Byte[] wavHeader = null;

  /// <summary>
  /// The low 16 bits hold the init result; the oggdispose result is shifted into the upper 16 bits.
  /// </summary>
  internal Int32 errorState;

  internal UInt16 theChannelsCount;
  internal UInt32 theSamplingRate;
  internal UInt32 theSampleResolution = 16;

  internal Boolean finishedReading;


  /// <summary>
  /// Holds the whole WAV image; it is released by dispose.
  /// </summary>
  internal MemoryStream unpackedStream = new MemoryStream();

  //  A unsafe constructor for unpacking a given .ogg vorbis compressed sound sample to LPCM (raw WAV-format)
  //
  internal unsafe DepackOggVorbis(Byte[] packedSample, UInt32 sampleResolution)
  {
    if (wavHeader == null)
      wavHeader = setWavHeader();

    Byte[] rawFrame = new Byte[4096];

    theSampleResolution = sampleResolution;

    Int32 framelen;
    void* vf_file = null;

    // On a nonzero result the loop is skipped, so the stream gets 16384 zero bytes and a header
    // with 0 channels and 0 rate.
    errorState = initoggunpack(packedSample, packedSample.Length, &vf_file);

    // Reserves the first 44 bytes so the data lands after the header.
    unpackedStream.Write(wavHeader, 0, wavHeader.Length);

    if (errorState == 0)
      fixed(Byte* bytPtr = &rawFrame[0])
        fixed(Int32* intHolePtr = &errorCounts[0])
          fixed(Int32* intErrPtr = &errorCounts[1]) 
          {
            totalUnpackedSize = 0;
            Boolean firstFrame = true;

            do {
              Int32 channels = 0;
              Int32 samplerate = 0;
              // Negative returns are counted as 0 bytes, so only real data adds to the size.
              framelen = frameunpack(vf_file, bytPtr, rawFrame.Length, (Int32)theSampleResolution, &channels, &samplerate, intHolePtr, intErrPtr);
              totalUnpackedSize += (UInt32)Math.Max(framelen, 0);

              if (framelen < 1) {
                finishedReading = true;
                rawFrame = null;
              }
              else
                unpackedStream.Write(rawFrame, 0, framelen);

              // Channel count and rate come from the first frame only, even when that call
              // returned no data.
              if (firstFrame) {
                firstFrame = false;
                theChannelsCount = (UInt16)channels;
                theSamplingRate = (UInt32)samplerate;
              }
            }
            while(!finishedReading);

            // An odd data length gets one zero byte, keeping the data size even.
            if ((totalUnpackedSize & 1) == 1) {
              unpackedStream.WriteByte(0);
              totalUnpackedSize++;
            }
          }

    rawFrame = null;

    // Short samples are padded with silence to 0x4000 (16384) data bytes; e.g. 10000 decoded bytes
    // gain 6384 zeros.
    while(totalUnpackedSize < 0x4000) {
      unpackedStream.WriteByte(0);
      totalUnpackedSize++;
    }

    // Called even when init failed, with the handle as left by initoggunpack.
    errorState |= oggdispose(vf_file) << 16;

    unpackedStream.Position = 0;

    // Rebuilt after decoding so the size, channel and rate fields reflect the finished data; it
    // overwrites the placeholder at position 0.
    wavHeader = setWavHeader();
    unpackedStream.Write(wavHeader, 0, wavHeader.Length);

    unpackedStream.Position = 0;
  }

  UInt32 totalUnpackedSize;

  internal void dispose()
  {
    unpackedStream.Close();
    unpackedStream.Dispose();
  }

  /// <summary>
  /// Builds a 44-byte RIFF/WAVE PCM header; every multi-byte field is written least significant
  /// byte first.
  /// </summary>
  private Byte[] setWavHeader()
  { // from http://www.sonicspot.com/guide/wavefiles.html#wavebasics

    Byte[] value = new Byte[44];


    value[ 0] = (Byte)'R';
    value[ 1] = (Byte)'I';
    value[ 2] = (Byte)'F';
    value[ 3] = (Byte)'F';

    // The RIFF size counts everything after its own 8 bytes: 36 header bytes plus the data.
    UInt32 theUInt32 = totalUnpackedSize + 36;

    value[ 4] = (Byte)(theUInt32 & 0xFF);
    theUInt32 >>= 8;
    value[ 5] = (Byte)(theUInt32 & 0xFF);
    theUInt32 >>= 8;
    value[ 6] = (Byte)(theUInt32 & 0xFF);
    theUInt32 >>= 8;
    value[ 7] = (Byte)(theUInt32 & 0xFF);

    value[ 8] = (Byte)'W';
    value[ 9] = (Byte)'A';
    value[10] = (Byte)'V';
    value[11] = (Byte)'E';
    value[12] = (Byte)'f';
    value[13] = (Byte)'m';
    value[14] = (Byte)'t';
    value[15] = (Byte)' ';


    value[16] = 16;
    value[17] = 0;
    value[18] = 0;
    value[19] = 0;

    value[20] = 1;  //PCM
    value[21] = 0;

    theUInt32 = theChannelsCount;

    value[22] = (Byte)(theUInt32 & 0xFF);
    theUInt32 >>= 8;
    value[23] = (Byte)(theUInt32 & 0xFF);

    theUInt32 = theSamplingRate;


    value[24] = (Byte)(theUInt32 & 0xFF);
    theUInt32 >>= 8;
    value[25] = (Byte)(theUInt32 & 0xFF);
    theUInt32 >>= 8;
    value[26] = (Byte)(theUInt32 & 0xFF);
    theUInt32 >>= 8;
    value[27] = (Byte)(theUInt32 & 0xFF);

    // Bytes per sample frame: the channel count, doubled when the resolution is above 8 bits; e.g.
    // stereo 16-bit gives 4.
    UInt32 multiplier = theChannelsCount;
    if (theSampleResolution > 8)
      multiplier <<= 1;

    // Bytes per second; e.g. 44100 Hz times 4 gives 176400.
    theUInt32 = theSamplingRate * multiplier;

    value[28] = (Byte)(theUInt32 & 0xFF);
    theUInt32 >>= 8;
    value[29] = (Byte)(theUInt32 & 0xFF);
    theUInt32 >>= 8;
    value[30] = (Byte)(theUInt32 & 0xFF);
    theUInt32 >>= 8;
    value[31] = (Byte)(theUInt32 & 0xFF);


    theUInt32 = multiplier;

    value[32] = (Byte)(theUInt32 & 0xFF);
    theUInt32 >>= 8;
    value[33] = (Byte)(theUInt32 & 0xFF);

    theUInt32 = theSampleResolution;

    value[34] = (Byte)(theUInt32 & 0xFF);
    theUInt32 >>= 8;
    value[35] = (Byte)(theUInt32 & 0xFF);


    value[36] = (Byte)'d';
    value[37] = (Byte)'a';
    value[38] = (Byte)'t';
    value[39] = (Byte)'a';


    // The data chunk length equals totalUnpackedSize, which already includes the padding.
    theUInt32 = totalUnpackedSize;

    value[40] = (Byte)(theUInt32 & 0xFF);
    theUInt32 >>= 8;
    value[41] = (Byte)(theUInt32 & 0xFF);
    theUInt32 >>= 8;
    value[42] = (Byte)(theUInt32 & 0xFF);
    theUInt32 >>= 8;
    value[43] = (Byte)(theUInt32 & 0xFF);

    return value;

  }

}
