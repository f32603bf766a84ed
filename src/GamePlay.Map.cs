/*
 * Loads a level's map from run-length-encoded resources and derives a property word for each tile.
 * It groups tiles carrying bits 32, 64 or 2048 into rectangular platforms, and keeps their
 * collision state in step with the tile arrays as they break or are restored. A small list of
 * serialized snapshots lets play roll back: restoring one reapplies door collisions and platform
 * tile changes. The file also interprets per-object animation sequences and shows timed messages.
 * ReadMapArray must run first, because it sizes the tile arrays and builds the platforms that the
 * other map methods index.
 */
using System;
using System.Collections;


public partial class GamePlay
{
	// Simple Random Number Generation
	internal static sbyte[] rnd = new sbyte[256];

	/// <summary>
	/// One property word per tile value, filled byte-swapped from /tiledata.dat by ReadMapArray and
	/// looked up with the tile value masked to 0..127.
	/// </summary>
	internal static short[] tiledata = new short[208];

	internal static sbyte[] bucket_sort = new sbyte[24];

// SCRIPT GLOBALS
	internal static short[] spt_jumpqueue = new short[16];
	internal static short[] spt_jumptype = new short[16];
	internal static short[] spt_stack = new short[8];
	internal static short[] spt_loop_count = new short[8];
	internal static short[] spt_stackedevent = new short[8];

	internal static short[] groupcount = new short[16];

	internal static string scream = " WOOOooo  Aaaaahhhh!";


	internal static int[] bubbleState = new int[6];
	internal static int[] bubbleX = new int[6];
	internal static int[] bubbleY = new int[6];
	/// <summary>
	/// One start frame for each of the six bubble slots held in bubbleState, bubbleX and bubbleY.
	/// </summary>
	internal static readonly int[] BUBBLE_STARTFRAME = new int[] { 0, 24, 48, 48, 96, 72 };
	internal static bool centreTap = false;

	internal static int[] bigMedals = new int[] { 0, GFX_BIG_ROSETTE, GFX_BIG_MEDAL_BRONZE, GFX_BIG_MEDAL_SILVER, GFX_BIG_MEDAL_GOLD };
	internal static int[] smallMedals = new int[] { 0, GFX_ROSETTE, GFX_MEDAL_BRONZE, GFX_MEDAL_SILVER, GFX_MEDAL_GOLD };

	internal static readonly int[] bounce = new int[] { -4, -6, -4, 0 };
	internal static readonly int[] titleBounce = new int[] { 0, -5, -8, -5, 0, -1 };
	/// <summary>
	/// Matches the six entries of titleBounce.
	/// </summary>
	internal static int titleBounceLen = 6;
	internal static int lc_gap_y = 0;
	internal static int lc_gap_x = 0;
	/// <summary>
	/// Twelve-step offset cycle that rises to 5, falls to -5 and returns to 0.
	/// </summary>
	internal static int[] introRipple = {0, 2, 4, 5, 4, 2, 0, -2, -4, -5, -4, -2};
	internal static int[] loopFX = new int[] {79, 35, 34};
	/// <summary>
	/// One flag for each of the three entries in loopFX.
	/// </summary>
	internal static bool[] bLoopPlaying = new bool[3];

	internal static int iconCycle = 0;
	internal static int bubbleCycle = 0;
	internal static bool bHovering = false;

	/// <summary>
	/// Frame index per tick: most frames are shown for two ticks, and some are held for four, eight
	/// or twelve.
	/// </summary>
	internal static int[] iconFrames = new int[] {
		0, 0, 0, 0, 
		1, 1, 2, 2, 3, 3, 4, 4, 5, 5, 6, 6, 
		7, 7, 7, 7, 7, 7, 7, 7, 
		8, 8, 8, 8, 9, 9, 10, 10, 11, 11, 12, 12, 13, 13, 
		14, 14, 14, 14, 14, 14, 14, 14, 14, 14, 14, 14, 
		15, 15, 15, 15, 16, 16, 17, 17, 18, 18, 19, 19, 
		20, 20, 21, 21, 22, 22, 22, 22, 22, 22, 22, 22, 
		23, 23, 23, 23, 24, 24, 25, 25, 26, 26, 27, 27, 
		28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 
		29, 29, 30, 30, 31, 31, 30, 30, 29, 29, 32, 32, 
		29, 29, 30, 30, 31, 31, 30, 30, 29, 29, 32, 32
	};
	/// <summary>
	/// Each of these frame lists ends with -1 as its terminator.
	/// </summary>
	internal static int[] bubbleFrames_Hover = new int[] { 0, 1, 2, 3, 2, 1, -1 };
	internal static int[] bubbleFrames_Appear = new int[] { 8, -1 };
	internal static int[] bubbleFrames_Vanish = new int[] { 9, 8, 7, 6, 5, -1 };
	internal static int[] bubbleFrames_Activated = new int[] { 9, 1, 9, 1, -1 };

	internal static readonly int[] mini_platforms = {12, 9, 8, 14, 15, 13};
	internal static readonly int[] mini_ladders = {4, 10, 11, 5, 6, 7};


	/***********************************************************************************
	* Saving/Rolling-back system
	***********************************************************************************/
	internal static void SaveProgress()
	{
		// While gameflags bit 2048 is set, nothing is saved unless the rewind cheat is on.
		if (!GoGoRescue.bRewindCheat && (gameflags & 2048) != 0)
			return;

#region Discard old rollbacks...
		// Trimming before the add keeps at most five snapshots; stored_rollbacks is adjusted
		// alongside so it stays equal to rollbacklist.Count.
		while (rollbacklist.Count >= 5)
		{
			rollbacklist.RemoveAt(0);
			stored_rollbacks--;
		}
#endregion

		// A null result from a failed serialization adds nothing and leaves the counter unchanged.
		sbyte[] byteData = SaveRollback();

		if (byteData != null)
		{
			rollbacklist.Add(byteData);
			stored_rollbacks++;
		}
	}

	internal static void GetProgress(int level)
	{
		// level indicates how many rollbacks to travel back...
		// 0 actually means the most recent one...

		if (level == 0)
		{
			// Level 0 restores the separate rollbackNow snapshot and leaves both the list and
			// rollbacks_used untouched.
			RestoreRollback(rollbackNow);
			obj[trajectory_line][6] = 99999;
			return;
		}

		// Counts back from the newest entry: with 5 stored, level 1 picks index 4 and level 5
		// picks index 0, so level must lie between 1 and stored_rollbacks.
		int rollLevel = (stored_rollbacks - level);

		sbyte[] byteData = (sbyte[]) rollbacklist[rollLevel];

		if (byteData != null)
		{
			RestoreRollback(byteData);

			rollbacks_used++;
			obj[trajectory_line][6] = 99999;
		}
	}

	/// <summary>
	/// Drops the newest level entries from the end without restoring any: with 4 stored and level
	/// 2, indices 3 and then 2 are removed.
	/// </summary>
	internal static void FixRollbackLevel(int level)
	{
		for (int i = 0; i < level; i++)
		{
			stored_rollbacks--;
			rollbacklist.RemoveAt(stored_rollbacks);
		}
	}

	/// <summary>
	/// Under the rewind cheat, neither the limit nor the list changes; otherwise the oldest entries
	/// are dropped until the list fits.
	/// </summary>
	internal static void SetMaxRollbacks(int max)
	{
		if (GoGoRescue.bRewindCheat)
			return;

		max_rollbacks = max;

		while (rollbacklist.Count > max_rollbacks)
		{
			rollbacklist.RemoveAt(0);
			stored_rollbacks--;
		}
	}

	/// <summary>
	/// Field order here must match RestoreRollback exactly. The snapshot is 6 bytes of shorts, 24
	/// bytes of ints and 64×31×4 = 7936 bytes of object data, 7966 bytes in all, plus 8 bytes per
	/// platform.
	/// </summary>
	internal static sbyte[] SaveRollback()
	{
		int i, j;
		sbyte[] byte_data = null;

		try
		{
			ByteArrayOutputStream baos = new ByteArrayOutputStream();
			DataOutputStream dos = new DataOutputStream(baos);


			dos.writeShort(num_victims);
			dos.writeShort(killed_victims);

			dos.writeShort(gameflags);
			dos.writeInt(duration);

			dos.writeInt(active);
			dos.writeInt(actlist);
			dos.writeInt(inactlist);
			dos.writeInt(notusedlist);
			dos.writeInt(sleeperlist);

			for (i = 0; i < 64; i++)
				for (j = 0; j < 31; j++)
					dos.writeInt(obj[i][j]);

			// Only each platform's flag word and counter [6] are kept; position and size come from
			// the map load and never change.
			for (i = 0; i < num_platforms; i++)
			{
				dos.writeInt(platforms[i][0]);
				dos.writeInt(platforms[i][6]);
			}

			byte_data = baos.toByteArray();

			baos.Close();
		}
		catch (Exception e)
		{
		}

		// Null when writing fails before toByteArray runs.
		return byte_data;
	}

	internal static void RestoreRollback(sbyte[] data)
	{
		try
		{
			int old_plat_data;
			int i, j, z;
			ByteArrayInputStream bais = new ByteArrayInputStream(data);
			DataInputStream dis = new DataInputStream(bais);

			num_victims = dis.readShort();
			killed_victims = dis.readShort();

			gameflags = dis.readShort();
			duration = dis.readInt();

			active = dis.readInt();
			actlist = dis.readInt();
			inactlist = dis.readInt();
			notusedlist = dis.readInt();
			sleeperlist = dis.readInt();

			// Restored object records can carry door states that differ from the current
			// collision, so types 25, 7, 8 and 9 are re-masked: state 10 or 32 passes 0, and any
			// other state passes 4097.
			for (z = 0; z < 64; z++)
			{
				for (j = 0; j < 31; j++)
					obj[z][j] = dis.readInt();

				int type = obj[z][0];

				if (type == 25 || type == 7 || type == 8 || type == 9)
				{
					// Re-init their collision masks...
					if (obj[z][2] == 10 || obj[z][2] == 32)
						SetDoorCollision(z, 0);
					else
						SetDoorCollision(z, 4097);
				}
			}

			for (i = 0; i < num_platforms; i++)
			{
				old_plat_data = platforms[i][0];
				// The new flag word is stored before ModifyPlatformTiles runs, because that method
				// reads it to choose the tile type. Tiles change only when the word differs: bit 1
				// clear removes them, and bit 1 set rebuilds them.
				platforms[i][0] = dis.readInt();

				if (platforms[i][0] != old_plat_data)
				{
					if ((platforms[i][0] & 1) == 0)
						ModifyPlatformTiles(i, true);
					else
						ModifyPlatformTiles(i, false);
				}

				platforms[i][6] = dis.readInt();
			}

			bais.Close();
		}
		catch (Exception e)
		{
		}

		// Reset the other bits
		arrow_obj = active;
		// This and the line above run even when reading failed partway, using whatever active
		// holds by then.
		arrow_time = 16;
	}

	internal static void ReadMapArray()
	{
		int i, j, x;
		int thedistrict = -1;

		// The file number is level_num / 10 and the entry is level_num % 10, so level 23 reads
		// entry 3 of /maps2.dat.
		OpenRLEInputStream("/maps" + (level_num / 10) + ".dat", level_num % 10);

		map_block = ReadRLEVal(0);
		map_floor = ReadRLEVal(0);
		map_ladder = ReadRLEVal(0);
		// The byte is read to keep the stream aligned; the district actually used comes from
		// Island on the next line.
		map_district = ReadRLEVal(0);

		map_district = Island.district - 1;

		// Level flag 131072 forces background 6; flag 262144 forces 7, but only for districts
		// below 6.
		if ((level_flags & 131072) != 0)
			map_district = 6;
		else if ((level_flags & 262144) != 0 && Island.district < 6)
			map_district = 7;

		// Each graphics set sits at a fixed base index: blocks at 24, floors at 30, ladders at 36
		// and backgrounds at 15, so map_block 2 requests 26.
		Game.RequestMapGFX(GFX_BLOCKS, 24 + map_block);

		Game.RequestMapGFX(GFX_FLOORS, 30 + map_floor);

		Game.RequestMapGFX(GFX_LADDERS, 36 + map_ladder);

		Game.RequestMapGFX(GFX_BACKGROUND, 15 + map_district);

		thedistrict = map_district;

		map_x_size = ReadRLEVal(0);
		map_y_size = ReadRLEVal(0);

		// FixScrollLimits sizes the vertical scroll from map_y_dispsize, so it must be set before
		// that call.
		map_y_dispsize = map_y_size;

		// All four grids are indexed [x][y].
		maptiles = RectangularArrays.ReturnRectangularSbyteArray(map_x_size, map_y_size);
		maptiles2 = RectangularArrays.ReturnRectangularSbyteArray(map_x_size, map_y_size);
		mapinfo = RectangularArrays.ReturnRectangularSbyteArray(map_x_size, map_y_size);
		tileprops = RectangularArrays.ReturnRectangularShortArray(map_x_size, map_y_size);

		FixScrollLimits();

		// The file stores each layer row by row, with y outer and x inner, and the second layer
		// follows the first.
		for (j = 0; j < map_y_size; j++)
		{
			for (i = 0; i < map_x_size; i++)
			{
				maptiles[i][j] = (sbyte) ReadRLEVal(0);
			}
		}

		for (j = 0; j < map_y_size; j++)
		{
			for (i = 0; i < map_x_size; i++)
			{
				maptiles2[i][j] = (sbyte) ReadRLEVal(0);
			}
		}

		CloseRLEInputStream();

		OpenRLEInputStream("/tiledata.dat", 0);

		for (x = 0; x < 208; x++)
		{
			// ReadRLEShort puts the first byte high, and the swap then moves it low, so the file
			// is little-endian: bytes 0x34, 0x12 give 0x3412, then 0x1234.
			tiledata[x] = SwapEndeanShort((short) ReadRLEShort(0));
		}

		CloseRLEInputStream();

		// Forces bit 1 on tile value 31; CheckForFallingObjects treats bit 1 under an object as
		// support.
		tiledata[31] = 1;

		for (j = 0; j < map_y_size; j++)
		{
			for (i = 0; i < map_x_size; i++)
			{
				short prop1, prop2;

				prop1 = tiledata[maptiles[i][j] & 127];
				prop2 = tiledata[maptiles2[i][j] & 127];

				// The low 14 bits of both layers are merged, the top bit of layer one moves to
				// 16384, and the top bit of layer two stays at 32768. For example, 0x8001 with
				// 0x0040 gives 0x4041.
				int prop = (prop1 | prop2) & 16383;
				if ((prop1 & 32768) != 0)
					prop |= 16384;
				if ((prop2 & 32768) != 0)
					prop |= 32768;

				tileprops[i][j] = (short)prop;
			}
		}

		// Grouping reads tileprops, so it must follow the property pass.
		CreatePlatformGroups();

		BoxALApplication.DebugOut(0, "ReadMapArray 7");

		if (thedistrict != -1)
		{
			OpenRLEInputStream("/backs.dat", thedistrict);

			bgd_x_size = ReadRLEVal(0);
			bgd_y_size = ReadRLEVal(0);
			// Centres the background vertically: a 20-row map with a 12-row background gives an
			// offset of 4. bgdtiles is not resized here.
			bgd_y_offset = (map_y_size - bgd_y_size) >> 1;

			for (j = 0; j < bgd_y_size; j++)
			{
				for (i = 0; i < bgd_x_size; i++)
				{
					bgdtiles[i][j] = (sbyte) ReadRLEVal(0);
				}
			}

			CloseRLEInputStream();
		}
	}

	/// <summary>
	/// One tile is 4096 world units or 32 pixels, so one pixel is 128 units.
	/// </summary>
	internal static void FixScrollLimits()
	{
		map_x_maxcoord = map_x_size << 12;
		map_y_maxcoord = map_y_size << 12;

		map_x_maxpix = map_x_size << 5;
		map_y_maxpix = map_y_dispsize << 5;

		int val;

		// The horizontal margin is half the overflow, clamped to 0..48. A 640-pixel map on a
		// 480-pixel canvas gives 80, clamped to 48, so the scroll runs from 48 to 112.
		val = (map_x_maxpix - canvas_width) / 2;

		int max_extend = 48;

		if (val < 0)
			val = 0;

		if (val > max_extend)
			val = max_extend;

		scroll_minx = val;
		scroll_maxx = map_x_maxpix - canvas_width - val;

		// The top limit is always 0, and the bottom limit is pulled in by the overflow, capped at
		// 32. A 480-pixel map on a 400-pixel canvas gives a maximum of 48.
		val = map_y_maxpix - canvas_height;

		if (val < 0)
			val = 0;

		if (val > 32)
			val = 32;

		scroll_miny = 0;
		scroll_maxy = map_y_maxpix - canvas_height - val;

		// When the map is smaller than the canvas, half the gap is rounded up to whole tiles. A
		// 32-pixel half-gap gives (32+31)/32 = 1.
		if (map_y_maxpix < canvas_height)
		{
			int extra_pix = (canvas_height - map_y_maxpix) / 2;
			map_y_offset = (extra_pix + 31) / 32;
		}
		else
		{
			map_y_offset = 0;
		}

		if (map_x_maxpix < canvas_width)
		{
			int extra_pix = (canvas_width - map_x_maxpix) / 2;
			map_x_offset = (extra_pix + 31) / 32;
		}
		else
		{
			map_x_offset = 0;
		}

		// Crossed limits collapse to their midpoint: a minimum of 0 and a maximum of -160 both
		// become -80.
		if (scroll_maxx < scroll_minx)
			scroll_maxx = scroll_minx = (scroll_maxx + scroll_minx) >> 1;

		if (scroll_maxy < scroll_miny)
			scroll_maxy = scroll_miny = (scroll_maxy + scroll_miny) >> 1;

		bCanScroll = false;
		if (scroll_maxx > scroll_minx || scroll_maxy > scroll_miny)
			bCanScroll = true;
	}

	internal static void CreatePlatformGroups()
	{
		int ty, tx;
		short ptype;


		for (ty = 0; ty < map_y_size; ty++)
		{
			for (tx = 0; tx < map_x_size; tx++)
			{
				// -1 marks a tile with no platform; any other value is a platform index.
				mapinfo[tx][ty] = -1;
			}
		}


		num_platforms = 0;
		for (ty = 0; ty < map_y_size; ty++)
		{
			for (tx = 0; tx < map_x_size; tx++)
			{
				ptype = 2144;
				// Keeps only bits 32, 64 and 2048. A tile with none of them, or one already
				// claimed, starts no platform.
				ptype &= tileprops[tx][ty];

				if (mapinfo[tx][ty] == -1 && ptype != 0)
				{
					// Bit 1 marks the platform as collidable; breaking a platform clears it.
					platforms[num_platforms][0] = (ptype | 1);

					if ((ptype & 32) != 0)
					{
						Game.RequestGFX(GFX_DEBRIS_WOOD);
						Game.RequestGFX(GFX_DEBRIS_WOOD_SMALL);
					}
					else if ((ptype & 64) != 0)
					{
						Game.RequestGFX(GFX_DEBRIS_GLASS);
						Game.RequestGFX(GFX_DEBRIS_GLASS_SMALL);
					}
					else
					{
						Game.RequestGFX(GFX_DEBRIS_CONCRETE);
					}

					// [1] and [2] hold the top-left tile, [3] and [4] the width and height, [5]
					// the occupant count and [6] the break counter.
					platforms[num_platforms][1] = tx;
					platforms[num_platforms][2] = ty;

					int size_x = 0;
					// The width grows rightward while tiles share any bit with ptype.
					for (; tx + size_x < map_x_size && ((tileprops[tx + size_x][ty] & ptype) != 0); size_x++)
					{
						mapinfo[tx + size_x][ty] = (sbyte) num_platforms;
					}
					platforms[num_platforms][3] = size_x;

					int size_y = 0;
					// The height grows downward by testing only the left column tx, yet every row
					// found claims the full width.
					for (; ty + size_y < map_y_size && ((tileprops[tx][ty + size_y] & ptype) != 0); size_y++)
					{
						for (int j = 0; j < size_x; j++)
						{
							mapinfo[tx + j][ty + size_y] = (sbyte) num_platforms;
						}
					}
					platforms[num_platforms][4] = size_y;
					platforms[num_platforms][5] = 0;
					platforms[num_platforms][6] = 0;

					// Match ladders at the ceiling of platforms to the platform.
					if (ty > 0)
					{
						// A ladder bit in any tile directly above adds that row to the platform.
						// ModifyPlatformTiles then treats the top row as ladder tiles, with type
						// 8.
						bool matchingLadder = false;
						for (int i = 0; i < size_x; i++)
						{
							if ((tileprops[tx + i][ty - 1] & 8) != 0)
								matchingLadder = true;
						}
						if (matchingLadder)
						{
							for (int i = 0; i < size_x; i++)
							{
								mapinfo[tx + i][ty - 1] = (sbyte) num_platforms;
							}
							platforms[num_platforms][0] |= 8;
							platforms[num_platforms][2]--;
							platforms[num_platforms][4]++;
						}
					}

					num_platforms++;
				}
			}
		}
	}

	/// <summary>
	/// Clears the occupant counts that IncPlatformCounts accumulates and UpdatePlatforms reads.
	/// </summary>
	internal static void ZeroPlatformCounts()
	{
		for (int i = 0; i < num_platforms; i++)
		{
			platforms[i][5] = 0;
		}
	}

	internal static void IncPlatformCounts(int obj_ind)
	{
		// Objects in state 6 or in states 30 and above add nothing.
		int state = obj[obj_ind][2];
		if (state == 6 || state >= 30)
			return;

		int x = obj[obj_ind][4];
		// Probes 256 units, or 2 pixels, below the object. The result is tested like a mapinfo
		// entry, where -1 and values marked with 128 fail the bit-128 test.
		int y = obj[obj_ind][5] + 256;
		int pind = GetTileInfo(x, y);
		if ((pind & 128) == 0)
		{
			platforms[pind][5]++;
		}
	}

	internal static void UpdatePlatforms()
	{
		for (int i = 0; i < num_platforms; i++)
		{
			// Only platforms that are both collidable (bit 1) and wood (bit 32) can collapse.
			if ((platforms[i][0] & 33) == 33)
			{
				if (platforms[i][5] >= 2)
				{
					// Two or more occupants start the counter at 1. After that it rises once per
					// call whatever the occupancy, so it reaches 16 on the fifteenth call,
					// counting the starting one.
					if (platforms[i][6] == 0)
					{
						platforms[i][6] = 1;
						GoGoRescue.PlaySFX(SFX_WOOD_CREAK);
					}
				}

				if (platforms[i][6] > 0)
				{
					platforms[i][6]++;

					if (platforms[i][6] >= 16)
					{
						ModifyPlatformTiles(i, true);
						// With bit 1 cleared, later calls skip this platform.
						platforms[i][0] &= ~1;	// no more collision

						CreateDebris(i, 0, 0, 32);

						GoGoRescue.StopSFX(SFX_WOOD_CREAK);
						GoGoRescue.PlaySFX(SFX_WOOD_BREAK);
					}
					else
					{
						CreateDebris(i, 0, 0, 0);
					}
				}
			}
		}
	}

	/// <summary>
	/// x and y are world coordinates, and &gt;&gt; 12 turns them into a tile. Returns true only
	/// when the tile has the glass bit and belongs to a platform flagged as glass.
	/// </summary>
	internal static bool CheckBreakingGlass(int x, int y)
	{
		if ((GetTileProp(x, y) & 64) == 0)
			return false;

		int pind = mapinfo[x >> 12][y >> 12];

		if ((pind & 128) == 0 && (platforms[pind][0] & 64) != 0)
		{
			Effects.CreateEffect(0, x, y, 0, 0);

			CreateDebris(pind, x, y, 64);
			GoGoRescue.PlaySFX(SFX_GLASS_BREAK);

			// Clearing the tiles also lets any unsupported objects fall.
			ModifyPlatformTiles(pind, true);
			platforms[pind][0] &= ~1;	// no more collision

			return true;
		}

		return false;
	}

	internal static void CreateDebris(int plat,int x,int y,int type)
	{
		int px=platforms[plat][1];
		int py=platforms[plat][2];
		int sx=platforms[plat][3];
		int sy=platforms[plat][4];

		int glass_type;
		int times_glass;
		int fade_type;
		int times_fades;
		
		int dy;
		int dx;
		int layer;

		// The type picks the effect layers and how many of each are made per tile; type 0 gives
		// only layer 6, and only when randRange(8) returns 0 or less.
		switch (type) {
		case 64:
			glass_type=1;
			times_glass=1;
			fade_type=2;
			times_fades=2;
			break;
		case 2048:
			glass_type=3;
			times_glass=1;
			fade_type=4;
			times_fades=0;
			break;
		case 32:
			glass_type=5;
			times_glass=1;
			fade_type=6;
			times_fades=1;
			break;
		default:
			glass_type=0;
			times_glass=0;
			fade_type=6;
			times_fades=1;
			break;
		}


		// The top row, py, is skipped, so rows start at py+1.
		for(dy = (py+1);dy < (py+sy);dy++) {
			for(dx = px;dx < (px+sx);dx++){

				for(int n=0;n<times_glass;n++){
				  layer=glass_type;
				  // For type 2048, each piece switches to layer 4 whenever randRange(3) returns 0.
				  if(glass_type==3) if(Effects.randRange(3) == 0) layer=4;

				  // Because + binds tighter than <<, the offset is (8 + randRange(16)) pixels
				  // times 128 units from the tile's corner.
				  Effects.CreateEffect(layer,(dx << 12) + (8 + Effects.randRange(16) << 7),
					  (dy << 12) + (8 + Effects.randRange(16) << 7),x,y);
				}

				for(int n=0;n<times_fades;n++){
					if (times_glass != 0 || Effects.randRange(8) <= 0)
						Effects.CreateEffect(fade_type,(dx << 12) + (4 + Effects.randRange(24) << 7),
							(dy << 12) + (4 + Effects.randRange(24) << 7),x,y);
				}
			}
		}
	}


	internal static void ModifyPlatformTiles(int pind, bool is_clear)
	{
		int i;
		int j;

		// 2153 combines bits 1, 8, 32, 64 and 2048.
		short coll_flag = 2153;

		int type;
		short ptype;
		int px, py, sx, sy;

		type = platforms[pind][0];
		// Builds the expected tile value: the material bits plus bit 1, so a plain wood platform
		// gives 33.
		ptype = (short) ((type & 2144) | 1);
		px = platforms[pind][1];
		py = platforms[pind][2];
		sx = platforms[pind][3];
		sy = platforms[pind][4];

		for (j = 0; j < (sy); j++)
		{
			short tmp_ptype = ptype;
			if (j == 0 && (type & 8) != 0)
				tmp_ptype = 8;
			for (i = 0; i < (sx); i++)
			{
				if (is_clear)
				{
					// Clearing removes only tiles whose masked bits equal the expected value. Each
					// removed tile's layer-two value is kept in mapinfo with bit 128 set, so a
					// later restore can put it back.
					if ((tileprops[px + i][py + j] & coll_flag) == tmp_ptype)
					{
						// Mark the old tile for removal...
						mapinfo[px + i][py + j] = (sbyte) (maptiles2[px + i][py + j] | 128);
						// remove it to render ourselves open
						maptiles2[px + i][py + j] = 0;
						tileprops[px + i][py + j] = 0;
					}
				}
				else
				{
					// Restoring refills only tiles with no masked bits. It takes the saved tile
					// value back from mapinfo and sets the properties to exactly tmp_ptype.
					if ((tileprops[px + i][py + j] & coll_flag) == 0)
					{
						maptiles2[px + i][py + j] = (sbyte) (mapinfo[px + i][py + j] & 127);
						tileprops[px + i][py + j] = tmp_ptype;
						mapinfo[px + i][py + j] = (sbyte) pind;
					}
					// render ourselves solid.
				}
			}
		}

		if (is_clear)
		{
			// See what we can drop
			CheckForFallingObjects();
		}

		obj[trajectory_line][2] = 0;
	}

	internal static void CheckForFallingObjects()
	{
		int i;

		// Walks the active list through the next-link in [3] until -1.
		for (i = actlist; i != -1; i = obj[i][3])
		{
			// Only objects with bit 536870912 in [9] are checked, and any with a bit-1 tile 256
			// units below stay put.
			if ((obj[i][9] & 536870912) != 0)
			{
				if ((GetTileProp(obj[i][4], obj[i][5] + 256) & 1) != 0)
					continue;

				int state = obj[i][2];

				switch (state)
				{
					case 0:
					case 2:
					case 4:
					case 5:
					{
						// Type 17 with bit 65536 set in [9] is exempt.
						if (obj[i][0] != 17 || (obj[i][9] & 65536) == 0)
						{
							if (state == 4 || state == 5)
							{
								// States 4 and 5 first release a second object through DropObject.
								// That object also enters state 6, with [19] set to -256.
								int newobj = DropObject(i);
								SetObjectState(newobj, 6, 2);
								obj[newobj][18] = 0;
								obj[newobj][19] = -256;
							}

							SetObjectState(i, 6, 2);
							obj[i][18] = obj[i][19] = 0;
							if (obj[i][0] == 16)
								StartBombTicking(i);
						}
						break;
					}
				}
			}
		}
	}
	/// <summary>
	/// Only num1 reaches Anim_Start.
	/// </summary>
	internal static void Anim_Start_All(int obj_ind, int num1, int num2)
	{
		Anim_Start(obj_ind, num1);
	}

	internal static void Anim_Start(int obj_ind, int num)
	{
		if (num == -1)
			return;

		// Restarting the set already playing does nothing, so its position is kept. A new set
		// resets position [23], countdown [28] and flags [29], then updates at once so its first
		// frame shows immediately.
		if (obj[obj_ind][22] != num)
		{
			obj[obj_ind][22] = num;
			obj[obj_ind][23] = 0;
			obj[obj_ind][28] = 0;
			obj[obj_ind][29] = 0;

			Anim_Update(obj_ind);
		}
	}

	internal static void Anim_Stop(int obj_ind)
	{
		obj[obj_ind][22] = 0;
	}

	internal static void Anim_Update(int obj_ind)
	{
		// [22] holds the sequence, where 0 means none. [23] is the read position, [28] the
		// countdown, [24] to [27] the image, frame and x and y offsets, and [29] the flags.
		int anim_set = obj[obj_ind][22];

		if (anim_set == 0)
		{
			return;
		}

		// A delay of 4 keeps the frame through the next four calls and advances on the fifth.
		if (obj[obj_ind][28]-- <= 0)
		{
			int param;
			int param2;

			switch (param = animseq[anim_set][obj[obj_ind][23]++])
			{
				case -1:								// end of this animation
					obj[obj_ind][22] = 0;
					break;
				case -2:								// repeat this animation forever
					// The position stays on the -2 entry, so it is re-read every 100 calls and the
					// sequence never moves on.
					obj[obj_ind][28] = 99;
					obj[obj_ind][23]--;
					break;
				case -3:								// begin this animation
					obj[obj_ind][23] = 0;
					Anim_Update(obj_ind);
					break;
				case -4:								// begin animation # n
					obj[obj_ind][22] = animseq[anim_set][obj[obj_ind][23]++];
					obj[obj_ind][23] = 0;
					obj[obj_ind][29] = 0;
					Anim_Update(obj_ind);
					break;
				case -5:								// change animation speed to n
					obj[obj_ind][28] = animseq[anim_set][obj[obj_ind][23]++];
					obj[obj_ind][25]++;
					break;
				case -6:								// change animation speed back to original
					obj[obj_ind][28] = animseq[anim_set][obj[obj_ind][23]++];
					obj[obj_ind][25]--;
					break;
				case -7:								// begin segment of animation
					// Jumps back from the operand by the count it holds plus 1, which takes in the
					// opcode. For example, an operand of 6 re-reads the six entries before the
					// opcode.
					obj[obj_ind][23] -= (animseq[anim_set][obj[obj_ind][23]] + 1);
					Anim_Update(obj_ind);
					break;
				case -9:								// play sound effect (once)
					GoGoRescue.PlaySFX(animseq[anim_set][obj[obj_ind][23]++]);
					Anim_Update(obj_ind);
					break;
				case -12:								// play screamer... sfx #44, random +/- 7
					GoGoRescue.PlaySFXrnd(SFX_FOOTSTEP_1, 7);
					Anim_Update(obj_ind);
					break;
				case -13:								// bounce... 
					doBounceSound(obj_ind, true);
					Anim_Update(obj_ind);
					break;
				case -10: // setf
					obj[obj_ind][29] |= animseq[anim_set][obj[obj_ind][23]++];
					Anim_Update(obj_ind);
					break;
				case -11: // unsetf
					obj[obj_ind][29] &= ~animseq[anim_set][obj[obj_ind][23]++];
					Anim_Update(obj_ind);
					break;
				// A non-negative entry starts a five-entry frame record: image, frame, x offset, y
				// offset and delay. Other negative entries are skipped on the next call.
				default:
					if (param < 0)
						break;
					obj[obj_ind][24] = param;
					param2 = obj[obj_ind][23];
					obj[obj_ind][25] = animseq[anim_set][param2];
					obj[obj_ind][26] = animseq[anim_set][param2 + 1];
					obj[obj_ind][27] = animseq[anim_set][param2 + 2];
					obj[obj_ind][28] = animseq[anim_set][param2 + 3];
					obj[obj_ind][23] = param2 + 4;
					break;
			}
		}

		// Flag 32 adds smoke on every call; flag 64 fires one explosion and then clears itself.
		if ((obj[obj_ind][29] & 32) != 0)
		{
			Effects.CreateSmokeRand(obj[obj_ind][4], obj[obj_ind][5]);
		}

		if ((obj[obj_ind][29] & 64) != 0)
		{
			obj[obj_ind][29] &= ~64;
			Effects.CreateEffect(7, obj[obj_ind][4], obj[obj_ind][5], 0, 0);
			if (obj[obj_ind][0] == 18)
				GoGoRescue.PlaySFX(SFX_CHEMICAL_EXPLODE);
			else
				GoGoRescue.PlaySFXrnd(SFX_EXPLODE_1, 3);
		}

	}

	internal static void Anim_Draw(int obj_ind,int x,int y,int flags)
	{
		try {
			if (obj[obj_ind][22] != 0)
			{
				bool flip_it = ((obj[obj_ind][29] & 1) != 0);
				int xval = obj[obj_ind][26];
				int yval = obj[obj_ind][27];

				// Offsets are stored at half scale and doubled here.
				xval <<= 1;
				yval <<= 1;

				// The x offset is negated unless bit 32 is set in [9]. Flag bit 1 of [29] then
				// mirrors it again and toggles draw flag 512: an offset of 3 with bit 32 clear
				// becomes -6, and with the flip the image is drawn at x+6.
				if ((obj[obj_ind][9] & 32) == 0)
					xval = -xval;

				if (flip_it)
					GoGoRescue.image[obj[obj_ind][24]].drawimage(g, x - xval, y + yval, obj[obj_ind][25], flags ^ 512);
				else
					GoGoRescue.image[obj[obj_ind][24]].drawimage(g, x + xval, y + yval, obj[obj_ind][25], flags);

			}
		} catch (Exception e) {
			BoxALApplication.DebugOut(0, "Anim_Draw: " + e);
		}
	}

	internal static void GameMessage(string message)
	{
		msgString = message;
		// The message stays up for 40 calls of DisplayMessage and wraps to seven-eighths of the
		// canvas width, 420 pixels on a 480-pixel canvas.
		msgTime = 40;
		vMessageText = new ArrayList();
		Menus.textSplitLines(message, (canvas_width * 7) >> 3, vMessageText, 0);
	}

	internal static void DisplayMessage()
	{
		if (msgTime > 0)
		{
			int fHeight = GoGoRescue.hfont[0].getHeight();

			// The first line sits a quarter of the way down the canvas, and each further line
			// moves down one font height.
			int y = canvas_midy >> 1;
			
			for (int i = 0; i < vMessageText.Count; i++)
			{
				GoGoRescue.hfont[0].drawTextLine(g, (sbyte[])vMessageText[i], canvas_midx, y, 17, null, 0, 0);
				y += fHeight;
			}
			msgTime--;
		}
	}

	/// <summary>
	/// Returns the first empty slot of four, or -1 when all are full. The slot is not reserved
	/// until the caller stores a non-null value in it, and tempString_init must have run first.
	/// </summary>
	internal static int tempString_allocate()
	{
		for (int i = 0; i < 4; i++)
		{
			if (tempString[i] == null)
			{
				return i;
			}
		}
		return -1;
	}

	internal static void tempString_deallocate(int id)
	{
		tempString[id] = null;
	}

	internal static void tempString_init()
	{
		tempString = new sbyte[4][];
	}

	internal static void tempString_release()
	{
		for (int i = 0; i < 4; i++)
		{
			tempString[i] = null;
		}
		tempString = null;
	}
	/// <summary>
	/// Decoder state for three streams. Stream 0 reads from the open resource when there is one;
	/// streams 1 and 2 read from buffers given to SetupRLEDecomp.
	/// </summary>
	internal static sbyte[][] rle_buf = new sbyte[3][];
	internal static int[] rle_off = new int[] { 0, 0, 0 };
	internal static int[] rle_run_cnt = new int[] { 0, 0, 0 };
	internal static int[] rle_run_val = new int[] { 0, 0, 0 };

	internal static void SetupRLEDecomp(int stream, sbyte[] buf, int offset)
	{
		rle_buf[stream] = buf;
		rle_off[stream] = offset;
		rle_run_cnt[stream] = 0;
		rle_run_val[stream] = 0;
	}

	internal static InputStream RLEis = null;
	internal static DataInputStream RLEdis = null;

	/// <summary>
	/// Only stream 0's run state is reset here.
	/// </summary>
	internal static void OpenRLEInputStream(String fname, int index)
	{
		rle_run_cnt[0] = 0;
		rle_run_val[0] = 0;

		try
		{
			RLEis = BoxALApplication.getResourceAsStream(fname);
			RLEdis = new DataInputStream(RLEis);

			// The file opens with a table of 4-byte little-endian offsets. For index 3 it skips 12
			// bytes and reads bytes 12 to 15, leaving 16 consumed, then skips offset - 16 to reach
			// the entry.
			index <<= 2;
			RLEdis.skip(index);
			int offset = RLEdis.read();
			offset |= RLEdis.read() << 8;
			offset |= RLEdis.read() << 16;
			offset |= RLEdis.read() << 24;

			RLEdis.skip(offset - index - 4);
		}
		catch (Exception e)
		{
			BoxALApplication.DebugOut(0, "OpenRLEInputStream(" + fname + "," + index + "): " + e);
		}
	}

	internal static void CloseRLEInputStream()
	{
		try
		{
			RLEdis.Close();
		}
		catch (Exception ignored)
		{
		}

		RLEdis = null;
		RLEis = null;
	}

	internal static int ReadRLEShort(int stream)
	{
		int val;

		val = ReadRLEVal(stream);
		return (val << 8) | ReadRLEVal(stream);
	}

	internal static int ReadRLEVal(int stream)
	{
		if (rle_run_cnt[stream] == 0)
		{
			int val;

			val = ReadValFromRLEBuf(stream);

			// A control byte of 0x80 or more starts a run: 0x82 repeats the next byte 5 times. A
			// lower byte n means n+1 literal bytes follow, tracked as a negative count, so 0x02
			// yields three literals.
			if (val >= 0x80)
			{
				rle_run_cnt[stream] = val - 0x80 + 3;
				rle_run_val[stream] = ReadValFromRLEBuf(stream);
			}
			else
			{
				rle_run_cnt[stream] = -val - 1;
			}
		}

		if (rle_run_cnt[stream] > 0)
		{
			rle_run_cnt[stream]--;
			return rle_run_val[stream];
		}
		else
		{
			rle_run_cnt[stream]++;
			return ReadValFromRLEBuf(stream);
		}
	}

	internal static int ReadValFromRLEBuf(int stream)
	{
		int val = 0;

		// Bytes from the buffer streams come from sbyte arrays, so negative values are moved into
		// 0..255 below.
		if (stream == 0 && RLEdis != null)
		{
			try
			{
				val = RLEdis.read();
			}
			catch (Exception e)
			{
			}
		}
		else
		{
			val = rle_buf[stream][rle_off[stream]];
			rle_off[stream]++;
		}

		if (val < 0)
			return val + 256;

		return val;
	}

	internal static short SwapEndeanShort(short val)
	{
		// Swaps the two bytes, 0x1234 into 0x3412. The 0xFF mask stops the sign of a negative
		// input from spreading.
		return (short) (((val >> 8) & 0xFF) + ((val << 8) & 0xFF00));
	}

	/// <summary>
	/// Both tables hold 14 entries.
	/// </summary>
	internal static readonly int[] throw_speeds = new int[] { 38, 36, 36, 34, 32, 31, 29, 26, 23, 21, 20, 17, 13, 13 };
	internal static readonly int[] throw_angles = new int[] { 0, 8, 16, 24, 32, 36, 31, 26, 20, 12, 5, 5, 5, 5 };
}
