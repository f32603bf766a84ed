public partial class GamePlay
{
	/// <summary>
	/// Runs one update pass over the active object list, which is linked through obj[x][3] and ends
	/// at -1. It first removes objects marked for deletion and stops there while gameflags bit 4 is
	/// set. Otherwise it handles a tap that picks a ghost, then updates each object by type
	/// (obj[x][0]) and state (obj[x][2]), runs bomb countdowns, and finally starts or stops loop
	/// effect 2.
	/// </summary>
	static internal void UpdateObjects()
	{
		int i, j, temp;
		bool flag;
		int newx;
		bool quittimernotset = false;

		// Reset every call, so the camera focus comes only from objects that claim it this pass.
		// If several objects claim it, the last one in list order wins.
		camfocus2_x = camfocus2_y = -1;

		i = actlist;

		// delete marked objects
		while (i != -1)
		{
			// The next link is saved before RemoveObject, so the walk does not rely on obj[i][3]
			// after i is removed.
			j = obj[i][3];

			if ((obj[i][9] & 1) != 0) // marked for delete
				RemoveObject(i);

			i = j;
		}

		// The return comes after the deletion pass, so marked objects are still removed while
		// frozen. Nothing later runs, including the loop-effect handling at the end.
		if ((gameflags & 4) != 0) // frozen (in environment mode)
			return;

		// A negative tapX or tapY means there is no tap. Selection is skipped while gameflags bit
		// 32 is set, which is the rewind case at the main loop's filter.
		if (GoGoRescue.tapX >= 0 && GoGoRescue.tapY >= 0 && (gameflags & 32) == 0)
		{
			i = actlist;

			while (i != -1)
			{
				if (obj[i][0] == 10 && i != active) // check to be sure it's a ghost
				{
					temp = obj[i][2];

					if (temp < 30 && temp != 15) // check state to be sure it's not a carried ghost or frozen
					{
						// ex and ey are the tap's world position minus the ghost's position, with
						// the position shifted down 7 bits to the scroll's scale. For example, a
						// ghost at 200,300 and a tap at world 210,250 give ex=10 and ey=-50, which
						// is inside the box.
						int ex = GoGoRescue.tapX - (obj[i][4] >> 7) + scrollx;
						int ey = GoGoRescue.tapY - (obj[i][5] >> 7) + scrolly;

						int dist = 32;
						int yoffset = 32 * 3;

						// The hit box runs 32 either side and up to 96 above the ghost's point.
						// The loop does not break, so when several ghosts match, each one gets the
						// message and the sound, and the last match stays active.
						if (ex >= -dist && ex <= dist && ey >= -yoffset && ey <= 0)
						{
							arrow_time = 16;
							arrow_obj = i;
							active = i;
							active_dir = ((obj[i][9] & 32) != 0) ? -1 : 1;
							SendMessage(active, 2);
							GoGoRescue.PlaySFX((int)GoGoRescue.SFX.SFX_TELEPORT);
						}
					}
				}

				i = obj[i][3];
			}
		}

		i = actlist;

		while (i != -1)
		{
			// Outside rewind every object updates. During rewind only objects in state 13 or with
			// obj[x][9] bit 0x2000 update.
			if ((gameflags & 32) == 0 || obj[i][2] == 13 || (obj[i][9] & 0x2000) != 0) // Show all objects in rewind mode
			{
				if ((Game.obj_props[obj[i][0]][6] & 256) != 0)
					Anim_Update(i);

				// This bit is cleared before any type logic, so it only survives the frame if
				// something sets it again.
				obj[i][9] &= ~0x02000000;

				if (obj[i][2] == 8)
					UpdateCarriedObject(i);
				else
				{
					// Bit 0x00800000 is kept only while the object stays in state 6 and near the
					// object in obj[i][14]. Distances are shifted down 8 bits. For example, an x
					// gap of 4096 gives 16 and clears the bit.
					if ((obj[i][9] & 0x00800000) != 0)
					{
						if (obj[i][2] != 6)
							obj[i][9] &= ~0x00800000;
						else
						{
							int dy1, dx1;

							dy1 = obj[i][14];
							dy1 = (obj[i][5] - obj[dy1][5]) >> 8;
							if (dy1 < 0) dy1 = -dy1;

							dx1 = obj[i][14];
							dx1 = (obj[i][4] - obj[dx1][4]) >> 8;
							if (dx1 < 0) dx1 = -dx1;

							if (dx1 >= 16 || dy1 >= 32) // Is the dude no longer near his carrier?!
								obj[i][9] &= ~0x00800000;
						}
					}

					switch (obj[i][0])
					{
						case 10: // GHOST
							UpdateFireman(i);
							break;

						case 14:
							switch (obj[i][2])
							{
								case 0: // NORMAL
									if (GetAnimation(i) == 0)
										SetAnimation(i, 3);

									// Bit 0x20 picks the direction, 256 per frame. Either the
									// 0x8000 flag or a true result from MoveSideways turns the
									// object around.
									if ((obj[i][9] & 0x20) == 0)
										newx = 256;
									else
										newx = -256;

									flag = MoveSideways(i, true, newx);

									if ((obj[i][9] & 0x8000) != 0 || flag)
									{
										obj[i][9] &= ~0x8000;
										obj[i][9] ^= 0x20;
									}

									// Scans for the first type-10 object that IsValidTarget
									// accepts. It is stored in obj[i][14], and the loop breaks so
									// only one charge starts.
									temp = actlist;

									while (temp != -1)
									{
										if (obj[temp][0] == 10 && IsValidTarget(i, temp))
										{
											// SET THE DARWIN OBJECT TO RIDE
											obj[i][14] = temp;
											SetObjectState(i, 11, 4);		// Start charging
											GoGoRescue.PlaySFX((int)GoGoRescue.SFX.SFX_DARWIN_CHARGE);
											break;
										}

										temp = obj[temp][3];
									}
									break;

								case 11: // CHARGING UP TIMER

									// Charging moves at 768, three times the walking speed. Here a
									// true result from MoveSideways ends the charge instead of
									// turning the object around.
									if ((obj[i][9] & 0x20) == 0)
										newx = 768;
									else
										newx = -768;

									flag = MoveSideways(i, true, newx);

									if (flag)
									{
										flag = false;
										obj[i][10] = 0;
										SetObjectState(i, 9, 6);
										obj[i][19] = 0;
									}
									else
									{
										if ((obj[i][9] & 0x8000) != 0)
										{
											obj[i][9] &= ~0x8000;
											obj[i][9] ^= 0x20;
										}

										// The target is checked again every frame. Losing it
										// clears obj[i][14] and returns to state 0.
										if (!IsValidTarget(i, obj[i][14]))
										{
											obj[i][14] = -1;
											SetObjectState(i, 0, 5);
										}
									}

									break;

								case 12: // WASTED
									// Counter 10 goes up once per frame, and the state returns to
									// 0 after the incremented value passes 10.
									if (++obj[i][10] > 10)
										SetObjectState(i, 0, 3);
									break;

								case 9:
									// Counter 10 starts from the 0 set when charging ended. The
									// object keeps moving on counts 0 to 6, which is 7 frames, and
									// switches to state 6 on the frame that reads 16.
									if (obj[i][10] < 7)
									{
										if ((obj[i][9] & 0x20) == 0)
											newx = 768;
										else
											newx = -768;

										MoveSideways(i, false, newx);
									}
									if (obj[i][10]++ >= 16)
									{
										SetObjectState(i, 6, 2);
										obj[i][18] = obj[i][19] = 0;
									}
									break;

								case 6: // GD_THROW
									if (!ProgressThrow(i))
									{
										// The fall is measured as the current y minus obj[i][11].
										// A throw that ends more than DEATH_DROP below that point
										// goes to state 30, and otherwise to state 0.
										temp = obj[i][5] - obj[i][11];

										if (temp > DEATH_DROP)
											SetObjectState(i, 30, 1);
										else
											SetObjectState(i, 0, 8);
									}

									break;

								case 30: // DIE
									camfocus2_x = obj[i][4];
									camfocus2_y = obj[i][5];

									// With bit 4 of obj[i][29] set, the object is launched upward
									// at -2048 into state 31 and explodes.
									if ((obj[i][29] & (1 << 4)) != 0) // NOTOUCHDEATH
									{
										obj[i][18] = 0;
										obj[i][19] = -2048;
										obj[i][2] = 31;
										ExplodeBomb(i);
									}
									break;

								case 31:
									// Gravity adds 256 per frame, so the starting -2048 reaches
									// zero after 8 frames. The object is marked for deletion once
									// it falls more than one and a half screen heights below the
									// scroll.
									obj[i][5] += obj[i][19];
									obj[i][19] += 96 * 2 + 64;
									if ((obj[i][5] >> 7) - scrolly > canvas_height * 3 / 2)
										obj[i][9] |= 1;
									break;

								case 7: // GD_SLEEP  (stationary)
									break;

								case 8: // DARWIN_NARROWSPACEENTRY
									break;

								case 10: // DARWIN_FRUSTRATED
									break;
							}

							// These two calls run every frame for type 14, whatever its state.
							CheckObjectInRegion(i);
							IncPlatformCounts(i);
							break;

						case 11: // DARWIN
						case 12:
						case 13:
							UpdateDarwin(i);
							break;

						case 15: // OBJ_NOMINATOR
							// Same handling as OBJ_FLUFF below. While thrown or touched, the
							// camera follows the object, and when the throw ends it goes to state
							// 0.
							if (obj[i][2] == 6 || obj[i][2] == 7) // OBJSTATE_NOM_THROW, OBJSTATE_NOM_TOUCH
							{
								camfocus2_x = obj[i][4];
								camfocus2_y = obj[i][5];

								CheckControlFocus(i);

								if (!ProgressThrow(i)) // move object
									SetObjectState(i, 0, 0); // GHOST_IDLE
							}
							break;


						case 19: // OBJ_FLUFF
							if (obj[i][2] == 6 || obj[i][2] == 7) // OBJSTATE_NOM_THROW, OBJSTATE_NOM_TOUCH
							{
								camfocus2_x = obj[i][4];
								camfocus2_y = obj[i][5];

								CheckControlFocus(i);

								if (!ProgressThrow(i)) // move object
									SetObjectState(i, 0, 0); // GHOST_IDLE
							}
							break;

						case 20: // OBJ_DARWIN_DEFEATED
							if (obj[i][2] == 6 || obj[i][2] == 7) // OBJSTATE_GD_THROW, OBJSTATE_GD_WALLGRAB
							{
								camfocus2_x = obj[i][4];
								camfocus2_y = obj[i][5];

								if (!ProgressThrow(i)) // move object
									SetObjectState(i, 11, 0); // OBJSTATE_DARWINDEF_IDLE
							}
							else if (obj[i][2] == 11) // OBJSTATE_DARWINDEF_SLIDE
							{
								camfocus2_x = obj[i][4];
								camfocus2_y = obj[i][5];

								MoveSideways(i, false, obj[i][18]);

								if ((GetTileProp(obj[i][4], obj[i][5] + 256) & 1) != 0) // FLOOR
								{
									obj[i][10] = 0;
									SetObjectState(i, 6, 2);
									obj[i][19] = 0;
								}
								else if ((obj[i][9] & 0x8000) != 0)
								{
									obj[i][9] &= ~0x8000;
									obj[i][9] ^= 0x20;
									obj[i][18] = -obj[i][18];
								}
							}
							break;

						case 16: // OBJ_GRENADE
						case 17: // OBJ_BOMB
						case 18: // OBJ_NASTY
						case 22: // OBJ_SKUNK
							if (obj[i][2] == 6 || obj[i][2] == 7) // OBJSTATE_NOM_THROW, OBJSTATE_NOM_TOUCH
							{
								camfocus2_x = obj[i][4];
								camfocus2_y = obj[i][5];

								CheckControlFocus(i);

								if (!ProgressThrow(i)) // move object
								{
									// A bomb that finishes a throw, and is not in state 7, starts
									// ticking. Other types are pushed out of walls. Bit 0x00010000
									// then picks state 12 or state 0.
									if (obj[i][0] == 17 && obj[i][2] != 7) // OBJ_BOMB, not OBJSTATE_NOM_TOUCH
										StartBombTicking(i);
									else
										MoveObjFromWall(i);

									if ((obj[i][9] & 0x00010000) != 0)
										SetObjectState(i, 0, 12); // GHOST_WASTED
									else
										SetObjectState(i, 0, 0); // GHOST_IDLE
								}
							}

							// This is checked after the throw handling. Any of these four types in
							// state 30 is flagged and removed at the start of the next call.
							if (obj[i][2] == 30) // OBJSTATE_DIE // check for landing on spikes, etc.
							{
								obj[i][9] |= 0x00000001; // flag for deletion
							}

							break;

						case 25: // OBJ_CLUE
							// Fires only once the timer in obj[i][22] reaches zero while in state
							// 10. It then moves to state 32 and sends message 1 once.
							if (obj[i][2] == 10 && obj[i][22] == 0) // timer has expired
							{
								obj[i][2] = 32; // next state
								SendMessage(i, 1);
							}
							break;

						case 26: // OBJ_STEALTH_TRANS
							if (obj[i][2] == 19) // Rocketing Up
							{
								// Bit 8 of obj[i][29] signals arrival and is cleared, so this
								// block runs once per flight.
								if ((obj[i][29] & 8) != 0)
								{
									obj[i][29] &= ~8;
									SetObjectState(i, 0, 0); // ROCKET_IDLE
									// The rider comes from obj[i][14]. It takes over the wall link
									// in obj[i][16], and that wall, plus the wall it links to if
									// any, gets bit 128 in obj[x][29].
									int darwin = obj[i][14];

									SetObjectState(darwin, 20, 1); // Retrieved Darwin
									int wall = obj[i][16];
									obj[darwin][16] = wall;
									obj[wall][29] |= 128;
									int wall2 = obj[wall][16];
									if (wall2 != -1)
										obj[wall2][29] |= 128;

									int r = 2048;
									// Four smoke puffs stack upward in steps of 2048, alternating
									// right and left of the transporter.
									Effects.CreateSmokeRand(obj[i][4] + r, obj[i][5] - r);
									Effects.CreateSmokeRand(obj[i][4] - r, obj[i][5] - r * 2);
									Effects.CreateSmokeRand(obj[i][4] + r, obj[i][5] - r * 3);
									Effects.CreateSmokeRand(obj[i][4] - r, obj[i][5] - r * 4);

									GoGoRescue.PlaySFX((int)GoGoRescue.SFX.SFX_TRANSPORTER);
								}
							}
							else if (obj[i][2] == 20) // Rocketing Down
							{
								// On the way down the rider is read from obj[i][16], not
								// obj[i][14]. The camera follows only when that object is type 10.
								int darwin = obj[i][16];

								if (obj[darwin][0] == 10)
								{
									camfocus2_x = obj[i][4];
									camfocus2_y = obj[i][5];
								}

								if ((obj[i][29] & 8) != 0)
								{
									obj[i][29] &= ~8;
									SetObjectState(i, 0, 0); // ROCKET_IDLE

									obj[darwin][10] = 0;
									// The rider is placed at the transporter's position and
									// settled. Bits 128 and 4 of its obj[x][29] are then cleared,
									// and bit 128 of its wall is cleared.
									obj[darwin][4] = obj[i][4];	// Should put him right where stealth was
									obj[darwin][5] = obj[i][5];
									SettleObj(darwin);							// Settle physics
									obj[darwin][29] &= ~(128+4); // Bring him down

									int wall = obj[darwin][16];

									if (wall != -1)
									{
										obj[wall][29] &= ~128; // Unlock wall we climbed for
									}

									int r = 2048;
									Effects.CreateSmokeRand(obj[i][4] + r, obj[i][5] - r);
									Effects.CreateSmokeRand(obj[i][4] - r, obj[i][5] - r * 2);
									Effects.CreateSmokeRand(obj[i][4] + r, obj[i][5] - r * 3);
									Effects.CreateSmokeRand(obj[i][4] - r, obj[i][5] - r * 4);
								}
							}
							break;

						case 3: // OBJ_BEAKER_GREEN
						case 4: // OBJ_BEAKER_BLUE
						case 5: // OBJ_BEAKER_RED
						case 6: // OBJ_BEAKER_PURPLE
							// Bit 0x00010000 is read and cleared every frame, so it has to be set
							// again each frame to hold state 10. Shutter work happens only on the
							// frame the state changes.
							temp = ((obj[i][9] & 0x00010000) != 0) ? 10 : 0; // OPENSHUTTER/OPEN:CLOSED
							obj[i][9] &= ~0x00010000; // OPENSHUTTER

							if (obj[i][2] != temp) // OPENSHUTTER
							{
								obj[i][2] = temp; // OPENSHUTTER/OPEN:CLOSED
								int shutter = obj[i][14]; // automatic shutter identifier

								if (temp == 10) // OPEN:CLOSED
								{
									bool opening = true;

									if (obj[i][0] == 6) // OBJ_BEAKER_PURPLE
									{
										// Purple toggles on each opening: an even counter opens
										// and an odd one closes. The counter goes up every time.
										opening = ((obj[i][10] & 1) == 0) ? true : false;
										obj[i][10]++;
									}

									SetShutterState(shutter, opening);
									SetAnimation(i, opening ? 1 : 0);
								}
								else if (obj[i][0] == 3) // OBJ_BEAKER_GREEN
								{
									SetShutterState(shutter, false);
									SetAnimation(i, 0);
								}
								else if (obj[i][0] == 5) // OBJ_BEAKER_RED
								{
									// Red starts a countdown from obj[i][30] when positive, and 32
									// frames otherwise. obj[i][6] is set to -1 so the first tick
									// always spawns a marker.
									int bombTimer = 32;

									if (obj[i][30] > 0)
										bombTimer = obj[i][30];

									obj[i][10] = bombTimer;

									// used as an output
									obj[i][6] = -1;
								}
							}

							// This runs in the same frame as the setup, so 32 becomes 31 at once
							// and gives 1 second (31/20), which spawns a type-34 marker with value
							// 2. At 19 the value becomes 1, and at 0 the shutter closes.
							if (obj[i][0] == 5 && obj[i][2] == 0 && obj[i][10] > 0)  // RED && open:closed
							{
								obj[i][10]--;
								int seconds = obj[i][10] / 20;

								if (seconds != obj[i][6])
								{
									obj[i][6] = seconds;

									temp = AddObject(34, obj[i][4], obj[i][5]);
									obj[temp][1] = seconds + 1;
								}

								if (obj[i][10] == 0)
								{
									SetShutterState(obj[i][14], false);
									SetAnimation(i, 0);
								}
							}

							break;

						case 7: // DOORS
						case 8:
						case 9:
							// Unlike the beakers, doors do not clear bit 0x00010000 here.
							temp = ((obj[i][9] & 0x00010000) != 0) ? 10 : 0; // OPENSHUTTER

							if (obj[i][2] != temp)
							{
								if (temp == 10) // OPEN:CLOSED
								{
									obj[i][2] = temp; // OPEN:CLOSED
									SetAnimation(i, 1);
									SetDoorCollision(i, 0);

									CheckForFallingObjects();

									GoGoRescue.PlaySFX((int)GoGoRescue.SFX.SFX_UNLOCKDOOR);
								}
								else if ((obj[i][9] & 0x01000000) == 0 && justRewound == 0) // CLOSE_DOORS_NOW
								{
									obj[i][2] = temp; // CLOSED
									SetAnimation(i, 3);
									SetDoorCollision(i, (1 << 12) | 1);
									GoGoRescue.PlaySFX((int)GoGoRescue.SFX.SFX_LOCKDOOR);
								}
								else
									SetAnimation(i, 4); // AUTOCLOSE
							}

							// Cleared every frame, so each setting of the bit delays closing by
							// one frame.
							obj[i][9] &= ~0x01000000; // bit for open/close
							break;

						case 27: // OBJ_STEALTH
							if (obj[i][2] == 30) // carried dead, waiting at tent
							{
								// A dead, carried object waits for obj[i][22] to reach zero before
								// it flags itself for deletion.
								if (obj[i][22] != 0)
									break;

								obj[i][9] |= 0x01;
							}
							else if (obj[i][2] == 6) // carried, waiting to be flown
							{
								if (Check_flying(i, false))
									SetObjectState(i, 0, 0); // IDLE
							}
							else // flying
							{
								// Any flying object in this state makes the quit loop effect
								// eligible at the end of the pass.
								quittimernotset = true;

								if (obj[i][22] == 214)
								{
									// The index wraps through a 256-entry random table. Counter 10
									// resets to a delay of 16 to 47 frames.
									if (--obj[i][10] < 0)
									{
										SetAnimation(i, 2);
										obj[i][9] &= ~0x20;
										// A delay of 16 plus a random 0 to 31.
										obj[i][10] = 16 + (rnd[rndi++&0xFF]&31);
									}
								}
							}
						break;

						case 21: // OBJ_TENT_RESURRECTING
							if (obj[i][2] == 30 && obj[i][22] == 0)
							{
								obj[i][9] |= 0x01;
							}
							break;

						case 34: // OBJ_SMOKEPUFF
							// Rises 256 per update and flags itself for deletion on its 8th
							// update, if the counter starts at 0.
							obj[i][5] -= 256;
							if (++obj[i][10] >= 8)
								obj[i][9] |= 0x01;
							break;

						case 33: // OBJ_BOILERPUFF
							obj[i][5] -= 256;
							if (++obj[i][10] >= 8)
								obj[i][9] |= 0x01;
							break;

						case 29: // OBJ_SUPERPROTON
							// Bit 0x40 marks the one-time setup: start at x 0 below the map's
							// bottom edge and start the siren.
							if ((obj[i][9] & 0x40) == 0)
							{
								obj[i][9] |= 0x40;
								obj[i][4] = 0;
								obj[i][5] = map_y_maxcoord + CARRY_HEIGHT_DARWIN;
								StartLoopFX(0); // superproton siren
							}

							// Rises 512 per frame while below the target y in obj[i][6] shifted
							// left 8 bits, then rises by obj[i][7].
							if (obj[i][5] > obj[i][6] << 8)
							{
								obj[i][5] -= 512;	// Going up at super speed??
							}
							else
								obj[i][5] -= obj[i][7];	// normal up


							// Every unsheltered object below the sweep line is hit on every frame
							// it stays there. The sweep itself is skipped because its y is not
							// greater than its own y.
							for (j = actlist; j != -1; j = obj[j][3])
							{
								if ((obj[j][9] & 0x0400) == 0) // i.e. not DISABLED_BY_SHELTER
								{
									if (obj[j][5] > obj[i][5])
									{
										switch (obj[j][0])
										{	// OBJECT TYPE
											case 10: // GHOST
												if (obj[j][2] == 6)
												{
													// Nominator
													GoGoRescue.PlaySFX((int)GoGoRescue.SFX.SFX_DARWIN_NOGOODBYE);
												}

												DropObject(j);
												SetObjectState(j, 30, 17); // DEAD Straignt up

												GoGoRescue.PlaySFX((int)GoGoRescue.SFX.SFX_GHOST_DEATH);
												break;

											case 11: // DARWIN
											case 12:
											case 13:
												if (obj[j][2] == 6)
												{
													// Nominator
													GoGoRescue.PlaySFX((int)GoGoRescue.SFX.SFX_DARWIN_NOGOODBYE);
												}

												SetObjectState(j, 30, 17); // DEAD Straignt up
												GoGoRescue.PlaySFX((int)GoGoRescue.SFX.SFX_GHOST_DEATH);
												break;

											case 15: // NOMINATOR
												// become fluff for cannon fodder
												if (obj[j][2] == 6)
												{
													// Nominator
													GoGoRescue.PlaySFX((int)GoGoRescue.SFX.SFX_DARWIN_NOGOODBYE);
												}

												// Type 15 is not killed. It is put in state 0 and
												// snapped to the sweep's y, so it is carried upward
												// with it.
												obj[j][2] = 0; //  Fluff Raise up
												obj[j][5] = obj[i][5];
												break;

											case 27: // OBJ_STEALTH
												SetObjectState(j, 30, 1);
												GoGoRescue.PlaySFX((int)GoGoRescue.SFX.SFX_STEALTH_DEATH);
												break;
										}
									}
								}
							}
							break;

						case 30: // OBJ_INFERNO
							if ((obj[i][9] & 0x40) == 0)
							{
								obj[i][9] |= 0x40;
								// Starts 5120 to the left of x 0 and moves right 512 per frame
								// until it reaches obj[i][6] shifted left 8 bits, then moves by
								// obj[i][7].
								obj[i][4] = -(20*256); // left side
								obj[i][5] = 0;
								StartLoopFX(1); // inferno siren
							}

							if (obj[i][4] < obj[i][6] << 8)
							{
								obj[i][4] += 512;	// Going right at super speed??
							}
							else
								obj[i][4] += obj[i][7];	// normal right


							for (j = actlist; j != -1; j = obj[j][3])
							{
								if ((obj[j][9] & 0x0400) == 0) // i.e. not DISABLED_BY_SHELTER
								{
									// Every unsheltered object left of the front is killed by
									// type.
									if (obj[j][4] < obj[i][4])
									{
										switch (obj[j][0])
										{	// OBJECT TYPE
											case 10: // GHOST
												DropObject(j);
												SetObjectState(j, 30, 16); // DEAD BURN AT THE STAKE!
												break;

											case 11: // DARWIN
											case 12:
											case 13:
												SetObjectState(j, 30, 16); // DEAD BURN AT THE STAKE!
												playDarwinDeathFX(j);
												break;

											case 27: // OBJ_STEALTH
												SetObjectState(j, 30, 1);
												break;
										}
									}
								}
							}
							break;

						case 28: // OBJ_DEFEATED_DARWIN
							// Returns to state 0 only from state 13, outside rewind, once
							// animation 0 is current.
							if (obj[i][2] != 13 || ((gameflags & (1 << 5)) != 0) || GetAnimation(i) != 0)
								break;

							obj[i][2] = 0; // closed door
							break;

						case 1: // OBJ_AIMHELPER
							if (obj[i][2] == 0) // looking
							{
								// Starts following the active object once that object enters state
								// 5, and copies its obj[x][17].
								if (active != -1 && obj[active][2] == 5) // GD_THROW
								{
									BoxALApplication.DebugOut(0, "Start aim line");

									obj[i][2] = 5; // OBJSTATE_AIMHELPER_THROW;
									obj[i][14] = active;
									// 99999 makes the comparison below differ, so the throw speeds
									// are worked out again in this same frame.
									obj[i][6] = 99999; // far away
									obj[i][17] = obj[active][17]; // type
								}
							}
							else if (obj[i][14] != active || obj[active][2] != 5) // GD_THROW
							{
								obj[i][2] = 0; // OBJSTATE_AIMHELPER_IDLE;

								BoxALApplication.DebugOut(0, "Stop aim line");
							}

							if (obj[i][2] == 0) // OBJSTATE_AIMHELPER_IDLE
								break;

							// The throw speeds are worked out again, and the line restarts, only
							// when the active object's obj[x][6], position or facing bit has
							// changed.
							if (obj[i][6] != obj[active][6] || obj[i][4] != obj[active][4]
								|| obj[i][5] != obj[active][5]
								|| (obj[i][9] & 0x20) != (obj[active][9] & 0x20))
							{
								obj[i][6] = obj[active][6];
								obj[i][4] = obj[active][4];
								obj[i][5] = obj[active][5];
								obj[i][9] &= ~0x20;
								obj[i][9] |= obj[active][9] & 0x20;
								SetThrowSpeeds(active, i);
								obj[i][10] = 0;
								obj[i][8] = 0;
								obj[i][2] = 5; // OBJSTATE_AIMHELPER_THROW;

							}

							if (obj[i][2] != 5) // OBJSTATE_AIMHELPER_THROW
								break;

							// The drawn line grows by 64 per frame, capped at trajline_max.
							obj[i][10] += 64;

							if (obj[i][10] <= trajline_max)
								break;

							obj[i][10] = trajline_max;
							break;

						case 35: // OBJ_MYSTERY_SPOT
							// Bit 0x40 makes this run once; the animation comes from obj[i][1].
							if ((obj[i][9] & 0x40) != 0) // already activated
								break;

							obj[i][9] |= 0x40;
							SetAnimation(i, obj[i][1]);
							break;

						case 36: // OBJ_FINALSCORE
							if ((obj[i][9] & 0x40) == 0) // TOUCHED FOR THE FIRST TIME
							{
								// Both bits are set together, so the effect plays once and the
								// object is removed at the start of the next call.
								obj[i][9] |= 0x40 | 0x01;

								switch (obj[i][1]) // creation type
								{	// SAME AS autowall
									case 3: // SMALL EXPLOSION
										Effects.CreateEffect(7, obj[i][4], obj[i][5], 0, 0);

										if (obj[i][0] != 18) // OBJ_NASTY
											GoGoRescue.PlaySFXrnd((int)GoGoRescue.SFX.SFX_EXPLODE, 3);
										else
											GoGoRescue.PlaySFX((int)GoGoRescue.SFX.SFX_DOG_SPORE);

										break;

									case 2: // BIG SMOKE
										int r = 1024;
										Effects.CreateSmokeRand(obj[i][4] + r, obj[i][5] + r);
										Effects.CreateSmokeRand(obj[i][4] + r, obj[i][5] - r);
										Effects.CreateSmokeRand(obj[i][4] - r, obj[i][5] + r);
										Effects.CreateSmokeRand(obj[i][4] - r, obj[i][5] - r);

										GoGoRescue.PlaySFX((int)GoGoRescue.SFX.SFX_HISSBIG);
										break;

									case 1: // SMOKE RANDOM
										Effects.CreateSmokeRand(obj[i][4], obj[i][5]);
										break;

									default: // NORMAL SMOKES
										Effects.CreateSmoke(obj[i][4], obj[i][5]);
										break;
								}
							}
							break;

					}
				} // else

				// These checks sit outside the carried branch, so the countdown keeps running
				// while these objects are carried. The same bit picked state 12 for them when a
				// throw ended.
				if ((obj[i][9] & 0x00010000) != 0) // BOMBLAUNCH
				{
					switch (obj[i][0])
					{
						case 16: // OBJ_GRENADE
						case 17: // OBJ_BOMB
						case 18: // OBJ_NASTY
						case 22: // OBJ_SKUNK
							if (--obj[i][6] <= 0) // BOMBLAUNCHTIMER
							{
								ExplodeBomb(i);
							}
							else
							{
								// Each change in obj[i][6]/20 spawns a marker 2560 above, showing
								// that value plus one. Values 2 and 1 play one sound and 0 plays
								// another.
								temp = obj[i][6] / 20;

								if (temp != obj[i][8])
								{
									obj[i][8] = temp;

									int a = AddObject(34, obj[i][4], obj[i][5] - 2560);
									obj[a][1] = temp + 1;

									if (temp == 0)
										GoGoRescue.PlaySFX((int)GoGoRescue.SFX.SFX_BOMBDELAY3);
									else if (temp < 3)
										GoGoRescue.PlaySFX((int)GoGoRescue.SFX.SFX_BOMBDELAY2);
								}
							}
							break;
					}
				}
			} // If rewind, ignore all but darwin

			i = obj[i][3];

		} // while (i != -1)

		// The quit loop plays only while some flying object was seen this pass and quittimer is 0.
		// Otherwise it is stopped every pass.
		if (quittimernotset && quittimer == 0)
			StartLoopFX(2); // quit loop
		else
			StopLoopFX(2);
	}


}
