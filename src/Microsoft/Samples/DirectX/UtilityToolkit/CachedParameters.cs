/*
 * Records texture and effect creation parameters, such as source, size, format, usage and pool, so
 * that resources can be matched or rebuilt from the same settings.
 */
#pragma warning disable 1591
namespace Microsoft.Samples.DirectX.UtilityToolkit
{
    using System;
    using System.Drawing.Imaging;
    using Microsoft.DirectX;
    using Microsoft.DirectX.Direct3D;

    internal struct CachedTexture
    {
        public string Source;
        public int Width;
        public int Height;
        public int Depth;
        public int MipLevels;
        public Usage Usage;
        public Format Format;
        public Pool Pool;
        public ResourceType Type;
    }

    internal struct CachedEffect
    {
        public string Source;
        public ShaderFlags Flags;
    }
}
#pragma warning restore 1591
