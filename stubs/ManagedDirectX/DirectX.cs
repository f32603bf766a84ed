// Stand-in for Managed DirectX (Microsoft.DirectX): only the shared maths type the game uses.
// Drawing is done with System.Drawing (Direct3D.cs) and no audio is played (DirectSound.cs).
namespace Microsoft.DirectX
{
	/// <summary>
	/// A point in space; the game passes sprite centres and screen positions in pixels with Z = 0.
	/// </summary>
	public struct Vector3
	{
		public float X;
		public float Y;
		public float Z;

		public Vector3(float x, float y, float z)
		{
			X = x;
			Y = y;
			Z = z;
		}
	}
}
