public partial class GamePlay
{
	/// <summary>
	/// Runs one frame for fireman a. For the active fireman it first merges keys and touch steering
	/// into one key mask, then dispatches on the state in slot 2, then does counters, region and
	/// platform bookkeeping and picks a walk or idle animation from the moving flag.
	/// </summary>
	internal static void UpdateFireman(int a)
	{
		// Bit 0x40 of the flags marks one-time setup. The aim value in slot 6 starts at 32, inside
		// the 0..96 range that state 5 clamps it to.
		if ((obj[a][9] & 0x40) == 0)
		{
			obj[a][9] |= 64;
			obj[a][6] = 32;
			if (a == active)
			{
				Anim_Start(a, 5);
			}
		}
		// Starts from the real key mask. Touch steering below only ORs direction bits into this
		// copy.
		int num = GoGoRescue.keys;
		bool flag = false;
		bool flag2 = false;
		bool flag3 = false;
		bool flag4 = false;
		bool flag5 = false;
		int num2 = 0;
		int num3 = 0;
		int num4 = 0;
		// Only the active fireman reads the pointer. Touch steering is skipped while looking
		// around, hovering over a bubble or holding a button.
		if (a == active)
		{
			bHovering = false;
			for (int i = 0; i < 6; i++)
			{
				checkBubble(i);
			}
			tcAiming = false;
			bool flag6 = bLookAround || bHovering;
			flag6 |= GoGoRescue.buttonHeld;
			if (GoGoRescue.bPtrTouching && !flag6)
			{
				// A pointer still on the spot where the touch began counts as a tap. State 5 uses
				// this to flip facing.
				if (BoxALApplication.pointerX == GoGoRescue.tapX && BoxALApplication.pointerY == GoGoRescue.tapY)
				{
					flag5 = true;
				}
				// Offset in pixels from the fireman to the pointer. Positions in slots 4 and 5 are
				// shifted right by 7 to compare with screen coordinates, and y gets a 32-pixel
				// bias.
				num2 = BoxALApplication.pointerX - (obj[a][4] >> 7) + scrollx;
				num3 = BoxALApplication.pointerY - (obj[a][5] >> 7) + scrolly + 32;
				int num5 = 8;
				if (num2 > num5)
				{
					flag2 = true;
				}
				if (num2 < -num5)
				{
					flag = true;
				}
				if (num3 > num5)
				{
					flag4 = true;
				}
				if (num3 < -num5)
				{
					flag3 = true;
				}
				// The sign of each offset sets a direction flag: flag is left, flag2 right, flag3
				// up and flag4 down.
				if (num2 > 0)
				{
					flag2 = true;
				}
				if (num2 < 0)
				{
					flag = true;
				}
				if (num3 > 0)
				{
					flag4 = true;
				}
				if (num3 < 0)
				{
					flag3 = true;
				}
				int num6 = num2;
				int num7 = num3;
				if (num6 < 0)
				{
					num6 = -num6;
				}
				if (num7 < 0)
				{
					num7 = -num7;
				}
				// Cheap distance estimate: the larger offset plus half the smaller. For offsets
				// (30, -40) it gives 40 + 15 = 55.
				num4 = ((num6 <= num7) ? (num7 + (num6 >> 1)) : (num6 + (num7 >> 1)));
				// While aiming (state 5), padMode is fixed once per touch. A touch starting more
				// than 48 pixels away gives mode 2, which aims directly; a nearer one gives mode
				// 1, which acts as a key pad. Vertical directions are dropped either way.
				if (obj[a][2] == 5)
				{
					if (padMode == 0)
					{
						padMode = ((num4 > 48) ? 2 : 1);
					}
					flag3 = (flag4 = false);
					bNoTargetScroll = true;
				}
				else
				{
					padMode = 0;
				}
				// When climbing (state 3), left and right are dropped if the vertical offset is
				// more than twice the horizontal. In other states up and down are dropped when the
				// horizontal offset dominates by two to one. For example, (30, 10) keeps only
				// right.
				if (obj[a][2] == 3)
				{
					if (num7 > num6 << 1)
					{
						flag = (flag2 = false);
					}
				}
				else if (num6 > num7 << 1)
				{
					flag3 = (flag4 = false);
				}
				// In direct-aim mode the touch sets the angle in state 5 instead of producing key
				// bits.
				if (padMode != 2)
				{
					if (flag)
					{
						num |= GKEY_LEFT;
					}
					if (flag2)
					{
						num |= GKEY_RIGHT;
					}
					if (flag3)
					{
						num |= GKEY_UP;
					}
					if (flag4)
					{
						num |= GKEY_DOWN;
					}
				}
			}
			else
			{
				padMode = 0;
			}
		}
		switch (obj[a][2])
		{
		case 0:
			if (a == active)
			{
				int num8 = obj[a][4];
				int num9 = obj[a][9] & 0x20;
				// MoveFireman returns true when the step left the floor edge. The fireman then
				// hops off with upward speed -768 into the flying state 6.
				if (MoveFireman(a, num, checkedge: true))
				{
					int num10 = obj[a][4];
					int num11 = obj[a][18];
					// SaveProgress runs while x is back at its pre-step value and horizontal speed
					// is 0. Anything it reads from this object therefore sees the position before
					// the step. The moved values are restored right after.
					obj[a][4] = num8;
					obj[a][18] = 0;
					SaveProgress();
					obj[a][4] = num10;
					obj[a][18] = num11;
					obj[a][19] = -768;
					SetObjectState(a, 6, 11);
					GoGoRescue.PlaySFX(SFX_FMAN_THROW);
					coin_value = 50;
				}
				else
				{
					// Tile bit 0x10 marks a ladder. Pressing up with a ladder 256 units above (or
					// down with one 256 below) starts climbing. x snaps to the tile centre: x =
					// 10000 becomes (10000 & -4096) + 2048 = 10240.
					if ((num & GKEY_DIR_UP) != 0 && !dont_climb && (GetTileProp(obj[a][4], obj[a][5] - 256) & 0x10) != 0)
					{
						SetObjectState(a, 3, 19);
						obj[a][5] -= 256;
						obj[a][4] = (obj[a][4] & -4096) + 2048;
						obj[a][18] = 0;
					}
					if ((num & GKEY_DIR_DOWN) != 0 && (GetTileProp(obj[a][4], obj[a][5] + 256) & 0x10) != 0)
					{
						SetObjectState(a, 3, 19);
						obj[a][5] += 256;
						obj[a][4] = (obj[a][4] & -4096) + 2048;
						obj[a][18] = 0;
					}
					if (obj[a][2] == 0)
					{
						// Bit 0x20 is the facing flag. A change of facing during the move plays
						// turn animation 13.
						int num12 = obj[a][9] & 0x20;
						if (num12 != num9)
						{
							SetAnimation(a, 13);
						}
					}
				}
			}
			break;
		case 4:
			if (a == active)
			{
				// In state 4 the fireman carries the object whose index is in slot 16. Action or
				// select moves both into aiming (state 5), unless gameflags bit 0x80 is set.
				int num16 = obj[a][16];
				MoveFireman(a, num, checkedge: true);
				if ((gameflags & 0x80) == 0)
				{
					gameLSK = 10;
					int num17 = (((GoGoRescue.dbkeys & GKEY_SELECT) != 0) ? 1 : 0);
					showBubble(2, active, 1);
					if (bubbleTapped(2))
					{
						num17 = 1;
					}
					if ((GoGoRescue.dbkeys & GKEY_DO_ACTION) != 0)
					{
						num17 = 1;
					}
					if (num17 != 0)
					{
						SetObjectState(a, 5, 7);
						SetAnimation(num16, 7);
						SendMessage(a, 32);
					}
				}
				// Down, cancel or tapping bubble 1 puts the object down and enters state 17.
				int num18 = (((GoGoRescue.dbkeys & GKEY_DIR_DOWN) != 0) ? 1 : 0);
				showBubble(1, active, 2);
				if (bubbleTapped(1))
				{
					num18 = 1;
				}
				if ((GoGoRescue.dbkeys & GKEY_CANCEL_ACTION) != 0)
				{
					num18 = 1;
				}
				if (num18 != 0)
				{
					DropObject(a);
					obj[a][2] = 17;
					GoGoRescue.PlaySFX(SFX_FMAN_PUTDOWN);
				}
			}
			break;
		case 17:
			// State 17 returns to walking only once down is released. The down press that dropped
			// the object is not read again as a ladder descent in state 0.
			if ((num & GKEY_DIR_DOWN) == 0)
			{
				obj[a][2] = 0;
			}
			break;
		case 5:
			if (a == active)
			{
				int num19 = obj[a][16];
				tcAiming = true;
				showBubble(3, active, 1);
				showBubble(4, active, 2);
				// Direct aiming: the touch offset becomes an angle of 0..128 (0 straight up, 64
				// level, 128 straight down), and only values up to 96 are used. num4 > 48
				// guarantees num26 is non-zero for the division.
				if (padMode == 2 && num4 > 48)
				{
					num = 0;
					bool flag7 = (obj[a][9] & 0x20) != 0;
					bool flag8 = num2 < 0;
					int num20 = ((num2 < 0) ? (-num2) : num2);
					int num21 = ((num3 < 0) ? (-num3) : num3);
					int num26;
					int num25;
					if (num20 > num21)
					{
						int num22 = num20;
						int num23 = num21;
						num26 = num22;
						num25 = num23;
					}
					else
					{
						int num24 = num21;
						int num23 = num20;
						num26 = num24;
						num25 = num23;
					}
					// Within an octant the ratio runs from 0 to 512. The horizontal-dominant
					// octant is mirrored to 1024 minus the ratio, and pointers at or below the
					// fireman are mirrored to 2048 minus the value. Example: (100, -1) gives 5,
					// then 1019, then 1019 >> 4 = 63.
					int num27 = num25 * 512 / num26;
					if (num20 > num21)
					{
						num27 = 1024 - num27;
					}
					if (num3 >= 0)
					{
						num27 = 2048 - num27;
					}
					num27 >>= 4;
					if (num27 <= 96)
					{
						// A tap more than 64 pixels behind the fireman turns him to face it. The
						// angle is applied only once facing agrees with the pointer side.
						if (flag5 && flag8 != flag7 && num20 > 64)
						{
							if (flag8)
							{
								obj[a][9] |= 32;
							}
							else
							{
								obj[a][9] &= -33;
							}
							flag7 = flag8;
							if ((gameflags & 0x200) != 0)
							{
								SendMessage(a, 128);
							}
						}
						if (flag7 == flag8 && obj[a][6] != num27)
						{
							if ((gameflags & 0x200) == 0)
							{
								SendMessage(a, 128);
							}
							obj[a][6] = num27;
						}
					}
				}
				// A double-tap with left or right turns the fireman while aiming. Message 128 is
				// sent only on a real change.
				if ((GoGoRescue.dbkeys & GKEY_DOUBLETAP) != 0)
				{
					int num28 = obj[a][9];
					if ((num & GKEY_DIR_LEFT) != 0)
					{
						obj[a][9] |= 32;
					}
					if ((num & GKEY_DIR_RIGHT) != 0)
					{
						obj[a][9] &= -33;
					}
					if (num28 != obj[a][9] && (gameflags & 0x200) != 0)
					{
						SendMessage(a, 128);
					}
				}
				// Facing is saved before MoveFireman and restored after, because MoveFireman sets
				// or clears bit 0x20 by direction. Walking while aiming therefore never turns the
				// aim around.
				int num29 = obj[a][9] & 0x20;
				MoveFireman(a, num, checkedge: true);
				if ((num & (GKEY_DIR_LEFT | GKEY_DIR_RIGHT)) != 0)
				{
					bNoTargetScroll = true;
				}
				obj[a][9] = (obj[a][9] & -33) | num29;
				if ((gameflags & 0x100) == 0)
				{
					gameRSK = 11;
					int num30 = (((GoGoRescue.dbkeys & GKEY_SOFT2) != 0) ? 1 : 0);
					if (bubbleTapped(4))
					{
						num30 = 1;
					}
					if ((GoGoRescue.dbkeys & GKEY_CANCEL_ACTION) != 0)
					{
						num30 = 1;
					}
					// Cancel returns to carrying (state 4) with animation 10 on both objects. It
					// clears GKEY_SOFT2 so the same press is not read again.
					if (num30 != 0)
					{
						SetObjectState(a, 4, 10);
						SetAnimation(num19, 10);
						GoGoRescue.dbkeys &= ~GKEY_SOFT2;
					}
				}
				// Up and down adjust the aim with acceleration. aim_speed starts at 16 and grows
				// by 2 per held frame, so the step aim_speed >> 4 is 1 for frames one to eight and
				// 2 from frame nine (16 + 8 × 2 = 32).
				if ((gameflags & 0x200) == 0)
				{
					if ((num & (GKEY_DIR_UP | GKEY_DIR_DOWN)) != 0)
					{
						SendMessage(a, 128);
						if (aim_speed == 0)
						{
							aim_speed = 16;
						}
						else
						{
							aim_speed += 2;
						}
					}
					else
					{
						aim_speed = 0;
					}
					if ((num & GKEY_DIR_UP) != 0)
					{
						obj[a][6] -= aim_speed >> 4;
					}
					if ((num & GKEY_DIR_DOWN) != 0)
					{
						obj[a][6] += aim_speed >> 4;
					}
					obj[a][6] = Clamp(obj[a][6], 0, 96);
				}
				if ((gameflags & 0x40) == 0)
				{
					gameLSK = 12;
					int num31 = (((GoGoRescue.dbkeys & GKEY_SELECT) != 0) ? 1 : 0);
					if (bubbleTapped(3))
					{
						num31 = 1;
					}
					if ((GoGoRescue.dbkeys & GKEY_DO_ACTION) != 0)
					{
						num31 = 1;
					}
					// Throw. Both sides of the carry link (slot 16 and the fireman's slot 17) are
					// cleared, the object enters flight state 6, and slot 14 records the thrower.
					// Check_flying and UpdateDarwin later read that thrower. rndi wraps through a
					// 256-entry table to pick one of two shouts.
					if (num31 != 0)
					{
						SaveProgress();
						coin_value = 50;
						AddGrunt(a, TXT_HOY + (rnd[rndi++ & 0xFF] & 1));
						obj[a][10] = 0;
						GoGoRescue.PlaySFX(SFX_FMAN_THROW);
						if (obj[num19][0] == 13)
						{
							GoGoRescue.PlaySFXrnd(SFX_FUNZ_THROWN_1, 2);
						}
						else if (obj[num19][0] == 12)
						{
							GoGoRescue.PlaySFXrnd(SFX_SCREEB_THROWN_1, 2);
						}
						else if (obj[num19][0] == 11)
						{
							GoGoRescue.PlaySFXrnd(SFX_TWONK_THROWN_1, 2);
						}
						obj[a][16] = -1;
						obj[a][17] = 0;
						obj[num19][16] = -1;
						SetObjectState(a, 0, 6);
						SetObjectState(num19, 6, 11);
						SetThrowSpeeds(a, num19);
						obj[num19][14] = a;
						obj[num19][20] = obj[a][20];
						obj[num19][9] |= 8388608;
						SendMessage(num19, 16384);
						if ((obj[num19][9] & 0x200) != 0)
						{
							SendMessage(a, 4096);
						}
					}
				}
			}
			break;
		case 6:
			// Check_flying returns true on landing, which ends the flight. Only the active fireman
			// can steer in the air, and edge checks are off there.
			if (Check_flying(a, bounce: false))
			{
				SetObjectState(a, 0, 0);
				GoGoRescue.PlaySFX(SFX_FMAN_LANDING);
			}
			else if (a == active)
			{
				MoveFireman(a, num, checkedge: false);
			}
			break;
		case 3:
			if (a == active)
			{
				// Bit 0x100000 marks "moving this frame". It is cleared first and set only when a
				// climb key moves the fireman 768 units. Leaving ladder tiles settles him and
				// returns him to walking.
				obj[a][9] &= -1048577;
				if ((num & GKEY_DIR_UP) != 0)
				{
					obj[a][9] |= 1048576;
					obj[a][5] -= 768;
					if ((GetTileProp(obj[a][4], obj[a][5]) & 0x10) == 0)
					{
						SettleObj(a);
						SetObjectState(a, 0, 0);
					}
				}
				if ((num & GKEY_DIR_DOWN) != 0)
				{
					obj[a][9] |= 1048576;
					obj[a][5] += 768;
					if ((GetTileProp(obj[a][4], obj[a][5]) & 0x10) == 0)
					{
						SettleObj(a);
						SetObjectState(a, 0, 0);
					}
				}
				if ((obj[a][9] & 0x100000) == 0)
				{
					obj[a][28] = 1;
				}
			}
			break;
		case 30:
			// Bit 0x10 of slot 29 starts the death fall. The object gets upward speed -2048 and
			// state 31. With level flag 0x80000, control passes to the next fireman at once.
			if ((obj[a][29] & 0x10) != 0)
			{
				obj[a][18] = 0;
				obj[a][19] = -2048;
				obj[a][2] = 31;
				if (a == active && (level_flags & 0x80000) != 0)
				{
					CycleFiremen();
				}
			}
			break;
		case 31:
			// Falls with gravity 256 per frame and ignores tiles. Once more than 1.5 canvas
			// heights below the scroll top, it sets flag bit 1, the bit Check_flying sets for
			// objects that leave the map bottom.
			obj[a][5] += obj[a][19];
			obj[a][19] += 256;
			if ((obj[a][5] >> 7) - scrolly > canvas_height * 3 / 2)
			{
				BoxALApplication.DebugOut(0, "Dropped off screen");
				obj[a][9] |= 1;
				if (a == active)
				{
					CycleFiremen();
				}
			}
			break;
		case 16:
			obj[a][2] = 2;
			break;
		case 18:
			// State 18 hands control to this fireman and starts him walking with no direction
			// held.
			active = a;
			active_dir = 0;
			SetObjectState(a, 0, 4);
			break;
		case 1:
		case 2:
			break;
		}
		obj[a][10]++;
		obj[a][20] = GetRegion(a);
		IncPlatformCounts(a);
		// A carried or aimed object with bit 0x200 (the same bit that uses the Darwin carry
		// height) makes this call run a second time, so the fireman counts twice on platforms.
		if (obj[a][2] == 4 || obj[a][2] == 5)
		{
			int num32 = obj[a][16];
			if ((obj[num32][9] & 0x200) != 0)
			{
				IncPlatformCounts(a);
			}
		}
		CheckObjectInRegion(a);
		if (a == active)
		{
			// num33 keeps the state read before the reset. A fireman that was in state 2 therefore
			// gets no active_dir update this frame. active_dir is +1 facing right and -1 facing
			// left.
			int num33 = obj[a][2];
			if (num33 == 2)
			{
				SetObjectState(a, 0, 4);
			}
			switch (num33)
			{
			case 6:
			case 4:
			case 0:
				active_dir = (((obj[a][9] & 0x20) == 0) ? 1 : (-1));
				break;
			}
		}
		else
		{
			// Non-active firemen stand in state 2 instead of walking state 0.
			if (obj[a][2] == 0)
			{
				SetObjectState(a, 2, 3);
			}
			if (obj[a][2] == 15)
			{
				SetAnimation(a, 3);
			}
		}
		// Slot 22 holds the absolute animation id. When moving, idle ids are swapped for walk ids
		// (1→12, 22 and 9 kept). When still, walk ids swap back (13→0, 23→21, 10→8).
		if ((obj[a][9] & 0x100000) != 0)
		{
			int num34 = obj[a][22];
			switch (num34)
			{
			case 1:
				ChangeMovement(a, 12);
				break;
			case 22:
				ChangeMovement(a, 22);
				break;
			case 9:
				ChangeMovement(a, 9);
				break;
			}
			return;
		}
		switch (obj[a][22])
		{
		case 13:
			ChangeMovement(a, 0);
			break;
		case 23:
			ChangeMovement(a, 21);
			break;
		case 10:
			ChangeMovement(a, 8);
			break;
		}
	}

	/// <summary>
	/// Runs one frame for a rescuable creature of type 11, 12 or 13: flight, walking, ladders,
	/// rescue and death fall.
	/// </summary>
	internal static void UpdateDarwin(int a)
	{
		if (obj[a][2] == 6 || obj[a][2] == 7)
		{
			camfocus2_x = obj[a][4];
			camfocus2_y = obj[a][5];
			CheckControlFocus(a);
			// ProgressThrow returning false ends the flight. The creature walks again unless it
			// died (state 30) and is pushed out of any wall. While flying, one scream letter is
			// added every other frame until the scream text runs out.
			if (!ProgressThrow(a))
			{
				if (obj[a][2] != 30)
				{
					SetObjectState(a, 0, 12);
				}
				MoveObjFromWall(a);
			}
			else if (obj[a][10] < scream.Length && (cycle & 1) == 0)
			{
				AddScreamLetter(a, obj[a][10]++);
			}
		}
		switch (obj[a][2])
		{
		case 0:
		case 4:
		{
			// Walk speed is 256 per frame, negated when facing left.
			int num = 256;
			if ((obj[a][9] & 0x20) != 0)
			{
				num = -256;
			}
			if (obj[a][0] == 12)
			{
				// Type 12 walks at triple speed, and at a floor edge it starts the turn-and-fall
				// state 9. The other types turn round at edges.
				if (MoveSideways(a, checkedge: true, num * 3))
				{
					obj[a][10] = 0;
					SetObjectState(a, 9, 19);
					GoGoRescue.PlaySFX(SFX_SCREEB_TURN_FALL);
				}
			}
			else
			{
				if (obj[a][0] == 13)
				{
					num *= 2;
				}
				if (MoveSideways(a, checkedge: true, num))
				{
					obj[a][9] ^= 32;
					if (obj[a][17] == 0)
					{
						SetAnimation(a, 13);
					}
				}
			}
			// MoveSideways sets bit 0x8000 on hitting a wall or the map side. It is consumed here
			// as a turn-around.
			if ((obj[a][9] & 0x8000) != 0)
			{
				obj[a][9] &= -32769;
				obj[a][9] ^= 32;
			}
			if (obj[a][0] == 13 && obj[a][17] == 0)
			{
				// x >> 8 & 0xF is the position within a tile in sixteenths. After more than 6
				// frames near the centre (6..10), a type 13 takes a ladder below (slot 6 = 128,
				// down) or at its feet (slot 6 = 0, up).
				int num2 = (obj[a][4] >> 8) & 0xF;
				if (obj[a][10]++ > 6 && num2 >= 6 && num2 <= 10)
				{
					if ((GetTileProp(obj[a][4], obj[a][5] + 256) & 0x10) != 0)
					{
						SetObjectState(a, 3, 19);
						obj[a][6] = 128;
						obj[a][5] += 512;
						obj[a][4] = (obj[a][4] & -4096) + 2048;
					}
					else if ((GetTileProp(obj[a][4], obj[a][5]) & 0x10) != 0)
					{
						SetObjectState(a, 3, 19);
						obj[a][6] = 0;
						obj[a][5] -= 512;
						obj[a][4] = (obj[a][4] & -4096) + 2048;
					}
				}
			}
			if (GetAnimation(a) == 0)
			{
				SetAnimation(a, 12);
			}
			break;
		}
		case 9:
			if (obj[a][10] < 7)
			{
				int speed = 256;
				if ((obj[a][9] & 0x20) != 0)
				{
					speed = -256;
				}
				MoveSideways(a, checkedge: false, speed * 3);
			}
			// Slides for the first 7 frames, then after 16 frames drops into flight state 6 with
			// zero speed.
			if (obj[a][10]++ >= 16)
			{
				SetObjectState(a, 6, 2);
				obj[a][19] = (obj[a][18] = 0);
			}
			break;
		case 3:
			// Slot 6 gives the climb direction: 0 up, any other value down. Each frame moves 512
			// units until the next tile is no longer a ladder.
			if (obj[a][6] == 0)
			{
				obj[a][5] -= 512;
				if ((GetTileProp(obj[a][4], obj[a][5]) & 0x10) == 0)
				{
					SetObjectState(a, 0, 12);
					obj[a][10] = 0;
				}
			}
			else if ((GetTileProp(obj[a][4], obj[a][5] + 512) & 0x10) == 0)
			{
				SetObjectState(a, 0, 12);
				obj[a][10] = 0;
			}
			else
			{
				obj[a][5] += 512;
			}
			if (obj[a][2] == 0)
			{
				// After leaving the ladder, positions shifted right by 12 give tile indices. The
				// creature turns round if the tile ahead has no solid floor below it or is itself
				// solid (tile bit 1).
				int num3 = obj[a][4] >> 12;
				int num4 = obj[a][5] >> 12;
				if ((obj[a][9] & 0x20) != 0)
				{
					num3--;
				}
				else
				{
					num3++;
				}
				if ((tileprops[num3][num4 + 1] & 1) == 0 || (tileprops[num3][num4] & 1) != 0)
				{
					obj[a][9] ^= 32;
				}
			}
			break;
		case 13:
			camfocus2_x = obj[a][4];
			camfocus2_y = obj[a][5];
			// When slot 22 reads zero the creature is counted as rescued and removed. The last one
			// ends the game through LeaveGame(3, true). Level flags 0x830000 suppress the count
			// message.
			if (obj[a][22] == 0)
			{
				SendMessage(a, 64);
				obj[a][9] |= 1;
				gameflags &= -33;
				num_victims--;
				if (num_victims == 0)
				{
					LeaveGame(3, true);
				}
				else if ((level_flags & 0x830000) == 0)
				{
					if (num_victims == 1)
					{
						GameMessage(BoxALApplication.bab(TXT_DARWINS_LEFT_1));
					}
					else
					{
						string text = BoxALApplication.bab(TXT_DARWINS_LEFT_X);
						GameMessage(num_victims + text);
					}
				}
			}
			else
			{
				// Until then it glides toward the object in slot 14, moving 768 units per axis per
				// frame.
				int num5 = obj[a][14];
				if (num5 != -1)
				{
					obj[a][4] = Home(obj[a][4], obj[num5][4], 768);
					obj[a][5] = Home(obj[a][5], obj[num5][5], 768);
				}
			}
			break;
		case 30:
			camfocus2_x = obj[a][4];
			camfocus2_y = obj[a][5];
			if ((obj[a][29] & 0x10) != 0)
			{
				obj[a][18] = 0;
				obj[a][19] = -2048;
				obj[a][2] = 31;
				// The first killed creature plays the reaper sound when showReaper is set.
				killed_victims++;
				if (killed_victims == 1 && showReaper)
				{
					GoGoRescue.PlaySFX(SFX_GRIM_REAPER);
				}
			}
			break;
		case 31:
			obj[a][5] += obj[a][19];
			obj[a][19] += 256;
			if ((obj[a][5] >> 7) - scrolly > canvas_height * 3 / 2)
			{
				BoxALApplication.DebugOut(0, "Dropped off screen");
				SendMessage(a, 8192);
				obj[a][9] |= 1;
			}
			break;
		}
		CheckObjectInRegion(a);
		IncPlatformCounts(a);
	}

	internal static void playDarwinDeathFX(int a)
	{
		if (obj[a][0] == 11)
		{
			GoGoRescue.PlaySFX(SFX_TWONK_DEATH);
		}
		else if (obj[a][0] == 12)
		{
			GoGoRescue.PlaySFX(SFX_SCREEB_DEATH);
		}
		else if (obj[a][0] == 13)
		{
			GoGoRescue.PlaySFX(SFX_FUNZ_DEATH);
		}
	}

	/// <summary>
	/// bLoopPlaying records which of the three loops should be playing. Starting an already playing
	/// loop does nothing.
	/// </summary>
	internal static void StartLoopFX(int id)
	{
		if (!bLoopPlaying[id])
		{
			BoxALApplication.playSound(loopFX[id], -1, isTune: false);
			BoxALApplication.setVolume(loopFX[id], GoGoRescue.volSound);
			bLoopPlaying[id] = true;
		}
	}

	internal static void StopLoopFX(int id)
	{
		if (bLoopPlaying[id])
		{
			BoxALApplication.stopSound(loopFX[id]);
			bLoopPlaying[id] = false;
		}
	}

	internal static void StopAllLoopFX()
	{
		for (int i = 0; i < 3; i++)
		{
			StopLoopFX(i);
		}
	}

	/// <summary>
	/// Stops the sounds but leaves bLoopPlaying set, so RestartAllLoopFX resumes exactly those
	/// loops. StopAllLoopFX, by contrast, clears the flags.
	/// </summary>
	internal static void PauseAllLoopFX()
	{
		for (int i = 0; i < 3; i++)
		{
			BoxALApplication.stopSound(loopFX[i]);
		}
	}

	internal static void RestartAllLoopFX()
	{
		for (int i = 0; i < 3; i++)
		{
			if (bLoopPlaying[i])
			{
				BoxALApplication.playSound(loopFX[i], -1, isTune: false);
				BoxALApplication.setVolume(loopFX[i], GoGoRescue.volSound);
			}
		}
	}

	internal static void SetShutterState(int a, bool bOpen)
	{
		int[] o = obj[a];
		// Flag bit 4 inverts the meaning of open. Bit 0x10000 holds the open state, and the switch
		// sound plays only when that bit actually changes.
		if ((o[9] & 4) != 0)
		{
			bOpen = !bOpen;
		}
		int flags = o[9];
		int newFlags = (bOpen ? (flags | 0x10000) : (flags & -65537));
		if (flags != newFlags)
		{
			o[9] = newFlags;
			GoGoRescue.PlaySFX(SFX_SWITCH);
		}
	}

	/// <summary>
	/// Keeps object a beside its carrier in slot 16. Animations 3, 7 and 10 ease toward the spot at
	/// up to 768 units per frame; all others snap to it.
	/// </summary>
	internal static void UpdateCarriedObject(int a)
	{
		int[] o = obj[a];
		int carrier = o[16];
		int[] holder = obj[carrier];
		bool homing = false;
		int dy = CARRY_HEIGHT_OBJ;
		int dx = 768;
		if ((o[9] & 0x200) != 0)
		{
			dy = CARRY_HEIGHT_DARWIN;
			dx = 0;
		}
		switch (GetAnimation(a))
		{
		case 3:
		case 10:
			homing = true;
			break;
		case 7:
			homing = true;
			dy = 0;
			break;
		case 8:
		case 9:
			dy = 0;
			dx = 3072;
			break;
		}
		// dx is mirrored when the carrier faces left, and the carrier's facing bit is copied so
		// both face the same way.
		if ((holder[9] & 0x20) != 0)
		{
			dx = -dx;
		}
		if (homing)
		{
			o[4] = Home(o[4], holder[4] - dx, 768);
			o[5] = Home(o[5], holder[5] - dy, 768);
		}
		else
		{
			o[4] = holder[4] - dx;
			o[5] = holder[5] - dy;
		}
		int flags = o[9] & -33;
		o[9] = flags | (holder[9] & 0x20);
	}

	internal static void SetObjectState(int a, int state, int anim)
	{
		obj[a][2] = state;
		// Flight states store the start height in slot 11, which Check_flying lowers to the apex,
		// and reset the frame counter.
		if (state == 6 || state == 7)
		{
			obj[a][11] = obj[a][5];
			obj[a][10] = 0;
		}
		if (state == 30)
		{
			obj[a][9] |= 1024;
			// Types 10 and 13 drop what they hold on death. The state is written again afterwards,
			// so state 30 holds whatever DropObject does to slot 2.
			if (obj[a][0] == 10 || obj[a][0] == 13)
			{
				DropObject(a);
				obj[a][2] = state;
			}
		}
		// Animations start only for objects with flag bit 0x100. The index is the type's base in
		// obj_props column 5 plus anim; GetAnimation reverses this.
		if ((obj[a][9] & 0x100) != 0)
		{
			Anim_Start(a, Game.obj_props[obj[a][0]][5] + anim);
		}
	}

	internal static void ChangeMovement(int a, int anim)
	{
		SetAnimation(a, anim);
		// Only while carrying (state 4) do some movement animations get a matching animation on
		// the carried object.
		if (obj[a][2] != 4)
		{
			return;
		}
		int num = obj[a][16];
		switch (anim)
		{
		case 21:
			SetAnimation(num, 4);
			break;
		case 22:
			SetAnimation(num, 5);
			break;
		case 8:
			SetAnimation(num, 8);
			break;
		case 9:
			SetAnimation(num, 9);
			break;
		}
	}

	internal static void SetAnimation(int a, int anim)
	{
		Anim_Start(a, Game.obj_props[obj[a][0]][5] + anim);
	}

	internal static int GetAnimation(int a)
	{
		return obj[a][22] - Game.obj_props[obj[a][0]][5];
	}

	internal static bool MoveFireman(int a, int keys, bool checkedge)
	{
		// Returns true only when MoveSideways reports a floor edge. Gameflags bit 2 blocks
		// steering, but any remaining speed still decays.
		obj[a][9] &= -1048577;
		if ((gameflags & 2) == 0)
		{
			if ((keys & GKEY_DIR_LEFT) != 0)
			{
				// Left sets both the moving bit and facing bit 0x20. Speed gains 128 per frame
				// down to -1024. Pressing left at +1024 clamps straight to 0.
				obj[a][9] |= 1048608;
				obj[a][18] = Clamp(obj[a][18] - 128, -1024, 0);
				return MoveSideways(a, checkedge, obj[a][18]);
			}
			if ((keys & GKEY_DIR_RIGHT) != 0)
			{
				obj[a][9] |= 1048576;
				obj[a][9] &= -33;
				obj[a][18] = Clamp(obj[a][18] + 128, 0, 1024);
				return MoveSideways(a, checkedge, obj[a][18]);
			}
		}
		// With no key, speed falls by 256 per frame toward 0, so 1024 stops after four frames
		// (768, 512, 256, 0).
		if (obj[a][18] != 0)
		{
			if (obj[a][18] > 0)
			{
				obj[a][18] = Clamp(obj[a][18] - 256, 0, 1024);
			}
			else
			{
				obj[a][18] = Clamp(obj[a][18] + 256, -1024, 0);
			}
			return MoveSideways(a, checkedge, obj[a][18]);
		}
		return false;
	}

	/// <summary>
	/// Moves by speed with a half-width of 1024. Hitting the map side or a solid tile (bit 1) snaps
	/// back and returns false. With checkedge, no floor 256 below the leading side also snaps back
	/// but returns true. Slot 29 bit 4 blocks movement.
	/// </summary>
	internal static bool MoveSideways(int a, bool checkedge, int speed)
	{
		if ((obj[a][29] & 4) != 0)
		{
			return false;
		}
		obj[a][4] += speed;
		int left = obj[a][4] - 1024;
		int right = obj[a][4] + 1024;
		if (left < 0 || right >= map_x_maxcoord)
		{
			BounceX(a, speed, 1024);
			obj[a][9] |= 32768;
			return false;
		}
		int tileProp = GetTileProp(left, obj[a][5]);
		int tileProp2 = GetTileProp(right, obj[a][5]);
		if (((tileProp | tileProp2) & 1) != 0)
		{
			BounceX(a, speed, 1024);
			obj[a][9] |= 32768;
			return false;
		}
		if (checkedge)
		{
			if (speed < 0)
			{
				if ((GetTileProp(left, obj[a][5] + 256) & 1) == 0)
				{
					BounceX(a, speed, 1024);
					return true;
				}
			}
			else if ((GetTileProp(right, obj[a][5] + 256) & 1) == 0)
			{
				BounceX(a, speed, 1024);
				return true;
			}
		}
		return false;
	}

	internal static void BounceX(int a, int speed, int width)
	{
		// Undoes the step, then puts the object's edge at the tile border. Moving right from 8700
		// with width 1024 gives (8700 & -4096) | 0xFFF = 12287, minus 1024 = 11263.
		int x = obj[a][4] - speed;
		int tileMask = -4096;
		if (speed > 0)
		{
			x = (x & tileMask) | 0xFFF;
			x -= width;
		}
		else
		{
			x = (x & tileMask) + width;
		}
		obj[a][4] = x;
	}

	/// <summary>
	/// Advances a flying object one frame. It returns true when the flight ends by landing, bomb
	/// ignition or a death fall, and false while still airborne or when removed; throw_result
	/// records the outcome. Type 1 takes its flags from the type in slot 17.
	/// </summary>
	internal static bool Check_flying(int a, bool bounce)
	{
		int num = obj[a][4];
		int val = obj[a][5];
		bool flag = (obj[a][9] & 0x80) != 0 && obj[a][2] != 7;
		int num2 = obj[a][9];
		if (obj[a][0] == 1)
		{
			num2 = Game.obj_props[obj[a][17]][6];
		}
		// Gravity adds 128 per frame up to 3840. Slot 11 tracks the highest point reached.
		obj[a][5] += obj[a][19];
		obj[a][19] += 128;
		if (obj[a][19] > 3840)
		{
			obj[a][19] = 3840;
		}
		int num3 = obj[a][5];
		if (obj[a][5] < obj[a][11])
		{
			obj[a][11] = obj[a][5];
		}
		if (obj[a][5] < 0)
		{
			obj[a][5] = 0;
		}
		else if (obj[a][5] >= map_y_maxcoord)
		{
			if (obj[a][0] == 10)
			{
				BoxALApplication.DebugOut(0, "Fell Off Map");
				obj[a][19] = 0;
				SetObjectState(a, 30, 15);
				return false;
			}
			if ((num2 & 0x200) != 0)
			{
				obj[a][19] = 0;
				if (obj[a][0] != 1)
				{
					BoxALApplication.DebugOut(0, "Fell Off Map");
					SetObjectState(a, 30, 15);
					int num4 = obj[a][14];
					if (num4 != -1)
					{
						AddGrunt(num4, TXT_CRABCAKES);
					}
					playDarwinDeathFX(a);
				}
				throw_result = 8;
				return false;
			}
			if (obj[a][0] != 1)
			{
				obj[a][9] |= 1;
			}
			throw_result = 8;
			return false;
		}
		int val2 = obj[a][5];
		int num5 = GetTileProp(num, obj[a][5]);
		// Tile bit 1 is solid. Type 1 passes through tiles that also have 0x40. Objects with flag
		// 0x80 can break glass unless in state 7.
		if ((num5 & 1) != 0)
		{
			bool flag2 = obj[a][0] == 1 && (num5 & 0x40) != 0;
			if (!flag2)
			{
				if (flag && CheckBreakingGlass(num, val2))
				{
					if (obj[a][0] == 18)
					{
						StartBombTicking(a);
						return true;
					}
					if (obj[a][0] == 1 && obj[a][17] == 18)
					{
						throw_result = 5;
						return true;
					}
					return false;
				}
				// Speed below 128 means the object hit the tile while rising or barely falling. It
				// returns to the previous y with zero speed.
				if (obj[a][19] < 128)
				{
					obj[a][5] = val;
					obj[a][19] = 0;
					if (obj[a][0] == 17)
					{
						return true;
					}
					if (obj[a][0] == 18)
					{
						StartBombTicking(a);
						return true;
					}
					if (obj[a][0] == 1)
					{
						int num6 = obj[a][17];
						if (num6 == 17 || num6 == 18)
						{
							throw_result = 5;
							return true;
						}
					}
					return false;
				}
				if (flag && CheckBreakingGlass(num, val2))
				{
					if (obj[a][0] == 18)
					{
						StartBombTicking(a);
						return true;
					}
					if (obj[a][0] == 1 && obj[a][17] == 18)
					{
						throw_result = 5;
						return true;
					}
					return false;
				}
				if (obj[a][0] != 1)
				{
					SettleObj(a);
				}
				else
				{
					SettleObjIgnoreGlass(a);
				}
				// Tile bit 0x100 bounces only landings at 1280 or faster; bit 0x400 always
				// bounces. Tile info with bit 0x80 names an object, in its low 7 bits, that plays
				// animation 1.
				if ((num5 & 0x500) != 0)
				{
					if ((num5 & 0x100) != 0)
					{
						bounce = obj[a][19] >= 1280;
					}
					if ((num5 & 0x400) != 0)
					{
						bounce = true;
					}
					if (obj[a][0] != 1)
					{
						int tileInfo = GetTileInfo(num, num3);
						if ((tileInfo & 0x80) != 0)
						{
							tileInfo &= 0x7F;
							SetAnimation(tileInfo, 1);
						}
					}
				}
				if (bounce)
				{
					obj[a][9] |= 33554432;
					if ((num2 & 0x200) != 0)
					{
						// A fall from the apex of more than 20224 units onto a tile without the
						// soft bits kills it. Example: apex 10000, floor 31000 gives 21000.
						int num7 = obj[a][5] - obj[a][11];
						if (num7 > 20224 && (num5 & 0x500) == 0)
						{
							obj[a][19] = 0;
							if (obj[a][0] != 1)
							{
								SetObjectState(a, 30, 15);
								int num8 = obj[a][14];
								if (num8 != -1)
								{
									AddGrunt(num8, TXT_CRABCAKES);
								}
								playDarwinDeathFX(a);
							}
							throw_result = 8;
							return true;
						}
						obj[a][11] = obj[a][5];
					}
					if ((num5 & 0x400) != 0 && obj[a][2] != 7)
					{
						// Springy tile: speed 2000 becomes 256 - 2000 = -1744 upward.
						obj[a][19] = 256 - obj[a][19];
						if (obj[a][0] != 1)
						{
							GoGoRescue.PlaySFX(SFX_MATTRESS_BOUNCE);
						}
					}
					else if ((num5 & 0x100) != 0 && obj[a][2] != 7)
					{
						obj[a][19] = -768;
						if (obj[a][0] != 1)
						{
							GoGoRescue.PlaySFX(SFX_LAND_PILLOW);
						}
					}
					else
					{
						if ((obj[a][0] == 20 && obj[a][2] == 6) || (obj[a][0] == 1 && obj[a][17] == 20))
						{
							int num9 = -(obj[a][19] >> 1);
							if (num9 > -1024)
							{
								num9 = -1024;
							}
							obj[a][19] = num9;
							doBounceSound(obj[a][0], landed: false);
							return false;
						}
						// Ordinary bounce keeps a quarter of the speed upward. Type 20 keeps half,
						// at least 1024 upward.
						obj[a][19] = -(obj[a][19] >> 2);
						if (obj[a][2] != 7)
						{
							doBounceSound(obj[a][0], landed: false);
						}
					}
					// A rebound weaker than 256 upward ends the flight as a landing.
					if (obj[a][19] > -256)
					{
						obj[a][19] = 0;
						throw_result = 1;
						if (obj[a][0] == 18 && obj[a][2] != 7 && (num5 & 0x500) == 0)
						{
							StartBombTicking(a);
						}
						return true;
					}
					if ((num5 & 0x500) == 0)
					{
						if (obj[a][0] == 18 && obj[a][2] != 7)
						{
							StartBombTicking(a);
							return true;
						}
						if (obj[a][0] == 1 && obj[a][17] == 18)
						{
							throw_result = 6;
							return true;
						}
					}
					doBounceSound(obj[a][0], landed: false);
					return false;
				}
				// Without a bounce, speed 1000 becomes -((1000 - 128) >> 2) = -218, which is below
				// 256, so the object lands.
				obj[a][19] = -(obj[a][19] - 128 >> 2);
				if (obj[a][19] < 256)
				{
					obj[a][19] = 0;
					throw_result = 1;
					if (obj[a][2] != 7)
					{
						doBounceSound(obj[a][0], landed: true);
					}
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Picks a random variant from each type's bounce sounds. Type 14 makes a sound only when
	/// landed is true.
	/// </summary>
	internal static void doBounceSound(int type, bool landed)
	{
		if (type == 13)
		{
			GoGoRescue.PlaySFXrnd(SFX_FUNZ_BOUNCE_1, 2);
		}
		else if (type == 12)
		{
			GoGoRescue.PlaySFXrnd(SFX_SCREEB_BOUNCE_1, 2);
		}
		else if (type == 11)
		{
			GoGoRescue.PlaySFXrnd(SFX_TWONK_BOUNCE_1, 2);
		}
		else if (type == 15)
		{
			GoGoRescue.PlaySFXrnd(SFX_EXTINGUISHER_BOUNCE_1, 3);
		}
		else if (type == 19)
		{
			GoGoRescue.PlaySFXrnd(SFX_KEY_BOUNCE_1, 3);
		}
		else if (type == 20)
		{
			GoGoRescue.PlaySFXrnd(SFX_PACHINKO_BOUNCE_1, 3);
		}
		else if (type == 14 && landed)
		{
			GoGoRescue.PlaySFX(SFX_ROBOT_LAND);
		}
	}
}
