#pragma warning disable 1591
namespace Microsoft.Samples.DirectX.UtilityToolkit
{
  using System;
  using System.IO;
  using System.Runtime.InteropServices;
  using System.Windows.Forms;

  using Microsoft.DirectX;
  using Microsoft.DirectX.Direct3D;



  //
  // Summary:
  //     Specifies how device properties should be evaluated to find the best 
  //     match to available hardware.
  //     How it works: 
  //     Assume there are some number of adapters, each of which reports some number
  //     of acceptable device types, each of which in turn is capable of supporting
  //     some number of resolutions, each of which is available in some number of
  //     refresh rates, etc.
  //     The application starts out preferring the first adapter, device
  //     type, resolution, refresh rate, etc. that it finds.
  //     Each match option (labelled below as an AdapterOrdinal, DeviceType,
  //     etc.) allow the application to prefer its first choice (Preserve),
  //     accept anything (IgnoreInput), or attempt to find the closest possible
  //     match with the first choice (ClosestToInput).  These options can help 
  //     satsify some need to pair up texture formats, check for stencil buffers,
  //     or some need of the application, but in general applications will 
  //     probably want to use the default options, which are biased towards
  //     getting a HAL/HWVP device running in the desktop's current resolution.
  public struct MatchOptions
  {
    /// <summary>
    /// IgnoreInput is 0, so a default-initialized MatchOptions ignores every field.
    /// </summary>
    public MatchType AdapterOrdinal;
    public MatchType DeviceType;
    public MatchType Windowed;

    public MatchType AdapterFormat;
    public MatchType VertexProcessing;
    public MatchType Resolution;
    public MatchType BackBufferFormat;
    public MatchType BackBufferCount;

    public MatchType MultiSample;
    public MatchType SwapEffect;
    public MatchType DepthFormat;
    public MatchType StencilFormat;
    public MatchType PresentFlags;
    public MatchType RefreshRate;
    public MatchType PresentInterval;
  };


  //
  // Summary:
  //     Specifies how device properties should be evaluated to find the best 
  //     match to available hardware
  //
  public enum MatchType : int
  {
    IgnoreInput,
    PreserveInput,
    ClosestToInput,
  }


  //
  // Summary:
  //     This mask is used to detect which button is the only button pressed down
  //     during the MouseDown, or that has been released during the MouseUp
  //
  [Flags()]
  public enum MouseButtonMask : byte
  {
    /// <summary>
    /// Each value is a distinct bit, so masks combine with |; for example, Left | Right = 5.
    /// </summary>
    None = 0,
    Left = 1,
    Middle = 2,
    Right = 4,
    Wheel = 8,
  }



  public struct ElementHolder
  {
#pragma warning disable 0649
    public ControlType ControlType;
    public uint ElementIndex;
    public Element Element;
#pragma warning restore 0649
  }



  // This class used to be an interface with a single method,
  // onCreateDevice, which took these parameters in the following order:
  // Caps caps 
  //  , Format adapterFormat
  //  , Format backBufferFormat
  //  , bool isWindowed
  //  , DeviceSettings inoutDeviceSettings
  // Basically half of that exists in this modified class below.
  // This exists to allow the object to have a freer ordering of how it
  // evaluates the variables.  The old ordering meant that the back-buffer
  // was given less important status than the hardware capabilities; the order
  // in which this object deals with it is more flexible, allowing more desirable
  // hardware configurations.
  //
  public interface IDeviceCreation
  {
    /// <summary>
    /// Receives adapter and back-buffer formats together, so the two can be judged as a pair.
    /// </summary>
    bool IsDeviceAcceptable(Caps caps, Format adapterFormat, Format backBufferFormat, bool isWindowed);

    void ModifyDeviceSettings(DeviceSettings settings, Caps caps);
  }



  // The Framework part of the Framework will call onFrameRender() every frame, giving the 
  // app the opportunity to clear the
  // zbuffer and back buffer, then render the objects 
  // with some calls of 
  //   device.SceneBegin();
  //   device.SceneEnd();
  // and inside that there are:
  //   device.DrawIndexedPrimitives(); (vertex format, start pos adjustment,
  //     min index, num vertices, start index, primitive count
  //
  // The Framework part will also call onFrameMove OR if the app is minimized,
  // onFrameMoveMinimized() every frame just before rendering.
  //
  public interface IFrameworkCallback
  {
    // device is passed because the application may be required to compute
    // something because the device or its parameters have changed since
    // the last frame.

    void OnFrameMove(Device device, double totalTime, float elapsedTime);

    void OnFrameRender(Device device, double totalTime, float elapsedTime);
  }


  // WndProcCallback can set NoFurtherProcessing to true to stop other handlers from 
  // processing this message. 
  //
#pragma warning disable 3009
  public delegate System.IntPtr WndProcCallback([In] System.IntPtr hWnd, [In] NativeMethods.WindowMessage msg,
    [In] System.IntPtr wParam, [In] System.IntPtr lParam, ref bool NoFurtherProcessing);
#pragma warning restore 3009
}
#pragma warning restore 1591
