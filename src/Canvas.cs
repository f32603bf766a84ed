/*
 * Provides a drawing surface that paints through the main form's Graphics or, in the Direct3D
 * texture render mode, inside a Direct3D sprite batch, and turns raw key codes into game actions.
 * repaint() sets up the render target, calls the overridable paint() and drawMouse(), ends the
 * sprite batch, and then advances a queue of delayed key releases. putonkeyreleasestack() feeds
 * that queue, and processkeyreleasestack() passes each entry to keyReleased() several repaints
 * later. DXFillRectOnScreen() draws solid rectangles with a white texture built on first use, and
 * getLock()/clearLock() bracket direct writes to texture memory.
 */
using System;
using System.Drawing;
using TextureLoader = Microsoft.DirectX.Direct3D.TextureLoader;
using Sprite = Microsoft.DirectX.Direct3D.Sprite;
using Vector3 = Microsoft.DirectX.Vector3;
public class Canvas
{
	
	/// <summary>
	/// Holds the first Canvas constructed; canvinit() sets it only while it is still null, so later
	/// instances leave it unchanged.
	/// </summary>
	public static Canvas made_canvas = null;
	
	/// <summary>
	/// Game-action values returned by getGameAction(); the KEY_ constants below are raw key codes
	/// it takes as input.
	/// </summary>
	internal const int DOWN = 6;
	internal const int FIRE = 8;
	internal const int GAME_A = 9;
	internal const int GAME_B = 10;
	internal const int GAME_C = 11;
	internal const int GAME_D = 12;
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
	internal const int KEY_POUND = 222;
	internal const int KEY_STAR = 106;
	internal const int KEY_CONTROL = 17;
	internal const int KEY_RETURN = 13;
	
	internal const int LEFT = 2;
	internal const int RIGHT = 5;
	internal const int UP = 1;
	/// <summary>
	/// Key-release queue: keyreleasestack_co is the next free slot and keyreleasestack_co2 the
	/// oldest undelivered entry. Slots between them are pending, each with a countdown in
	/// keyreleasestack_frameco.
	/// </summary>
	internal int keyreleasestack_co;
	internal int keyreleasestack_co2;
	internal int[] keyreleasestack = new int[256];
	internal int[] keyreleasestack_frameco = new int[256];
	internal Graphics local_graphics;
	
	internal static bool paintedthisframe = false;
	internal static bool buffer_is_safe = true;
	
	/// <summary>
	/// Size comes from the program's fixed screen constants, not from the form; getWidth() and
	/// getHeight() return the same values.
	/// </summary>
	virtual internal int Height
	{
		get
		{
			return BoxALProgram.SCREENHEIGHT;
		}
		
	}
	/// <summary>
	/// These properties give fixed answers: no double buffering and a constant title. Their setters
	/// discard the value.
	/// </summary>
	virtual internal bool DoubleBuffered
	{
		get
		{
			
			return false;
		}
		
	}
	virtual internal bool FullScreenMode
	{
		set
		{
		}
		
	}
	virtual internal string Title
	{
		get
		{
			
			return "TITLE";
		}
		
		set
		{
		}
		
	}
	virtual internal int Width
	{
		get
		{
			return BoxALProgram.SCREENWIDTH;
		}
		
	}
	virtual internal bool Shown
	{
		get
		{
			return true;
		}
		
	}
	virtual internal Canvas Current
	{
		set
		{
		}
		
	}
	public Canvas()
	{
		canvinit();
	}
	
	/// <summary>
	/// Called from the constructor. It records this canvas as made_canvas only if none exists yet,
	/// and fetches the main form's Graphics only if none is held, so a second call changes nothing.
	/// </summary>
	public virtual void  canvinit()
	{
		if (made_canvas == null)
		{
			made_canvas = this;
		}
		if (local_graphics == null)
		{
			local_graphics = BoxALProgram.getTheformMainGraphicsObject();
		}
	}
	
	/// <summary>
	/// Maps a raw key code to one of the game-action constants through a single switch. Several
	/// codes can share one action; for example, KEY_NUM5, 76, KEY_FIRE, KEY_JOY_FIRE_A, KEY_CONTROL
	/// and KEY_RETURN all give FIRE.
	/// </summary>
	internal virtual int getGameAction(int keyCode)
	{
		int theKey = 0;
		// Unknown codes give 0, which is no action. The group headings below are loose, so each
		// case's own assignment decides: KEY_NUM8 and 77 give DOWN under MIDDLE, and KEY_JOY_UP gives
		// UP under DOWN.
		switch (keyCode)
		{
			
			//GAME_A
				
			case KEY_NUM0: 
				theKey = GAME_A; break;
				
			case 114: 
			case BoxALProgram.KEY_JOY_FIRE_B: 
				theKey = GAME_A; break;
			
			//UP
			
			case KEY_NUM2: 
				theKey = UP; break;
				
			case BoxALProgram.KEY_UP: theKey = UP; break;
			case 75: 
				theKey = UP; break;
			case 87: 
				theKey = UP; break;
			case 115: 
				theKey = GAME_B; break;
			
			//DOWN
				
			case BoxALProgram.KEY_DOWN: theKey = DOWN; break;
			case 83: 
				theKey = DOWN; break;
			case BoxALProgram.KEY_JOY_UP: 
				theKey = UP; break;
			case BoxALProgram.KEY_JOY_DOWN: 
				theKey = DOWN; break;
			case BoxALProgram.KEY_JOY_FIRE_C: 
				theKey = GAME_B; break;
			
			//LEFT
				
			case KEY_NUM4: 
				theKey = LEFT; break;
				
			case BoxALProgram.KEY_LEFT: theKey = LEFT; break;
			case 65: 
				theKey = LEFT; break;
			case 90: 
				theKey = LEFT; break;
			case BoxALProgram.KEY_JOY_LEFT: 
				theKey = LEFT; break;
			
			case KEY_STAR: 
			case 116: 
			case BoxALProgram.KEY_JOY_FIRE_D: 
				theKey = GAME_C; break;
			
			//RIGHT
			
			case KEY_NUM6: 
				theKey = RIGHT; break;
				
			case BoxALProgram.KEY_RIGHT: theKey = RIGHT; break;
			case 68: 
				theKey = RIGHT; break;
			case 88: 
				theKey = RIGHT; break;
			case BoxALProgram.KEY_JOY_RIGHT: 
				theKey = RIGHT; break;
			
			case 117: 
			case KEY_POUND: 
			case BoxALProgram.KEY_JOY_FIRE_E: 
				theKey = GAME_D; break;
			
			//MIDDLE
				
			case KEY_NUM5: 
				theKey = FIRE; break;
			
			case KEY_NUM8: 
				theKey = DOWN; break;
				
			case 76: 
				theKey = FIRE; break;
			case 77: 
				theKey = DOWN; break;
				
			
			//FIRE
			
			case BoxALProgram.KEY_FIRE: 
				theKey = FIRE; break;
				
			case BoxALProgram.KEY_JOY_FIRE_A: 
				theKey = FIRE; break;
			
			case KEY_CONTROL: theKey = FIRE; break;
			case KEY_RETURN:  
				theKey = FIRE; break;
			}
			return theKey;
		
	}
	/// <summary>
	/// Every game action gives 0; there is no reverse mapping.
	/// </summary>
	internal virtual int getKeyCode(int gameAction)
	{
		return 0;
	}
	internal virtual string getKeyName(int keyCode)
	{
		return "getKeyName";
	}
	/// <summary>
	/// These methods report that pointer, pointer-motion and key-repeat events are not supported.
	/// </summary>
	internal virtual bool hasPointerEvents()
	{
		return false;
	}
	internal virtual bool hasPointerMotionEvents()
	{
		return false;
	}
	internal virtual bool hasRepeatEvents()
	{
		return false;
	}
	virtual protected internal void  hideNotify()
	{
	}
	/// <summary>
	/// Public entry points that forward to the protected keyPressed()/keyReleased() hooks, so
	/// outside code can deliver keys to a subclass's overrides.
	/// </summary>
	virtual public void launch_keyPressed(int key)
	{
		keyPressed(key);
	}
	virtual protected internal void  keyPressed(int keyCode)
	{
	}
	virtual public void launch_keyReleased(int key)
	{
		keyReleased(key);
	}
	virtual protected internal void  keyReleased(int keyCode)
	{
	}
	virtual protected internal void  keyRepeated(int keyCode)
	{
	}

	/// <summary>
	/// Queues a release with a countdown of 4, so it reaches keyReleased() only after four later
	/// processkeyreleasestack() calls. The slot index grows by one per call and goes back to 0 only
	/// in processkeyreleasestack_resettest().
	/// </summary>
	virtual public void  putonkeyreleasestack(int keyCode)
	{
		keyreleasestack[keyreleasestack_co] = keyCode;
		keyreleasestack_frameco[keyreleasestack_co++] = 4;
	}
	
	/// <summary>
	/// Runs once per completed repaint. Each pending countdown drops by one, but at most the oldest
	/// entry is delivered per call. Example: keys queued in slots 0 and 1 during the same frame
	/// both start at 4. The fourth call takes both to 0 and releases slot 0. The fifth call takes
	/// slot 1 to -1 and releases it. The sixth call finds co2 == co and resets the queue.
	/// </summary>
	virtual public void  processkeyreleasestack()
	{
		if (processkeyreleasestack_resettest())
			return ;
		
		for (int i = keyreleasestack_co2; i < keyreleasestack_co; i++)
		{
			keyreleasestack_frameco[i]--;
		}
		
		if (keyreleasestack_frameco[keyreleasestack_co2] <= 0)
			keyReleased(keyreleasestack[keyreleasestack_co2++]);
	}

	/// <summary>
	/// Zeroes both indices and returns true when nothing is pending or when 224 or more slots have
	/// been used. In the second case, pending releases are dropped without calling keyReleased().
	/// </summary>
	virtual public bool processkeyreleasestack_resettest()
	{
		if ((keyreleasestack_co2 >= keyreleasestack_co) || (keyreleasestack_co >= 224))
		{
			keyreleasestack_co = 0;
			keyreleasestack_co2 = 0;
			return true;
		}
		return false;
	}
	
	virtual public void  drawMouse(Graphics g)
	{
	}
	virtual public void  paint(Graphics g)
	{
	}
	virtual protected internal void  pointerDragged(int x, int y)
	{
	}
	virtual protected internal void  pointerPressed(int x, int y)
	{
	}
	virtual protected internal void  pointerReleased(int x, int y)
	{
	}
	
	/// <summary>
	/// In the Direct3D texture mode, paint() and drawMouse() run between the sprite's Begin and
	/// End. Sprite draws such as DXFillRectOnScreen() therefore belong inside paint(). Nothing
	/// happens once BoxALCanvas.keepLooping is false.
	/// </summary>
	internal void repaint()
	{
		if (!BoxALCanvas.keepLooping){return;}
		
		// This is set before any early return, so a frame whose Direct3D device was lost still
		// counts as painted.
		paintedthisframe = true;
		BoxALProgram.repaint_co++;
		
		switch (BoxALProgram.render_type)
		{
			
			case BoxALProgram.RENDER_TYPE_DIRECT3DTEXTURES:
				{
					local_graphics = BoxALProgram.getTheformMainGraphicsObject();
					
					bool dxexception = false;
					try
					{
						// A disposed device, or a lost device during Begin, skips the whole frame,
						// including the key-release step at the end.
						if (BoxALApplication.target_D3D_iDevice.Disposed)
						{
							dxexception = true;
						}
						else
						{
							// The sprite is created once and reused across frames.
							if (BoxALApplication.target_D3D_iSprite == null)
							{
								BoxALApplication.target_D3D_iSprite = new Sprite(BoxALApplication.target_D3D_iDevice);
							}
							BoxALApplication.target_D3D_iSprite.Begin(Microsoft.DirectX.Direct3D.SpriteFlags.AlphaBlend);
						}
					}
					catch (Microsoft.DirectX.Direct3D.DeviceLostException)
					{
						dxexception = true;
					}
					if (dxexception)
					{
						return ;
					}
					
					break;
					
				}
			
			default: 
				local_graphics = BoxALProgram.getTheformMainGraphicsObject(); break;
			
		}
		// Exceptions from paint() or drawMouse() are swallowed so the sprite batch below is still
		// flushed and ended.
		try
		{
			paint(local_graphics);
			drawMouse(local_graphics);
		}
		catch (System.Exception)
		{
		}
		switch (BoxALProgram.render_type)
		{
			
			case BoxALProgram.RENDER_TYPE_DIRECT3DTEXTURES:
				{
					try
					{
						BoxALApplication.target_D3D_iSprite.Flush();
						BoxALApplication.target_D3D_iSprite.End();
					}
					catch (Microsoft.DirectX.Direct3D.DeviceLostException)
					{
						// Losing the device during Flush or End also skips key-release processing
						// for this frame.
						return ;
					}
					
					break;
					
				}
		}
		
		// Key releases advance only here, so their delay is counted in completed repaints.
		processkeyreleasestack();
	}
	
	/// <summary>
	/// Fills a w-by-h rectangle at (x, y) by drawing the 8x8 texture through the sprite tinted with
	/// argb. Every texel is 0xFFFF, which puts all four A4R4G4B4 channels at full, so the drawn
	/// colour is argb itself.
	/// </summary>
	internal static void DXFillRectOnScreen(int x, int y, int w, int h, System.Drawing.Color argb)
	{
		// Any failure while creating, locking, filling or unlocking the texture sets it back to
		// null, so the next call tries to build it again.
		if (DXFillRectOnScreen_iTexture == null)
		{ 
			try
			{
				DXFillRectOnScreen_iTexture = new Microsoft.DirectX.Direct3D.Texture(BoxALApplication.target_D3D_iDevice, DXFillRectOnScreen_text_w, DXFillRectOnScreen_text_h, 1, Microsoft.DirectX.Direct3D.Usage.None, Microsoft.DirectX.Direct3D.Format.A4R4G4B4, Microsoft.DirectX.Direct3D.Pool.Managed);
			}
			catch (System.Exception)
			{
				DXFillRectOnScreen_iTexture = null;
			}
			ushort[] texels = null;
			try
			{
				texels = getLock(DXFillRectOnScreen_iTexture, new System.Drawing.Rectangle(0, 0, DXFillRectOnScreen_text_w, DXFillRectOnScreen_text_h));
			}
			catch (System.Exception)
			{
				DXFillRectOnScreen_iTexture = null;
			}
			
			try
			{
                for (int i = 0; i < texels.Length; i++)
                {
                    texels[i] = 0xFFFF;
                }
			}
			catch (System.Exception)
			{
				DXFillRectOnScreen_iTexture = null;
			}
			try
			{
				clearLock(DXFillRectOnScreen_iTexture);
			}
			catch (System.Exception)
			{
				DXFillRectOnScreen_iTexture = null;
			}
		}
		
		// The static rectangle and position are shared by all calls and overwritten on each one.
		DXFillRectOnScreen_iRect.Width = w;
		DXFillRectOnScreen_iRect.Height = h;
		
		DXFillRectOnScreen_iVector3D.X = x;
		DXFillRectOnScreen_iVector3D.Y = y;
		
		// Drawing errors are ignored, and the rectangle is simply not drawn.
		try
		{
			BoxALApplication.target_D3D_iSprite.Draw(DXFillRectOnScreen_iTexture, DXFillRectOnScreen_iRect, BoxALApplication.iVector3D_0_0_0, DXFillRectOnScreen_iVector3D, argb);
		}
		catch (System.Exception)
		{
		}
	}
	
	internal static Microsoft.DirectX.Vector3 DXFillRectOnScreen_iVector3D = new Microsoft.DirectX.Vector3(0, 0, 0);
	internal static System.Drawing.Rectangle DXFillRectOnScreen_iRect = new System.Drawing.Rectangle(0, 0, 1, 1);
	
	private const int DXFillRectOnScreen_text_w = 8, DXFillRectOnScreen_text_h = 8;
	
	internal static Microsoft.DirectX.Direct3D.Texture DXFillRectOnScreen_iTexture = null;
	
	/// <summary>
	/// The region is ignored; the whole canvas is repainted.
	/// </summary>
	internal virtual void  repaint(int x, int y, int width, int height)
	{
		repaint();
	}
	internal virtual void  serviceRepaints()
	{
	}
	virtual protected internal void  showNotify()
	{
	}
	virtual protected internal void  sizeChanged(int w, int h)
	{
	}
	
	public int getWidth()
	{
		return BoxALProgram.SCREENWIDTH;
	}
	
	public int getHeight()
	{
		return BoxALProgram.SCREENHEIGHT;
	}
	
	//getLock() leaves the texture locked; clearLock() must be called afterwards to unlock it.
	internal static ushort[] getLock(Microsoft.DirectX.Direct3D.Texture t, System.Drawing.Rectangle size)
	{
		// LockRectangle takes the first entry of target_D3D_iParams as the length of the returned
		// array, one element per texel; an 8x8 rectangle gives 64 ushorts.
		BoxALApplication.target_D3D_iParams[0] = size.Width * size.Height;
		return (ushort[]) t.LockRectangle(typeof(ushort), 0, size, Microsoft.DirectX.Direct3D.LockFlags.None, BoxALApplication.target_D3D_iParams);
	}
	
	internal static void clearLock(Microsoft.DirectX.Direct3D.Texture t)
	{
		// Unlocks level 0, the level that getLock() and getLock32() lock.
		t.UnlockRectangle(0);
	}
	
	/// <summary>
	/// Same as getLock() but returns 32-bit elements. It also leaves the texture locked until
	/// clearLock() is called.
	/// </summary>
	internal static uint[] getLock32(Microsoft.DirectX.Direct3D.Texture t, System.Drawing.Rectangle size)
	{
		BoxALApplication.target_D3D_iParams[0] = size.Width * size.Height;
		
		return (uint[]) t.LockRectangle(typeof(uint), 0, size, Microsoft.DirectX.Direct3D.LockFlags.None, BoxALApplication.target_D3D_iParams);
	}

}
