/*
 * Runs a level script a frame at a time. Each ProcessScript call ticks the script timers, tests
 * whether the current wait has been satisfied, and takes one queued task jump. It then reads
 * opcodes from the script array until one sets a wait or the array ends. SendMessage records group
 * messages, and CheckTasks compares them with the task conditions, queuing jumps through StoreJump
 * that the next CheckJump takes. spt_event is cleared at the end of each ProcessScript call, so an
 * event bit only counts during the frame it was raised. The file ends with fixed-point helpers for
 * 256-step angles, 8-bit-fraction multiply and divide, and an eight-way direction.
 */
using System;

using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using System.Runtime.CompilerServices;

public partial class GamePlay
{
internal static void  ProcessScript()
	{
		bool exit = false;
		
		// spt_timer is loaded by opcode 106, which also waits on event bit 2, so the bit set here
		// when the count reaches zero is what releases that wait at the check below.
		if (spt_timer > 0)
		{
			spt_timer--;
			if (spt_timer == 0)
				spt_event |= 2;
		}
		
		// The user timer is loaded by opcode 108 and does not block the script; when it expires,
		// the active object sends message -32768 (the top bit as a short), which tasks can test.
		if (spt_user_timer > 0)
		{
			spt_user_timer--;
			if (spt_user_timer == 0)
				SendMessage(active, - 32768);
		}
		
		// Wait mode 256 is set by opcode 107 and is released by GKEY_FIRE in dbkeys.
		if (spt_waitevent == 256 && (GoGoRescue.dbkeys & GKEY_FIRE) != 0)
			spt_waitevent = 0;
		
		// Wait 128 comes from opcode 113 and ends only when every bit of waitfor_msg is present in
		// the chosen message slot of the chosen group.
		if (spt_waitevent == 128 && (messages[waitfor_grp][waitfor_all] & waitfor_msg) == waitfor_msg)
			spt_waitevent = 0;
		
		// Opcode 114 can set any mask as the wait; any one of its bits raised in spt_event this
		// frame ends the wait.
		if ((spt_event & spt_waitevent) != 0)
			spt_waitevent = 0;
		
		// Taken before the loop so that a task jump clears the wait and moves spt_index before any
		// opcode is read.
		CheckJump();
		while (!exit && spt_index < spt_len && spt_waitevent == 0)
		{
			short j, grp, a, b, x1, y1, x2, y2, w, h, sx, sy;
			int i, dx, dy, fx, fy, index, c;
			
			// Each opcode is followed inline by its operands, and each case reads exactly its
			// count with spt_index++ so the next opcode lines up. Opcodes 109, 126, 128, 161 and
			// 162 only consume operands.
			short op = script[spt_index++];
			// Opcodes 0 to 36 spawn an object of that type from three operands: x, y and group.
			// With x = 3 and y = 5 it calls AddObject(op, 768, 1280), since positions are kept
			// with an 8-bit fraction.
			if (op < 37)
			{
				j = script[spt_index++];
				i = script[spt_index++];
				// An x of -2 places the object at the last recorded object position; the y operand
				// is still read and then replaced.
				if (j == - 2)
				{
					j = (short) (last_obj_x >> 8);
					i = (short) (last_obj_y >> 8);
				}
				grp = script[spt_index++];
				BoxALApplication.DebugOut(0, "New Object: " + (op) + ", " + (j) + ", " + (i) + ", " + (grp));
				
				// Group 0 means no group, as in SendMessage, so sleepers are only removed for a
				// real group.
				if (grp != 0)
					RemoveSleepers(grp);
				// The previous object is kept so opcode 165 can pair the last two objects.
				spt_second2lastobj = spt_lastobj;
				spt_lastobj = AddObject(op, j << 8, i << 8);
				obj[spt_lastobj][13] = grp;
				
				// Objects spawned with bit 512 in field 9 add to the victim count, which opcode
				// 171 can also set directly.
				if ((obj[spt_lastobj][9] & 512) != 0)
					num_victims++;
				
				continue;
			}
			
			switch (op)
			{
				
				case 125: 
					break;
				
				case 127: 
					break;
				
				case 160: 
					break;
				
				case 100: 
					
					spt_waitevent = 1;
					break;
				
				case 101: 
					
					// Absolute jump: the operand is a script index and is not skipped, since
					// spt_index is replaced.
					spt_index = script[spt_index];
					spt_stackedevent[spt_stack_level] = 0;
					break;
				
				// Call: pushes the index after the operand and jumps. Opcode 103 pops it and
				// restores the wait that CheckJump saved when the call came from a task, or 0 for
				// a plain call.
				case 102: 
					
					a = script[spt_index++];
					spt_stack[spt_stack_level] = spt_index;
					spt_stackedevent[spt_stack_level] = 0;
					spt_stack_level++;
					spt_index = a;
					break;
				
				case 103: 
					
					spt_stack_level--;
					spt_index = spt_stack[spt_stack_level];
					spt_waitevent = spt_stackedevent[spt_stack_level];
					break;
				
				// Loop start stores the count and the body's start index at the current level.
				// Opcode 105 pops, decrements and, while the count stays above 0, jumps back and
				// pushes again, so a count of 3 runs the body three times.
				case 104: 
					
					spt_loop_count[spt_stack_level] = script[spt_index++];
					spt_stack[spt_stack_level] = spt_index;
					spt_stack_level++;
					break;
				
				case 105: 
					
					spt_stack_level--;
					if (--spt_loop_count[spt_stack_level] > 0)
					{
						spt_index = spt_stack[spt_stack_level];
						spt_stack_level++;
					}
					break;
				
				case 106: 
					
					spt_timer = script[spt_index++];
					spt_waitevent = 2;
					break;
				
				case 107: 
					
					spt_waitevent = 256;
					break;
				
				case 108: 
					
					spt_user_timer = script[spt_index++];
					break;
				
				case 109: 
					
					i = script[spt_index++];
					break;
				
				case 110: 
					
					// Defines task curtask from its number, a jump type (1 means call and repeat,
					// otherwise a one-shot jump) and a target index. It clears the condition
					// count, so the conditions must follow.
					curtask = script[spt_index++];
					tasks[curtask][1] = script[spt_index++];
					tasks[curtask][2] = script[spt_index++];
					tasks[curtask][0] = 0;
					break;
				
				case 111: 
					
					curtask = script[spt_index++];
					tasks[curtask][0] = 0;
					break;
				
				case 112: 
					
					// Adds a condition to the current task as three shorts from index 3: group,
					// message bits, and slot (1 for all members, otherwise any member). It clears
					// those bits so earlier messages do not satisfy it.
					c = tasks[curtask][0]++ * 3;
					grp = script[spt_index++];
					a = script[spt_index++];
					b = script[spt_index++];
					tasks[curtask][3 + c] = grp;
					tasks[curtask][4 + c] = a;
					tasks[curtask][5 + c] = b;
					messages[grp][b] &= (short) (~ a);
					break;
				
				case 113: 
					
					// Operand order is group, bits, slot. The bits are cleared first, so only
					// messages sent after this point end the wait.
					waitfor_grp = script[spt_index++];
					waitfor_msg = script[spt_index++];
					waitfor_all = script[spt_index++];
					messages[waitfor_grp][waitfor_all] &= (short) (~ waitfor_msg);
					spt_waitevent = 128;
					break;
				
				case 114: 
					
					spt_waitevent = script[spt_index++];
					spt_event &= (short) (~ spt_waitevent);
					break;
				
				case 115: 
					
					obj[spt_lastobj][1] = script[spt_index++];
					break;
				
				case 116: 
					
					// Objects with bit 1073741824 in field 9 ignore state changes made by the
					// script, here and in opcodes 118 and 119.
					j = script[spt_index++];
					if ((obj[spt_lastobj][9] & 1073741824) != 0)
						break;
					obj[spt_lastobj][2] = j;
					break;
				
				case 117: 
					
					grp = script[spt_index++];
					j = script[spt_index++];
					// Group opcodes scan all 64 object slots, whichever list each object is on.
					// Setting state 15 on the active object also runs CycleFiremen.
					for (i = 0; i < 64; i++)
					{
						if (obj[i][13] == grp)
						{
							obj[i][2] = j;
							if (j == 15 && i == active)
								CycleFiremen();
						}
					}
					break;
				
				case 118: 
					
					j = script[spt_index++];
					a = script[spt_index++];
					if ((obj[spt_lastobj][9] & 1073741824) != 0)
						break;
					// An operand of -1 leaves that field unchanged, so one of fields 6 and 7 can
					// be set alone.
					if (j != - 1)
						obj[spt_lastobj][6] = j;
					if (a != - 1)
						obj[spt_lastobj][7] = a;
					break;
				
				case 119: 
					
					grp = script[spt_index++];
					j = script[spt_index++];
					a = script[spt_index++];
					for (i = 0; i < 64; i++)
					{
						if (obj[i][13] == grp)
						{
							if ((obj[i][9] & 1073741824) != 0)
								continue;
							if (j != - 1)
								obj[i][6] = j;
							if (a != - 1)
								obj[i][7] = a;
						}
					}
					break;
				
				case 120: 
					
					obj[spt_lastobj][9] |= script[spt_index++];
					break;
				
				case 121: 
					
					grp = script[spt_index++];
					j = script[spt_index++];
					for (i = 0; i < 64; i++)
					{
						if (obj[i][13] == grp)
						{
							obj[i][9] |= j;
						}
					}
					break;
				
				case 122: 
					
					obj[spt_lastobj][9] &= ~ script[spt_index++];
					break;
				
				case 123: 
					
					grp = script[spt_index++];
					j = script[spt_index++];
					for (i = 0; i < 64; i++)
					{
						if (obj[i][13] == grp)
						{
							obj[i][9] &= ~ j;
						}
					}
					break;
				
				case 124: 
					
					// Position operands are whole units and are shifted into the 8-bit fixed-point
					// form that objects use.
					obj[spt_lastobj][4] = script[spt_index++] << 8;
					obj[spt_lastobj][5] = script[spt_index++] << 8;
					break;
				
				case 126: 
					
					grp = script[spt_index++];
					j = script[spt_index++];
					break;
				
				case 128: 
					
					grp = script[spt_index++];
					j = script[spt_index++];
					break;
				
				// Selects the first object of the group on the active list as the last object, and
				// records its position so a later spawn with x = -2 appears there.
				case 129: 
					
					grp = script[spt_index++];
					for (i = actlist; i != - 1; i = obj[i][3])
					{
						if (obj[i][13] == grp)
						{
							spt_second2lastobj = spt_lastobj;
							spt_lastobj = ((short) i);
							last_obj_x = obj[i][4];
							last_obj_y = obj[i][5];
							break;
						}
					}
					break;
				
				case 130: 
					
					// Looks for the first member of the group on the active list, then on the
					// inactive list. Only the first match is removed, and
					// CheckNonActiveObjectKills runs even if that object already had bit 1.
					grp = script[spt_index++];
					index = - 1;
					for (i = actlist; i != - 1; i = obj[i][3])
					{
						if (obj[i][13] == grp)
						{
							index = i;
							break;
						}
					}
					if (index == - 1)
					{
						for (i = inactlist; i != - 1; i = obj[i][3])
						{
							if (obj[i][13] == grp)
							{
								index = i;
								break;
							}
						}
					}
					if (index == - 1)
						break;
					if ((obj[index][9] & 1) == 0)
					{
						obj[index][9] |= 1;
						RemoveThisTarget(index);
					}
					CheckNonActiveObjectKills();
					break;
				
				case 131: 
					
					grp = script[spt_index++];
					for (i = 0; i < 64; i++)
					{
						if (obj[i][13] == grp && (obj[i][9] & 1) == 0)
						{
							obj[i][9] |= 1;
							RemoveThisTarget(i);
						}
					}
					CheckNonActiveObjectKills();
					break;
				
				case 134: 
					
					gameflags |= script[spt_index++];
					break;
				
				case 135: 
					
					gameflags &= (short) (~ script[spt_index++]);
					break;
				
				// Both exits set wait 1 so no further opcodes run after LeaveGame in this call.
				case 136: 
					
					LeaveGame(3, true);
					spt_waitevent = 1;
					break;
				
				case 137: 
					
					spt_waitevent = 1;
					LeaveGame(1, false);
					break;
				
				case 138: 
					
					gamemode = script[spt_index++];
					break;
				
				case 139: 
					
					cameramode = script[spt_index++];
					break;
				
				case 140: 
					
					scrollx_target = script[spt_index++];
					scrolly_target = script[spt_index++];
					break;
				
				case 141: 
					
					shake_count = script[spt_index++];
					break;
				
				// Overlay text sets its own wait 8 inside SetupOverlayText, which stops the loop
				// after this opcode.
				case 144: 
					
					overlay_text = script[spt_index++];
					SetupOverlayText(4);
					break;
				
				case 146: 
					
					overlay_text = script[spt_index++];
					SetupOverlayText(1);
					break;
				
				case 145: 
					
					spt_caption = script[spt_index++];
					Menus.initCaption(spt_caption, 4);
					break;
				
				case 147: 
					
					spt_caption = script[spt_index++];
					Menus.initCaption(spt_caption, 1);
					break;
				
				case 148: 
					
					// Copies a w by h block of all tile layers from (x1, y1) to (sx, sy), row by
					// row in increasing order, and sets mapinfo to -1 for every written cell.
					x1 = script[spt_index++];
					y1 = script[spt_index++];
					w = script[spt_index++];
					h = script[spt_index++];
					sx = script[spt_index++];
					sy = script[spt_index++];
					for (b = 0; b < h; b++)
					{
						for (a = 0; a < w; a++)
						{
							dx = sx + a;
							dy = sy + b;
							maptiles[dx][dy] = maptiles[x1 + a][y1 + b];
							maptiles2[dx][dy] = maptiles2[x1 + a][y1 + b];
							tileprops[dx][dy] = tileprops[x1 + a][y1 + b];
							mapinfo[dx][dy] = - 1;
						}
					}
					obj[trajectory_line][6] = 99999;
					break;
				
				case 151: 
					
					// Reads group and two values and searches for the group, changing nothing.
					grp = script[spt_index++];
					j = script[spt_index++];
					a = script[spt_index++];
					index = - 1;
					for (i = actlist; i != - 1; i = obj[i][3])
					{
						if (obj[i][13] == grp)
						{
							index = i;
							break;
						}
					}
					if (index != - 1)
						break;
					for (i = inactlist; i != - 1; i = obj[i][3])
					{
						if (obj[i][13] == grp)
						{
							index = i;
							break;
						}
					}
					if (index == - 1)
						break;
					break;
				
				case 155: 
					
					// Operands are x, y, width and height, stored as left, top, right and bottom:
					// 2, 3, 4, 5 gives 2, 3, 6, 8. Opcode 156 marks a region unused with -1 in its
					// first field.
					i = script[spt_index++];
					region[i][0] = script[spt_index++];
					region[i][1] = script[spt_index++];
					region[i][2] = (short) (region[i][0] + script[spt_index++]);
					region[i][3] = (short) (region[i][1] + script[spt_index++]);
					break;
				
				case 156: 
					
					i = script[spt_index++];
					region[i][0] = - 1;
					break;
				
				case 157: 
					
					SetAllRegions();
					break;
				
				case 158: 
					
					GoGoRescue.PlaySFX(script[spt_index++]);
					break;
				
				case 159: 
					
					obj[spt_lastobj][17] = script[spt_index++];
					break;
				
				case 161: 
					
					j = script[spt_index++];
					b = script[spt_index++];
					a = script[spt_index++];
					a = script[spt_index++];
					break;
				
				case 162: 
					
					j = script[spt_index++];
					b = script[spt_index++];
					a = script[spt_index++];
					fx = script[spt_index++] << 8;
					fy = script[spt_index++] << 8;
					a = script[spt_index++];
					a = script[spt_index++];
					break;
				
				case 163: 
					
					j = script[spt_index++];
					for (i = actlist; i != - 1; i = obj[i][3])
					{
						if (obj[i][0] == j)
						{
							obj[i][9] |= 1;
						}
					}
					break;
				
				case 164: 
					
					CheckTasks();
					break;
				
				case 165: 
					
					// Links the last two objects to each other through field 14. RemoveThisTarget
					// clears that link in the active objects that pointed to a removed object.
					obj[spt_lastobj][14] = spt_second2lastobj;
					obj[spt_second2lastobj][14] = spt_lastobj;
					break;
				
				case 166: 
					
					Anim_Start(spt_lastobj, script[spt_index++]);
					break;
				
				case 167: 
					
					j = script[spt_index++];
					Game.RequestObjectGFX(j);
					break;
				
				case 168: 
					
					SetMaxRollbacks(script[spt_index++]);
					break;
				
				case 169: 
					
					j = script[spt_index++];
					obj[spt_lastobj][30] = j;
					break;
				
				case 170: 
					
					target_gold = script[spt_index++];
					target_silver = script[spt_index++];
					target_bronze = script[spt_index++];
					break;
				
				case 171: 
					
					num_victims = script[spt_index++];
					break;
				
				case 172: 
					
					addScore(script[spt_index++]);
					break;
				
				case 173: 
					
					level_time = script[spt_index++];
					level_time_str = setTimeStr(level_time);
					break;
				
				case 174: 
					
					j = script[spt_index++];
					// The operand is divided by 16 before the scroll limits are recomputed: 320
					// gives 20.
					map_y_dispsize = j / 16;
					FixScrollLimits();
					break;
				
				case 175: 
					
					trajline_max = script[spt_index++];
					trajline_extra = script[spt_index++];
					break;
				
				case 176: 
					
					showReaper = false;
					break;
				
				case 177: 
					
					showReaper = true;
					killed_victims = 0;
					break;
				
				default: 
					
					// An unknown opcode sets the top bit of gameflags, and the loop then reads the
					// next short as an opcode.
					gameflags |= - 32768;
					break;
				
			}
		}
		spt_event = 0;
	}
internal static void  SetupOverlayText(int posFlag)
	{
		// Saves the game mode for later restoration and switches to mode 2. The script waits on
		// event bit 8, and the caption gets flags 8 and 16 on top of the position flag. Button 0
		// goes just below the caption.
		overlay_time = (BoxALApplication.timeInMillis());
		oldgamemode = gamemode;
		gamemode = 2;
		spt_waitevent = 8;
		p.ResetKeys();
		Menus.initCaption(overlay_text, posFlag | 8 | 16);
		GoGoRescue.clearButton(0);
		GoGoRescue.showButton(0, canvas_midx - 36, Menus.cap_y + Menus.cap_h);
	}
internal static void  SetTouchButtons()
	{
		// Buttons sit 80 across and 50 up from the bottom-right corner. Level flag 8388608 shows
		// button 6 alone; otherwise it shows button 3, plus button 4 one step higher when
		// scrolling is allowed.
		int xx = 80;
		int yy = 50;
	
		GoGoRescue.clearAllButtons();
		if ((level_flags & 8388608) != 0)
		{
	
			GoGoRescue.showButton(6, canvas_width - xx, canvas_height - yy);
		
		}
		else
		{
		
			GoGoRescue.showButton(3, canvas_width - xx, canvas_height - yy);
			if (bCanScroll)
			{
			
				GoGoRescue.showButton(4, canvas_width - xx, canvas_height - (yy * 2));
			}
		}
	}
internal static void  RemoveThisTarget(int _ref)
	{
		int i;
		// Four smoke puffs go at plus and minus 0x400 around a point 4096 above the object in
		// fixed point, 16 whole units. Partner links are cleared only on the active list.
		int offset = 0x400;
		int x = obj[_ref][4];
		int y = obj[_ref][5] - 4096;
		Effects.CreateSmokeRand(x + offset, y + offset);
		Effects.CreateSmokeRand(x + offset, y - offset);
		Effects.CreateSmokeRand(x - offset, y + offset);
		Effects.CreateSmokeRand(x - offset, y - offset);
		GoGoRescue.PlaySFX(SFX_APPEAR);
		for (i = actlist; i != - 1; i = obj[i][3])
		{
			if (obj[i][14] == _ref)
			{
				
				obj[i][14] = - 1;
			}
		}
	}
internal static void  SendMessage(int _ref, int mess)
	{
		// Group 0 objects send nothing. The bit is set on the sender and in slot 0, meaning any
		// member has sent it. Slot 1 is set only when no member on the active, inactive or sleeper
		// lists lacks the bit, so in a group of three it waits for the third sender.
		int grpindex = obj[_ref][13];
		int i;
		bool send = true;
		if (grpindex == 0)
			return ;
		BoxALApplication.DebugOut(0, "Message: " + (_ref) + ", " + (mess));
		obj[_ref][15] |= mess;
		messages[grpindex][0] |= (short) mess;
		last_obj_x = obj[_ref][4];
		last_obj_y = obj[_ref][5];
		for (i = actlist; i != - 1; i = obj[i][3])
		{
			if (obj[i][13] == grpindex && (obj[i][15] & mess) == 0)
			{
				send = false;
				break;
			}
		}
		if (send)
			for (i = inactlist; i != - 1; i = obj[i][3])
			{
				if (obj[i][13] == grpindex && (obj[i][15] & mess) == 0)
				{
					send = false;
					break;
				}
			}
		if (send)
			for (i = sleeperlist; i != - 1; i = obj[i][3])
			{
				if (obj[i][13] == grpindex && (obj[i][15] & mess) == 0)
				{
					send = false;
					break;
				}
			}
		if (send)
			messages[grpindex][1] |= (short) mess;
		CheckTasks();
	}
internal static void  CheckTasks()
	{
		int t, i;
		short request;
		bool meetsRequest;
		// A task fires when all of its conditions, across all nine tasks, match their slot. Type 1
		// queues a call and clears the condition bits so the task can fire again; other types
		// queue a jump and disable the task by zeroing its count.
		for (t = 0; t < 9; t++)
		{
			if (tasks[t][0] != 0)
			{
				meetsRequest = true;
				i = 0;
				for (int j = 0; j < tasks[t][0]; j++)
				{
					request = tasks[t][4 + i];
					if (tasks[t][5 + i] == 1)
					{
						if ((messages[tasks[t][3 + i]][1] & request) != request)
							meetsRequest = false;
					}
					else
					{
						if ((messages[tasks[t][3 + i]][0] & request) != request)
							meetsRequest = false;
					}
					i += 3;
				}
				if (meetsRequest)
				{
					StoreJump(tasks[t][2], tasks[t][1]);
					if (tasks[t][1] == 1)
					{
						i = 0;
						for (int j = 0; j < tasks[t][0]; j++)
						{
							messages[tasks[t][3 + i]][tasks[t][5 + i]] &= (short) (~ tasks[t][4 + i]);
							i += 3;
						}
					}
					else
					{
						tasks[t][0] = 0;
					}
				}
			}
		}
	}
internal static void  StoreJump(short index, short type)
	{
		// A ring of 16 entries with no full check: a seventeenth pending jump overwrites the
		// oldest.
		spt_jumpqueue[spt_jumpindex] = index;
		spt_jumptype[spt_jumpindex] = type;
		spt_jumpindex = (short) ((spt_jumpindex + 1) & 15);
	}
internal static void  CheckJump()
	{
		int i;
		// Scanning starts at the next write slot, which is the oldest entry once the ring has
		// wrapped. At most one jump is taken per call, so others stay queued for later frames.
		int index = spt_jumpindex;
		for (i = 0; i < 16; i++)
		{
			if (spt_jumpqueue[index] != - 1)
			{
				if (spt_jumptype[index] == 1)
				{
					// A type 1 jump acts as a call, saving the current wait so opcode 103 can
					// restore it on return. Any other type drops the wait and jumps.
					spt_stackedevent[spt_stack_level] = spt_waitevent;
					spt_waitevent = 0;
					spt_stack[spt_stack_level] = spt_index;
					spt_stack_level++;
					spt_index = spt_jumpqueue[index];
				}
				else
				{
					spt_waitevent = 0;
					spt_index = spt_jumpqueue[index];
				}
				spt_jumpqueue[index] = - 1;
				return ;
			}
			index = (index + 1) & 15;
		}
	}
internal static int Sin(int angle)
	{
		// A turn is 256 steps, and Game.sin holds the first quarter, indices 0 to 63. Other
		// quarters mirror it: angle 64 reads index 63, and angle 200 gives -sin[55].
		angle &= 255;
		if (angle < 64)
			return Game.sin[angle];
		else if (angle < 128)
			return Game.sin[127 - angle];
		else if (angle < 192)
			return - Game.sin[angle - 128];
		else
			return - Game.sin[255 - angle];
	}
internal static int Cos(int angle)
	{
		// Adding 192, which is three quarters of a turn, gives minus the cosine: the throw takes its
		// vertical speed from it, upward (negative y) for small angles.
		return Sin((short) (angle + 192));
	}
internal static int GetAngle(int dx, int dy)
	{
		// The arguments are swapped, so inside ATan2 xx is dy and yy is dx.
		return ATan2(dy, dx);
	}
internal static int ATan2(int xx, int yy) {
		int x = System.Math.Abs(xx);
		int y = System.Math.Abs(yy);
		
		int angle = 0;
		if (xx == 0 && yy == 0)
			return 0;
		
		int baseAngle;
		int computedAngle;
		// The signs and the larger magnitude pick one of eight octants with a base in steps of
		// 256. FPDiv gives a ratio from 0 to 256, so the sum spans 0 to 2048, and *32 >> 8 divides
		// it by 8 into 0 to 255. For example, (5, 5) gives 768 + (256 - 256) = 768, then 96.
		if (xx < 0) {
			if (yy > 0) {
				if (x < y) {
					baseAngle = 64 * 4;
					computedAngle = 64 * 4 - FPDiv(x, y);
				}
				else {
					baseAngle = 0;
					computedAngle = FPDiv(y, x);
				}
			}
			else {
				if (x < y) {
					baseAngle = 256 * 6;
					computedAngle = FPDiv(x, y);
				}
				else {
					baseAngle = 256 * 7;
					computedAngle = 64 * 4 - FPDiv(y, x);
				}
			}
		}
		else {
			if (yy > 0) {
				if (x < y) {
					baseAngle = 256 * 2;
					computedAngle = FPDiv(x, y);
				}
				else {
					baseAngle = 256 * 3;
					computedAngle = 64 * 4 - FPDiv(y, x);
				}
			}
			else {
				if (x < y) {
					baseAngle = 256 * 5;
					computedAngle = 64 * 4 - FPDiv(x, y);
				}
				else {
					baseAngle = 256 * 4;
					computedAngle = FPDiv(y, x);
				}
			}
		}
		
		computedAngle += baseAngle;
		computedAngle *= 32;
		angle = (computedAngle >> 8);
		
		return angle & 255;
	}
internal static int Home(int a, int target, int dist) {
		// Moves a toward target by at most dist without overshooting: a = 10, target = 3, dist = 5
		// gives 5, then 3 on the next call. Once a is clamped to target, the second test does
		// nothing.
		if (a > target) {
			a -= dist;
			if (a < target)
				a = target;
		}
		if (a < target) {
			a += dist;
			if (a > target)
				a = target;
		}

		return a;
	}
internal static int Clamp(int a, int min, int max)
	{
		if (a < min)
			return min;
		if (a > max)
			return max;
		return a;
	}
internal static int FPMul(int x, int y) {
		// Values carry an 8-bit fraction, so the product is shifted back by 8: 384 * 512 >> 8 =
		// 768, that is 1.5 * 2 = 3. The long product avoids overflow before truncation to int.
		long lx = (long) x;
		long ly = (long) y;
		
		long mulResult = lx * ly;
		
		int result = (int) (mulResult >> 8);
		return result;
	}
internal static int FPDiv(int x, int y)
	{
		long lx = (long) x;
		// A zero divisor becomes 1, giving x * 256 instead of an exception. Otherwise 1 / 2 gives
		// 128 (0.5), with integer division truncating toward zero.
		if (y == 0)
			y = 1;
		
		lx <<= 8;
		lx /= y;
		return (int) lx;
	}
internal static int GetDir(int dx, int dy)
	{
		int x1, y1;
		int dir = 1;
		
		if (dx > 0)
			x1 = dx;
		else
			x1 = - dx;
		if (dy > 0)
			y1 = dy;
		else
			y1 = - dy;
		
		// Direction 1 (diagonal) is the default. 0 means the vertical component is over four times
		// the horizontal, and 2 means the reverse. Positive dy mirrors the value to 4 - dir, and
		// negative dx mirrors it to 8 - dir. So (0, -5) gives 0, (0, 5) gives 4, (-10, 1) gives 6,
		// and (0, 0) gives 1.
		if (x1 < y1 >> 2)
			dir = 0;
		else if (y1 < x1 >> 2)
			dir = 2;
		
		if (dy > 0)
			dir = 4 - dir;
		if (dx < 0)
			dir = 8 - dir;
		dir &= 7;
		
		return dir;
	}
}
