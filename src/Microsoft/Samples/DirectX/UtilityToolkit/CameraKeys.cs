/*
 * Names the camera control keys by index from 0, with MaxKeys as the count and 0xFF marking an
 * unknown key.
 */
#pragma warning disable 1591
namespace Microsoft.Samples.DirectX.UtilityToolkit
{
    using System.Windows.Forms;
    using Microsoft.DirectX;

    public enum CameraKeys : byte
    {
        StrafeLeft = 0,
        StrafeRight,
        MoveForward,
        MoveBackward,
        MoveUp,
        MoveDown,
        Reset,
        ControlDown,
        MaxKeys,
        Unknown = 0xFF,
    };
}
#pragma warning restore 1591
