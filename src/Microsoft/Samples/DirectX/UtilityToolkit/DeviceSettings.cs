/*
 * Declares the device event handler signature and a pairing of a depth-stencil format with a
 * multisample type.
 */
#pragma warning disable 1591
namespace Microsoft.Samples.DirectX.UtilityToolkit
{
    using System.Windows.Forms;
    using Microsoft.DirectX;
    using Microsoft.DirectX.Direct3D;

    public delegate void DeviceEventHandler( object sender, DeviceEventArgs e );


    public struct EnumDepthStencilMultisampleConflict
    {
      public DepthFormat DepthStencilFormat;
      public MultiSampleType MultisampleType;
    }
}
#pragma warning restore 1591
