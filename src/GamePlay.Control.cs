/*
 * Touch bubbles, thrown objects, firemen control and the minimap and rewind overlays for gameplay
 * all work on the shared obj table, whose rows each describe one game object. Each bubble's
 * animation mode, frame counter and touch flags live together in one bubbleState int. In that int,
 * checkBubble records touches, showBubble marks the bubble active and places it, drawBubble
 * advances its animation and turns a tap into a one-shot flag, and bubbleTapped consumes that
 * flag. Throwing takes SetThrowSpeeds once and then ProgressThrow on each step. Pickup, use and
 * drop keep a carrier and its carried object linked to each other through slot 16.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

public partial class GamePlay
{
	internal static void checkBubble(int id)
	{
		int s = bubbleState[id];
		
		int b = (bubbleState[id] & (1 << 15)) >> 1;
		s = (s & ~0x00F000) | b;

		// Touches count only in the idle mode (bit 10), after the appear animation has finished.
		if (!bLookAround && ((s & (1 << 10)) != 0))
		{
			bool bTapCheck = false;
			int testX = 0, testY = 0;

			// A pending tap takes precedence over the current pointer position; a value of -1
			// means no tap.
			if (GoGoRescue.tapX != -1 && GoGoRescue.tapY != -1)
			{
				bTapCheck = true;

				testX = GoGoRescue.tapX;
				testY = GoGoRescue.tapY;
			}
			else
			{
				testX = BoxALApplication.pointerX;
				testY = BoxALApplication.pointerY;
			}

			int dx = testX - bubbleX[id];
			int dy = testY - bubbleY[id];
			if (dx < 0)
				dx = -dx;
			if (dy < 0)
				dy = -dy;

			// Approximates distance as the larger axis plus half the smaller: dx=30, dy=20 gives
			// 30+10=40, which is just inside the 40 radius.
			int dist = (dx > dy) ? dx + (dy >> 1) : dy + (dx >> 1);
			int tapRad = 40;

			if (dist <= tapRad)
			{
				if (bTapCheck)
				{
					s |= (1 << 13);

					// Consumes the tap so that one touch cannot also trigger another bubble or a
					// later call.
					GoGoRescue.tapX = -1;
					GoGoRescue.tapY = -1;
					GoGoRescue.bPtrTouching = false;
				}
				else if (!GoGoRescue.bPtrTouching)
				{
					s |= (1 << 12);
					bHovering = true;
				}
			}
		}

		bubbleState[id] = s;
	}


	internal static void showBubble(int id, int objid, int style)
	{
		bubbleState[id] |= (1<<15); /* Active                          */

		// Object coordinates carry 7 fractional bits here, so shifting gives pixels, and the
		// camera offset is subtracted.
		int x = (obj[objid][4] >> 7) - sx;
		int y = (obj[objid][5] >> 7) - sy;

		int objDir = 32;
		// Bit 5 of slot 9 marks a flipped object, so the left and right offsets swap sides.
		if ((obj[objid][9] & (1 << 5)) != 0)
			objDir = -objDir;

		switch (style)
		{
		case 0: /* Up */
			y -= 96;
			break;

		case 1: /* Up left */
			y -= 96;
			x -= objDir;
			break;

		case 2: /* Down left */
			y += 32;
			x -= objDir;
			break;

		case 03: /* Up right */
			y -= 96;
			x += objDir;
			break;
		}

		// Clamps the bubble centre to a 32-pixel margin so the bubble stays on the canvas. A style
		// outside 0–3 leaves the bubble at the object itself.
		if (x < 32)
			x = 32;
		if (x > canvas_width - 32)
			x = canvas_width - 32;
		if (y < 32)
			y = 32;
		if (y > canvas_height - 32)
			y = canvas_height - 32;

		bubbleX[id] = x;
		bubbleY[id] = y;
	}

	internal static bool bubbleTapped(int id)
	{
		// Bit 16 is set by drawBubble when a tap starts the activation animation; clearing it here
		// makes each tap report true only once.
		if ((bubbleState[id] & (1<<16)) != 0)
		{
			bubbleState[id] &= (~(1 << 16));
			return true;
		}

		return false;
	}

	internal static void drawBubble(int id)
	{
		// Bits 8–11 hold the animation mode (8 activated, 9 vanish, 10 idle, 11 appear) and the
		// low byte holds the frame index into the current table.
		int s = bubbleState[id] & 0x00FFFF00;
		int f = bubbleState[id] & 0x000000FF;
		int x = bubbleX[id], y = bubbleY[id];

		bool bActive = ((s & (1 << 15)) != 0);
		bool bHover = ((s & (1 << 12)) != 0);

		bool bHoverActivated = ((s & (1 << 13)) != 0);

		if (bHoverActivated)
		{
			// Mask 0x2F00 clears the four mode bits and the tap bit. A tap restarts the activation
			// animation and raises the bit-16 flag for bubbleTapped.
			s = (s & ~0x002F00) | (1 << 8) | (1 << 16);
			f = 0;
		}
		else if (bActive && ((s & 0x000D00) == 0))
		{
			s = (s & ~0x002F00) | (1 << 11);
			f = 0;
		}
		else if (!bActive && ((s & 0x000C00) != 0))
		{
			s = (s & ~0x002F00) | (1 << 9);
			f = 0;
		}

		int frameID = -1;
		if ((s & (1 << 8)) != 0)
		{
			frameID = bubbleFrames_Activated[f++];
			// Each frame table ends with a negative entry. When activation ends, an active bubble
			// goes idle, and an inactive one starts vanishing in this same call, because the
			// vanish block below runs next with f at 0.
			if (frameID < 0)
			{
				if (bActive)
				{
					s = (s & ~0x000F00) | (1 << 10);
				}
				else
				{
					s = (s & ~0x000F00) | (1 << 9);
					f = 0;
				}
			}
		}

		if ((s & (1 << 11)) != 0)
		{
			frameID = bubbleFrames_Appear[f++];
			// Switching to idle here lets the idle block below pick this call's frame, so the
			// sentinel is never drawn.
			if (frameID < 0)
				s = (s & ~0x000F00) | (1 << 10);
		}

		if ((s & (1 << 9)) != 0)
		{
			frameID = bubbleFrames_Vanish[f++];
			// With no mode bits left, frameID stays negative and nothing is drawn until the bubble
			// appears again.
			if (frameID < 0)
				s = (s & ~0x000F00);
		}

		if ((s & (1 << 10)) != 0)
		{
			frameID = bHover ? bubbleFrames_Hover[bubbleCycle>>1] : 0;
		}

		bubbleState[id] = s | (f & 0xFF);

		
		// The icon frame comes from a per-bubble start offset plus the shared iconCycle.
		int iconFrame = iconFrames[BUBBLE_STARTFRAME[id] + iconCycle];
		if (frameID >= 0)
		{
			GoGoRescue.image[GFX_TOUCH_BUBBLE].draw(g, x, y, frameID, 0);

			// Icons are drawn only on bubble frames 0–4. They are mirrored with 512 when the
			// controlled object is flipped.
			if (frameID < 5)
			{
				int dirFlip = 0;
				if ((active != -1) && ((obj[active][9] & (1 << 5)) != 0))
					dirFlip = 512;

				GoGoRescue.image[GFX_TOUCH_ICONS].draw(g, x, y, iconFrame, dirFlip);
			}
		}
	}


	internal static void DrawTrajectoryDot(bool bGreen)
	{
		int cx, cy;
		
		if (!bGreen)
		{
			// The grey dot is a hollow 4x4 ring around a 2x2 gap. The green dot is a solid 4x4
			// square with an outline in ALPHA.
			cx = (obj[trajectory_line][4] >> 7) - scrollx;
			cy = (obj[trajectory_line][5] >> 7) - scrolly;
			
			g.setColor(unchecked((int)0xFF808080));
			g.fillRect(cx, cy - 1, 2, 1);
			g.fillRect(cx, cy + 2, 2, 1);
			g.fillRect(cx - 1, cy, 1, 2);
			g.fillRect(cx + 2, cy, 1, 2);
		}
		else
		{
			cx = (obj[trajectory_line][4] >> 7) - scrollx;
			cy = (obj[trajectory_line][5] >> 7) - scrolly;

			g.setColor(unchecked((int)0xFF00FF00));
			g.fillRect(cx - 1, cy - 1, 4, 4);

			g.setColor(ALPHA);
			g.fillRect(cx - 1, cy - 2, 4, 1);
			g.fillRect(cx - 1, cy + 3, 4, 1);
			g.fillRect(cx - 2, cy - 1, 1, 4);
			g.fillRect(cx + 3, cy - 1, 1, 4);
		}
	}


	internal static void SetThrowSpeeds(int a, int n)
	{
		int pow = obj[a][6];
		// pow holds the index in its high bits and a 0–7 fraction in its low 3 bits, used to blend
		// neighbouring table entries. For pow=13 the index is 1 and the fraction 5, so speed =
		// (t[1]*3 + t[2]*5) >> 2. The weights sum to 8, so >>2 doubles the blended speed while the
		// angle's >>3 keeps it as is. The tables need an entry at powerIdx+1.
		int powerIdx = pow >> 3;

		int velocity = (throw_speeds[powerIdx] * (8 - (pow & 0x7))
						+ throw_speeds[powerIdx + 1] * (pow & 0x7)) >> 2;

		int angle = (throw_angles[powerIdx] * (8 - (pow & 0x7))
						+ throw_angles[powerIdx + 1] * (pow & 0x7)) >> 3;

		obj[n][4] = obj[a][4];
		obj[n][5] = obj[a][5];

		// Slot 18 takes horizontal velocity from Sin and slot 19 takes vertical velocity from Cos,
		// both scaled by the velocity and shifted right by 3.
		obj[n][18] = (Sin(angle) * velocity) >> 3;
		obj[n][19] = (Cos(angle) * velocity) >> 3;

		if ((obj[a][9] & (1 << 5)) != 0) /* Flipped object */
			obj[n][18] = -obj[n][18];
	}


	internal static bool ProgressThrow(int n)
	{
		// A true Check_flying result ends the step at once with false.
		if (Check_flying(n, true))
			return false;

		// Only x moves here. Leaving the map on either side reflects the horizontal velocity and
		// puts the object back inside the map.
		obj[n][4] += obj[n][18];
		if (obj[n][4] < 0)
		{
			obj[n][18] = -obj[n][18];
			obj[n][4] = 0;
		}
		else if (obj[n][4] >= map_x_maxcoord)
		{
			obj[n][18] = -obj[n][18];
			obj[n][4] = map_x_maxcoord - 1;
		}

		int block = 0;
		block = GetTileProp(obj[n][4], obj[n][5]);
		// Type 1 over a tile with bit 6 keeps going before glass and wall checks are made.
		if (obj[n][0] == 1 && (block & (1<<6)) != 0)
			return true;
		
		if ((obj[n][9] & (1 << 7)) != 0)
		{
			if (CheckBreakingGlass(obj[n][4], obj[n][5]))
			{
				// Breaking glass clears block so the wall bounce below is skipped; a bomb (type
				// 18) starts ticking and stops its flight.
				block = 0;
				if (obj[n][0] == 18)
				{
					StartBombTicking(n);
					return false;
				}

				if (obj[n][0] == 1 && obj[n][17] == 18)
				{
					throw_result = 5;
					return false;
				}
			}
		}
		if ((block & 1) != 0)
		{
			// BounceX gets the velocity from before it is reversed. The flip bit is then set again
			// to match the new direction of travel.
			BounceX(n, obj[n][18], 0);
			obj[n][18] = -obj[n][18];
			if (obj[n][18] < 0)
				obj[n][9] |= (1 << 5);
			else
				obj[n][9] &= (~(1 << 5));

			doBounceSound(obj[n][0], false);

			if (obj[n][0] == 17) return false;
			if (obj[n][0] == 18) {
				StartBombTicking(n);
				return false;
			}
			if (obj[n][0] == 1) {
				int n17 = obj[n][17];
				if (n17 == 17 || n17 == 18) {
					throw_result = 5;
					return false;
				}
			}
		}

		return true;
	}


	internal static void PickupObject(int a, int b)
	{
		// Links carrier a and object b both ways through slot 16, and slot 17 of the carrier
		// records the carried type.
		obj[a][16] = b;
		
		obj[a][17] = obj[b][0];
		SetObjectState(a, 4, 20);

		obj[b][16] = a;
		SetObjectState(b, 8, 3);
		SendMessage(b, 8);

		// A push-only object also sends message 4 to the carrier.
		if ((obj[b][9] & (1 << 9)) != 0) /* Push-only */
			SendMessage(a, 4);
	}


	internal static void UseUpObject(int a)
	{
		// State 8 is the state PickupObject gives a carried object. Its carrier is unlinked and
		// reset to state 0 before the object enters state 30 with flag bits 10 and 0.
		if (obj[a][2] == 8) {
			int b = obj[a][16];
			obj[b][16] = -1;
			obj[b][17] = 0;
			SetObjectState(b, 0, 0);

			if (obj[b][0] == 13) {
				GoGoRescue.PlaySFX(SFX_FUNZ_USE_OBJECT);
			}
			obj[a][16] = -1;
		}

		obj[a][2] = 30;
		obj[a][9] |= ((1 << 10) | (1 << 0));
	}


	internal static int DropObject(int a)
	{
		// Slot 17 being 0 means nothing is carried, so the result is -1; otherwise the result is
		// the dropped object's index, with its velocity zeroed.
		if (obj[a][17] == 0)
			return -1;

		int d = obj[a][16];
		obj[d][16] = -1;
		SetObjectState(d, 7, 6);
		obj[d][19] = 0;
		obj[d][18] = 0;

		SendMessage(d, 16);

		obj[a][16] = -1;
		obj[a][17] = 0;
		SetObjectState(a, 0, 23);

		BoxALApplication.DebugOut(0, "Object dropped");
		
		return d;
	}


	internal static bool CycleFiremen()
	{
		// Searches the 64 slots in a circle starting after active. The loop stops only on coming
		// back to active, so active must be a slot index from 0 to 63.
		int i = active + 1;
		if (i >= 64)	
			i = 0;

		while (i != active)
		{
			if (obj[i][0] == 10) 
			{
				int state = obj[i][2];
				// Firemen in state 30 or above, or in state 15, are skipped.
				if (state < 30 && state != 15) 
				{
					arrow_time = 16;
					arrow_obj = i;
					active = i;
					active_dir = 0;
					SendMessage(active, 2);
					GoGoRescue.PlaySFX(SFX_FMAN_WAKEUP);
					return true;
				}
			}
			i++;
			if (i >= 64)
				i = 0;
		}

		// If no other fireman qualifies, the result reports whether the current one can still act.
		if (obj[active][2] >= 30)
			return false;

		return true;
	}
	
	
	internal static void CheckControlFocus(int _ref)
	{
		int best = 9999999;

		int newactive = -1;
		int dx;
		int dy;
		int dist;
		int x = obj[_ref][4]; /* x */
		int y = obj[_ref][5]; /* y */

		int my_region = GetRegion(_ref);
		// Caches the region in slot 20; the loop compares each fireman's slot 20 against it.
		obj[_ref][20] = my_region;
		
		if (my_region == -1) return;

		int ptr = actlist;
		while (ptr != -1)
		{
			if (obj[ptr][0] == 10 && obj[ptr][2] == 0)
			{
				/* Firemen only */
				if (obj[ptr][20] == my_region)
				{
					// Shifts before squaring to keep the squared distance small. The strict
					// comparison keeps the first fireman found when distances tie, and active ends
					// as the nearest idle fireman in the region.
					dx = (obj[ptr][4] - x) >> 8;
					dy = (obj[ptr][5] - y) >> 8;
					dist = dx*dx + dy*dy;
					
					if (dist < best)
					{
						best = dist;
						newactive = ptr;
						active = ptr;
						active_dir = 0;
					}
				}
			}
			ptr = obj[ptr][3]; /* ->next */
		}
		
		// The arrow timers restart only when focus moves from one fireman to another, not when it
		// is set for the first time.
		if (newactive != arrow_obj && newactive != -1) 
		{
			if (arrow_obj != -1)
			{
				arrow_time = 16;
				disable_time = 16;
			}
			arrow_obj = newactive;
		}
	}


	internal static void LeaveGame(int exittype, bool celebrate)
	{
		// A running quittimer blocks repeated calls, so only the first exit type is kept.
		if (quittimer == 0) {
			quittype = exittype;
			quittimer = 83;
			
			StopAllLoopFX();

			/* skip level failure/success music */
			if ((level_flags & (1 << 23)) != 0)
				return;

			if (celebrate) {
				int ptr = actlist;
				while (ptr != -1) {
					if (obj[ptr][0] == 10)
						SetObjectState(ptr, 13, 1);

					ptr = obj[ptr][3];
				}

				GoGoRescue.PlaySFXrnd(SFX_FMAN_CELEBRATE1, 2);
			}

			int song = TUNE_LEV_COMPLETE;
			if (exittype == 1)
				song = TUNE_LEVEL_FAILED;
				
			// Bit 20 of level_flags turns a score below target_bronze into a failure tune even on
			// success.
			if ((level_flags & (1 << 20)) != 0 && level_score < target_bronze)
				song = TUNE_LEVEL_FAILED;

			GoGoRescue.PlayMusic(song, false);
		}
	}

	internal static void DrawMiniMapToScreen(int x, int y)
	{
		int tx;
		int ty;
		int block;
		int drawblock;
		int ptr;
		
		int miniplat = mini_platforms[map_block];
		int miniladder = mini_ladders[map_ladder];

		// The minimap frame advances once every 16 calls and wraps past mini_max_frame.
		mini_cycle++;
		if (mini_cycle >= 16)
		{
			mini_cycle = 0;
			mini_frame++;
			if (mini_frame > mini_max_frame)
				mini_frame = 0;
		}

		g.setColor(0x000000);
		g.fillRect(0, 0, canvas_width, canvas_height);

		int tileWidth = GoGoRescue.image[GFX_MAP_BACK].getWidth();
		int tileHeight = GoGoRescue.image[GFX_MAP_BACK].getHeight();

		// x and y are the scroll offsets subtracted from every position. The clip keeps the
		// background tiles within the minimap area.
		g.setClip(-x, -y, mini_scroll_w, mini_scroll_h);
		for (ty = 0; ty < mini_scroll_h; ty += tileHeight)
		{
			tx = 0;
			while (tx < mini_scroll_w)
			{
				GoGoRescue.image[GFX_MAP_BACK].drawimage(g, tx - x, ty - y, 0);
				tx += tileWidth;
			}
		}
		g.setClip(0, 0, canvas_width, canvas_height);

		for (ty = 0; ty < map_y_dispsize; ty++)
		{
			for (tx = 0; tx < map_x_size; tx++)
			{
				block = tileprops[tx][ty];
				drawblock = -1;

				// Bit 0x1000 hides a tile's base block. The first set bit among 0x40, 0x800, 0x20
				// and 0x1 picks its 8-pixel mini tile. Ladders are drawn on top even on hidden
				// tiles.
				if ((block & 0x1000) == 0)
				{
					if ((block & 0x40) != 0)
						drawblock = 0;
					else if ((block & 0x800) != 0)
						drawblock = 1;
					else if ((block & 0x20) != 0)
						drawblock = 2;
					else if ((block & 0x1) != 0)
						drawblock = miniplat;
				}

				if (drawblock >= 0)
					GoGoRescue.image[GFX_MINITILES].drawimage(g, tx * 8 - x, ty * 8 - y, drawblock, 0);

				if ((block & 0x10) != 0)
					GoGoRescue.image[GFX_MINITILES].drawimage(g, tx * 8 - x, ty * 8 - y, miniladder, 0);
			}
		}

		int bucket;
		// Objects are drawn bucket by bucket, and within each bucket by following the chain in
		// slot 12, which sets their overlap order.
		for (bucket = 0; bucket < 24; bucket++)
		{
			ptr = bucket_sort[bucket];
			while (ptr != -1)
			{
				DisplayMiniObject(g, ptr, x, y);
				ptr = obj[ptr][12];
			}
		}

		g.setColor(255, 255, 255);
		// A white 1-pixel frame is drawn with a grey frame just outside it.
		g.fillRect(-x - 1, -y - 1, mini_scroll_w + 1, 1);
		g.fillRect(-x - 1, -y - 1, 1, mini_scroll_h + 1);
		g.fillRect(-x - 1, -y + mini_scroll_h, mini_scroll_w + 1, 1);
		g.fillRect(-x + mini_scroll_w, -y - 1, 1, mini_scroll_h + 2);
		
		g.setColor(138, 138, 138);
		g.fillRect(-x - 2, -y - 2, mini_scroll_w + 3, 1);
		g.fillRect(-x - 2, -y - 2, 1, mini_scroll_h + 3);
		g.fillRect(-x - 2, -y + mini_scroll_h + 1, mini_scroll_w + 3, 1);
		g.fillRect(-x + mini_scroll_w + 1, -y - 1, 1, mini_scroll_h + 3);
	}

	
	internal static void DisplayMiniObject(Graphics g, int a, int x, int y)
	{
		int ot;
		int cx;
		int cy;

		int[] e = obj[a];

		ot = e[0];
		int displayid = Game.obj_props[ot][4];

		if (ot > 30 || displayid == 0)
			return;

		// Positions have 12 fractional bits per tile and each mini tile is 8 pixels wide, so
		// e[4]=0x3800 (3.5 tiles) maps to 28.
		cx = ((e[4]*8) >> 12);
		cy = ((e[5]*8) >> 12);

		if (e[5] > (map_y_dispsize << 12))
			return;

		// The controlled object bobs one pixel, toggling every two calls.
		if (a == active)
			cy -= ((mini_cycle>>1) & 1);

		int bh = 0;
		if ((ot >= 3 && ot <= 9) || ot == 26)
		{
			// Objects whose slot 8 matches mini_frame blink, hidden whenever bit 1 of mini_cycle
			// is set. Types 7–9 use image frame 1 when not standing on a platform tile.
			if (e[8] == mini_frame && (mini_cycle & 2) != 0)
				return;

			if (ot >= 7 && ot <= 9 && (tileprops[e[4] >> 12][e[5] >> 12] & (1 << 0)) == 0)
				bh = 1;
		}

		if (ot == 25 && e[2] != 0)
			return;
			
		if (ot == 29)
		{
			g.setColor(0x099EDE);
			// Type 29 fills the full width from its row down; type 30 fills every row from the
			// left edge up to its column.
			g.fillRect(-x, cy - y, mini_scroll_w, mini_scroll_h - cy);
			return;
		}

		if (ot == 30)
		{
			g.setColor(0xF35630);
			g.fillRect(-x, -y, cx, mini_scroll_h);
			return;
		}

		GoGoRescue.image[displayid].drawimage(g, cx - x, cy - y, bh, 0);
	}


	internal static void DrawRewindOverlay()
	{
		if (rb_num > 0)
		{
			/* rollback boxes */
			int n;
			int box_x;
			int box_f;
			
			// Draws max_rollbacks+1 boxes, and the last stored_rollbacks+1 use frame 1: with 5 and
			// 2, boxes 3 to 5 are lit.
			for (n = 0; n <= max_rollbacks; n++)
			{
				box_x = canvas_midx - rb_w + n * rb_bw + (rb_bw >> 1);
				box_f = 0;
				if (n >= (max_rollbacks - stored_rollbacks))
					box_f = 1;
					
				GoGoRescue.image[GFX_RB_BARS].draw(g, box_x, rb_y, box_f, 0);
			}

			int skullx = rb_w + ((rb_bw * 3) >> 1);
			
			GoGoRescue.image[GFX_RB_CLOCK].draw(g, canvas_midx - skullx, rb_y, 0, 0);
			
			int skullflap = (cycle >> 1) & 3;
			if (killed_victims > 0)
			{
				/* draw flapping skull */
				GoGoRescue.image[GFX_RB_DEATH].draw(g, canvas_midx + skullx, rb_y, skullflap,  0);
			}


			int wheref = cycle >> 1;
			// The arrow sits over box max_rollbacks - mini_rollback and bobs one pixel with bit 1
			// of cycle.
			int wheelx = canvas_midx - rb_w + rb_bw * (max_rollbacks - mini_rollback)
						+ (rb_bw >> 1);

			GoGoRescue.image[GFX_RB_ARROW].draw(g, wheelx, rb_y - (rb_bh >> 1) - (wheref & 1), 0, 0);

			if (mini_when != null)
			{
				GoGoRescue.hfont[0].drawTextLine(g, mini_when,
									wheelx, rb_y - rb_bh, 1 | 32, null, 0, 0);
			}
		}

		if (mini_tutor > 0)
			Menus.displayCaption();
	}


	internal static void SetupScript()
	{
		// The tens digit picks the file and the units digit picks the entry in it: level 23 reads
		// entry 3 of "/s2.dat".
		OpenRLEInputStream("/s" + (level_num / 10) + ".dat", level_num % 10);

		ReadRLEShort(0);
		// Values are stored with the opposite byte order, so each short is swapped. The words
		// before and after the length are read and discarded.
		short len = SwapEndeanShort((short)ReadRLEShort(0));

		ReadRLEShort(0);

		script = new short[len];
		int i = 0;
		while (i < len)
		{
			script[i] = SwapEndeanShort((short)ReadRLEShort(0));
			i++;
		}

		CloseRLEInputStream();

		// Resets the interpreter position, stack, events, timers, caption and jump queue so a new
		// script starts fresh; all 16 queue slots become -1 and slot 0 of each of the 9 tasks is
		// cleared.
		spt_len = (short)script.Length;
		spt_index = 0;
		spt_stack_level = 0;
		spt_waitevent = 0;
		spt_event = 0;
		spt_timer = 0;
		spt_user_timer = 0;
		spt_caption = -1;
		spt_jumpindex = 0;

		i = 0;
		while (i < 16)
		{
			spt_jumpqueue[i] = -1;
			i++;
		}

		i = 0;
		while (i < 9)
		{
			tasks[i][0] = 0;
			i++;
		}
	}
}
