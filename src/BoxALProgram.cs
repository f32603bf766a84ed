/*
 * Starts a Direct3D game host on the DirectX sample framework and feeds it per-frame and keyboard
 * callbacks. Main first reads the installed DirectX version from the registry through
 * detectDirectX and stops with a message box when the version is too old or cannot be read.
 * Otherwise it builds the Framework, wires this class's device, window-procedure and key handlers
 * to it, and runs its main loop. The first OnFrameMove creates and starts the midlet; later frames
 * either toggle fullscreen, count down a delay held in Framework.fullScreenCounter, or advance the
 * canvas one frame, while OnFrameRender repaints that canvas inside a scene. Key events are
 * translated into the class's own key codes and forwarded to Canvas.made_canvas, with state shared
 * through static fields here and on BoxALApplication, BoxALCanvas and Canvas.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using Microsoft.Win32;
using Microsoft.Samples.DirectX.UtilityToolkit;
using NativeMethods = Microsoft.Samples.DirectX.UtilityToolkit.NativeMethods;

public class BoxALProgram : IFrameworkCallback, IDeviceCreation
{
    /// <summary>
    /// Key codes handed to the canvas; values outside the remapped ranges, such as the arrow
    /// constants, are Windows Forms key values that keyboardhandler passes through unchanged.
    /// </summary>
    internal const UInt16 KEY_FIRE = 32;
    internal const UInt16 KEY_LEFT_SOFT = 112;
    internal const UInt16 KEY_RIGHT_SOFT = 113;
    internal const UInt16 KEY_UP = 38;
    internal const UInt16 KEY_DOWN = 40;
    internal const UInt16 KEY_LEFT = 37;
    internal const UInt16 KEY_RIGHT = 39;

    /// <summary>
    /// Start of the Windows Forms F1..F12 key-value range (112..123) that keyboardhandler remaps
    /// onto KEY_F1..KEY_F12.
    /// </summary>
    internal const UInt16 KEY_FUNCTIONKEYS_START = 112;

    /// <summary>
    /// Private codes from 0xE000 (57344) upward sit above the key values Windows Forms reports, so
    /// a remapped key cannot be confused with one forwarded as is.
    /// </summary>
    internal const UInt16 KEY_NUMPAD_NUMBERS_START = 61440;
    internal const UInt16 KEY_NUMPAD_PLUS = 57344;
    internal const UInt16 KEY_NUMPAD_MINUS = 57345;
    internal const UInt16 KEY_SCROLL = 57346;
    internal const UInt16 KEY_NUMLOCK = 57347;
    internal const UInt16 KEY_CAPITAL = 57348;
    internal const UInt16 KEY_LEFTALT = 57349;
    internal const UInt16 KEY_RIGHTSHIFT = 57350;
    internal const UInt16 KEY_LEFTSHIFT = 57351;
    internal const UInt16 KEY_BACKSPACE = 57352;
    internal const UInt16 KEY_TAB = 57353;
    internal const UInt16 KEY_LEFTCONTROL = 57354;
    internal const UInt16 KEY_ESCAPE = 57355;
    internal const UInt16 KEY_PAGEDOWN = 57356;
    internal const UInt16 KEY_END = 57357;
    internal const UInt16 KEY_PAGEUP = 57358;
    internal const UInt16 KEY_RIGHTALT = 57359;
    internal const UInt16 KEY_RIGHTCONTROL = 57360;

    /// <summary>
    /// KEY_F1..KEY_F12 must stay consecutive, because keyboardhandler computes each one as KEY_F1
    /// plus the key's offset from KEY_FUNCTIONKEYS_START.
    /// </summary>
    internal const UInt16 KEY_F1 = 57361;
    internal const UInt16 KEY_F2 = 57362;
    internal const UInt16 KEY_F3 = 57363;
    internal const UInt16 KEY_F4 = 57364;
    internal const UInt16 KEY_F5 = 57365;
    internal const UInt16 KEY_F6 = 57366;
    internal const UInt16 KEY_F7 = 57367;
    internal const UInt16 KEY_F8 = 57368;
    internal const UInt16 KEY_F9 = 57369;
    internal const UInt16 KEY_F10 = 57370;
    internal const UInt16 KEY_F11 = 57371;
    internal const UInt16 KEY_F12 = 57372;

    const byte VIRTUAL_DI_KEYCODE_JOYSTICK_UP = 90;
    const byte VIRTUAL_DI_KEYCODE_JOYSTICK_DOWN = 91;
    const byte VIRTUAL_DI_KEYCODE_JOYSTICK_LEFT = 92;
    const byte VIRTUAL_DI_KEYCODE_JOYSTICK_RIGHT = 93;
    const byte VIRTUAL_DI_KEYCODE_JOYSTICK_FIRE_A = 190;
    const byte VIRTUAL_DI_KEYCODE_JOYSTICK_FIRE_B = 191;
    const byte VIRTUAL_DI_KEYCODE_JOYSTICK_FIRE_C = 192;
    const byte VIRTUAL_DI_KEYCODE_JOYSTICK_FIRE_D = 193;
    const byte VIRTUAL_DI_KEYCODE_JOYSTICK_FIRE_E = 194;
    const byte VIRTUAL_DI_KEYCODE_JOYSTICK_FIRE_F = 195;
    const byte VIRTUAL_DI_KEYCODE_JOYSTICK_FIRE_G = 196;

    /// <summary>
    /// Joystick codes put 0xD0 in the high byte and the byte code in the low byte; for example
    /// KEY_JOY_UP = 0xD000 | 90 = 53338.
    /// </summary>
    internal const UInt16 KEY_JOY_UP = (0xD0 << 8) | VIRTUAL_DI_KEYCODE_JOYSTICK_UP;
    internal const UInt16 KEY_JOY_DOWN = (0xD0 << 8) | VIRTUAL_DI_KEYCODE_JOYSTICK_DOWN;
    internal const UInt16 KEY_JOY_LEFT = (0xD0 << 8) | VIRTUAL_DI_KEYCODE_JOYSTICK_LEFT;
    internal const UInt16 KEY_JOY_RIGHT = (0xD0 << 8) | VIRTUAL_DI_KEYCODE_JOYSTICK_RIGHT;
    internal const UInt16 KEY_JOY_FIRE_A = (0xD0 << 8) | VIRTUAL_DI_KEYCODE_JOYSTICK_FIRE_A;
    internal const UInt16 KEY_JOY_FIRE_B = (0xD0 << 8) | VIRTUAL_DI_KEYCODE_JOYSTICK_FIRE_B;
    internal const UInt16 KEY_JOY_FIRE_C = (0xD0 << 8) | VIRTUAL_DI_KEYCODE_JOYSTICK_FIRE_C;
    internal const UInt16 KEY_JOY_FIRE_D = (0xD0 << 8) | VIRTUAL_DI_KEYCODE_JOYSTICK_FIRE_D;
    internal const UInt16 KEY_JOY_FIRE_E = (0xD0 << 8) | VIRTUAL_DI_KEYCODE_JOYSTICK_FIRE_E;
    internal const UInt16 KEY_JOY_FIRE_F = (0xD0 << 8) | VIRTUAL_DI_KEYCODE_JOYSTICK_FIRE_F;
    internal const UInt16 KEY_JOY_FIRE_G = (0xD0 << 8) | VIRTUAL_DI_KEYCODE_JOYSTICK_FIRE_G;

    /// <summary>
    /// Created once by the first OnFrameMove; once it is set, later frames never call startApp
    /// again.
    /// </summary>
    internal static MIDlet the_midlet = null;

    public static long repaint_co = 0;
    /// <summary>
    /// Defaults match the 800x600 device requested in Main; OnCreateDevice and OnResetDevice
    /// overwrite them with the real back-buffer size.
    /// </summary>
    public static int SCREENWIDTH = 800;
    public static int SCREENHEIGHT = 600;
    /// <summary>
    /// Refreshed from the device on every OnFrameRender and again right after a fullscreen toggle.
    /// </summary>
    public static Boolean D3DWINDOWED = false;

    internal const byte RENDER_TYPE_GDI_FROM_BUFFER = 4;
    internal const byte RENDER_TYPE_DIRECT3DTEXTURES = 6;
    internal static byte render_type = RENDER_TYPE_DIRECT3DTEXTURES;
    internal static Microsoft.DirectX.Direct3D.Format D3DMAINTEXTUREFORMAT =
        Microsoft.DirectX.Direct3D.Format.A8R8G8B8;
    internal static int wFormat = 1;

    /// <summary>
    /// Built lazily by getTheformMainGraphicsObject once a device exists, then cached.
    /// </summary>
    private static Graphics TheMainGraphicsObject = null;
    internal static Framework sampleFramework = null;
    /// <summary>
    /// Exists only between OnResetDevice, which builds it, and OnLostDevice, which disposes it.
    /// </summary>
    private Sprite textSprite = null;

    /// <summary>
    /// The framework goes into a static field, so the last instance constructed decides which
    /// framework OnFrameMove toggles.
    /// </summary>
    public BoxALProgram(Framework f)
    {
        sampleFramework = f;
    }

    private static void initlog()
    {
    }

    /// <summary>
    /// Has an empty body, so the strings Main builds for it are discarded.
    /// </summary>
    public static void wlog(string logstring)
    {
    }


    public static Boolean directXMode()
    {
        return true;
    }

    /// <summary>
    /// Returns null until OnFrameRender has stored a device in BoxALApplication.target_D3D_iDevice;
    /// after that, the first object built is returned for the rest of the run, even if a later
    /// frame stores a different device.
    /// </summary>
    internal static Graphics getTheformMainGraphicsObject()
    {
        if (TheMainGraphicsObject == null)
        {
            if (BoxALApplication.target_D3D_iDevice != null)
            {
                TheMainGraphicsObject = new Graphics(BoxALApplication.target_D3D_iDevice);
            }
        }
        return TheMainGraphicsObject;
    }

    /// <summary>
    /// Minimum acceptable DirectX registry version, compared part by part: 4.9.0.904.
    /// </summary>
    public const int DXDETECT_MINIMUM_DXVERSION_A = 4;
    public const int DXDETECT_MINIMUM_DXVERSION_B = 9;
    public const int DXDETECT_MINIMUM_DXVERSION_C = 0;
    public const int DXDETECT_MINIMUM_DXVERSION_D = 904;
    public static int dxDetectStatus = 0;

    /// <summary>
    /// Values detectDirectX writes to dxDetectStatus.
    /// </summary>
    public const int DXDETECT_NOT_DONE = 0;
    public const int DXDETECT_DX9c_FAILED = 1;
    public const int DXDETECT_DX9c_NO = 2;
    public const int DXDETECT_DX9c_YES = 3;
    public const int DXDETECT_DX9c_MASK = 15;

    /// <summary>
    /// Accepts a device only if it supports pixel shader 1.1 or later and, for the adapter format,
    /// allows post-pixel-shader blending on textures checked against the back-buffer format.
    /// </summary>
    public bool IsDeviceAcceptable(Caps caps, Format adapterFormat, Format backBufferFormat, bool windowed)
    {
        Version tempVersion = new Version(1, 1);

        if (caps.PixelShaderVersion < tempVersion)
        {
            return false;
        }

        if (!Manager.CheckDeviceFormat(caps.AdapterOrdinal, caps.DeviceType, adapterFormat,
                Usage.QueryPostPixelShaderBlending, ResourceType.Textures, backBufferFormat))
        {
            return false;
        }
        return true;
    }

    public void ModifyDeviceSettings(DeviceSettings settings, Caps caps)
    {
        // Overwrites whatever behavior flags were chosen, leaving only software vertex processing.
        settings.BehaviorFlags = CreateFlags.SoftwareVertexProcessing;
    }

    private void OnCreateDevice(object sender, DeviceEventArgs e)
    {
        SurfaceDescription desc = e.BackBufferDescription;
        SCREENWIDTH = desc.Width;
        SCREENHEIGHT = desc.Height;
        // Stores the back-buffer pixel count as a one-element array; for example, 800x600 gives
        // 480000.
        BoxALApplication.target_D3D_iParams = new int[1];
        BoxALApplication.target_D3D_iParams[0] = (SCREENWIDTH * SCREENHEIGHT);
    }

    private void OnResetDevice(object sender, DeviceEventArgs e)
    {
        SurfaceDescription desc = e.BackBufferDescription;
        SCREENWIDTH = desc.Width;
        SCREENHEIGHT = desc.Height;

        // OnLostDevice disposes and nulls this sprite, so it is rebuilt here for the current
        // device.
        textSprite = new Sprite(e.Device);
    }

    private void OnLostDevice(object sender, EventArgs e)
    {
        // The null checks let this run when no sprite exists yet, such as a loss before the first
        // reset.
        if (textSprite != null)
        {
            textSprite.Dispose();
            textSprite = null;
        }

        if (BoxALApplication.target_D3D_iSprite != null)
        {
            BoxALApplication.target_D3D_iSprite.Dispose();
            BoxALApplication.target_D3D_iSprite = null;
        }
    }

    private void OnDestroyDevice(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Stays 0 until the first OnFrameMove has handled the midlet, then stays 1 for the rest of the
    /// run.
    /// </summary>
    private static byte init_state = 0;

    public void OnFrameMove(Device device, double appTime, float elapsedTime)
    {
        // The first frame only creates and starts the midlet and does no game work.
        if (init_state == 0)
        {
            if (the_midlet == null)
            {
                the_midlet = new BoxALMidlet();
                try
                {
                    the_midlet.startApp();
                }
                catch (Exception)
                {
                    // If startApp throws, init_state stays 0; the next frame finds the_midlet
                    // already set, skips a second start and moves init_state to 1.
                    return;
                }
            }
            ;
            init_state++;
            return;
        }
        // A counter of 10 requests a fullscreen toggle and is decremented to 9 here; the following
        // frames count it down to 0 without game work, so after the toggle nine frames pass (9
        // down to 1) before run_a_frame resumes.
        if (Framework.fullScreenCounter == 10)
        {
            sampleFramework.ToggleFullscreen();
            D3DWINDOWED = sampleFramework.PresentParameters.Windowed;
            Framework.fullScreenCounter--;
            if (BoxALApplication.made_BoxALApplication != null)
            {
                // Runs only after the toggle, once D3DWINDOWED already holds the new mode.
                BoxALApplication.made_BoxALApplication.screenReset();
            }

            return;
        }
        if (Framework.fullScreenCounter < 1)
        {
            if (BoxALCanvas.iBoxALCanvas != null)
            {
                BoxALCanvas.iBoxALCanvas.run_a_frame();
            }

            return;
        }
        Framework.fullScreenCounter--;
    }
    private static int keyeventco = 0;

    public void OnFrameRender(Device device, double appTime, float elapsedTime)
    {
        // Publishes the current device every frame; getTheformMainGraphicsObject reads it from
        // this static.
        BoxALApplication.target_D3D_iDevice = device;
        D3DWINDOWED = device.PresentationParameters.Windowed;
        Boolean begunscene = false;
        // The target is cleared to black on every frame, even while the fullscreen countdown
        // suppresses drawing.
        device.Clear(ClearFlags.Target, Color.Black, 1.0f, 0);
        if (Framework.fullScreenCounter < 1)
        {
            try
            {
                device.BeginScene();
                begunscene = true;
                if (Framework.fullScreenCounter < 1)
                {
                    if (BoxALCanvas.iBoxALCanvas != null)
                    {
                        BoxALCanvas.iBoxALCanvas.repaint();
                    }
                }
            }
            catch
            {
                Console.WriteLine("fail");
            }
        }
        // Exceptions from BeginScene or repaint are only printed; begunscene records whether
        // BeginScene succeeded, so EndScene is called exactly when a scene is open.
        if (begunscene)
        {
            device.EndScene();
        }
    }
    private void OnKeyEvent(Object sender, KeyEventArgs evargs)
    {
        keyboardhandler(evargs, true);
        // Marking the event handled keeps the form from processing the key further.
        evargs.Handled = true;
    }
    private void OnKeyReleaseEvent(Object sender, KeyEventArgs evargs)
    {
        keyboardhandler(evargs, false);
        evargs.Handled = true;
    }

    internal static void keyboardhandler(KeyEventArgs evargs, Boolean isDown)
    {
        // F1..F12 (key values 112..123) become KEY_F1..KEY_F12; for example F5 is 116, 116 - 112 =
        // 4, and 57361 + 4 = 57365 = KEY_F5. The switch remaps four more values, and every other
        // key value goes on unchanged.
        var kv = evargs.KeyValue;
        if ((kv >= KEY_FUNCTIONKEYS_START) && (kv <= 123))
        {
            kv = kv - KEY_FUNCTIONKEYS_START;
            kv = kv + KEY_F1;
        }
        else
        {
            switch (evargs.KeyValue)
            {
                case 17:
                    kv = KEY_RIGHTALT;
                    break;
                case 18:
                    kv = KEY_LEFTALT;
                    break;
                case 8:
                    kv = KEY_BACKSPACE;
                    break;
                case 27:
                    kv = KEY_ESCAPE;
                    break;
            }
        }
        keyboardhandler(kv, isDown);
    }

    /// <summary>
    /// Alt state persists across events so a later F4 can see it; both press and release update it.
    /// </summary>
    static private Boolean leftalt_is_down = false;
    static private Boolean rightalt_is_down = false;

    internal static void keyboardhandler(int keyin, Boolean isDown)
    {
        if (keyin == KEY_LEFTALT)
        { // leftalt
            leftalt_is_down = isDown;
        }
        if (keyin == KEY_RIGHTALT)
        { // rightalt
            rightalt_is_down = isDown;
        }
        // F4 with either Alt held, on press or on release, ends the application through
        // BoxALApplication.notifyDestroyed and is not forwarded to the canvas.
        if (keyin == KEY_F4)
        {
            if ((rightalt_is_down) || (leftalt_is_down))
            {
                BoxALApplication.notifyDestroyed();
                return;
            }
        }
        int press_action = keyin;
        if (isDown)
        {
            keypress(press_action);
        }
        else
        {
            keyrel(press_action);
        }
    }

    private static Boolean doneAppExit = false;
    /// <summary>
    /// The key is dropped without notice when no canvas has been made yet.
    /// </summary>
    internal static void keypress(int key)
    {
        if (Canvas.made_canvas != null)
        {
            Canvas.made_canvas.launch_keyPressed(key);
        }
    }
    internal static void keyrel(int key)
    {
        if (Canvas.made_canvas != null)
        {
            Canvas.made_canvas.launch_keyReleased(key);
        }
    }

    public IntPtr OnMsgProc(IntPtr hWnd, NativeMethods.WindowMessage msg, IntPtr wParam, IntPtr lParam, ref bool noFurtherProcessing)
    {
        return IntPtr.Zero;
    }

    public void InitializeApplication()
    {
    }

    /// <summary>
    /// Order matters: the DirectX check runs before any Direct3D object is created, and the
    /// handlers are wired before the device and window exist.
    /// </summary>
    static int Main()
    {
        BoxALProgram.initlog();
        detectDirectX();
        BoxALProgram.wlog("dxDetectStatus=" + dxDetectStatus);

        // Only a failed read or a version below the minimum stops start-up here; detectDirectX
        // sets a status on every path, so DXDETECT_NOT_DONE cannot reach this test.
        if ((dxDetectStatus == DXDETECT_DX9c_FAILED) || (dxDetectStatus == DXDETECT_DX9c_NO))
        {
            MessageBox.Show("Sorry, Go! Go! RescueSquad! requires DirectX 9.0c or newer to start, "
                + "go to http://www.microsoft.com/downloads in your web browser and select "
                + "DirectX under Download Categories.",
                "Go! Go! Rescue Squad!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            Application.Exit();
            return 0;
        }
        BoxALProgram.wlog("main1");
        Application.EnableVisualStyles();
        BoxALProgram.wlog("main2");
        Framework tempFramework;
        try
        {
            tempFramework = new Framework();
        }
        catch (Exception e)
        {
            // A failure to build the Framework is passed to wlog in detail, and Main returns exit
            // code 1.
            BoxALProgram.wlog("exception " + e.ToString());
            BoxALProgram.wlog("e.StackTrace:" + e.StackTrace);
            BoxALProgram.wlog("e.Source:" + e.Source);
            BoxALProgram.wlog("e.Message:" + e.Message);
            if (e.InnerException != null)
            {
                BoxALProgram.wlog("e.InnerException.ToString():" + e.InnerException.ToString());
                BoxALProgram.wlog("e.InnerException.StackTrace:" + e.InnerException.StackTrace);
                BoxALProgram.wlog("e.InnerException.Source:" + e.InnerException.Source);
                BoxALProgram.wlog("e.InnerException.Message:" + e.InnerException.Message);
            }
            return 1;
        }
        BoxALProgram.wlog("main3");
        BoxALProgram tempProgram;
        try
        {
            tempProgram = new BoxALProgram(tempFramework);
        }
        catch (Exception e)
        {
            BoxALProgram.wlog("exception " + e.ToString());
            BoxALProgram.wlog("e.StackTrace:" + e.StackTrace);
            BoxALProgram.wlog("e.Source:" + e.Source);
            BoxALProgram.wlog("e.Message:" + e.Message);
            if (e.InnerException != null)
            {
                BoxALProgram.wlog("e.InnerException.ToString():" + e.InnerException.ToString());
                BoxALProgram.wlog("e.InnerException.StackTrace:" + e.InnerException.StackTrace);
                BoxALProgram.wlog("e.InnerException.Source:" + e.InnerException.Source);
                BoxALProgram.wlog("e.InnerException.Message:" + e.InnerException.Message);
            }
            return 1;
        }
        BoxALProgram.wlog("main4");
        // Device handlers are attached before Initialize and CreateDevice, so they are registered
        // before the first device is built.
        tempFramework.Disposing += new EventHandler(tempProgram.OnDestroyDevice);
        tempFramework.DeviceLost += new EventHandler(tempProgram.OnLostDevice);
        tempFramework.DeviceCreated += new DeviceEventHandler(tempProgram.OnCreateDevice);
        tempFramework.DeviceReset += new DeviceEventHandler(tempProgram.OnResetDevice);
        tempFramework.SetWndProcCallback(new WndProcCallback(tempProgram.OnMsgProc));
        tempFramework.SetCallbackInterface(tempProgram);

        try
        {
            tempFramework.SetCursorSettings(true, true);
            tempProgram.InitializeApplication();
            tempFramework.Initialize(true, true, true);
            tempFramework.CreateWindow("Go! Go! Rescue Squad!");
            // The key handlers can be attached only after CreateWindow has built the window.
            tempFramework.Window.KeyDown += new KeyEventHandler(tempProgram.OnKeyEvent);
            tempFramework.Window.KeyUp += new KeyEventHandler(tempProgram.OnKeyReleaseEvent);
            tempFramework.CreateDevice(
                0, true, 800, 600, tempProgram);

            tempFramework.MainLoop();
        }
        catch
        {
            // An exception from any start-up step or from the main loop ends Main with the
            // framework's exit code, replaced by 1 when that code is 0 so the failure is not
            // reported as success.
            return (tempFramework.ExitCode == 0) ? 1 : tempFramework.ExitCode;
        }
        return tempFramework.ExitCode;
    }

    internal static void readyToQuit()
    {
        // Calls Application.Exit at most once; later calls only set the flag again.
        if (!doneAppExit)
        {
            Application.Exit();
        }
        doneAppExit = true;
    }

	/**
	 * This code will verify if the user has Directx 9.0c or newer.
	 * This code is used to let the user know about missing Microsoft requirements.
	 * 
	 *  Return value of dxDetectStatus: 
	 *          DXDETECT_NOT_DONE = 0;
	 *          DXDETECT_DX9c_FAILED = 1;
	 *          DXDETECT_DX9c_NO = 2;
	 *          DXDETECT_DX9c_YES = 3;
	 *          DXDETECT_DX9c_MASK = 15;
	 */
    public static int detectDirectX()
    {
        // OpenSubKey yields null when the key is missing, which makes GetValueNames throw inside
        // the try and leads to DXDETECT_DX9c_FAILED.
        RegistryKey directXSubKey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\DirectX");

        try
        {
            String[] list = directXSubKey.GetValueNames();
            String dxversion_string = "0.0.0.0";
            int count;
            if (list != null)
            {
                count = list.Length;
                for (count = 0; count < list.Length; count++)
                {
                    if (list[count] != null)
                    {
                        if (list[count].ToLower().Equals("version"))
                        {
                            dxversion_string = (String)directXSubKey.GetValue(list[count]);
                        }
                    }
                }
                Console.WriteLine("dxversion_string = " + dxversion_string);
            }
            char[] ch = dxversion_string.ToCharArray();
            count = ch.Length - 1;
            int[] versionDigits = new int[4];
            int digitNumber = 3;
            int placeValue = 1;
            // Walks the string from its last character, adding each digit at its place value into
            // the current part and moving one part left at each dot; for example, 4.09.00.0904
            // gives versionDigits = {4, 9, 0, 904}. The loop stops after the leftmost character or
            // at the fourth dot from the right, and an empty string throws at once.
            do
            {
                if (ch[count] == '.')
                {
                    digitNumber--;
                    placeValue = 1;
                }
                else
                {
                    int digit = ch[count] - '0';
                    digit *= placeValue;
                    versionDigits[digitNumber] += digit;
                    placeValue *= 10;
                }
                count--;
            }
            while ((digitNumber >= 0) && (count >= 0));

            if (versionDigits[0] > DXDETECT_MINIMUM_DXVERSION_A)
            { // our a is greater than the minimum a
                dxDetectStatus = DXDETECT_DX9c_YES;
            }
            else if (versionDigits[0] < DXDETECT_MINIMUM_DXVERSION_A)
            { // lesser than
                dxDetectStatus = DXDETECT_DX9c_NO;
            }
            else
            { // our a is the same, continue
                if (versionDigits[1] > DXDETECT_MINIMUM_DXVERSION_B)
                {
                    dxDetectStatus = DXDETECT_DX9c_YES;
                }
                else if (versionDigits[1] < DXDETECT_MINIMUM_DXVERSION_B)
                {
                    dxDetectStatus = DXDETECT_DX9c_NO;
                }
                else
                { // our b is the same, continue
                    if (versionDigits[2] > DXDETECT_MINIMUM_DXVERSION_C)
                    {
                        dxDetectStatus = DXDETECT_DX9c_YES;
                    }
                    else if (versionDigits[2] < DXDETECT_MINIMUM_DXVERSION_C)
                    {
                        dxDetectStatus = DXDETECT_DX9c_NO;
                    }
                    else
                    { // our c is the same, continue
                        if (versionDigits[3] < DXDETECT_MINIMUM_DXVERSION_D)
                        { // d is below
                            dxDetectStatus = DXDETECT_DX9c_NO;
                        }
                        else
                        { // our d is equal digit or above digit, DirectX version is same or newer
                            dxDetectStatus = DXDETECT_DX9c_YES;
                        }
                    }
                }
            }
        }
        catch
        {
            // Any exception while reading or parsing, such as a version value that is not a
            // string, reports DXDETECT_DX9c_FAILED.
            dxDetectStatus = DXDETECT_DX9c_FAILED;
            return dxDetectStatus;
        }

        try
        {
            // Errors while closing are ignored, and the status already computed is returned.
            directXSubKey.Close();
        }
        catch
        {
        }

        return dxDetectStatus;
    }
    /**
     *  End of directX detection code.
     **/
}
