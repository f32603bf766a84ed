/*
 * Runs the engine's shared services, mostly from static state, while its virtual input, paint and
 * lifecycle hooks stay empty for a subclass to fill. The first constructed instance initialises
 * the canvas and sets the screen size, from which renderableWidth and renderableHeight are derived
 * by subtracting the emulated command bar whenever a soft-key label is set. Key tests read bit
 * fields held on BoxALCanvas, strings come from babble_szSource for ids 0 to 14 and from a
 * per-language binary table loaded by bab_init above that, and save files go to a folder probed
 * once by getSavePath. Assets require initialiseAssetManager, which caches the whole asset file in
 * fileBuffer and indexes it; the dis* readers then move fileInputPointer through that buffer.
 * Sounds are registered by loadSounds before playSound, which loads music entries on first play.
 */
using System;

using System.IO;

/// <summary>
/// Fields and helpers are static and shared by all instances; only the first constructed instance
/// sets the screen fields, and the instance members are empty hooks.
/// </summary>
public class BoxALApplication:imagelabels
{
	internal const int NO_KEY_DEFINED = - 1879048191;
	
	/// <summary>
	/// Game action numbers; readGameKeyState and readGameKeyTrigger test bit (1 &lt;&lt; action),
	/// so UP 1 is mask 2 and FIRE 8 is mask 256.
	/// </summary>
	internal const int DOWN = 6;
	
	internal const int FIRE = 8;
	
	internal const int GAME_A = 9;
	
	internal const int GAME_B = 10;
	
	internal const int GAME_C = 11;
	
	internal const int GAME_D = 12;

	/// <summary>
	/// These equal the character codes of '0' to '9'; readNumberKeyState takes the digit itself as
	/// its bit number instead.
	/// </summary>
	internal const int KEY_NUM0 = 48;
	
	internal const int KEY_NUM1 = 49;
	
	internal const int KEY_NUM2 = 50;
	
	internal const int KEY_NUM3 = 51;
	
	internal const int KEY_NUM4 = 52;
	
	internal const int KEY_NUM5 = 53;
	
	internal const int KEY_NUM6 = 54;
	
	internal const int KEY_NUM7 = 55;
	
	internal const int KEY_NUM8 = 56;
	
	internal const int KEY_NUM9 = 57;
	
	/// <summary>
	/// Character codes of '#' and '*'.
	/// </summary>
	internal const int KEY_POUND = 35;
	
	internal const int KEY_STAR = 42;
	
	internal const int LEFT = 2;
	
	internal const int RIGHT = 5;
	
	internal const int UP = 1;

	internal const bool SOFTKEYS_LEFT_THEN_RIGHT = true;
	
	/// <summary>
	/// Soft keys use actions 7 and 13, and gameAction returns 3 and 4 for BoxALProgram's left and
	/// right soft key codes; the 14 actions occupy bits 0 to 13.
	/// </summary>
	internal const int GAME_ACTION_SOFTKEY1 = 7;
	
	internal const int GAME_ACTION_SOFTKEY2 = 13;
	
	internal const int GAME_ACTION_LEFT_SOFTKEY = 3;
	
	internal const int GAME_ACTION_RIGHT_SOFTKEY = 4;
	
	internal const int NUMBER_OF_GAME_ACTIONS = 14;
	
	internal const int NO_VALUE_SET = - 134217728 * 1;
	
	public const int GENERAL_DEBUG_ID = 0;
	
	/// <summary>
	/// Shared Direct3D objects; drawImageMouse builds its texture on this device and draws through
	/// the sprite, and getCurrentWindowState reads the device's windowed flag.
	/// </summary>
	internal static Microsoft.DirectX.Direct3D.Device target_D3D_iDevice = null;
	
	internal static Microsoft.DirectX.Direct3D.Sprite target_D3D_iSprite;
	
	internal readonly static Microsoft.DirectX.Vector3 iVector3D_0_0_0 = new Microsoft.DirectX.Vector3(0, 0, 0);
	
	internal static int[] target_D3D_iParams = null;
	internal static bool bEnableTouch = false;
	internal static bool pointerHasSupport = false;
	internal static bool pointerHasMotionWhilePressed = true;
	internal static bool pointerHasMotionFull = false;
	internal static bool pointerHasWheel = false;
	
	internal static int pointerNumButtons = 1;
	
	/// <summary>
	/// Stays -1 until something sets a pointer position.
	/// </summary>
	internal static int pointerX = - 1;
	
	internal static int pointerY = - 1;
	
	public static BoxALApplication made_BoxALApplication = null;
	
	/// <summary>
	/// Full size comes from BoxALProgram in the constructor; renderable size is recomputed from it
	/// by setRenderableSize.
	/// </summary>
	internal static int fullScreenHeight = 0;
	
	internal static int fullScreenWidth = 0;
	
	internal static int renderableHeight = 0;
	
	internal static int renderableWidth = 0;
	
	internal static int lastFrameDuration = 0;
	
	internal static bool BoxALbuymoreForceOff = false;
	
	
	
	/// <summary>
	/// The same negative codes that mapInputKeyToDefinesAccordingToAutoProperies returns, which
	/// also returns -6 and -7 for the two soft keys.
	/// </summary>
	internal static int KEY_UP = - 1;
	
	internal static int KEY_LEFT = - 3;
	
	internal static int KEY_RIGHT = - 4;
	
	internal static int KEY_DOWN = - 2;
	
	internal static int KEY_FIRE = - 5;
	
	
	
	internal static bool paintedthisframe = false;
	internal static bool buffer_is_safe = true;
	
	/// <summary>
	/// Reused on every drawImageMouse call: the rectangle keeps origin 0,0 and takes the texture
	/// size, the vector takes the screen position.
	/// </summary>
	internal static System.Drawing.Rectangle DXdrawImageMouse_iRect = new System.Drawing.Rectangle(0, 0, 1, 1);
	
	internal static Microsoft.DirectX.Vector3 DXdrawImageMouse_iVector3D = new Microsoft.DirectX.Vector3(0, 0, 0);
	
	internal static Microsoft.DirectX.Direct3D.Texture DXdrawImageMouse_iTexture = null;
	
	private static int DXdrawImageMouse_text_w = 8;
	
	private static int DXdrawImageMouse_text_h = 8;
	
	/// <summary>
	/// Counts draw failures; drawImageMouse gives up once it passes 16, and a texture load failure
	/// sets it straight to 17.
	/// </summary>
	internal static int DXdrawImageMouse_failed = 0;
	
	
	// emulate the command bar if there is one
	internal static int emulatedCommandBarColour = 0xC0C0C0;
	
	internal static int emulatedCommandBarTextColour = 0xFF;
	
	internal static int emulatedCommandBarTextOutlineColour = 0;
	
	internal static BoxFont emulatedCommandBarPreferedFont = null;
	
	/// <summary>
	/// Overwritten by emulatedCommandBarSetSizes from the screen height, or by
	/// setEmulatedCommandBarPreferedFont from a font height.
	/// </summary>
	internal static int emulatedCommandBarHeight = 12;
	
	// we always set both softkeys, so if there is
	// none being requested only one needs to be non null
	
	internal static string emulatedCommandString1 = null;
	
	/// <summary>
	/// Either label being non-null makes setRenderableSize take the bar height off the renderable
	/// height.
	/// </summary>
	internal static string emulatedCommandString2 = null;
	
	
	/// <summary>
	/// With the actions above these are 128, 8192, 8 and 16.
	/// </summary>
	internal readonly static int GAME_ACTION_BITMASK_SOFTKEY1 = 1 << GAME_ACTION_SOFTKEY1;
	
	internal readonly static int GAME_ACTION_BITMASK_SOFTKEY2 = 1 << GAME_ACTION_SOFTKEY2;
	
	internal readonly static int GAME_ACTION_BITMASK_LEFT_SOFTKEY = 1 << GAME_ACTION_LEFT_SOFTKEY;
	
	internal readonly static int GAME_ACTION_BITMASK_RIGHT_SOFTKEY = 1 << GAME_ACTION_RIGHT_SOFTKEY;
	
	internal readonly static int[] nV = new int[4];
	
	
	/// <summary>
	/// Filled by checkForceLocale, one flag per entry of babble_languages.
	/// </summary>
	internal static bool[] langAvailable;
	
	internal static int numLanguagesAvailable;
	
	/// <summary>
	/// Set by checkForceLocale when the language list names en-US and en-GB is taken as available
	/// on its strength.
	/// </summary>
	internal static bool bEnGBUSswapped = false;
	
	internal static sbyte[] babdata;
	
	/// <summary>
	/// Index into babble_languages, which is also the column read from babble_szSource.
	/// </summary>
	internal static sbyte babdialect = 0;
	
	/// <summary>
	/// Wraps babdata; bab resets it to the start before every lookup.
	/// </summary>
	internal static DataInputStream babdis;
	
	
	/// <summary>
	/// Order matters: a position here is the dialect index, the column of babble_szSource and the
	/// file suffix used by bab_init.
	/// </summary>
	public readonly static string[] babble_languages = new string[]{"en-GB", "fr-FR", "de-DE", "it-IT", "es-ES"}; // use the java locale string

	/// <summary>
	/// Ids 0 to 14 are the rows of babble_szSource; bab sends higher ids to the loaded table,
	/// subtracting 15.
	/// </summary>
	public const int babble_untranslated_start = - 1;
	
	public const int babble_untranslated_end = - 2;
	
	public const int babble_source_start = 0;
	
	public const int babble_source_end = 14;
	
	
	public static bool playingVideo = false;
	
	
	/// <summary>
	/// One buffer per sound index; an entry is null until loaded, after UnloadSound, or after
	/// playSound drops it for a newer music entry.
	/// </summary>
	private static Microsoft.DirectX.DirectSound.SecondaryBuffer[] fxPlayer = null;
	
	internal static Microsoft.DirectX.DirectSound.Device iDirectSoundDevice = null;
	
	/// <summary>
	/// Set once device creation fails so that loadSounds does not try again.
	/// </summary>
	internal static bool iDirectSoundDeviceFail = false;
	
	private static string[] soundFileNames = null;
	/// <summary>
	/// Parallel to soundFileNames; true entries are loaded on first play and only one of them is
	/// held at a time.
	/// </summary>
	private static bool[] BoxalFXPlayerIsMusic = null;
	internal static bool _isSoundOn = true;
	
	public static int lastsoundplayed = - 1;
	
	private static int numSounds = - 1;
	
	/// <summary>
	/// Index of the sound last started as a tune, -1 until then; stopSound ignores negative
	/// indices, so stopping with no tune is harmless.
	/// </summary>
	private static int lastTune = - 1;
	
	private static Microsoft.DirectX.DirectSound.BufferPlayFlags lastTuneFlags = 0;
	
	/// <summary>
	/// Passed to the Ogg Vorbis decoder in loadASound.
	/// </summary>
	private static uint SAMPLE_RES = 16;
	
	internal static int numberOfTunePlaying = - 1;
	
	/// <summary>
	/// playSound loops for any value other than SOUND_DO_NOT_LOOP, so -1 and counts such as 3 both
	/// loop indefinitely.
	/// </summary>
	internal const int SOUND_KEEP_LOOPING = - 1;
	
	internal const int SOUND_DO_NOT_LOOP = 1;
	
	internal const int SOUND_NO_TUNE_PLAYING = - 1;
	
	
	
	
	internal const int SOUND_EMPTY = - 1;
	
	
	
	private static string images_fname = null;
	
	private static int segmentNumberBeingRead = 0;
	
	private static int segmentReadPointer = 0;
	
	private static char segmentNameBeingRead = 'A';
	
	
	
	private static InputStream fileInputStream = null;
	
	
	
	internal const bool FILE_CACHE_ALWAYS_OFF = false;
	
	internal const bool FILE_CACHE_ALWAYS_ON = true;
	
	
	
	internal const bool USE_DATAINPUTSTREAM = false;
	
	
	internal const bool DONT_CLOSE_INPUTSTREAM = false;
	
	internal const int fileReadBlockSize = 256;
	
	
	
	private static sbyte[] fileReadBlock = null;
	
	private static int fileReadBlockContains = - 1;
	
	private static bool fileIsOpen = false;
	
	
	internal const bool USE_ARRAYCOPY = false;
	
	
	/// <summary>
	/// Holds the whole asset file once disopen has read it; fileInputPointer is the read position
	/// for all dis* readers.
	/// </summary>
	public static sbyte[] fileBuffer = null;
	
	public static int fileInputPointer = 0;
	
	
	public static bool fileCacheOn = FILE_CACHE_ALWAYS_ON;
	
	/// <summary>
	/// Scratch buffers reused by each disread_ushort call, so a result must be taken before the
	/// next read.
	/// </summary>
	private static sbyte[] disread_buff2 = new sbyte[2];
	
	private static sbyte[] disread_buff1 = new sbyte[1];
	
	
	
	/// <summary>
	/// No code shown here reads or writes this flag; it is left at false.
	/// </summary>
	internal static bool keep_file_open = false; // non-BlackBerry, clear this after each asset
	
	
	
	/// <summary>
	/// Set at the start of initialiseAssetManager so the header is parsed once, even if parsing
	/// fails.
	/// </summary>
	private static bool header_been_read = false;
	
	/// <summary>
	/// Taken from the first three bytes of the asset file; disread_new reads nothing once
	/// fileInputPointer reaches it.
	/// </summary>
	public static int sizeOfAssetFile = - 1;
	
	public static int numberOfAssets = - 1;
	
	public static int numberOfPalettes = - 1;
	
	/// <summary>
	/// Filled by initialiseAssetManager: the start of each asset in fileBuffer, and a byte that is
	/// either a palette number or one of the negative types below.
	/// </summary>
	public static int[] pointerToAssetInFile = null;
	
	public static sbyte[] paletteOrTypeForThisAsset = null;
	
	/// <summary>
	/// Negative values -1 to -4 mark types; getAssetType treats any other stored value as an image.
	/// </summary>
	internal const sbyte ASSET_TYPE_NOT_INITIALISED = 0;
	
	internal const sbyte ASSET_TYPE_IMAGE = 1;
	
	internal const sbyte ASSET_TYPE_IS_POLYGON = - 1;
	
	internal const sbyte ASSET_TYPE_IS_EMPTY = - 2;
	
	internal const sbyte ASSET_TYPE_IS_AUDIO = - 3;
	
	internal const sbyte ASSET_TYPE_IS_BINARY = - 16 / 4;

	
	/// <summary>
	/// Set by loadAsset to the first data byte of the asset inside fileBuffer, after its 4-byte
	/// header.
	/// </summary>
	internal static int loadAsset_offset = 0;

	// to cut down on passing these around - because the callers don't
	// really need to know that loadAsset effectively chops up fileBuffer to
	// return (and alters its size)
	internal static int loadAsset_len = - 1;
	
	/// <summary>
	/// First byte of the binary or audio asset header, as read by loadAsset.
	/// </summary>
	internal static short loadAsset_info = 0;


	public static void  wlog(string logstring)
	{
		BoxALProgram.wlog(logstring);
	}
	
	/// <summary>
	/// Only logs at priority 256, which DebugOut suppresses.
	/// </summary>
	private void  InitBlock()
	{
		BoxALApplication.DebugOut(256, "BoxALApp.paint()");
	}
	/// <summary>
	/// Returns the instance held by BoxALMidlet rather than made_BoxALApplication.
	/// </summary>
	internal static BoxALApplication ApplicationInstance
	{
		get
		{
			return BoxALMidlet.iBoxALApplication;
		}
		
	}
	
	/// <summary>
	/// Calls initBoxALCanvas on each access, so every use of this property, including the null test
	/// in activateCommandBar, runs it.
	/// </summary>
	internal static BoxALCanvas BoxALCanvas
	{
		get
		{
			BoxALCanvas.initBoxALCanvas();
			return BoxALCanvas.iBoxALCanvas;
		}
		
	}
	
	
	/// <summary>
	/// Excludes the emulated command bar, so a bar of 20 on a 320-high screen gives 300.
	/// </summary>
	internal virtual int Height
	{
		get
		{
			return renderableHeight;
		}
		
	}
	internal virtual int Width
	{
		get
		{
			return renderableWidth;
		}
		
	}
	
	internal void pointerPressed(int buttonNum)
	{
	}
	
	internal void pointerReleased(int buttonNum)
	{
	}
	
	internal void pointerWheelMove(int increm)
	{
	}

	
	/// <summary>
	/// Hands the canvas the object it will paint.
	/// </summary>
	internal static void  setTheDisplay(GoGoRescue value)
	{
		BoxALCanvas.iBoxALAppToPaint = value;
	}
	
	
	internal static int SaveSlotCount
	{
		get
		{
			return 0;
		}
		
	}
	
	
	internal static bool SoundOn
	{
		set
		{
		}
		
	}
	
	
	internal static int VolumeFactor
		{
			get
			{
				return 256;
			}
			
		}

	
	internal static void  resetWatchdog()
	{
		
	}
	/// <summary>
	/// Later instances skip the setup, so screen fields and made_BoxALApplication keep the first
	/// instance's values; reading the BoxALCanvas property initialises the canvas before the sizes
	/// are set.
	/// </summary>
	public BoxALApplication()
	{
		InitBlock();
		if (made_BoxALApplication == null)
		{
			made_BoxALApplication = this;
			BoxALCanvas tmpCanvas = BoxALCanvas;
			fullScreenWidth = BoxALProgram.SCREENWIDTH;
			fullScreenHeight = BoxALProgram.SCREENHEIGHT;
			
			emulatedCommandBarSetSizes();
		}
	}
	
	/// <summary>
	/// The bar is 1/16 of the screen height but at least 8: 320 gives 20, 96 gives 6, which is
	/// raised to 8.
	/// </summary>
	internal static void  emulatedCommandBarSetSizes()
	{
		emulatedCommandBarHeight = fullScreenHeight >> 4;
		if (emulatedCommandBarHeight < 8)
			emulatedCommandBarHeight = 8;
		setRenderableSize();
	}
	
	internal virtual void  softKeyPressed(bool is_skey_2)
	{
	}
	
	internal virtual void  softKeyReleased(bool is_skey_2)
	{
	}
	
	
	protected internal virtual void  keyPressed(int keyCode)
	{
	}
	
	protected internal virtual void  keyReleased(int keyCode)
	{
	}
	
	internal virtual void  keyRepeated(int keyCode)
	{
	}
	
	protected internal virtual void  pointerDragged(int x, int y)
	{
	}
	
	// for override
	public virtual void  threadFrame()
	{
		// for override
		BoxALApplication.DebugOut(256, "BoxALApp.frame()");
	}

    public virtual void drawMouse(Graphics g)
    {
    }

    /// <summary>
    /// Loads mouse_pointer.png from the working folder into a managed texture on first use, then
    /// draws it with its top-left at x,y; returns false whenever nothing was drawn.
    /// </summary>
    private bool drawImageMouse(Graphics g, int x, int y) 
    {
		if(DXdrawImageMouse_failed > 16) 
		{
			return false;
		}

		// A null texture after a draw failure brings the load back here, so a lost texture is
		// rebuilt on the next call.
		if(DXdrawImageMouse_iTexture == null)
		{

			try{
				System.Drawing.Bitmap bmp = new System.Drawing.Bitmap("mouse_pointer.png");
				DXdrawImageMouse_text_w = bmp.Width;
				DXdrawImageMouse_text_h = bmp.Height;
				DXdrawImageMouse_iTexture = new Microsoft.DirectX.Direct3D.Texture(target_D3D_iDevice, 
	                	bmp, 
						Microsoft.DirectX.Direct3D.Usage.None,
						Microsoft.DirectX.Direct3D.Pool.Managed);
				bmp.Dispose();
			}
			catch(System.Exception)
			{
			    DXdrawImageMouse_iTexture = null;
                // Setting 17 exceeds the limit of 16, so a file that cannot be loaded is never
                // tried again.
                DXdrawImageMouse_failed = 17; 
				return false;
			}

	    } 

		DXdrawImageMouse_iRect.Width = DXdrawImageMouse_text_w;
		DXdrawImageMouse_iRect.Height = DXdrawImageMouse_text_h;
		DXdrawImageMouse_iVector3D.X = x;
		DXdrawImageMouse_iVector3D.Y = y;

		try{
			// The -1 colour is all channels at full value, so the texture is drawn untinted.
			target_D3D_iSprite.Draw(DXdrawImageMouse_iTexture, DXdrawImageMouse_iRect, 
				  iVector3D_0_0_0, DXdrawImageMouse_iVector3D, -1);
		}
		catch(System.Exception)
		{
		    DXdrawImageMouse_iTexture = null;
			// After 17 failed draws the limit check returns false before any further work.
			DXdrawImageMouse_failed++;
			return false;
		}
    
        return true;
	}
	

	internal virtual void  paint(Graphics g)
	{
		
	}
	
	
	internal virtual int initApp()
	{
		BoxALApplication.DebugOut(256, "BoxALApp.initApp()");
		return 50;
	}
	
	
	internal static bool getCurrentWindowState()
	{
		try
		{
            // A null device or an exception falls back to the configured BoxALProgram.D3DWINDOWED.
            return target_D3D_iDevice.PresentationParameters.Windowed;
		}
		catch
		{
		}
		return BoxALProgram.D3DWINDOWED;
	}
	
	internal static void  setDesiredWindowState(bool winstate)
	{
		// Only sets the framework's fullScreenCounter to 10 when the state differs; the switch
		// itself is left to the code that reads that counter.
		if (winstate != getCurrentWindowState())
		{
				Microsoft.Samples.DirectX.UtilityToolkit.Framework.fullScreenCounter = 10;
		}
	}
	
	
	protected internal virtual void  screenReset()
	{
	}
	
	protected internal virtual void  applicationSuspend()
	{
	}
	
	protected internal virtual void  applicationResume(bool appHadBeenSuspended)
	{
	}
	
	internal virtual void  screenChanged(int w, int h)
	{
	}
	
	
	
	internal static bool launchBrowserURL(System.String URL)
	{
		bool launched = false;
		// Returns platformRequest's result, or false when the request throws.
		try
		{
			// launching a browser means we have to leave the app
			launched = BoxALMidlet.iBoxALMidlet.platformRequest(URL);
		}
		catch (System.Exception)
		{
			return false;
		}
		return launched;
	}
	
	
	internal static void  gc()
	{
		System.GC.Collect();
		DisplayMem();
	}
	
	
	// so the app can tell the phone to exit
	internal static void  notifyDestroyed()
	{
		// Only flags the canvas loop; the exit happens when that loop next checks the flags.
		BoxALCanvas.keepLooping = false;
		BoxALCanvas.exitWhenReady = true;
	}
	
	
	// returns number of milliseconds since created
	private static System.Diagnostics.Stopwatch iStopwatch = null;
	
	/// <summary>
	/// The clock starts on the first call, so values count from that call.
	/// </summary>
	internal static long timeInMillis()
	{
		if (iStopwatch == null)
		{
			iStopwatch = System.Diagnostics.Stopwatch.StartNew();
			iStopwatch.Start();
		}
		return iStopwatch.ElapsedMilliseconds;
	}
	
	
	private static readonly System.String saveName = "GoGoSave";
	private static System.String gotSavePath = null;
	
	internal static bool allocateSaveSlots(int numberOfSlots)
	{
		
		// Returns true without allocating anything.
		return true;
	} // end allocateSaveSlots
	
	internal static string getSavePath()
		{
			// A path found by one of the first three probes is cached here; the UserAppDataPath
			// and startup folder results are returned without caching, so later calls probe again.
			if (gotSavePath != null)
			{
				return gotSavePath;
			}
			
			// seek a place to save based on OS system variables
			
			sbyte[] ba = new sbyte[]{(sbyte) 'G', (sbyte) 'O', (sbyte) 'G', (sbyte) 'O', (sbyte) 'S', (sbyte) 'A', (sbyte) 'V', (sbyte) 'E'};
			// Each probe writes a small marker file named info.gogosave to prove the folder is
			// writable before it is used.
			System.String filename = System.IO.Path.AltDirectorySeparatorChar + "info.gogosave";
			
			
			System.String commondatapath = System.Windows.Forms.Application.CommonAppDataPath;
			try
			{
				// Characters 3 to 13 of a path such as C:\ProgramData\... spell ProgramData; a
				// shorter path throws here and the catch moves on to the next probe.
				char[] significant = commondatapath.ToCharArray(3, 11);									
				if (significant[0] == 'P' && significant[1] == 'r' && significant[2] == 'o' && significant[3] == 'g' && significant[4] == 'r' && significant[5] == 'a' && significant[6] == 'm' && significant[7] == 'D' && significant[8] == 'a' && significant[9] == 't' && significant[10] == 'a')
				{
					// >= Vista
					
					wlog("commondatapath = ProgramData");
					// The first three characters, e.g. "C:\", locate Users/Public on the same
					// drive.
					System.String drivestart = commondatapath.Substring(0, (3) - (0));
					wlog("drivestart = " + drivestart);
					if (System.IO.Directory.Exists(drivestart + "Users" + System.IO.Path.AltDirectorySeparatorChar + "Public"))
					{
						// save in _Saved_Games_, if needed, _Saved_Games_ will be created
						commondatapath = drivestart + "Users" + System.IO.Path.AltDirectorySeparatorChar + "Public" + System.IO.Path.AltDirectorySeparatorChar + "Saved Games";
						
						wlog("testing " + commondatapath);
						
						if (!System.IO.Directory.Exists(commondatapath))
						{
							wlog("!System.IO.Directory.Exists");
							// Saved Games is created if missing before the marker write is tried.
							System.IO.Directory.CreateDirectory(commondatapath);
							wlog("created");
						}
						// Windows Vista, no write access if on c: at the root
						if (attempSave(ba, commondatapath + filename))
						{
							gotSavePath = commondatapath;
							return gotSavePath;
						}
					}
				}
			}
			catch (System.Exception e)
			{
				wlog("commondatapath test exception " + e.ToString());
			}
			try
			{
				// If the Public probe fails, the common app-data folder is tried, then the local
				// user folder, then the roaming user folder, then the program folder.
				commondatapath = System.Windows.Forms.Application.CommonAppDataPath;
				
				if (attempSave(ba, commondatapath + filename))
				{
					wlog("using " + gotSavePath);
					gotSavePath = commondatapath;
					return gotSavePath;
				}
			}
			catch (System.Exception)
			{
			}
			try
			{
				commondatapath = System.Windows.Forms.Application.LocalUserAppDataPath;
				if (attempSave(ba, commondatapath + filename))
				{
					wlog("using " + gotSavePath);
					gotSavePath = commondatapath;
					return gotSavePath;
				}
			}
			catch (System.Exception)
			{
			}
			
			
			try
			{
				commondatapath = System.Windows.Forms.Application.UserAppDataPath;
				if (attempSave(ba, commondatapath + filename))
				{
					wlog("using " + gotSavePath);
					return commondatapath;
				}
			}
			catch (System.Exception)
			{
			}
			
			
			// The program folder is returned without a marker test.
			wlog("last resort, just try to save in program directory");
			return System.Windows.Forms.Application.StartupPath; // last ditch, just save in program directory
		
		} // end getsavepath()
	
	internal static bool saveData(int slotNumber, sbyte[] dataToSave)
	{
		
		// Slot 2 writes "<save path>/GoGoSave_2.sd".
		return attempSave(dataToSave, getSavePath() + System.IO.Path.AltDirectorySeparatorChar + saveName + "_" + slotNumber + ".sd");
	}
	
	internal static bool attempSave(sbyte[] dataToSave, string saveFname)
	{
		try
		{
			// Bytes keep their bit pattern in the cast, so -1 is written as 255; a null array
			// throws and ends in the false branch.
			byte[] byteArrayToSave = new byte[dataToSave.Length];
			for (int i = 0; i < dataToSave.Length; i++)
				byteArrayToSave[i] = (byte) dataToSave[i];
			// FileMode.Create replaces any earlier file of the same name.
			System.IO.FileStream fos = new System.IO.FileStream(saveFname, System.IO.FileMode.Create);
			fos.Write(byteArrayToSave, 0, byteArrayToSave.Length);
			fos.Close();
			fos.Dispose();
			wlog("attempSave ok " + byteArrayToSave.Length + "," + saveFname);
			return true;
		}
		catch (System.Exception)
		{
			wlog("attempSave fail " + saveFname);
			return false;
		}
	}
	
	internal static sbyte[] loadData(int slotNumber)
	{
		return attempLoad(getSavePath() + System.IO.Path.AltDirectorySeparatorChar + saveName + "_" + slotNumber + ".sd");
	}
	
	internal static sbyte[] attempLoad(string saveFname)
	{
		// Returns null for a missing or unreadable file; callers must test for it.
		System.IO.FileStream fis;
		try
		{
			fis = new System.IO.FileStream(saveFname, System.IO.FileMode.Open);
			// The whole file is read into one array sized from the stream length.
			byte[] readByte = new byte[fis.Length];
			fis.Read(readByte, 0, readByte.Length);
			fis.Close();
			fis.Dispose();
			
			// byte[] into sbyte[]
			sbyte[] returnBytes = new sbyte[readByte.Length];
			for (int i = 0; i < readByte.Length; i++)
				returnBytes[i] = (sbyte) readByte[i];
			wlog("attempLoad ok " + readByte.Length + "," + saveFname);
			
			return returnBytes;
		}
		catch (System.Exception)
		{
			wlog("attempLoad fail " + saveFname);
			return null;
		}
	}
	
	
	
	internal static short[] autoPropKeyCode = null;
	
	
	internal static void  activateCommandBar(System.String SoftKey1_str, System.String SoftKey2_str)
	{
		// The property call also initialises the canvas.
		if (BoxALCanvas == null)
		{
			DebugOut(256, "activateCommandBar - (hc==null) ");
			return ;
		}
		
		emulatedCommandString1 = SoftKey1_str;
		emulatedCommandString2 = SoftKey2_str;
		
		// Renderable size is refreshed so that setting either label shrinks the height by the bar,
		// and clearing both restores the full height.
		setRenderableSize();
	}
	
	internal static void  setRenderableSize()
	{
		// On a 320-high screen with a bar of 20, a label gives a renderable height of 300, no
		// labels gives 320.
		if (emulatedCommandString1 != null || emulatedCommandString2 != null)
		{
			renderableHeight = fullScreenHeight - emulatedCommandBarHeight;
		}
		else
		{
			renderableHeight = fullScreenHeight;
		}
		renderableWidth = fullScreenWidth;
	}
	
	internal static void  drawEmulatedCommandBar(Graphics g)
	{
	}
	
	internal static void Vibrate(int len)
	{
	}
	
	internal static void  setCommandBarStyle(int barColour, int textColour, int textOutlineColour, BoxFont preferedFont, bool matchBarHeightToFont)
	{
		emulatedCommandBarColour = barColour;
		emulatedCommandBarTextColour = textColour;
		emulatedCommandBarTextOutlineColour = textOutlineColour;
		setEmulatedCommandBarPreferedFont(preferedFont, matchBarHeightToFont);
	}
	
	
	internal static void  setEmulatedCommandBarPreferedFont(BoxFont preferedFont, bool matchBarHeightToFont)
	{
		if (preferedFont != null)
		{
			emulatedCommandBarPreferedFont = preferedFont;
			// should we use the font height to set the scalebarsize?
			if (matchBarHeightToFont)
			{
				// use font height + 1/16 at top and 1/16 at bottom
				int fheight = preferedFont.getHeight();
				// Padding is about 1/16 of the font height, rounded, and at least 1: height 12
				// gives 1 and a bar of 14, height 24 gives 2 and a bar of 28, height 5 gives 0,
				// raised to 1, and a bar of 7.
				int padding = (fheight + 8) >> 4;
				if (padding < 1)
					padding = 1;
				emulatedCommandBarHeight = fheight + padding + padding;
			}
		}
		// Runs even with a null font, so the bar height and renderable size are always
		// resynchronised.
		setRenderableSize();
	}
	
	
	internal static int mapInputKeyToDefinesAccordingToAutoProperies(int in_key)
	{
		
		// UPKEY, DOWNKEY, LEFTKEY, RIGHTKEY, FIREKEY, SOFTKEY1, SOFTKEY2
		int SOFT1 = - 6;
		int SOFT2 = - 7;
		
		int UP = - 1;
		int DOWN = - 2;
		int LEFT = - 3;
		int RIGHT = - 4;
		int FIRE = - 5;
		
		// With no table, key codes pass through unchanged.
		if (autoPropKeyCode == null)
		{
			DebugOut(256, "autoPropKeyCode IS NULL");
			return in_key;
		}
		DebugOut(256, "autoPropKeyCode = ");
		for (int i = 0; i < autoPropKeyCode.Length; i++)
		{
			DebugOut(256, "[" + i + "]=" + autoPropKeyCode[i]);
		}
		
		// The table is read at fixed slots 1, 6, 2, 5, 8, 3 and 4, so it needs at least 9 entries;
		// a code found in several slots takes the first match in this order.
		if (in_key == autoPropKeyCode[1])
		{
			return UP;
		}
		if (in_key == autoPropKeyCode[6])
		{
			return DOWN;
		}
		if (in_key == autoPropKeyCode[2])
		{
			return LEFT;
		}
		if (in_key == autoPropKeyCode[5])
		{
			return RIGHT;
		}
		if (in_key == autoPropKeyCode[8])
		{
			return FIRE;
		}
		if (in_key == autoPropKeyCode[3])
		{
			return SOFT1;
		}
		if (in_key == autoPropKeyCode[4])
		{
			return SOFT2;
		}
		
		// if we don't know what it is, return it
		return in_key;
	}
	
	
	// in F3 native game action for soft1 = 112, soft2 = 113
	internal static int gameAction(int in_key)
	{
		// Soft keys are tested before the canvas mapping, so BoxALProgram's soft key codes always
		// become actions 3 or 4.
		if (in_key == BoxALProgram.KEY_LEFT_SOFT)
		{
			return GAME_ACTION_LEFT_SOFTKEY;
		}
		if (in_key == BoxALProgram.KEY_RIGHT_SOFT)
		{
			return GAME_ACTION_RIGHT_SOFTKEY;
		}
		return BoxALCanvas.getGameAction(in_key);
	}
	
	
	internal static bool readNumberKeyState(int num)
	{
		// Bit num of the canvas's number key states: digit 5 tests mask 32.
		return ((1 << num) & BoxALCanvas.currentnumberkeystates) > 0;
	}
	
	internal static bool readGameKeyState(int gAction)
	{
		// Game and soft key states are merged, so a soft key action counts as held just like a
		// direction.
		return ((1 << gAction) & (BoxALCanvas.currentgamekeystates | BoxALCanvas.currentsoftkeystates)) > 0;
	}
	
	internal static bool readGameKeyTrigger(int gAction)
	{
		// normal game key state...
		return ((1 << gAction) & BoxALCanvas.currentgamekeytriggers) > 0;
	}
	
	internal static void  clearGameKeyTrigger(int gAction)
	{
		// For action 8 the mask is int.MaxValue - 256, which clears bit 8 and also bit 31, since
		// int.MaxValue lacks the sign bit.
		BoxALCanvas.currentgamekeytriggers &= (int.MaxValue) - (1 << (gAction & (int.MaxValue)));
	}
	
	internal static void  clearAllKeyTriggers()
	{
		BoxALCanvas.currentgamekeytriggers = 0;
	}
	
	
	/// <summary>
	/// Rows are ids 0 to 14 and columns follow babble_languages, so bab(2) with dialect 1 gives
	/// "Quitter".
	/// </summary>
	public readonly static string[][] babble_szSource = new string[][]{new string[]{"ENGLISH", "FRANÇAIS", "DEUTSCH", "ITALIANO", "ESPAÑOL"}, new string[]{"Select", "Sélect.", "Ausw.", "Selez.", "Selec."}, new string[]{"Exit", "Quitter", "Beenden", "Esci", "Salir"}, new string[]{"Back", "Retour", "Zurück", "Indietro", "Atrás"}, new string[]{"Continue", "Continuer", "Weiter", "Continua", "Continuar"}, new string[]{"Retry", "Retenter", "Erneut versuchen", "Riprova", "Reintentar"}, new string[]{"Buy", "Acheter", "Kaufen", "Compra", "Comprar"}, new string[]{"No", "Non", "Nein", "No", "No"}, new string[]{"Yes", "Oui", "Ja", "Sì", "Sí"}, new string[]{"Pause", "Pause", "Pause", "Pausa", "Pausa"}, new string[]{"Aim", "Viser", "Zielen", "Obiettivo", "Apuntar"}, new string[]{"Cancel Aim", "Annuler ", "Abbrechen", "Cancella", "Cancelar"}, new string[]{"Throw", "Lancer", "Werfen", "Lancia", "Lanzar"}, new string[]{"Loading", "Chargement", "Lädt", "Caricamento", "Cargando"}, new string[]{"Game Suspended - Press any key to resume", "Partie interrompue - Appuie sur une touche pour reprendre le jeu.", "Spiel unterbrochen - Drücke beliebige Taste, um fortzufahren", "Partita Sospesa - Premi un tasto per riprendere", "En pausa - Pulsa cualquier tecla para reanudar"}};
	
	
	public static string dictionary(int w)
	{
		// Passes straight through to bab.
		return bab(w);
	}
	
	// returns which index in babble_languages[] is en-GB or other
	// (true) or some other language (false)
	public static int checkForceLocale()
	{
		
		
		// all the things we need to do should happen regardless of our current sysloc language setting
		gc();
		// make bools for which locale's we have
		int languageCount = babble_languages.Length;
		
		gc();
		
		langAvailable = new bool[languageCount];
		
		gc();
		
		
		// The language list comes from an app property; each code found in it marks that language
		// available, and defaultLangIdx ends as the last match.
		numLanguagesAvailable = 0;
		
		int defaultLangIdx = - 1;
		
		System.String avails = GoGoRescue.getAppProperty("ZALDELIX-LangList");
		if (avails != null)
		{
			for (int i = 0; i < languageCount; i++)
			{
				
				if (avails.IndexOf(babble_languages[i]) >= 0)
				{
					langAvailable[i] = true;
					defaultLangIdx = i;
					numLanguagesAvailable++;
				}
				else if (String.CompareOrdinal(babble_languages[i], "en-GB") == 0 && avails.IndexOf("en-US") >= 0 || String.CompareOrdinal(babble_languages[i], "en-US") == 0 && avails.IndexOf("en-GB") >= 0)
				{
					// allow global games easy customisation for use in US by replacing the
					// showing of "en-GB"'s strings with "en-US" ones and vice versa
					bEnGBUSswapped = true;
					// Here en-GB is accepted because the list names en-US.
					langAvailable[i] = true;
					defaultLangIdx = i;
					numLanguagesAvailable++;
				}
			}
		}
		
		// A single available language is returned for direct use; with two or more, -1 is returned
		// and langAvailable shows the choices.
		if (numLanguagesAvailable == 1)
			return defaultLangIdx;
		
		// we have a choice, find out which one is supported
		if (numLanguagesAvailable == 0)
		{
			// An empty or missing list makes every language available.
			numLanguagesAvailable = languageCount;
			for (int i = 0; i < languageCount; i++)
			{
				
				langAvailable[i] = true;
			}
		}
		return - 1;
	}
	
	public static int bab_locale(System.String szLocale)
	{
		// Returns the index of an exact case-insensitive match, otherwise the index of the first
		// two-letter match with bit 0x8000 set, otherwise -1; a null locale is read as en-GB.
		int iReturn = - 1;
		try
		{
			if (szLocale == null)
			{
				szLocale = "en-GB";
			}
		}
		catch (System.Exception)
		{
			szLocale = null;
		}
		
		if (szLocale != null)
		{
			for (int i = 0; i < babble_languages.Length; i++)
			{
				
				if (String.CompareOrdinal(babble_languages[i].ToLower(), szLocale.ToLower()) == 0)
				{
					iReturn = i;
					break;
				}
			}
			if (iReturn == - 1)
			{
				for (int i = 0; i < babble_languages.Length; i++)
				{
					if (String.CompareOrdinal(babble_languages[i].ToLower().Substring(0, 2 - (0)), szLocale.ToLower().Substring(0, 2 - (0))) == 0)
					{
						// "fr-CA" has no exact entry but matches "fr" at index 1, giving 0x8001;
						// the flag marks a partial match.
						iReturn = i | 0x8000;
						break;
					}
				}
			}
		}
		return iReturn;
	}
	
	
	public static void  bab_init(System.String szBin, System.String szLocale, int idxDialect)
	{
		DebugOut(256, "bab_init(String szBin, String szLocale, int idxDialect)");
		BoxALApplication.DisplayMem();
		try
		{
			// A negative dialect asks for a lookup from the locale, and an unknown locale falls
			// back to index 0.
			if (idxDialect < 0)
			{
				idxDialect = bab_locale(szLocale);
				if (idxDialect == - 1)
				{
					idxDialect = 0;
				} // english
			}
			// Masking drops the partial-match flag, so 0x8001 becomes dialect 1.
			babdialect = (sbyte)(idxDialect & 0x7FFF); // convert 16bit to 8bit
			// The file name is the base name plus the language code, e.g. "strings" with dialect 1
			// opens "strings.fr-FR"; its first int is the data length.
			DataInputStream dis = new DataInputStream(InputStream.getResourceAsStream(szBin + "." + babble_languages[babdialect]));
			int dlen = dis.readInt();
			babdata = new sbyte[dlen];
			int pos = 0;
			// Loops because read may return fewer bytes than asked. A read that returns -1 or 0
			// before the end is reached ends the file early.
			do 
			{
				int readed = dis.read(babdata, pos, dlen - pos);
				if (readed < 1)
					throw new System.IO.EndOfStreamException();
				pos += readed;
			}
			while (pos < dlen);
			
		}
		catch (System.IO.IOException e)
		{
			DebugOut(1, "ERROR: Couldn't load babble file." + e.ToString());
		}
		// If the file could not be opened, babdata keeps its old value, or null on the first call;
		// a file that ends early keeps what was read. bab then gets IOException or fails for ids
		// above 14.
		babdis = new DataInputStream(new ByteArrayInputStream(babdata));
		
		// The temporary stream from the resource is left for collection.
		gc();
		
		DebugOut(1, "bab_init DONE");
	}
	
	public static string bab(int w)
	{
		try
		{
			int offset = babble_source_start;
			// Ids up to 14 come from the built-in table and need no loaded data.
			if (w <= babble_source_end)
			{
				return babble_szSource[w - offset][babdialect];
			}
			offset = babble_source_end + 1;
			w -= offset;
			
			// fast track translations
			babdis.reset();
			// The loaded table starts with one 4-byte offset per id; for id 17, index 2 skips 8
			// bytes, the offset there is read and skipped, then 2 more bytes are skipped before
			// the UTF string is read.
			babdis.skip(w << 2);
			babdis.skip(babdis.readInt());
			babdis.skip(2);
			return babdis.readUTF();
		}
		catch (System.IO.IOException)
		{
		}
		// Read failures give null, so callers must accept null text.
		return null;
	}

    internal static int getAppValue(string theProperty)
    {
             
        // Returns 0 for any property.
        return 0;
    }
	
	internal static void  DisplayMem()
	{
	}
	
	/// <summary>
	/// Only priorities below 10 are printed; calls passing 256 print nothing.
	/// </summary>
	internal static void DebugOut(int priority, string msg)
	{
		if (priority < 10)
		{
			System.Console.WriteLine(msg);
		}
	}
	
	internal static bool playVideo_check_for_end()
	{
		return true;
	}

	internal static void loadSounds(String[] fnames)
	{
		// A fresh bool array is all false, so every sound in this overload is loaded immediately.
		loadSounds(fnames, new bool[fnames.Length]);
	}
	
	internal static void loadSounds(String[] fnames, bool[] isMusic)
	{
	

		BoxalFXPlayerIsMusic = isMusic;
		
		numSounds = fnames.Length;
		
		soundFileNames = fnames;
		
		// The DirectSound device is created once, bound to the active form; if creation fails the
		// method returns before allocating fxPlayer, so playSound then does nothing.
		if (BoxALProgram.directXMode() && !iDirectSoundDeviceFail)
		{
			if (iDirectSoundDevice == null)
			{
				try
				{
					iDirectSoundDevice = new Microsoft.DirectX.DirectSound.Device();
				iDirectSoundDevice.SetCooperativeLevel((System.Windows.Forms.Control) System.Windows.Forms.Form.ActiveForm, Microsoft.DirectX.DirectSound.CooperativeLevel.Normal);
				}
				catch (System.Exception)
				{
					iDirectSoundDeviceFail = true;
					return ;
				}
			}
			// Calling again reallocates the buffer array, so sounds loaded before are no longer
			// referenced from it.
			fxPlayer = new Microsoft.DirectX.DirectSound.SecondaryBuffer[numSounds];
			SAMPLE_RES = 16;
		}
	
		for (int i = 0; i < numSounds; i++)
		{
			// A sound that fails to load is skipped and stays null, so playSound retries it on
			// play.
			try
			{
				System.String fname = soundFileNames[i];
				// defer loading of big stuff until playSound
				if (!BoxalFXPlayerIsMusic[i])
				{
					loadASound(fname, i);
				}
			}
			catch (System.Exception)
			{
			
			}
		}
	}

	private static void loadASound(System.String fname, int SoundIndex)
	{
		// A null name leaves the slot empty.
		if (fname == null)
			return ;
		
		InputStream inp = InputStream.getResourceAsStream(fname);
		System.IO.Stream SafeStream = inp.fileStream;
		
		// Ogg files are matched by name in three letter cases, read whole and decoded to PCM;
		// other files are handed straight to DirectSound.
		if (fname.Contains(".ogg") || fname.Contains(".Ogg") || fname.Contains(".OGG"))
		{
			byte[] fread = new byte[SafeStream.Length];
			SafeStream.Read(fread, 0, fread.Length);
			SafeStream.Close();
			SafeStream.Dispose();
			
			DepackOggVorbis ogg = new DepackOggVorbis(fread, SAMPLE_RES);
			SafeStream = ogg.unpackedStream;
		}
		if (SafeStream != null)
		{
			if (BoxALProgram.directXMode() && !iDirectSoundDeviceFail)
			{
				fxPlayer[SoundIndex] = new Microsoft.DirectX.DirectSound.SecondaryBuffer(SafeStream, iDirectSoundDevice);
			}

			// The stream is closed once the secondary buffer has been built from it.
			SafeStream.Close();
		}
	}
	
	
	internal static void  setSoundOn(bool value)
	{
		_isSoundOn = value;
	}
	
	internal static void  playSound(int soundIndex)
	{
		playSound(soundIndex, SOUND_DO_NOT_LOOP, false); // don't loop by default
	}
	internal static void  playSound(int soundIndex, int iLoop, bool isTune)
	{
		// No sounds loaded, or no DirectSound device, means nothing plays.
		if (fxPlayer == null)
			return ;
		
		// Starting a music entry disposes every other loaded music buffer, so at most one music
		// buffer stays in memory.
		if (BoxalFXPlayerIsMusic[soundIndex])
		{
			// we only want the newest one...
			for (int SoundIdx = 0; SoundIdx < BoxalFXPlayerIsMusic.Length; SoundIdx++)
			{
				if (SoundIdx < fxPlayer.Length)
				{
					if (SoundIdx != soundIndex)
					{
						if (BoxalFXPlayerIsMusic[SoundIdx])
						{
							if (fxPlayer[SoundIdx] != null)
							{
								try
								{
									if (BoxALProgram.directXMode())
									{
										fxPlayer[SoundIdx].Dispose();
									}
								}
								catch (System.Exception)
								{
								}
								fxPlayer[SoundIdx] = null;
							}
						}
					}
				}
			}
		}
		
		// Music entries and sounds that failed to load earlier are loaded here on first play.
		if (fxPlayer[soundIndex] == null)
		{
			loadASound(soundFileNames[soundIndex], soundIndex);
		}
		
		if (fxPlayer[soundIndex] == null)
		{
			return ;
		}
		
		if (BoxALProgram.directXMode() && !iDirectSoundDeviceFail)
		{
			// Any loop value but SOUND_DO_NOT_LOOP plays looped.
			Microsoft.DirectX.DirectSound.BufferPlayFlags loopflags = 0;
			if (iLoop != SOUND_DO_NOT_LOOP)
				loopflags = Microsoft.DirectX.DirectSound.BufferPlayFlags.Looping;
			// A tune stops the previous tune and records its index and flags for restartTune and
			// the volume helpers.
			if (isTune)
			{
				stopSound(lastTune);
				lastTune = soundIndex;
				lastTuneFlags = loopflags;
			}
			
			// Rewinding first makes a sound that is already playing start over from the beginning.
			fxPlayer[soundIndex].SetCurrentPosition(0);
			fxPlayer[soundIndex].Play(0, loopflags);
		}
	} 
	
	
	internal static void  stopSound(int soundIndex)
	{
		// Negative indices such as the initial lastTune are ignored; a null or missing buffer
		// throws inside the try and is ignored.
		if (soundIndex >= 0)
		{
			if (BoxALProgram.directXMode())
			{
				try
				{
					fxPlayer[soundIndex].Stop();
				}
				catch (System.Exception)
				{
				}
			}
		}
	}
	
	
	
	internal static void UnloadSound(int soundIndex)
	{
		// The slot is nulled so the next playSound reloads it from its file.
		if (soundIndex >= 0)
		{
			// for stopping and unloading used when banks of sound swap
			if (BoxALProgram.directXMode())
			{
				try
				{
					if (BoxALProgram.directXMode())
					{
						fxPlayer[soundIndex].Dispose();
					}
				}
				catch (System.Exception)
				{
				}
				
				fxPlayer[soundIndex] = null;
			}
		}
	}
	
	internal static void  stopAllSounds()
	{
		// used when we are leaving.
		for (int i = 0; i < numSounds; i++)
		{
			
			// Stops each registered sound but keeps the buffers loaded.
			stopSound(i);
		}
	}
	
	internal static bool setVolume(int soundnum, int level)
	{
		if (BoxALProgram.directXMode())
		{
			try
			{
				// Level 100 gives 0, 50 gives -2500 and 0 gives -10000, the DirectSound range in
				// hundredths of a decibel, so the curve falls off faster at low levels.
				int directvolume = - (100 - level) * (100 - level);
				fxPlayer[soundnum].Volume = directvolume;


				return true;
			}
			catch (System.Exception)
			{
				return false;
			}
		}
		else
		{
			return false; // not supported somehow
		}
		

	}
	
	internal static void  playTune(int soundIndex)
	{
		playTune(soundIndex, false);
	}
	internal static void  playTune(int soundIndex, int iLoop)
	{
		playSound(soundIndex, iLoop, true);
	}
	internal static void  playTune(int soundIndex, bool bLoop)
	{
		// true loops without end; false plays once.
		int iLoop = bLoop?SOUND_KEEP_LOOPING:SOUND_DO_NOT_LOOP;
		playSound(soundIndex, iLoop, true);
	}
	
	public virtual void  playTune(int soundIndex, bool bLoop, sbyte[] data)
	{
		
		
		// for override
	}
	
	
	internal static void  stopTune()
	{
		stopSound(lastTune);
	}
	
	public static void  pauseTune()
	{
		stopSound(lastTune);
	}
	public static void  restartTune()
	{
		// Plays the last tune with its saved loop flags without rewinding, so a tune halted by
		// pauseTune continues from where it stopped.
		if (BoxALProgram.directXMode() && lastTune >= 0)
		{
			fxPlayer[lastTune].Play(0, lastTuneFlags);
		}
	}
	
	public static bool setTuneVolume(int level)
	{
		// With no tune played yet the index is -1, which fails inside setVolume and returns false.
		return setVolume(lastTune, level);
	}
	
	

	public static void  disopen(int posn)
	{
		// Resets the read position to 0 and then moves it to posn.
		disopen();
		disskip(posn);
	}

	public static void  disopen()
	{

		// The file is read once into fileBuffer; later calls only reset the read position.
		if (fileBuffer == null)
		{
			bool bEnough = true;
			// The first read uses an expected size; if the file's own 3-byte size header
			// disagrees, the loop reads again with that size.
			int iExpectedFileSize = FILE_SIZE_OF_I;
			do 
			{
			// Guarantees the size check in disread_new allows the 6-byte header to be read if no
			// size has been parsed yet.
			sizeOfAssetFile = 6;
			try
				{
					byte[] rData = new byte[iExpectedFileSize];
					{
                        System.IO.FileStream SafeStream = InputStream.OpenRead(images_fname);
						SafeStream.Read(rData, 0, rData.Length);
							SafeStream.Close();
							SafeStream = null;
							
							// convert byte[] to sbyte[]
							fileBuffer = new sbyte[rData.Length];
							for (int i = 0; i < rData.Length; i++)
								fileBuffer[i] = (sbyte) rData[i];
						rData = null;
					
						// Little-endian: bytes 0x10, 0x27, 0x00 give 10000.
						sizeOfAssetFile = makeUnsignedByte(fileBuffer[0]);
						sizeOfAssetFile += makeUnsignedByte(fileBuffer[1]) << 8;
						sizeOfAssetFile += makeUnsignedByte(fileBuffer[2]) << 16;
						if (iExpectedFileSize == sizeOfAssetFile)
						{
							bEnough = true;
						}
						else
						{
							bEnough = false;
							iExpectedFileSize = sizeOfAssetFile;
							fileBuffer = null;
						} 
					}
				}
				catch (System.Exception e)
			{
					System.String er = e.Message; // debug breakpoint here

				}
			}
			while (!bEnough);
		}
		fileInputPointer = 0;
	}
	

	public static int disread_ushort()
	{
		// Reads two bytes little-endian: 0x34 then 0x12 give 0x1234, 4660.
		disread_new(disread_buff2);
		return (((int) disread_buff2[0]) & 255) | ((((int) disread_buff2[1]) & 255) << 8);
	}
	public static short[] disread_unsigned_bytes(short[] the_array)
	{
		// Each byte is masked to 0 to 255, so -1 is stored as 255; a null array returns null and
		// reads nothing.
		if (the_array != null)
		{
			// for java convert sbyte to unsigned short
			sbyte[] tmpSigned = new sbyte[the_array.Length];
			disread_new(tmpSigned);
			for (int i = 0; i < the_array.Length; i++)
				the_array[i] = (short) ((int) tmpSigned[i] & 0xFF);
		}
		return the_array;
	}
	public static sbyte[] disread(sbyte[] the_array)
	{
		if (the_array != null)
		{
			disread_new(the_array);
		}
		return the_array;
	}
	public static short[] disread_unsigned_bytes(int the_array_size)
	{
		short[] the_array = new short[the_array_size];
		return disread_unsigned_bytes(the_array);
	}
	/// <summary>
	/// Returns the byte sign-extended, -128 to 127, and reads past the end of fileBuffer throw.
	/// </summary>
	public static int disread()
	{
		return fileBuffer[fileInputPointer++];
	}

	public static void  disread_new(sbyte[] dest)
	{
		int len = dest.Length;
		// Only the start is checked against sizeOfAssetFile; at or past it dest is left unchanged
		// and the pointer does not move.
		if (fileInputPointer >= sizeOfAssetFile)
		{
			return ;
		}
		for (int i = 0; i < len; i++)
		{
			dest[i] = fileBuffer[fileInputPointer++];
		}
	}
	

	public static void  disskip(int bytes2skip)
	{
		// Moves the position without any bounds check.
		fileInputPointer += bytes2skip;
	}

	/// <summary>
	/// Leaves fileBuffer cached, so the next disopen needs no file read.
	/// </summary>
	public static void  disclose()
	{
	}

    public static void diskill()
    {
        // Only requests a collection; fileBuffer stays referenced.
        gc();
    }


    /// <summary>
    /// -1 becomes 65535.
    /// </summary>
    internal static int makeUnsignedShort(short signed_in)
	{
		return ((int) signed_in) & 0xffff;
	}
	/// <summary>
	/// 40000 becomes -25536.
	/// </summary>
	internal static short makeSignedShort(int unsigned_in)
	{
		return (short) unsigned_in;
	}
	
	/// <summary>
	/// -56 becomes 200.
	/// </summary>
	internal static short makeUnsignedByte(sbyte signedbyte)
	{
		return(short) (((int) signedbyte) & 0xff);
	}
	/// <summary>
	/// 200 becomes -56.
	/// </summary>
	internal static sbyte makeSignedByte(int unsignedbyte)
	{
		return(sbyte) unsignedbyte;
	}
	
	internal static InputStream getResourceAsStream(System.String res_name)
	{
		return InputStream.getResourceAsStream(res_name);
	}
	
	internal static void  initialiseAssetManager(System.String fileName)
	{
		// The first call's file name wins; later calls return straight away.
		if (header_been_read)
		{
			return ;
		}
		header_been_read = true;
		images_fname = fileName;
		disopen();
		// Header: 3-byte file size, 2-byte asset count and 1-byte palette count, all
		// little-endian.
		short[] head = disread_unsigned_bytes(6);
		sizeOfAssetFile = head[0] + (head[1] << 8) + (head[2] << 16);
		numberOfAssets = head[3] + (head[4] << 8);
		numberOfPalettes = head[5];
		
		pointerToAssetInFile = new int[numberOfAssets];
		paletteOrTypeForThisAsset = new sbyte[numberOfAssets];
		for (int i = 0; i < numberOfAssets; i++)
		{
			// Each table entry is 4 bytes: a 3-byte little-endian start offset and one byte for
			// palette or type.
			head = new short[4];
			disread_unsigned_bytes(head);
			pointerToAssetInFile[i] = head[0] + (head[1] << 8) + (head[2] << 16);
			// The byte is cast back to signed, so 0xFF becomes -1 (polygon), 0xFD becomes -3
			// (audio) and 0xFC becomes -4 (binary).
			paletteOrTypeForThisAsset[i] = ((sbyte) head[3]);
		}
		
		header_been_read = true;
		disclose();
	}
	
	internal static int getAssetType(int assetnum)
	{
		// Before initialiseAssetManager runs, every asset reports 0.
		if (paletteOrTypeForThisAsset == null)
		{
			return ASSET_TYPE_NOT_INITIALISED;
		}
		// Stored values from -128 to -5 and all non-negative ones fall through as images.
		if (paletteOrTypeForThisAsset[assetnum] < 0 && paletteOrTypeForThisAsset[assetnum] >= - 4)
		{
			return paletteOrTypeForThisAsset[assetnum];
		}
		return ASSET_TYPE_IMAGE;

	}
	
    internal static sbyte[] loadAsset(int assetNumber)
    {
        // Only binary and audio assets are returned; images, polygons and empty entries give null.
        switch (getAssetType(assetNumber))
        {
            case BoxALApplication.ASSET_TYPE_IS_BINARY:
            case BoxALApplication.ASSET_TYPE_IS_AUDIO:
                loadAsset_offset = pointerToAssetInFile[assetNumber];
                // Binary and audio assets start with a 4-byte header: one info byte, then a 3-byte
                // little-endian data length.
                disopen(loadAsset_offset);
                short[] h = disread_unsigned_bytes(4);
                loadAsset_offset += 4; // skip the header of audio

                loadAsset_info = h[0];
                // An asset at 1000 whose header bytes are 07 10 00 00 gives info 7, length 16 and
                // data at bytes 1004 to 1019 of the returned buffer, which is the whole of
                // fileBuffer, not a copy of the asset.
                loadAsset_len = h[1] + ((h[2]) << 8) + ((h[3]) << 16);
                disclose();
                return fileBuffer;

            default:
                return null;
        }
    }

	/// <summary>
	/// The fields go after "?" as "name=value", joined by "&" with no encoding: "url?a=1&b=2".
	/// Exactly expectedResponceLength bytes are read; past the end of the stream ReadByte gives -1,
	/// which is stored as -1. Any error returns null.
	/// </summary>
	internal static sbyte[] httpConnect(String url, String[] fieldIDs, String[] fields, int expectedResponceLength)
    {
        sbyte[] returnedData = null;

        String requestUrl = url;
        // If fields has fewer entries than fieldIDs, the loop throws on the first missing one and
        // the URL keeps the pairs added so far.
        if (fieldIDs != null && fields != null)
        {
            try
            {
	            for (int a =0; a<fieldIDs.Length; a++)
	            {
            		String param = fields[a]; if (param==null) param="";
			        requestUrl +=  (a == 0 ? "?" : "&")+fieldIDs[a]+"="+param;	
                }
            }
            catch (Exception) 
            {
            }
        }

        System.Net.HttpWebResponse resp = null;

        try
        {
            System.Net.HttpWebRequest request =  (System.Net.HttpWebRequest)System.Net.HttpWebRequest.Create(requestUrl);
            resp = (System.Net.HttpWebResponse)request.GetResponse();
            // Other success codes close the response and return null; GetResponse throws for error
            // statuses, which also ends in null.
            if (resp.StatusCode == System.Net.HttpStatusCode.OK || resp.StatusCode == System.Net.HttpStatusCode.Accepted)
            {
                System.IO.Stream ReceiveStream = resp.GetResponseStream();

                returnedData = new sbyte[expectedResponceLength];
                // A shorter response fills the remaining entries with -1, as the summary notes,
                // and a longer one is left unread.
                for (int i = 0; i < expectedResponceLength; i++)
                    returnedData[i] = (sbyte) ReceiveStream.ReadByte();
                ReceiveStream.Close();
                ReceiveStream.Dispose();
            }
            if (resp != null)
            {
                resp.Close();
            }

        }
        catch (Exception)
        {
        }
        return returnedData;
	}
	
	/// <summary>
	/// Flag values named after the Windows PlaySound SND_ constants, meant to be combined with
	/// bitwise OR.
	/// </summary>
	private enum CoreDLLSoundFlags : int
	{
		SND_SYNC = 0,
		SND_ASYNC = 1,
		SND_NODEFAULT = 2,
		SND_MEMORY = 4,
		SND_LOOP = 8,
		SND_NOSTOP = 16,
		SND_NOWAIT = 8192,
		SND_ALIAS = 65536,
		SND_ALIAS_ID = 1114112,
		SND_FILENAME = 131072,
		SND_RESOURCE = 262148
	}
}
