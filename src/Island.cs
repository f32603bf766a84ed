using System;
using System.Collections;

/// <summary>
/// The island map: the district choice, then the level choice within the district. Every member is
/// static; constructing an Island only records the parent in p. Progress is GoGoRescue.level_state:
/// a level opens when the one before it in its row has a medal, a district when every level of the
/// one before it has a medal. A district intro counts as seen once its level_state slot is 1.
/// </summary>
public class Island
{
	internal const int STAGE_LOADING = 0;
	internal const int STAGE_DISTRICT = 1;
	internal const int STAGE_LEVEL = 2;
	internal const int STAGE_ENDING = 3;

	/// <summary>
	/// Columns of the level grid and the grid's top edge.
	/// </summary>
	internal const int COLS = 5;
	internal const int TOP = 80;

	internal static GoGoRescue p;
	internal static Graphics g;

	/// <summary>
	/// 1-based district, kept between visits.
	/// </summary>
	internal static int district = 1;
	internal static int[] districtNames = new int[]{GoGoRescue.TXT_DISTRICT_TRAINING, GoGoRescue.TXT_DISTRICT_PIMLICO, GoGoRescue.TXT_DISTRICT_RESEARCH, GoGoRescue.TXT_DISTRICT_ARMY, GoGoRescue.TXT_DISTRICT_BLIMPY, GoGoRescue.TXT_DISTRICT_DEATHTRAP};
	/// <summary>
	/// The improved medal (1..4) of the level just played; 0 once shown.
	/// </summary>
	internal static int new_reward = 0;

	/// <summary>
	/// Index in the district's row of the level being played, or -1 for the district intro.
	/// </summary>
	internal static int level = -1;
	internal static bool levelWasNew = false;

	internal static int stage = STAGE_LOADING;
	internal static int next = STAGE_DISTRICT;
	internal static bool showEnding = false;
	internal static int cursor = 0;
	internal static int cycle = 0;
	internal static int msgTimer = 0;
	internal static int msgText = 0;
	internal static int lastPX = -1;
	internal static int lastPY = -1;

	/// <summary>
	/// Per district: the building, the level picture, and its place in thousandths of the screen.
	/// </summary>
	internal static int[] buildings = new int[]{GoGoRescue.GFX_TRAINING_CAMP, GoGoRescue.GFX_PIMLICO, GoGoRescue.GFX_RESEARCH, GoGoRescue.GFX_ARMYBASE, GoGoRescue.GFX_BLIMPYS, GoGoRescue.GFX_DEATHTRAP};
	internal static int[] levelPics = new int[]{GoGoRescue.GFX_LEVEL_TRAINING, GoGoRescue.GFX_LEVEL_PIMLICO, GoGoRescue.GFX_LEVEL_RESEARCH, GoGoRescue.GFX_LEVEL_ARMY, GoGoRescue.GFX_LEVEL_BLIMPY, GoGoRescue.GFX_LEVEL_DEATHTRAP};
	internal static int[] distPX = new int[]{250, 430, 700, 780, 520, 200};
	internal static int[] distPY = new int[]{620, 420, 330, 600, 700, 330};

	internal static short[] islandGFX = new short[]{GoGoRescue.GFX_ISLAND, GoGoRescue.GFX_ARMYBASE, GoGoRescue.GFX_ARMYBASE_FLAGS, GoGoRescue.GFX_TRAINING_CAMP, GoGoRescue.GFX_DEATHTRAP, GoGoRescue.GFX_BLIMPYS, GoGoRescue.GFX_RESEARCH, GoGoRescue.GFX_RADAR, GoGoRescue.GFX_PIMLICO, GoGoRescue.GFX_SELECT_DUDE,
		GoGoRescue.GFX_LEVEL_ARMY, GoGoRescue.GFX_LEVEL_BLIMPY, GoGoRescue.GFX_LEVEL_DEATHTRAP, GoGoRescue.GFX_LEVEL_PIMLICO, GoGoRescue.GFX_LEVEL_RESEARCH, GoGoRescue.GFX_LEVEL_TRAINING, GoGoRescue.GFX_LEVEL_TUTORIAL, GoGoRescue.GFX_LEVEL_BONUS, GoGoRescue.GFX_LEVEL_DANGER,
		GoGoRescue.GFX_MEDAL_BRONZE, GoGoRescue.GFX_MEDAL_SILVER, GoGoRescue.GFX_MEDAL_GOLD, GoGoRescue.GFX_ROSETTE, GoGoRescue.GFX_PANICROOM, GoGoRescue.GFX_LOCKED};
	internal static short[] endingGFX = new short[]{GoGoRescue.GFX_WINSCREEN, GoGoRescue.GFX_WINSPRITES};

	internal Island(GoGoRescue parent)
	{
		p = parent;
	}

	/// <summary>
	/// from 0 (the menus) opens the district choice; 1 (back from a level) opens the level choice of
	/// the same district and shows a new medal or unlock. The game-complete screen comes first when
	/// it is due.
	/// </summary>
	internal static void Init(int from)
	{
		bool done = true;
		for (int d = 1; d <= 6; d++)
			done &= districtDone(d);
		bool ending = GoGoRescue.bViewEnding || (done && GoGoRescue.savedata[GoGoRescue.SD_SEEN_WINSCREEN] == 0);

		Game.ClearRequestedGFX();
		Game.RequestListedGFX(Game.commonGFX, 0);
		Game.RequestListedGFX(islandGFX, 0);
		if (ending)
			Game.RequestListedGFX(endingGFX, 0);
		Game.UnloadSurplusGFX();
		GoGoRescue.numtoload = Game.CountRequestedGFX();
		GoGoRescue.bar = 0;

		stage = STAGE_LOADING;
		next = (from == 0) ? STAGE_DISTRICT : STAGE_LEVEL;
		showEnding = ending;
		int n = Game.districts[district - 1].Length / 2;
		cursor = (from == 0) ? district - 1 : ((level >= 0 && level < n) ? level : lastOpen());
		msgTimer = 0;

		if (from != 0 && new_reward > 0)
		{
			msgText = GoGoRescue.TXT_WON_ROSETTE + new_reward - 1;
			if (levelWasNew && level + 1 < n)
				msgText = GoGoRescue.TXT_UNLOCK_LEVELS;
			else if (levelWasNew && district < 6 && districtDone(district))
				msgText = GoGoRescue.TXT_UNLOCK_DISTRICT;
			msgTimer = 80;
		}
		new_reward = 0;
	}

	/// <summary>
	/// Loads the island graphics in slices of about 100 ms, then runs the current stage.
	/// </summary>
	internal static void Process()
	{
		cycle++;
		if (stage == STAGE_LOADING)
		{
			long start = BoxALApplication.timeInMillis();
			while (GoGoRescue.gsCounter < GoGoRescue.numtoload && BoxALApplication.timeInMillis() - start < 100)
			{
				Game.LoadNextGFX();
				GoGoRescue.bar = (++GoGoRescue.gsCounter << 8) / GoGoRescue.numtoload;
			}
			if (GoGoRescue.gsCounter < GoGoRescue.numtoload)
				return;

			BoxALApplication.diskill();
			GoGoRescue.display_state = GoGoRescue.DISPLAY_ISLAND;
			if (showEnding)
			{
				stage = STAGE_ENDING;
				GoGoRescue.savedata[GoGoRescue.SD_SEEN_WINSCREEN] = 1;
				GoGoRescue.bViewEnding = false;
				GoGoRescue.SD_Save();
				GoGoRescue.PlayMusic(GoGoRescue.TUNE_GAME_COMPLETE, false);
				p.SetSoftkeyTags(GoGoRescue.TXT_CONTINUE, GoGoRescue.NONE, 0);
				return;
			}
			stage = next;
			GoGoRescue.PlayMusic(GoGoRescue.TUNE_ISLAND_SELECT, true);
			p.SetSoftkeyTags(GoGoRescue.TXT_SELECT, GoGoRescue.TXT_BACK, 0);
		}

		int keys = GoGoRescue.dbkeys;
		bool sel = (keys & (GoGoRescue.GKEY_SELECT | GoGoRescue.GKEY_DO_ACTION)) != 0;
		bool back = (keys & (GoGoRescue.GKEY_BACK | GoGoRescue.GKEY_ESCAPE | GoGoRescue.GKEY_CLEAR | GoGoRescue.GKEY_CANCEL_ACTION)) != 0;
		bool moved = BoxALApplication.pointerX != lastPX || BoxALApplication.pointerY != lastPY;
		lastPX = BoxALApplication.pointerX;
		lastPY = BoxALApplication.pointerY;

		if (stage == STAGE_ENDING)
		{
			if (sel || back || GoGoRescue.pointTapped(0, 0, GoGoRescue.canvas_width, GoGoRescue.soft_ypos))
			{
				stage = next;
				GoGoRescue.PlayMusic(GoGoRescue.TUNE_ISLAND_SELECT, true);
				p.SetSoftkeyTags(GoGoRescue.TXT_SELECT, GoGoRescue.TXT_BACK, 0);
			}
			return;
		}

		if (stage == STAGE_DISTRICT)
		{
			int s = GoGoRescue.canvas_width / 7;
			for (int d = 0; d < 6; d++)
				sel |= hit(d, distX(d) - s / 2, distY(d) - s / 2, s, moved);
			cursor = (cursor + 6 + step(keys, 1)) % 6;

			if (sel && districtOpen(cursor + 1))
			{
				district = cursor + 1;
				int intro = Game.introLevels[cursor];
				if (intro != 0 && GoGoRescue.level_state[intro & 0xFF] == GoGoRescue.LEVELSTATE_UNPLAYED)
				{
					GoGoRescue.level_state[intro & 0xFF] = 1;
					GoGoRescue.SD_Save();
					Play(intro, -1);
					return;
				}
				stage = STAGE_LEVEL;
				cursor = lastOpen();
			}
			else if (back)
				p.setGameState(GoGoRescue.GAMESTATE_MENUS);
			return;
		}

		int[] row = Game.districts[district - 1];
		int n = row.Length / 2;
		int c = cell();
		for (int k = 0; k < n; k++)
			sel |= hit(k, cellX(k), cellY(k), c, moved);
		int to = cursor + step(keys, COLS);
		if (to >= 0 && to < n)
			cursor = to;
		if (msgTimer > 0)
			msgTimer--;

		if (sel && levelOpen(cursor))
		{
			levelWasNew = GoGoRescue.level_state[row[cursor * 2 + 1] & 0xFF] == GoGoRescue.LEVELSTATE_UNPLAYED;
			Play(row[cursor * 2 + 1], cursor);
		}
		else if (back)
		{
			stage = STAGE_DISTRICT;
			cursor = district - 1;
			msgTimer = 0;
		}
	}

	/// <summary>
	/// The island with its districts, then the cursor and names, or the level grid over it.
	/// </summary>
	internal static void Draw(Graphics gr)
	{
		g = gr;
		int w = GoGoRescue.canvas_width;
		int mx = GoGoRescue.canvas_midx;
		if (stage == STAGE_ENDING)
		{
			GoGoRescue.ClearScr(g, 0);
			BoxImage.drawimage(g, GoGoRescue.image[GoGoRescue.GFX_WINSCREEN], mx, GoGoRescue.canvas_midy, Game.HMIDCENTRE);
			for (int i = 0; i < 8; i++)
				spr(GoGoRescue.GFX_WINSPRITES, (2 * i + 1) * w / 16, GoGoRescue.canvas_height * 3 / 4 - (((cycle + i * 3) & 8) >> 1), i);
			title(GoGoRescue.TXT_CONGRATULATIONS);
			GoGoRescue.hfont[GoGoRescue.SMLFONT].drawStringWrapped(g, BoxALApplication.dictionary(GoGoRescue.TXT_CONGRATS_2) + " " + BoxALApplication.dictionary(GoGoRescue.TXT_CONGRATS_3) + " " + BoxALApplication.dictionary(GoGoRescue.TXT_CONGRATS_4), mx, TOP, w * 3 / 4, Game.TOPCENTRE);
			return;
		}

		GoGoRescue.ClearScr(g, 0x1850a0);
		BoxImage.drawimage(g, GoGoRescue.image[GoGoRescue.GFX_ISLAND], mx, GoGoRescue.canvas_midy, Game.HMIDCENTRE);
		for (int d = 0; d < 6; d++)
		{
			spr(buildings[d], distX(d), distY(d), 0);
			if (buildings[d] == GoGoRescue.GFX_RESEARCH)
				spr(GoGoRescue.GFX_RADAR, distX(d), distY(d), (cycle >> 1) % 7);
			if (buildings[d] == GoGoRescue.GFX_ARMYBASE)
				spr(GoGoRescue.GFX_ARMYBASE_FLAGS, distX(d), distY(d), (cycle >> 2) % 5);
			if (!districtOpen(d + 1))
				spr(GoGoRescue.GFX_LOCKED, distX(d), distY(d), 0);
		}

		if (stage == STAGE_DISTRICT)
		{
			spr(GoGoRescue.GFX_SELECT_DUDE, distX(cursor), distY(cursor) - w / 14 - ((cycle & 8) >> 1), (cycle >> 2) & 3);
			title(GoGoRescue.TXT_SELECT_DISTRICT);
			info(BoxALApplication.dictionary(districtNames[cursor]), districtOpen(cursor + 1) ? "" : BoxALApplication.dictionary(GoGoRescue.demomode ? GoGoRescue.TXT_DISTRICT_LOCKED_DEMO : GoGoRescue.TXT_DISTRICT_LOCKED));
			return;
		}

		int[] row = Game.districts[district - 1];
		int n = row.Length / 2;
		int c = cell();
		g.setColor(0x103070);
		g.fillRect(cellX(0) - 8, TOP - 8, COLS * c + 16, ((n + COLS - 1) / COLS) * c + 16);
		for (int k = 0; k < n; k++)
		{
			int x = cellX(k);
			int y = cellY(k);
			int state = GoGoRescue.level_state[row[k * 2 + 1] & 0xFF];
			if (k == cursor)
			{
				g.setColor(0xffc000);
				g.fillRect(x + 2, y + 2, c - 4, c - 4);
				g.setColor(0x103070);
				g.fillRect(x + 6, y + 6, c - 12, c - 12);
			}
			spr(levelPic(row[k * 2 + 1]), x + c / 2, y + c / 2, 0);
			GoGoRescue.hfont[GoGoRescue.SMLFONT].drawString(g, "" + (k + 1), x + 8, y + 8, Game.TOPLEFT);
			if (state > 0)
				spr(GamePlay.smallMedals[state], x + c * 3 / 4, y + c * 3 / 4, (k == level && msgTimer > 0) ? (cycle >> 1) % 5 : 0);
			if (!levelOpen(k))
				spr(GoGoRescue.GFX_LOCKED, x + c / 2, y + c / 2, 0);
		}
		title(GoGoRescue.TXT_SELECT_PUZZLE);
		GoGoRescue.hfont[GoGoRescue.SMLFONT].drawString(g, BoxALApplication.dictionary(districtNames[district - 1]), mx, 8 + GoGoRescue.hfont[GoGoRescue.MENUFONT].getHeight(), Game.TOPCENTRE);
		info(BoxALApplication.dictionary(row[cursor * 2]), msgTimer > 0 ? BoxALApplication.dictionary(msgText) : BoxALApplication.dictionary(GoGoRescue.TXT_LEVEL) + " " + (cursor + 1));
	}

	/// <summary>
	/// The name of the level being loaded (the district's name for its intro), wrapped and centred
	/// above the loading bar. Game.loadInfo caches the lines until SetLoadInfo drops them.
	/// </summary>
	internal static void DrawLevelName()
	{
		BoxFont f = GoGoRescue.hfont[GoGoRescue.MENUFONT];
		if (Game.loadInfo == null)
		{
			Game.loadInfo = new ArrayList();
			int txt = (level < 0) ? districtNames[district - 1] : Game.districts[district - 1][level * 2];
			Menus.textSplitLines(BoxALApplication.dictionary(txt), GoGoRescue.canvas_width * 3 / 4, Game.loadInfo, GoGoRescue.MENUFONT);
		}
		int y = GoGoRescue.canvas_height * 2 / 3 - 8 - Game.loadInfo.Count * f.getHeight();
		for (int i = 0; i < Game.loadInfo.Count; i++)
			f.drawTextLine(Game.g, (sbyte[])Game.loadInfo[i], GoGoRescue.canvas_midx, y + i * f.getHeight(), Game.TOPCENTRE, null, 0, 0);
	}

	internal static void release()
	{
		GoGoRescue.clearAllButtons();
	}

	/// <summary>
	/// Leaves the island for the loading of a level value from Game.districts or Game.introLevels.
	/// </summary>
	private static void Play(int value, int lev)
	{
		level = lev;
		GamePlay.setLevel(value);
		Game.SetLoadInfo(district, lev);
		p.setGameState(GoGoRescue.GAMESTATE_LOADGAME);
	}

	/// <summary>
	/// A moving pointer over the box moves the cursor to i; a tap in it also selects.
	/// </summary>
	private static bool hit(int i, int x, int y, int size, bool moved)
	{
		if (moved && GoGoRescue.pointHoverOver(x, y, x + size, y + size))
			cursor = i;
		if (!GoGoRescue.pointTapped(x, y, x + size, y + size))
			return false;
		cursor = i;
		return true;
	}

	/// <summary>
	/// Cursor step for the direction keys: 1 across, down for a row.
	/// </summary>
	private static int step(int keys, int down)
	{
		if ((keys & GoGoRescue.GKEY_DIR_LEFT) != 0) return -1;
		if ((keys & GoGoRescue.GKEY_DIR_RIGHT) != 0) return 1;
		if ((keys & GoGoRescue.GKEY_DIR_UP) != 0) return -down;
		if ((keys & GoGoRescue.GKEY_DIR_DOWN) != 0) return down;
		return 0;
	}

	private static bool districtDone(int d)
	{
		int[] row = Game.districts[d - 1];
		for (int k = 1; k < row.Length; k += 2)
			if (GoGoRescue.level_state[row[k] & 0xFF] == GoGoRescue.LEVELSTATE_UNPLAYED)
				return false;
		return true;
	}

	/// <summary>
	/// The demo opens district 1 only; the unlock cheats open everything else.
	/// </summary>
	private static bool districtOpen(int d)
	{
		if (GoGoRescue.demomode && d > 1)
			return false;
		return d == 1 || GoGoRescue.bUnlockAll || GoGoRescue.bCheatLocks || districtDone(d - 1);
	}

	private static bool levelOpen(int k)
	{
		return k == 0 || GoGoRescue.bUnlockAll || GoGoRescue.bCheatLocks || GoGoRescue.level_state[Game.districts[district - 1][k * 2 - 1] & 0xFF] > 0;
	}

	private static int lastOpen()
	{
		int k = Game.districts[district - 1].Length / 2 - 1;
		while (k > 0 && !levelOpen(k))
			k--;
		return k;
	}

	private static int levelPic(int v)
	{
		if ((v & Game.LEVEL_TUTORIAL) != 0) return GoGoRescue.GFX_LEVEL_TUTORIAL;
		if ((v & Game.LEVEL_BONUS) != 0) return GoGoRescue.GFX_LEVEL_BONUS;
		if ((v & Game.LEVEL_DANGER) != 0) return GoGoRescue.GFX_LEVEL_DANGER;
		if ((v & Game.LEVEL_PANIC) != 0) return GoGoRescue.GFX_PANICROOM;
		return levelPics[district - 1];
	}

	private static int distX(int d)
	{
		return GoGoRescue.canvas_width * distPX[d] / 1000;
	}

	private static int distY(int d)
	{
		return GoGoRescue.canvas_height * distPY[d] / 1000;
	}

	private static int cell()
	{
		return Math.Min(GoGoRescue.canvas_width / (COLS + 1), (GoGoRescue.canvas_height - TOP - 150) / 3);
	}

	private static int cellX(int k)
	{
		return (GoGoRescue.canvas_width - COLS * cell()) / 2 + (k % COLS) * cell();
	}

	private static int cellY(int k)
	{
		return TOP + (k / COLS) * cell();
	}

	private static void spr(int gfx, int x, int y, int frame)
	{
		GoGoRescue.image[gfx].draw(g, x, y, frame, 0);
	}

	private static void title(int txt)
	{
		GoGoRescue.hfont[GoGoRescue.MENUFONT].drawString(g, BoxALApplication.dictionary(txt), GoGoRescue.canvas_midx, 8, Game.TOPCENTRE);
	}

	/// <summary>
	/// Two centred lines just above the soft keys.
	/// </summary>
	private static void info(string line1, string line2)
	{
		BoxFont small = GoGoRescue.hfont[GoGoRescue.SMLFONT];
		int y = GoGoRescue.canvas_height - GoGoRescue.SOFT_YOFF - small.getHeight() - 4;
		small.drawString(g, line2, GoGoRescue.canvas_midx, y, Game.TOPCENTRE);
		GoGoRescue.hfont[GoGoRescue.MENUFONT_RED].drawString(g, line1, GoGoRescue.canvas_midx, y - GoGoRescue.hfont[GoGoRescue.MENUFONT_RED].getHeight(), Game.TOPCENTRE);
	}
}
