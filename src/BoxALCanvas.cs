/*
 * Drives one game application held in iBoxALAppToPaint. run_a_frame is called once per frame: it
 * tracks window focus, polls the mouse, lets the app run its frame, then sleeps to hold a fixed
 * tick length. Keyboard, paint, resize and show/hide callbacks from the Canvas base are forwarded
 * to the same app, and each does nothing while the app is null. Key presses are also folded into
 * static bitmask fields (game actions, softkeys, digits) that can be polled. All state is static,
 * so every instance shares it.
 */
using System;
using System.Threading;
using Framework = Microsoft.Samples.DirectX.UtilityToolkit.Framework;

public class BoxALCanvas : Canvas, IThreadRunnable
{
	/// <summary>
	/// Read at the end of every run_a_frame: when this is false or exitWhenReady is true,
	/// BoxALProgram.readyToQuit is called.
	/// </summary>
	internal static bool keep_going = true;
	internal static BoxALCanvas iBoxALCanvas = null;

	
	internal const bool skrev = false;

	private const int DEBUG_CANVAS = 256;

	/// <summary>
	/// Compared against the key code after mapInputKeyToDefinesAccordingToAutoProperies, not
	/// against the raw key.
	/// </summary>
	public const int leftSoftkey = 112;
	public const int rightSoftkey = 113;

	/// <summary>
	/// Creates the shared canvas only on the first call; later calls keep the existing instance.
	/// </summary>
	internal static void initBoxALCanvas()
	{
		if (iBoxALCanvas == null)
		{
			BoxALApplication.DebugOut(DEBUG_CANVAS, "initBoxALCanvas");
			iBoxALCanvas = new BoxALCanvas();
		}
	}

	public BoxALCanvas()
	{
		BoxALApplication.DebugOut(DEBUG_CANVAS, "mainthread.start();");
		// Every construction replaces the shared instance, including constructions that do not go
		// through initBoxALCanvas.
		iBoxALCanvas = this;
	}
	

	#region keyboard and mouse state logic

	/// <summary>
	/// duplicate here what would happen in platform=android.
	/// Since you don't have this, you have to figure out your mouse button state and do it all yourself.
	/// 
	/// Excess button press and release events are ignored.
	/// </summary>
	internal static void handleMouse()
	{
		bool mouseButtonRightThisFrame = false;
		bool mouseButtonLeftThisFrame = false;
		bool mouseButtonMiddleThisFrame = false;
		
		// The pointer is the screen mouse position minus the form offset; with no active form the
		// offset is 0, so screen coordinates pass through.
		System.Drawing.Point mPosn = System.Windows.Forms.Control.MousePosition;

		BoxALApplication.pointerX = mPosn.X - getXPosnOfForm(System.Windows.Forms.Form.ActiveForm);
		BoxALApplication.pointerY = System.Windows.Forms.Control.MousePosition.Y - getYPosnOfForm(System.Windows.Forms.Form.ActiveForm);
		
		// The checks use ==, so holding left and right together matches neither, and both read as
		// up this frame.
		if (System.Windows.Forms.Control.MouseButtons == System.Windows.Forms.MouseButtons.Left)
			mouseButtonLeftThisFrame = true;

		if (System.Windows.Forms.Control.MouseButtons == System.Windows.Forms.MouseButtons.Right)
			mouseButtonRightThisFrame = true;

		// Edge-triggered: pointerPressed fires only on the up-to-down change, and pointerReleased
		// only on down-to-up, so holding a button sends one press.
		if (mouseButtonLeftThisFrame)
		{
			if (!mouseButtonLeftLastFrame)
			{
				// Only a left press turns touch input on.
				BoxALApplication.bEnableTouch = true;
				if (iBoxALAppToPaint != null)
					iBoxALAppToPaint.pointerPressed(0);
			}
			mouseButtonLeftLastFrame = true;
		}
		else
		{
			if (mouseButtonLeftLastFrame)
			{
				if (iBoxALAppToPaint != null)
					iBoxALAppToPaint.pointerReleased(0);
			}
			mouseButtonLeftLastFrame = false;
		}
		
		if (mouseButtonRightThisFrame)
		{
			if (!mouseButtonRightLastFrame)
			{
				if (iBoxALAppToPaint != null)
					iBoxALAppToPaint.pointerPressed(1);
			}
			mouseButtonRightLastFrame = true;
		}
		else
		{
			if (mouseButtonRightLastFrame)
			{
				if (iBoxALAppToPaint != null)
					iBoxALAppToPaint.pointerReleased(1);
			}
			mouseButtonRightLastFrame = false;
		}


		if (mouseButtonMiddleThisFrame)
		{
			if (!mouseButtonMiddleLastFrame)
			{
				if (iBoxALAppToPaint != null)
					iBoxALAppToPaint.pointerReleased(2);
			}
			mouseButtonMiddleLastFrame = true;
		}
		else
		{
			if (mouseButtonMiddleLastFrame)
			{
				if (iBoxALAppToPaint != null)
					iBoxALAppToPaint.pointerReleased(2);
			}
			mouseButtonMiddleLastFrame = false;
		}
	}

	/// <summary>
	/// Button state from the previous call, used for edge detection; these start as up, so a button
	/// already held at startup sends a press on the first poll.
	/// </summary>
	private static  bool mouseButtonLeftLastFrame = false;
	private static  bool mouseButtonRightLastFrame = false;
	private static  bool mouseButtonMiddleLastFrame = false;
	#endregion
	/// <summary>
	/// Returns 0 when there is no form, when getCurrentWindowState is false, or when reading the
	/// form throws; otherwise it returns the form's Left plus its left margin.
	/// </summary>
	internal static int getXPosnOfForm(System.Windows.Forms.Form iForm)
	{
		if (iForm == null)
		{
			return 0; // if you can't figure it out, pass it through unchanged.
		}
		
		if (BoxALApplication.getCurrentWindowState())
		{
			try
			{
				return (iForm.Left) 
					+ iForm.Margin.Left;
			}
			catch (Exception)
			{
			}
		}
		return 0;
	}
	
	internal static int getYPosnOfForm(System.Windows.Forms.Form iForm)
	{
		if (iForm == null)
		{
			return 0; // if you can't figure it out, pass it through unchanged.
		}
		
		if (BoxALApplication.getCurrentWindowState())
		{
			try
			{
				
				// Size.Height minus ClientSize.Height is the non-client height above and below the
				// client area; e.g. Top 100, Height 600, ClientSize 570, Margin.Bottom 3 gives
				// 100+30-3 = 127.
				return iForm.Top  + iForm.Size.Height - iForm.ClientSize.Height 
					- iForm.Margin.Bottom 
						;
			}
			catch (Exception)
			{
			}
		}
		return 0;
	}	
	
	/// <summary>
	/// Only sets keepLooping; the frame loop is driven by repeated run_a_frame calls, not by this
	/// method.
	/// </summary>
	public void Run() 
	{
        keepLooping = true;
	}
	/// <summary>
	/// Target frame length in milliseconds; replaced by the value that initApp returns on the first
	/// frame.
	/// </summary>
	internal static long MILLIS_PER_TICK = 50;
	internal static int MINIMUM_SLEEP_MILLIS = 3;
	/// <summary>
	/// Stamped after the sleep, so the next frame's elapsed time covers that frame's work, not its
	/// sleep.
	/// </summary>
	internal static long millisAtLastFrame = 0;
	internal static bool firstframe = true;

	/// <summary>
	/// Starts true, so if the window lacks focus on the first frame, applicationSuspend is called
	/// at once.
	/// </summary>
	private static bool focusLastFrame = true;  // nasty.
	internal static bool keepLooping = true;
	internal static bool exitWhenReady = false;
	
	public void run_a_frame()
	{
		try
		{
			if (iBoxALAppToPaint != null)
			{
				// The first frame that has an app only initialises it and returns, with no sleep
				// and no new timestamp; while the app is null, firstframe stays true.
				if (firstframe)
				{
					firstframe = false;
					
					MILLIS_PER_TICK = iBoxALAppToPaint.initApp();
					
					return;
				}
			} 
			
			
			bool thisapphasfocus = true;
			
        	thisapphasfocus = Framework.renderWindow.Focused;

        	// Focus is handled on transitions only: suspend when focus is lost, resume when it
        	// returns, each once per change.
        	if (focusLastFrame && !thisapphasfocus)
        	{
				if (!BoxALApplication.getCurrentWindowState())
				{
					// if the application lost focus while it was fullscreen, 
					// maximize the window next chance it gets
					Framework.fullScreenCounter = 10; // consecutive frames...
				}
        		applicationSuspend();
        	}
        	if (thisapphasfocus && !focusLastFrame)
        	{
        		applicationResume();
        	}
        	focusLastFrame = thisapphasfocus;


        	// This handler logs any exception from the frame, the sleep or the timestamp step, so
        	// one bad frame does not stop the loop; the timestamp is skipped when it fires.
        	try
        	{

		BoxALApplication.DebugOut(DEBUG_CANVAS,"Frame");
	        if (iBoxALAppToPaint != null && keepLooping)
	        {
				// Without focus neither mouse polling nor the app's frame runs, but the timing and
				// sleep below still do.
				if (thisapphasfocus)
				{
		BoxALApplication.DebugOut(DEBUG_CANVAS,"iBoxALAppToPaint.threadFrame()");
		        	handleMouse();

		        	iBoxALAppToPaint.threadFrame();
		BoxALApplication.DebugOut(DEBUG_CANVAS,"iBoxALAppToPaint.threadFrame() DONE");
				}
	        }


			long timeNowInMillis = BoxALApplication.timeInMillis();

			long frameTookMillis = timeNowInMillis - millisAtLastFrame; 

		try
		{

			
			// if all is well, we have taken DRAG_FPS * millis_per_tick since last loop
			long sleepTime = MILLIS_PER_TICK - frameTookMillis;
			// Sleep fills what is left of the tick: with a 50 ms tick, a 20 ms frame sleeps 30 ms,
			// a 60 ms frame gives -10 and is raised to the 3 ms floor, and a negative elapsed time
			// is capped at 50.
			if (sleepTime > MILLIS_PER_TICK)
				sleepTime = MILLIS_PER_TICK;
			if (sleepTime < MINIMUM_SLEEP_MILLIS)
				sleepTime = MINIMUM_SLEEP_MILLIS;
			
			if (sleepTime > 0)
				Thread.Sleep((int) sleepTime);


			// Without focus, window messages are pumped here so the window stays responsive while
			// the game is idle.
			if (!thisapphasfocus)
			{
				System.Windows.Forms.Application.DoEvents();
			}
		}
		catch (Exception e)
		{
			BoxALApplication.DebugOut(DEBUG_CANVAS, "Exception "+e);
			BoxALApplication.DebugOut(DEBUG_CANVAS,"EXCEPTION IN FRAMELOCK "+e);
		}
			
			millisAtLastFrame = BoxALApplication.timeInMillis();

			} catch (Exception e) {BoxALApplication.DebugOut(DEBUG_CANVAS,"EXCEPTION IN MAIN FRAME "+e);}
        	}
        	catch (Microsoft.DirectX.Direct3D.DeviceLostException)
        	{
        		// we really don't want this.
        		return; 
        	}
        	
	        // The quit check is skipped when a DeviceLostException ends the call early.
	        if (!keep_going || exitWhenReady)
	        {
	        	BoxALProgram.readyToQuit();
	        }
	}
	
	
	
	internal static void notifydest()
	{
	}
	

	#region display callbacks
	
	public override void drawMouse(Graphics g)
	{
		if (iBoxALAppToPaint != null)
			iBoxALAppToPaint.drawMouse(g);
	}
	
	/// <summary>
	/// With no app, the full screen is filled with a single colour; otherwise the app paints first
	/// and the command bar is drawn over it.
	/// </summary>
	public override void paint(Graphics g)
	{
		if (iBoxALAppToPaint == null)
		{
			g.setColor(0x00ffffff);
			g.fillRect(0,0,BoxALApplication.fullScreenWidth, BoxALApplication.fullScreenHeight);
			return;
		}
		iBoxALAppToPaint.paint(g);
		
		// boxal has platform=android, so does not emulate emulated command list
		// bars; since we're going to be doing it instead...
		BoxALApplication.drawEmulatedCommandBar(g);
	}
	
	
	
	#endregion display callbacks
	#region keyboard callbacks
	protected internal override  void  keyPressed(int in_key)
	{
		if (iBoxALAppToPaint == null)
			return;
		
		// no remapping of numeric keys for boxal.
		int key = in_key;
		
		// The softkey checks and the app see the mapped key, but the digit check below uses the
		// raw key.
		key = BoxALApplication.mapInputKeyToDefinesAccordingToAutoProperies(in_key);
		BoxALApplication.DebugOut(DEBUG_CANVAS, "protected void keyPressed("+in_key+");");
		// (not following the logic of Canvas, they have different numbering
		if (key == leftSoftkey)
		{
			softKeyPressed(false);
		}
		else if (key == rightSoftkey)
		{
			softKeyPressed(true);
		}
		else
		{
			
			// Each digit key sets its own bit, e.g. '3' sets bit 3 (value 8).
			if ( in_key >= (int)'0' && in_key <= (int)'9')
				currentnumberkeystates |= 1<< ( in_key - '0');
			
			iBoxALAppToPaint.keyPressed(key);

			// gameAction(key) returns a number between 0 and 31(?)
			int gameaction =(1)<<(BoxALApplication.gameAction(key));
			// States hold keys while they are down; triggers are ORed in here and are not cleared
			// on release.
			currentgamekeystates |=  gameaction;
			currentgamekeytriggers |=  gameaction;
		}
	}

	/// <summary>
	/// Mirrors keyPressed: softkeys go to softKeyReleased; other keys clear their digit and
	/// game-action bits and are passed to the app.
	/// </summary>
	protected internal override  void  keyReleased(int in_key)
	{
		if (iBoxALAppToPaint == null)
			return;
		//Don't break encapsulation
		int key = in_key;
		
		key = BoxALApplication.mapInputKeyToDefinesAccordingToAutoProperies(in_key);
		//(not following the logic of Canvas, they have different numbering
		if (key == leftSoftkey)
		{
			softKeyReleased(false);
		}
		else if (key == rightSoftkey)
		{
			softKeyReleased(true);
		}
		else
		{
			// 4095 minus the digit's bit clears just that bit among bits 0 to 11; e.g. '3' gives
			// 4095-8 = 4087.
			if ( in_key >= (int)'0' && in_key <= (int)'9')
				currentnumberkeystates &= 4095 - (1<< ( in_key - '0'));
				
			iBoxALAppToPaint.keyReleased(key);
			// XOR with int.MaxValue clears the action's bit; because int.MaxValue has the sign bit
			// clear, bit 31 is also cleared.
			currentgamekeystates &= (( (1)<<(BoxALApplication.gameAction(key))) ^ int.MaxValue);
		}
	}
	
	/// <summary>
	/// Each softkey maps to two bits (SOFTKEY1 or SOFTKEY2 plus LEFT or RIGHT); both are cleared
	/// before the app is told.
	/// </summary>
	internal void  softKeyReleased(bool is_skey_2)
	{
		if (iBoxALAppToPaint == null)
			return;
		//Don't break encapsulation
		int game_key_bit = 0;
		
		if (is_skey_2)
			game_key_bit = BoxALApplication.GAME_ACTION_BITMASK_SOFTKEY2;  // keep going this way...
		else
			game_key_bit = BoxALApplication.GAME_ACTION_BITMASK_SOFTKEY1;
		
		if (is_skey_2)
			game_key_bit |= BoxALApplication.GAME_ACTION_BITMASK_RIGHT_SOFTKEY;  // keep going this way...
		else
			game_key_bit |= BoxALApplication.GAME_ACTION_BITMASK_LEFT_SOFTKEY;
		
		currentsoftkeystates &= (game_key_bit ^ int.MaxValue);
		
		// extended this to allow you to handle softkeys
		iBoxALAppToPaint.softKeyReleased( is_skey_2 );
	}
	
	
	/// <summary>
	/// Polled bitmasks: a bit is set while its key is down.
	/// </summary>
	internal static int currentgamekeystates = 0;
	internal static int currentsoftkeystates = 0;
	internal static int currentnumberkeystates = 0;
	
	internal static int currentgamekeytriggers = 0;
	#endregion keyboard callbacks
	
	/// <summary>
	/// The app that every callback forwards to; each forwarding method checks it for null first.
	/// </summary>
	static internal GoGoRescue iBoxALAppToPaint = null;
	protected internal override  void  showNotify()
	{
		applicationResume();
	}
	protected internal override  void  hideNotify()
	{
		applicationSuspend();
	}
	internal static bool firstpaint = true;
	internal static bool appHadBeenSuspended = false;
	/// <summary>
	/// Stores the time since the last frame in lastFrameDuration, converting DateTime ticks (100 ns
	/// each) to milliseconds; this runs even when there is no app.
	/// </summary>
	protected internal static void  applicationResume()
	{
		// in case the thread froze...
		BoxALApplication.lastFrameDuration = (int)((DateTime.Now.Ticks-621355968000000000L)/10000 - millisAtLastFrame);
		
		if (iBoxALAppToPaint == null)
			return;

		// Tells the app whether a suspend came before this resume, then resets the flag, so a
		// second resume passes false.
		iBoxALAppToPaint.applicationResume( appHadBeenSuspended );
		appHadBeenSuspended = false;
	}
	
	/// <summary>
	/// The suspended flag is set only when an app was actually told.
	/// </summary>
	internal static void  applicationSuspend()
	{
		if (iBoxALAppToPaint == null)
			return;
		//Don't break encapsulation
		iBoxALAppToPaint.applicationSuspend();
		appHadBeenSuspended = true;
	}
	
	protected internal override  void  sizeChanged(int w, int h)
	{
		if (iBoxALAppToPaint == null)
			return;

		iBoxALAppToPaint.screenChanged(w, h);
	}
	
	/// <summary>
	/// Unlike release, the app is told before the two softkey bits are set, in both the state and
	/// trigger masks.
	/// </summary>
	private void  softKeyPressed(bool  is_skey_2)
	{
		if (iBoxALAppToPaint == null)
			return;
		//Don't break encapsulation
		iBoxALAppToPaint.softKeyPressed(is_skey_2);
		int game_key_bit = 0;
		
		if (is_skey_2)
			game_key_bit = BoxALApplication.GAME_ACTION_BITMASK_SOFTKEY2;  // keep going this way...
		else
			game_key_bit = BoxALApplication.GAME_ACTION_BITMASK_SOFTKEY1;
		
		if (is_skey_2)
			game_key_bit |= BoxALApplication.GAME_ACTION_BITMASK_RIGHT_SOFTKEY;  // keep going this way...
		else
			game_key_bit |= BoxALApplication.GAME_ACTION_BITMASK_LEFT_SOFTKEY;
		
		currentsoftkeystates |= game_key_bit;
		currentgamekeytriggers |= game_key_bit;
	}

}
