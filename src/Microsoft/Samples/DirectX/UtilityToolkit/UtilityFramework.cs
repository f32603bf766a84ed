#pragma warning disable 1591
namespace Microsoft.Samples.DirectX.UtilityToolkit
{
  using System;
  using System.Diagnostics;
  using System.Drawing;
  using System.Windows.Forms;

  using Microsoft.DirectX.Direct3D;



  /// <summary>
  /// Settings a device is made with; IDeviceCreation.ModifyDeviceSettings may change them.
  /// </summary>
  public class DeviceSettings
  {
    public CreateFlags BehaviorFlags;
  }



  /// <summary>
  /// The device an event is about, and the size of its back buffer.
  /// </summary>
  public class DeviceEventArgs : EventArgs
  {
    public readonly Device Device;
    public readonly SurfaceDescription BackBufferDescription;

    public DeviceEventArgs(Device device, SurfaceDescription backBufferDescription)
    {
      Device = device;
      BackBufferDescription = backBufferDescription;
    }
  }



  public class NativeMethods
  {
    /// <summary>
    /// A window message number, as in Message.Msg.
    /// </summary>
    public enum WindowMessage : uint
    {
    }
  }



  /// <summary>
  /// One drawable part of a dialog control.
  /// </summary>
  public class Element
  {
  }



  /// <summary>
  /// Opens the game window, makes the one Direct3D device and runs the frames on the UI thread:
  /// messages, OnFrameMove, OnFrameRender, Present, until Application.Exit or the window closes.
  /// </summary>
  public class Framework
  {
    /// <summary>
    /// Set only by the game: 10 asks for a full-screen toggle, then the game counts it down.
    /// </summary>
    public static int fullScreenCounter;

    /// <summary>
    /// The game window, from CreateWindow on.
    /// </summary>
    public static Control renderWindow;

    public event EventHandler Disposing;
    public event EventHandler DeviceLost;
    public event DeviceEventHandler DeviceCreated;
    public event DeviceEventHandler DeviceReset;

    private GameWindow window;
    private Device device;
    private IFrameworkCallback callback;
    private WndProcCallback wndProcCallback;
    private bool clipCursorWhenFullScreen;
    private bool showMsgBoxOnError;
    private int exitCode;

    /// <summary>
    /// The game form. Every window message goes to the WndProcCallback first.
    /// </summary>
    private class GameWindow : Form
    {
      private readonly Framework framework;

      internal GameWindow(Framework framework)
      {
        this.framework = framework;
      }

      protected override void WndProc(ref Message m)
      {
        bool noFurtherProcessing = false;
        if (framework.wndProcCallback != null)
        {
          IntPtr result = framework.wndProcCallback(m.HWnd, (NativeMethods.WindowMessage)m.Msg, m.WParam, m.LParam, ref noFurtherProcessing);
          if (noFurtherProcessing)
          {
            m.Result = result;
            return;
          }
        }
        base.WndProc(ref m);
      }

      /// <summary>
      /// Mono puts the modifier bits into KeyValue (Alt comes as 262162, not 18); the game's key
      /// handlers read KeyValue as Windows gives it, so they get the key code alone.
      /// </summary>
      protected override void OnKeyDown(KeyEventArgs e)
      {
        KeyEventArgs key = new KeyEventArgs(e.KeyCode);
        base.OnKeyDown(key);
        e.Handled = key.Handled;
      }

      protected override void OnKeyUp(KeyEventArgs e)
      {
        KeyEventArgs key = new KeyEventArgs(e.KeyCode);
        base.OnKeyUp(key);
        e.Handled = key.Handled;
      }
    }

    public Form Window
    {
      get { return window; }
    }

    /// <summary>
    /// The device's own parameters, so Windowed shows the mode at once after ToggleFullscreen.
    /// </summary>
    public PresentParameters PresentParameters
    {
      get { return device.PresentationParameters; }
    }

    /// <summary>
    /// 0 after a normal end; 1 once an exception has left the main loop.
    /// </summary>
    public int ExitCode
    {
      get { return exitCode; }
    }

    public void SetWndProcCallback(WndProcCallback callback)
    {
      wndProcCallback = callback;
    }

    public void SetCallbackInterface(IFrameworkCallback callback)
    {
      this.callback = callback;
    }

    /// <summary>
    /// The cursor always shows; only the clip is kept.
    /// </summary>
    public void SetCursorSettings(bool showCursorWhenFullScreen, bool clipCursorWhenFullScreen)
    {
      this.clipCursorWhenFullScreen = clipCursorWhenFullScreen;
    }

    /// <summary>
    /// The command line is not read and no hotkeys are taken, so every key goes to the game.
    /// Errors are written to the console rather than shown in a message box, which would wait for
    /// a click.
    /// </summary>
    public void Initialize(bool parseCommandLine, bool handleDefaultHotkeys, bool showMsgBoxOnError)
    {
      this.showMsgBoxOnError = showMsgBoxOnError;
    }

    /// <summary>
    /// Makes the window at the top left of the screen, so that screen and client coordinates agree
    /// where it has no frame.
    /// </summary>
    public void CreateWindow(string windowTitle)
    {
      window = new GameWindow(this);
      window.Text = windowTitle;
      window.StartPosition = FormStartPosition.Manual;
      window.Location = new Point(0, 0);
      window.BackColor = Color.Black;
      window.KeyPreview = true;
      renderWindow = window;
    }

    /// <summary>
    /// Makes the device with a back buffer of the suggested size and sizes the window's client
    /// area to match, then raises DeviceCreated and DeviceReset.
    /// </summary>
    public void CreateDevice(int adapterOrdinal, bool windowed, int suggestedWidth, int suggestedHeight, IDeviceCreation callback)
    {
      Caps caps = Manager.GetDeviceCaps(adapterOrdinal, DeviceType.Hardware);
      if (!callback.IsDeviceAcceptable(caps, Format.X8R8G8B8, Format.X8R8G8B8, windowed))
      {
        throw new NoCompatibleDevicesException();
      }
      DeviceSettings settings = new DeviceSettings();
      settings.BehaviorFlags = CreateFlags.SoftwareVertexProcessing;
      callback.ModifyDeviceSettings(settings, caps);

      PresentParameters presentParameters = new PresentParameters();
      presentParameters.Windowed = windowed;
      presentParameters.BackBufferWidth = suggestedWidth;
      presentParameters.BackBufferHeight = suggestedHeight;
      try
      {
        device = new Device(adapterOrdinal, caps.DeviceType, window, settings.BehaviorFlags, presentParameters);
      }
      catch (Exception e)
      {
        throw new CreatingDeviceException(e);
      }
      ApplyWindowMode();

      DeviceEventArgs args = DeviceArgs();
      if (DeviceCreated != null)
      {
        DeviceCreated(this, args);
      }
      if (DeviceReset != null)
      {
        DeviceReset(this, args);
      }
    }

    /// <summary>
    /// Switches between windowed and full screen on the same device and back buffer, raising
    /// DeviceLost before and DeviceReset after.
    /// </summary>
    public void ToggleFullscreen()
    {
      if (DeviceLost != null)
      {
        DeviceLost(this, EventArgs.Empty);
      }
      device.PresentationParameters.Windowed = !device.PresentationParameters.Windowed;
      ApplyWindowMode();
      if (DeviceReset != null)
      {
        DeviceReset(this, DeviceArgs());
      }
    }

    /// <summary>
    /// Full screen is the window maximized without a frame, with the cursor clipped as
    /// SetCursorSettings asked; windowed is a framed window whose client area is the back buffer.
    /// </summary>
    private void ApplyWindowMode()
    {
      bool windowed = device.PresentationParameters.Windowed;
      window.FormBorderStyle = windowed ? FormBorderStyle.FixedSingle : FormBorderStyle.None;
      window.WindowState = windowed ? FormWindowState.Normal : FormWindowState.Maximized;
      if (windowed)
      {
        window.ClientSize = device.BackBuffer.Size;
      }
      Cursor.Clip = (!windowed && clipCursorWhenFullScreen) ? Screen.FromControl(window).Bounds : Rectangle.Empty;
    }

    private DeviceEventArgs DeviceArgs()
    {
      SurfaceDescription backBuffer = new SurfaceDescription();
      backBuffer.Width = device.BackBuffer.Width;
      backBuffer.Height = device.BackBuffer.Height;
      return new DeviceEventArgs(device, backBuffer);
    }

    /// <summary>
    /// Shows the window and runs frames until the window is gone: Application.Exit and closing
    /// the window both dispose it. Then raises Disposing and releases the device.
    /// </summary>
    public void MainLoop()
    {
      window.Show();
      Stopwatch clock = Stopwatch.StartNew();
      double lastTime = 0;
      try
      {
        for (Application.DoEvents(); !window.IsDisposed; Application.DoEvents())
        {
          double time = clock.Elapsed.TotalSeconds;
          float elapsedTime = (float)(time - lastTime);
          lastTime = time;
          callback.OnFrameMove(device, time, elapsedTime);
          if (window.IsDisposed)
          {
            break;
          }
          callback.OnFrameRender(device, time, elapsedTime);
          device.Present();
        }
      }
      catch (Exception e)
      {
        exitCode = 1;
        if (showMsgBoxOnError)
        {
          Console.Error.WriteLine(e);
        }
        throw;
      }
      finally
      {
        if (Disposing != null)
        {
          Disposing(this, EventArgs.Empty);
        }
        device.Dispose();
      }
    }
  }
}
#pragma warning restore 1591
