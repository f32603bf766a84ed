// Stand-in for Managed DirectX Direct3D: a software device that draws with System.Drawing. The
// back buffer is a Bitmap, sprites are blended into its pixels, and Present shows it on the window.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Microsoft.DirectX.Direct3D
{
	public enum DeviceType
	{
		Hardware = 1,
	}

	public enum Format
	{
		A8R8G8B8 = 21,
		X8R8G8B8 = 22,
		A4R4G4B4 = 26,
	}

	[Flags]
	public enum Usage
	{
		None = 0,
		QueryPostPixelShaderBlending = 0x80000,
	}

	public enum Pool
	{
		Managed = 1,
	}

	public enum ResourceType
	{
		Textures = 3,
	}

	[Flags]
	public enum CreateFlags
	{
		SoftwareVertexProcessing = 0x20,
	}

	[Flags]
	public enum ClearFlags
	{
		Target = 1,
	}

	[Flags]
	public enum LockFlags
	{
		None = 0,
	}

	[Flags]
	public enum SpriteFlags
	{
		AlphaBlend = 16,
	}

	public enum ShaderFlags
	{
	}

	public enum DepthFormat
	{
	}

	public enum MultiSampleType
	{
	}

	/// <summary>
	/// Thrown by a real device whose display was taken away; this software device never loses it.
	/// </summary>
	public class DeviceLostException : Exception
	{
	}

	/// <summary>
	/// Named by the game; it loads no texture files through it.
	/// </summary>
	public static class TextureLoader
	{
	}

	/// <summary>
	/// The size of a surface in pixels.
	/// </summary>
	public struct SurfaceDescription
	{
		public int Width;
		public int Height;
	}

	/// <summary>
	/// How a device presents: the window mode and the back buffer size.
	/// </summary>
	public class PresentParameters
	{
		public bool Windowed;
		public int BackBufferWidth;
		public int BackBufferHeight;
	}

	/// <summary>
	/// What a device can do.
	/// </summary>
	public struct Caps
	{
		internal Caps(int adapterOrdinal, DeviceType deviceType, Version pixelShaderVersion)
		{
			AdapterOrdinal = adapterOrdinal;
			DeviceType = deviceType;
			PixelShaderVersion = pixelShaderVersion;
		}

		public int AdapterOrdinal { get; }
		public DeviceType DeviceType { get; }
		public Version PixelShaderVersion { get; }
	}

	/// <summary>
	/// Answers questions about the adapters. The software device runs on an X8R8G8B8 desktop.
	/// </summary>
	public static class Manager
	{
		/// <summary>
		/// The formats whose texels the sprite code reads and alpha-blends.
		/// </summary>
		private static readonly Format[] blendable = { Format.X8R8G8B8, Format.A8R8G8B8, Format.A4R4G4B4 };

		/// <summary>
		/// Reports shader model 2.0, the level of the DirectX 9.0c cards the game was made for;
		/// the game draws only sprites, which this device renders itself.
		/// </summary>
		public static Caps GetDeviceCaps(int adapter, DeviceType deviceType)
		{
			return new Caps(adapter, deviceType, new Version(2, 0));
		}

		public static bool CheckDeviceFormat(int adapter, DeviceType deviceType, Format adapterFormat, Usage usage, ResourceType resourceType, Format checkFormat)
		{
			return adapterFormat == Format.X8R8G8B8 && Array.IndexOf(blendable, checkFormat) >= 0;
		}
	}

	/// <summary>
	/// A software device: one back buffer Bitmap, drawn into between BeginScene and EndScene and
	/// shown on the render window by Present. Resetting keeps the same back buffer.
	/// </summary>
	public class Device : IDisposable
	{
		private readonly Control renderWindow;
		private readonly PresentParameters presentParameters;
		private Bitmap backBuffer;
		/// <summary>
		/// The back buffer's pixels, locked from BeginScene to EndScene.
		/// </summary>
		private BitmapData scene;

		public Device(int adapter, DeviceType deviceType, Control renderWindow, CreateFlags behaviorFlags, params PresentParameters[] presentationParameters)
		{
			this.renderWindow = renderWindow;
			presentParameters = presentationParameters[0];
			backBuffer = new Bitmap(presentParameters.BackBufferWidth, presentParameters.BackBufferHeight, PixelFormat.Format32bppPArgb);
		}

		/// <summary>
		/// The parameters the device was made with; a full-screen toggle flips Windowed in place.
		/// </summary>
		public PresentParameters PresentationParameters
		{
			get { return presentParameters; }
		}

		/// <summary>
		/// What Present shows; read it outside a scene.
		/// </summary>
		public Bitmap BackBuffer
		{
			get { return backBuffer; }
		}

		public bool Disposed
		{
			get { return backBuffer == null; }
		}

		internal unsafe int* ScenePixels
		{
			get { return (int*)scene.Scan0; }
		}

		internal int SceneStride
		{
			get { return scene.Stride / 4; }
		}

		public unsafe void Clear(ClearFlags flags, Color color, float zdepth, int stencil)
		{
			if ((flags & ClearFlags.Target) == 0)
			{
				return;
			}
			bool inScene = scene != null;
			if (!inScene)
			{
				BeginScene();
			}
			int argb = color.ToArgb() | unchecked((int)0xFF000000);
			int* p = ScenePixels;
			int count = SceneStride * backBuffer.Height;
			for (int i = 0; i < count; i++)
			{
				p[i] = argb;
			}
			if (!inScene)
			{
				EndScene();
			}
		}

		public void BeginScene()
		{
			scene = backBuffer.LockBits(new Rectangle(0, 0, backBuffer.Width, backBuffer.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppPArgb);
		}

		public void EndScene()
		{
			backBuffer.UnlockBits(scene);
			scene = null;
		}

		/// <summary>
		/// Draws the back buffer unscaled at the top left of the render window.
		/// </summary>
		public void Present()
		{
			using (Graphics g = renderWindow.CreateGraphics())
			{
				g.DrawImageUnscaled(backBuffer, 0, 0);
			}
		}

		public void Dispose()
		{
			backBuffer.Dispose();
			backBuffer = null;
		}
	}

	/// <summary>
	/// A texture held as 0xAARRGGBB texels, row by row. A lock hands out the texels of a rectangle
	/// in the texture's format (16-bit A4R4G4B4 or 32-bit A8R8G8B8); unlocking stores them back.
	/// </summary>
	public class Texture
	{
		internal readonly int Width;
		internal readonly int Height;
		internal readonly int[] Texels;
		private readonly Format format;
		private Array lockedData;
		private Rectangle lockedRect;

		public Texture(Device device, int width, int height, int numLevels, Usage usage, Format format, Pool pool)
		{
			Width = width;
			Height = height;
			this.format = format;
			Texels = new int[width * height];
		}

		public Texture(Device device, Bitmap image, Usage usage, Pool pool)
			: this(device, image.Width, image.Height, 1, usage, Format.A8R8G8B8, pool)
		{
			BitmapData bits = image.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
			for (int y = 0; y < Height; y++)
			{
				Marshal.Copy(bits.Scan0 + y * bits.Stride, Texels, y * Width, Width);
			}
			image.UnlockBits(bits);
		}

		/// <summary>
		/// Returns a ushort[] or uint[] of ranks[0] elements holding the rectangle's texels, row by
		/// row with the rectangle's width as pitch.
		/// </summary>
		public Array LockRectangle(Type typeLock, int level, Rectangle rect, LockFlags flags, params int[] ranks)
		{
			lockedRect = rect;
			int count = Math.Min(ranks[0], rect.Width * rect.Height);
			if (typeLock == typeof(ushort))
			{
				ushort[] data = new ushort[ranks[0]];
				for (int i = 0; i < count; i++)
				{
					data[i] = (ushort)Encode(Texels[TexelIndex(i)]);
				}
				lockedData = data;
			}
			else if (typeLock == typeof(uint))
			{
				uint[] data = new uint[ranks[0]];
				for (int i = 0; i < count; i++)
				{
					data[i] = (uint)Encode(Texels[TexelIndex(i)]);
				}
				lockedData = data;
			}
			else
			{
				throw new NotSupportedException("Texture locks as ushort[] or uint[], not " + typeLock);
			}
			return lockedData;
		}

		public void UnlockRectangle(int level)
		{
			ushort[] data16 = lockedData as ushort[];
			uint[] data32 = lockedData as uint[];
			int count = Math.Min(lockedData.Length, lockedRect.Width * lockedRect.Height);
			for (int i = 0; i < count; i++)
			{
				Texels[TexelIndex(i)] = Decode(data16 != null ? data16[i] : (int)data32[i]);
			}
			lockedData = null;
		}

		private int TexelIndex(int i)
		{
			return (lockedRect.Y + i / lockedRect.Width) * Width + lockedRect.X + i % lockedRect.Width;
		}

		private int Encode(int argb)
		{
			if (format != Format.A4R4G4B4)
			{
				return argb;
			}
			return ((argb >> 16) & 0xF000) | ((argb >> 12) & 0x0F00) | ((argb >> 8) & 0x00F0) | ((argb >> 4) & 0x000F);
		}

		private int Decode(int value)
		{
			if (format != Format.A4R4G4B4)
			{
				return value;
			}
			// Each 4-bit channel n becomes n * 17, so 0xF gives 0xFF.
			return (((value >> 12) & 0xF) * 17 << 24) | (((value >> 8) & 0xF) * 17 << 16) | (((value >> 4) & 0xF) * 17 << 8) | ((value & 0xF) * 17);
		}
	}

	/// <summary>
	/// Collects textured rectangles between Begin and Flush or End, then draws them into the
	/// device's back buffer in order. Each is the source rectangle of a texture, repeated when the
	/// rectangle is larger than the texture, multiplied by the colour channel by channel, and
	/// alpha-blended when Begin was given AlphaBlend.
	/// </summary>
	public class Sprite : IDisposable
	{
		private struct Call
		{
			public Texture Texture;
			public Rectangle Source;
			public int X;
			public int Y;
			public int Colour;
		}

		private readonly Device device;
		private readonly List<Call> batch = new List<Call>();
		private bool blend;

		public Sprite(Device device)
		{
			this.device = device;
		}

		public void Begin(SpriteFlags flags)
		{
			blend = (flags & SpriteFlags.AlphaBlend) != 0;
		}

		public void Draw(Texture srcTexture, Rectangle srcRectangle, Vector3 center, Vector3 position, Color color)
		{
			Draw(srcTexture, srcRectangle, center, position, color.ToArgb());
		}

		/// <summary>
		/// The texel at center lands on position; a colour of -1 (opaque white) leaves texels as they are.
		/// </summary>
		public void Draw(Texture srcTexture, Rectangle srcRectangle, Vector3 center, Vector3 position, int color)
		{
			if (srcTexture == null)
			{
				throw new ArgumentNullException("srcTexture");
			}
			Call call;
			call.Texture = srcTexture;
			call.Source = srcRectangle;
			call.X = (int)(position.X - center.X);
			call.Y = (int)(position.Y - center.Y);
			call.Colour = color;
			batch.Add(call);
		}

		/// <summary>
		/// Draws the collected rectangles; the device must be inside BeginScene.
		/// </summary>
		public void Flush()
		{
			foreach (Call call in batch)
			{
				Render(call);
			}
			batch.Clear();
		}

		public void End()
		{
			Flush();
		}

		public void Dispose()
		{
			batch.Clear();
		}

		private unsafe void Render(Call call)
		{
			Texture t = call.Texture;
			int x0 = Math.Max(call.X, 0);
			int y0 = Math.Max(call.Y, 0);
			int x1 = Math.Min(call.X + call.Source.Width, device.BackBuffer.Width);
			int y1 = Math.Min(call.Y + call.Source.Height, device.BackBuffer.Height);
			int* pixels = device.ScenePixels;
			int stride = device.SceneStride;
			int[] texels = t.Texels;
			bool tinted = call.Colour != -1;
			for (int y = y0; y < y1; y++)
			{
				int row = Wrap(call.Source.Y + y - call.Y, t.Height) * t.Width;
				int tx = Wrap(call.Source.X + x0 - call.X, t.Width);
				int* d = pixels + y * stride + x0;
				for (int x = x0; x < x1; x++, d++)
				{
					int s = texels[row + tx];
					if (++tx == t.Width)
					{
						tx = 0;
					}
					if (tinted)
					{
						s = Modulate(s, call.Colour);
					}
					int alpha = blend ? (s >> 24) & 0xFF : 255;
					if (alpha == 255)
					{
						*d = s | unchecked((int)0xFF000000);
					}
					else if (alpha != 0)
					{
						*d = Blend(s, *d, alpha);
					}
				}
			}
		}

		private static int Wrap(int v, int n)
		{
			v %= n;
			return v < 0 ? v + n : v;
		}

		/// <summary>
		/// v / 255, rounded, for v in 0..65535.
		/// </summary>
		private static int Div255(int v)
		{
			v += 128;
			return (v + (v >> 8)) >> 8;
		}

		private static int Modulate(int s, int c)
		{
			int a = Div255(((s >> 24) & 0xFF) * ((c >> 24) & 0xFF));
			int r = Div255(((s >> 16) & 0xFF) * ((c >> 16) & 0xFF));
			int g = Div255(((s >> 8) & 0xFF) * ((c >> 8) & 0xFF));
			int b = Div255((s & 0xFF) * (c & 0xFF));
			return (a << 24) | (r << 16) | (g << 8) | b;
		}

		/// <summary>
		/// s * alpha + d * (255 - alpha), over 255, for red and blue side by side and then green.
		/// </summary>
		private static int Blend(int s, int d, int alpha)
		{
			uint rb = (uint)(s & 0xFF00FF) * (uint)alpha + (uint)(d & 0xFF00FF) * (uint)(255 - alpha) + 0x800080;
			rb = ((rb + ((rb >> 8) & 0xFF00FF)) >> 8) & 0xFF00FF;
			uint g = (uint)(s & 0xFF00) * (uint)alpha + (uint)(d & 0xFF00) * (uint)(255 - alpha) + 0x8000;
			g = ((g + ((g >> 8) & 0xFF00)) >> 8) & 0xFF00;
			return (int)(0xFF000000 | rb | g);
		}
	}
}
