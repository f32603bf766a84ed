public partial class GamePlay
{
	/// <summary>
	/// The tileprops bits of the tile holding world point (x, y); 0 (empty) off the map.
	/// </summary>
	internal static int GetTileProp(int x, int y)
	{
		x >>= 12;
		y >>= 12;
		if (x < 0 || y < 0 || x >= map_x_size || y >= map_y_size)
			return 0;
		return tileprops[x][y];
	}

	/// <summary>
	/// The mapinfo byte of the tile holding world point (x, y): a platform group, 0x80 | object or
	/// stashed tile, or -1 for nothing, which is also the answer off the map.
	/// </summary>
	internal static int GetTileInfo(int x, int y)
	{
		x >>= 12;
		y >>= 12;
		if (x < 0 || y < 0 || x >= map_x_size || y >= map_y_size)
			return -1;
		return mapinfo[x][y];
	}

	internal static void SettleObj(int a)
	{
		Settle(a, 1);
	}

	/// <summary>
	/// The aim line models a thrown object, which breaks glass, so glass is not floor for it.
	/// </summary>
	internal static void SettleObjIgnoreGlass(int a)
	{
		Settle(a, 0x41);
	}

	/// <summary>
	/// Stands the object on the nearest floor (bit 1; with mask 0x41 glass does not count): up out
	/// of a floor it has sunk into, else down onto the first floor below. Its feet end on the last
	/// unit above the floor tile. Only y changes; with no floor below it stays where it is.
	/// </summary>
	internal static void Settle(int a, int mask)
	{
		int x = obj[a][4];
		int y = obj[a][5] & -4096;
		if ((GetTileProp(x, y) & mask) == 1)
		{
			while (y > 0 && (GetTileProp(x, y - 4096) & mask) == 1)
				y -= 4096;
			obj[a][5] = y - 1;
			return;
		}
		for (y += 4096; y < map_y_maxcoord; y += 4096)
		{
			if ((GetTileProp(x, y) & mask) == 1)
			{
				obj[a][5] = y - 1;
				return;
			}
		}
	}

	/// <summary>
	/// A throw keeps only the centre out of walls; this pushes the body (COLLISION_WIDTH either
	/// side, as in MoveSideways) clear of a wall beside it and inside the map edges. Only x changes.
	/// </summary>
	internal static void MoveObjFromWall(int a)
	{
		int x = obj[a][4];
		int y = obj[a][5];
		if ((GetTileProp(x - 1024, y) & 1) != 0)
			x = ((x - 1024) & -4096) + 4096 + 1024;
		else if ((GetTileProp(x + 1024, y) & 1) != 0)
			x = ((x + 1024) & -4096) - 1 - 1024;
		obj[a][4] = Clamp(x, 1024, map_x_maxcoord - 1 - 1024);
	}

	/// <summary>
	/// Sets the solid and not-on-minimap bits (4097) of every tile the door or shutter covers to
	/// props, leaving its other bits, so it can be re-run after a rewind.
	/// </summary>
	internal static void SetDoorCollision(int a, int props)
	{
		for (int x = 0; x < map_x_size; x++)
		{
			for (int y = 0; y < map_y_size; y++)
			{
				if (DoorCovers(a, x, y))
					tileprops[x][y] = (short)((tileprops[x][y] & ~0x1001) | props);
			}
		}
	}

	/// <summary>
	/// A door or shutter covers obj_props SIZE x HEIGHT pixels (32 a tile) whose bottom row
	/// is its own tile row; type 8 reaches left from its own column, the others right.
	/// </summary>
	internal static bool DoorCovers(int a, int tx, int ty)
	{
		int t = obj[a][0];
		tx -= obj[a][4] >> 12;
		ty = (obj[a][5] >> 12) - ty;
		if (t == 8)
			tx = -tx;
		return tx >= 0 && ty >= 0 && tx < Game.obj_props[t][0] >> 5 && ty < Game.obj_props[t][1] >> 5;
	}

	/// <summary>
	/// Lights the fuse once: flag 0x10000 (ticking, and stuck for a sticky bomb) and the fuse in
	/// [6], counted down by UpdateObjects. It is the script timer [30] when set, one tick for the
	/// unstable chemicals and the pressure mine, else three seconds. [8] = -1 shows the first digit.
	/// </summary>
	internal static void StartBombTicking(int a)
	{
		if ((obj[a][9] & 0x10000) != 0)
			return;
		obj[a][9] |= 0x10000;
		if (obj[a][30] > 0)
			obj[a][6] = obj[a][30];
		else if (obj[a][0] == 18 || obj[a][0] == 22)
			obj[a][6] = 1;
		else
			obj[a][6] = 60;
		obj[a][8] = -1;
	}

	/// <summary>
	/// The blast of a bomb, or of a robot wreck (whose state the caller has just set). A bomb is
	/// used up. Breakable walls, and people, robots and bombs within BLAST_RANGE (squared, in
	/// 1/256 tile units) are hit: people and robots die, bombs start ticking.
	/// </summary>
	internal static void ExplodeBomb(int a)
	{
		int x = obj[a][4];
		int y = obj[a][5];
		if (obj[a][0] != 14)
		{
			obj[a][9] &= ~0x10000;
			UseUpObject(a);
		}
		Effects.CreateEffect(7, x, y, 0, 0);
		if (obj[a][0] == 18)
			GoGoRescue.PlaySFX(SFX_CHEMICAL_EXPLODE);
		else
			GoGoRescue.PlaySFXrnd(SFX_EXPLODE_1, 3);
		shake_count = 8;
		for (int p = 0; p < num_platforms; p++)
		{
			// Distance to the nearest tile of the group, with the same breaking steps as glass.
			int dx = (x - Clamp(x, platforms[p][1] << 12, ((platforms[p][1] + platforms[p][3]) << 12) - 1)) >> 8;
			int dy = (y - Clamp(y, platforms[p][2] << 12, ((platforms[p][2] + platforms[p][4]) << 12) - 1)) >> 8;
			if ((platforms[p][0] & 1) != 0 && dx * dx + dy * dy < BLAST_RANGE)
			{
				CreateDebris(p, x, y, platforms[p][0] & 2144);
				ModifyPlatformTiles(p, true);
				platforms[p][0] &= ~1;
			}
		}
		for (int j = actlist; j != -1; j = obj[j][3])
		{
			int t = obj[j][0];
			if (j == a || Dist2(a, j) >= BLAST_RANGE)
				continue;
			if (t == 16 || t == 17 || t == 18 || t == 22)
				StartBombTicking(j);
			else if ((obj[j][9] & 0x10000400) == 0x10000000 && obj[j][2] < 30)
			{
				// A carried victim is dropped first, so its carrier's death cannot revive it.
				if (obj[j][2] == 8)
					DropObject(obj[j][16]);
				SetObjectState(j, 30, t == 14 ? 1 : 16);
				playDarwinDeathFX(j);
			}
		}
	}

	/// <summary>
	/// A robot wants a fireman on foot on its own tile row, ahead of it, with no solid tile
	/// (wall or closed door) between them.
	/// </summary>
	internal static bool IsValidTarget(int a, int target)
	{
		if (target < 0 || obj[target][0] != 10)
			return false;
		int s = obj[target][2];
		if (s == 3 || (s > 5 && s != 17))
			return false;
		int y = obj[a][5];
		if ((obj[target][5] >> 12) != (y >> 12) || !Ahead(a, target))
			return false;
		for (int x = obj[a][4]; (x >> 12) != (obj[target][4] >> 12); x += Facing(a) << 12)
		{
			if ((GetTileProp(x, y) & 1) != 0)
				return false;
		}
		return true;
	}

	/// <summary>
	/// Region i holds an object when its feet (world >> 8, script units) lie in
	/// x1 &lt;= x &lt; x2, y1 &lt;= y &lt; y2.
	/// </summary>
	internal static bool InRegion(int i, int a)
	{
		int x = obj[a][4] >> 8;
		int y = obj[a][5] >> 8;
		return region[i][0] != -1 && x >= region[i][0] && x < region[i][2] && y >= region[i][1] && y < region[i][3];
	}

	/// <summary>
	/// The first script region holding the object, or -1.
	/// </summary>
	internal static int GetRegion(int a)
	{
		for (int i = 0; i < 3; i++)
		{
			if (InRegion(i, a))
				return i;
		}
		return -1;
	}

	/// <summary>
	/// Sends MSG_REGION0 &lt;&lt; i to the object's group when it enters region i. Leaving clears the
	/// bit from the object's sent messages, so it is sent again on the next entry.
	/// </summary>
	internal static void CheckObjectInRegion(int a)
	{
		for (int i = 0; i < 3; i++)
		{
			int m = 0x100 << i;
			if (!InRegion(i, a))
				obj[a][15] &= ~m;
			else if ((obj[a][15] & m) == 0)
				SendMessage(a, m);
		}
	}

	/// <summary>
	/// Script CHECK_REGIONS: every live object takes its region now, and the people and robots
	/// already standing in a region send its message.
	/// </summary>
	internal static void SetAllRegions()
	{
		foreach (int head in new int[] { actlist, inactlist })
		{
			for (int i = head; i != -1; i = obj[i][3])
			{
				obj[i][20] = GetRegion(i);
				if (obj[i][0] >= 10 && obj[i][0] <= 14)
					CheckObjectInRegion(i);
			}
		}
	}

	/// <summary>
	/// Counts the live members of each group on the active and inactive lists and raises
	/// EVENT_IDGROUPKILLED (4) when a group that had members has none left. On the first tick of a
	/// level the counts left by the previous level only serve as the baseline.
	/// </summary>
	internal static void CountGroups()
	{
		int[] count = new int[16];
		foreach (int head in new int[] { actlist, inactlist })
		{
			for (int i = head; i != -1; i = obj[i][3])
			{
				if ((obj[i][9] & 1) == 0)
					count[obj[i][13]]++;
			}
		}
		for (int grp = 1; grp < 16; grp++)
		{
			if (groupcount[grp] > 0 && count[grp] == 0 && cycle > 1)
				spt_event |= 4;
			groupcount[grp] = (short)count[grp];
		}
	}

	/// <summary>
	/// Draws the objects bucket by bucket (the order SortObjects built) in the scroll of this frame,
	/// which is kept in sx and sy for the bubbles. The effects are drawn under bucket 21. Sprites
	/// face left as drawn, so they are mirrored when facing bit 0x20 is clear.
	/// </summary>
	internal static void DisplayObjects()
	{
		sx = scrollx - shake_x;
		sy = scrolly - shake_y;
		for (int b = 0; b < 24; b++)
		{
			if (b == 21)
				Effects.DrawAll(g, sx, sy);
			for (int p = bucket_sort[b]; p != -1; p = obj[p][12])
			{
				if ((obj[p][29] & 128) != 0)
					continue;
				int t = obj[p][0];
				int x = (obj[p][4] >> 7) - sx;
				int y = (obj[p][5] >> 7) - sy;
				switch (t)
				{
				case 1:
					DrawTrajectory();
					break;
				case 29:
					// The flood fills below its line and the fire wall left of its line, in their
					// minimap colours.
					g.setColor(0x099EDE);
					g.fillRect(0, y, canvas_width, canvas_height - y);
					break;
				case 30:
					g.setColor(0xF35630);
					g.fillRect(0, 0, x, canvas_height);
					break;
				case 32:
					GoGoRescue.hfont[0].drawTextLine(g, tempString[obj[p][8]], x, y, 17, null, 0, 0);
					break;
				case 33:
					GoGoRescue.hfont[0].drawString(g, scream.Substring(obj[p][8], 1), x, y, 17);
					break;
				case 34:
					GoGoRescue.hfont[0].drawString(g, "" + obj[p][1], x, y, 17);
					break;
				default:
					Anim_Draw(p, x, y, ((obj[p][9] & 0x20) == 0) ? 512 : 0);
					// Linked switches, shutters and teleporters show their shared letter.
					if (((t >= 3 && t <= 9) || t == 26) && obj[p][14] != -1 && mini_max_frame > 0)
						GoGoRescue.image[GFX_SWITCH_LETTERS].draw(g, x, y, obj[p][8], 0);
					break;
				}
			}
		}
	}

	/// <summary>
	/// While the active fireman aims, the aim line object is flown through the real throw physics
	/// for its [10] steps, with a dot every second step and a green end dot when it lands. The camera
	/// looks at the end (aimend); the object is put back as it was.
	/// </summary>
	internal static void DrawTrajectory()
	{
		int t = trajectory_line;
		aimend_x = aimend_y = -1;
		if (obj[t][2] != 5)
			return;
		int[] keep = (int[])obj[t].Clone();
		// The flight starts from here, as SetObjectState starts a real throw.
		obj[t][11] = obj[t][5];
		throw_result = 0;
		for (int n = 0; n < keep[10] && ProgressThrow(t); n++)
		{
			if ((n & 1) == 0)
				DrawTrajectoryDot(false);
		}
		aimend_x = obj[t][4];
		aimend_y = obj[t][5];
		DrawTrajectoryDot(throw_result == 1);
		obj[t] = keep;
	}

	/// <summary>
	/// Advances the bubble animations and draws the six action bubbles.
	/// </summary>
	internal static void DisplayTouchIcons()
	{
		iconCycle = (iconCycle + 1) % 24;
		bubbleCycle = (bubbleCycle + 1) % 12;
		for (int i = 0; i < 6; i++)
			drawBubble(i);
	}

	internal static int Facing(int a)
	{
		return ((obj[a][9] & 0x20) != 0) ? -1 : 1;
	}

	/// <summary>
	/// Whether b lies ahead of a in the direction a faces.
	/// </summary>
	internal static bool Ahead(int a, int b)
	{
		return (obj[b][4] - obj[a][4]) * Facing(a) > 0;
	}

	/// <summary>
	/// Squared distance in 1/256 tile units, the scale of the *_RANGE constants.
	/// </summary>
	internal static int Dist2(int a, int b)
	{
		int dx = (obj[a][4] - obj[b][4]) >> 8;
		int dy = (obj[a][5] - obj[b][5]) >> 8;
		return dx * dx + dy * dy;
	}

	/// <summary>
	/// Two bodies touch when their feet are less than two COLLISION_WIDTHs apart across and less
	/// than a tile apart up or down.
	/// </summary>
	internal static bool Touching(int a, int b)
	{
		int dx = obj[a][4] - obj[b][4];
		int dy = obj[a][5] - obj[b][5];
		return dx > -2048 && dx < 2048 && dy > -4096 && dy < 4096;
	}

	/// <summary>
	/// Once per tick after the updates: the contacts no update handles itself (switches, shutters,
	/// catching and picking up, keys, extinguishers, exits, coins, robots, fires, mines and
	/// teleporters), the grunts' lifetime, then the moves between the active and inactive lists.
	/// Nothing meets while the level is frozen or a victim is exiting.
	/// </summary>
	internal static void ObjObjCollision()
	{
		int pick = -1;
		for (int a = actlist; a != -1 && (gameflags & (4 | 0x20)) == 0; a = obj[a][3])
		{
			int t = obj[a][0];
			if (t == 32)
			{
				// A grunt rises for a second and goes.
				obj[a][5] -= 128;
				if (++obj[a][10] >= 20)
					obj[a][9] |= 1;
				continue;
			}
			if (obj[a][2] == 20 && t >= 10 && t <= 13)
			{
				// A teleport rider: once gone from the departure pad ([14]) the target pad ([16])
				// brings it in and the departure pad gets its link back; once shown again it is
				// back on foot.
				int d = obj[a][16];
				if ((obj[a][29] & 128) == 0)
					SetObjectState(a, 0, 0);
				else if (obj[d][2] == 0)
				{
					obj[obj[a][14]][14] = d;
					SetObjectState(d, 20, 1);
				}
				continue;
			}
			if ((obj[a][9] & 0x401) != 0)
				continue;
			for (int b = actlist; b != -1; b = obj[b][3])
			{
				if (b == a || (obj[b][9] & 0x401) != 0)
					continue;
				int s = obj[a][2];
				int tb = obj[b][0];
				int sb = obj[b][2];
				bool touch = Touching(a, b);
				bool person = tb >= 10 && tb <= 13;
				// Anything that can fall presses switches and mines, unless flying or carried.
				bool standing = (obj[b][9] & 0x20000000) != 0 && (sb < 6 || sb > 8);
				switch (t)
				{
				case 3:
				case 4:
				case 5:
				case 6:
					if (touch && standing)
						obj[a][9] |= 0x10000;
					break;
				case 7:
				case 8:
				case 9:
					if (s == 10 && (obj[b][9] & 0x20000000) != 0 && DoorCovers(a, obj[b][4] >> 12, obj[b][5] >> 12))
						obj[a][9] |= 0x1000000;
					break;
				case 10:
					// A fireman on his feet catches a thrown item or victim once it has left its
					// thrower; the active one is offered what lies at his feet.
					if (touch && (s == 0 || s == 2) && sb == 6 && (obj[b][9] & 0x800800) == 0x800)
					{
						PickupObject(a, b);
						GoGoRescue.PlaySFX(SFX_FMAN_CATCH);
						AddGrunt(a, TXT_GOTCHA);
					}
					else if (touch && a == active && s == 0 && sb == 0 && (obj[b][9] & 0x800) != 0)
						pick = b;
					break;
				case 13:
					// A funzee picks up the items it walks into, and uses them like a fireman.
					if (touch && s == 0 && sb == 0 && (obj[b][9] & 0xA00) == 0x800)
					{
						PickupObject(a, b);
						GoGoRescue.PlaySFX(SFX_FUNZ_PICKUP);
					}
					break;
				case 14:
					if (touch && s == 11 && b == obj[a][14])
					{
						SetObjectState(b, 30, 18);
						obj[a][10] = 0;
						SetObjectState(a, 12, 7);
						GoGoRescue.PlaySFX(SFX_ROBOT_KILL);
					}
					break;
				case 21:
					if (touch && s == 0 && person)
					{
						SetObjectState(a, 30, 1);
						addScore(coin_value);
						coin_value += BONUS_COIN_INCREMENT;
						GoGoRescue.PlaySFX(SFX_BONUS_COIN);
					}
					break;
				case 22:
					if (touch && standing)
						StartBombTicking(a);
					break;
				case 25:
					// A key carried or thrown to a closed door opens it; both items are used within
					// EXTINGUISHER_RANGE_SQR, since a door keeps its carrier a tile away.
					if (s == 0 && tb == 19 && sb >= 6 && sb <= 8 && Dist2(a, b) < EXTINGUISHER_RANGE_SQR)
					{
						UseUpObject(b);
						obj[a][2] = 10;
						SetAnimation(a, 1);
						SetDoorCollision(a, 0);
						GoGoRescue.PlaySFX(SFX_KEY_UNLOCKS_DOOR);
					}
					break;
				case 26:
					// Someone walking into a linked pad: the pad ([14] rider, [16] target) departs,
					// and the target pad's [16] is the rider, which the departure hides.
					if (touch && s == 0 && person && sb == 0 && obj[a][14] != a && Ahead(b, a))
					{
						int d = obj[a][14];
						obj[a][16] = d;
						obj[a][14] = b;
						obj[d][16] = b;
						obj[b][14] = a;
						obj[b][2] = 19;
						obj[b][4] = obj[a][4];
						SetObjectState(a, 19, 1);
					}
					break;
				case 27:
					if (s != 0)
						break;
					if (tb == 15 && sb >= 6 && sb <= 8 && Dist2(a, b) < EXTINGUISHER_RANGE_SQR)
					{
						UseUpObject(b);
						SetObjectState(a, 30, 1);
						GoGoRescue.PlaySFX(SFX_FIRE_OUT);
					}
					else if (touch && person && (sb == 6 || sb == 7))
					{
						SetObjectState(b, 30, 16);
						playDarwinDeathFX(b);
					}
					else if (touch && person && (sb == 0 || sb == 4) && Ahead(b, a))
					{
						// People on foot stop at a fire; victims turn back.
						obj[b][4] = obj[a][4] - Facing(b) * 2048;
						obj[b][9] |= 0x8000;
					}
					break;
				case 28:
					if (touch && s == 0 && tb >= 11 && tb <= 13 && sb < 30 && sb != 13)
					{
						if (sb == 8)
							DropObject(obj[b][16]);
						SetObjectState(b, 13, 1);
						obj[b][14] = a;
						obj[a][2] = 13;
						SetAnimation(a, 1);
						gameflags |= 0x20;
						GoGoRescue.PlaySFX(SFX_DOOR_OPEN);
						GoGoRescue.PlaySFX(tb == 11 ? SFX_TWONK_CELEBRATE : (tb == 12 ? SFX_SCREEB_CELEBRATE : SFX_FUNZ_CELEBRATE));
					}
					break;
				}
			}
		}
		// A text slot that no live grunt shows (expired, recycled off screen or rewound away) is
		// given back.
		for (int i = 0; i < 4; i++)
		{
			int a = actlist;
			while (a != -1 && (obj[a][0] != 32 || obj[a][8] != i || (obj[a][9] & 1) != 0))
				a = obj[a][3];
			if (a == -1)
				tempString_deallocate(i);
		}
		if (pick != -1)
		{
			showBubble(0, pick, 0);
			if (bubbleTapped(0) || (GoGoRescue.dbkeys & (GKEY_SELECT | GKEY_DO_ACTION)) != 0)
			{
				PickupObject(active, pick);
				GoGoRescue.PlaySFX(SFX_FMAN_PICKUP);
			}
		}
		CheckNonActiveObjects();
	}
}
