using System.Collections;
using static GoGoRescue;

/// <summary>
/// The game's own menus: the first-boot questions, the main menu and its pages, the pause menu
/// drawn over a level, and the captions GamePlay shows. Game.menu_page holds the page on show.
/// A list page keeps one id per row, a TXT id that is also the row's action (on the language
/// and QA pages an index instead); other pages show wrapped text, either a yes/no question
/// answered with the soft keys or a scrolled help, about or credits text.
/// </summary>
public class Menus
{
	internal static Graphics g;
	/// <summary>
	/// One wave of letter offsets, 24 long, for the highlighted row and the hovered soft key.
	/// </summary>
	internal static int[] ripple = {0, 1, 2, 3, 4, 5, 5, 5, 4, 3, 2, 1, 0, -1, -2, -3, -4, -5, -5, -5, -4, -3, -2, -1};
	/// <summary>
	/// True for windowed, as BoxALApplication.getCurrentWindowState reports it.
	/// </summary>
	internal static bool bWantedMode;
	/// <summary>
	/// The backdrop, the buttons, the title, scroll arrows, volume sliders and tick box.
	/// </summary>
	internal static short[] menuGFX = {GFX_TITLE, GFX_MENU_BG, GFX_MENU_CLOUD, GFX_MENU_SUN, GFX_ARROWS, GFX_BUTTON_MENU, GFX_BUTTON_TICK, GFX_BUTTON_CROSS, GFX_BUTTON_PLAY, GFX_BUTTON_PAUSE, GFX_BUTTON_LOOK, GFX_BUTTON_REWIND, GFX_CLOUD_REFLECT, GFX_VOLUME_BAR, GFX_VOLUME_SLIDER, GFX_TICK_BOX, GFX_TICK};
	/// <summary>
	/// Top and height of the caption box, set at once by initCaption.
	/// </summary>
	internal static int cap_y, cap_h;
	private static ArrayList capLines;
	private static int capFlags;

	/// <summary>
	/// The main menu row in [0] and the pause menu row in [1].
	/// </summary>
	internal int[] remember = new int[2];

	private const int QA = -2;
	/// <summary>
	/// Rows that open a page, as pairs of row id and page.
	/// </summary>
	private static readonly int[] opens = {TXT_OPTIONS, MENU_OPTIONS, TXT_HELP, MENU_HELP, TXT_ABOUT, MENU_ABOUT, TXT_CREDITS, MENU_CREDITS, TXT_BUYGAME, MENU_BUYMORE_MENU, TXT_BUYMORE, MENU_BUYMORE_MENU, QA, MENU_QA_LEVEL, TXT_EXIT_GAME, MENU_CON_EXIT, TXT_SOUNDS, MENU_SOUND, TXT_VIBRATION, MENU_VIBRATION, TXT_RESET, MENU_RESET, TXT_CHANGE_LANGUAGE, MENU_LANG};
	private static readonly short[] helpText = {TXT_HELP_0, TXT_HELP_1, TXT_HELP_2, TXT_HELP_3, TXT_HELP_4, TXT_HELP_5, TXT_HELP_6};

	private GoGoRescue p;
	private bool bPause, firstRun, text;
	private int[] items;
	private sbyte[][] rows;
	private sbyte[] title;
	private ArrayList lines;
	private int cursor, top, scroll, quitTo, lastX, lastY;
	private int lineFont, areaTop, areaBot, rowH, vis, y0;

	internal Menus(GoGoRescue parent)
	{
		p = parent;
	}

	internal static void SetGameWindow()
	{
		g.setClip(0, 0, canvas_width, canvas_height);
	}

	private static string txt(int id)
	{
		return BoxALApplication.dictionary(id);
	}

	/// <summary>
	/// Breaks text at spaces and newlines into lines no wider than width in the font, each added
	/// to lines in the font's encoding. A word wider than width keeps a line of its own.
	/// </summary>
	internal static void textSplitLines(string text, int width, ArrayList lines, int font)
	{
		BoxFont f = hfont[font];
		foreach (string para in (text ?? "").Split('\n'))
		{
			string line = null;
			foreach (string word in para.Split(' '))
			{
				string t = line == null ? word : line + " " + word;
				if (line != null && f.getWidth(f.getFromString(t)) > width)
				{
					lines.Add(f.getFromString(line));
					t = word;
				}
				line = t;
			}
			lines.Add(f.getFromString(line));
		}
	}

	/// <summary>
	/// A box in the second pair of Game.backColour: border, then fill.
	/// </summary>
	private static void panel(int x, int y, int w, int h)
	{
		g.setColor(Game.backColour[4]);
		g.fillRect(x, y, w, h);
		g.setColor(Game.backColour[5]);
		g.fillRect(x + 2, y + 2, w - 4, h - 4);
	}

	/// <summary>
	/// Wraps the text into the overlay width and places the box: high at ov_yh, low at ov_y,
	/// otherwise centred. CAPTION_PANEL puts a panel behind it.
	/// </summary>
	internal static void initCaption(int txtId, int flags)
	{
		capLines = new ArrayList();
		textSplitLines(txt(txtId), GamePlay.ov_xs - 16, capLines, SMLFONT);
		capFlags = flags;
		cap_h = capLines.Count * hfont[SMLFONT].getHeight() + 16;
		cap_y = (flags & CAPTION_HIGH) != 0 ? GamePlay.ov_yh : (flags & CAPTION_LOW) != 0 ? GamePlay.ov_y : canvas_midy - (cap_h >> 1);
		PlaySFX(SFX_CAPTION_APPEARS);
	}

	internal static void displayCaption()
	{
		if (capLines == null)
			return;
		if ((capFlags & CAPTION_PANEL) != 0)
			panel(GamePlay.ov_x, cap_y, GamePlay.ov_xs, cap_h);
		int y = cap_y + 8;
		foreach (sbyte[] line in capLines)
		{
			hfont[SMLFONT].drawTextLine(g, line, canvas_midx, y, TOPCENTRE, null, 0, 0);
			y += hfont[SMLFONT].getHeight();
		}
	}

	internal static void resetCaption()
	{
		capLines = null;
		cap_h = 0;
	}

	/// <summary>
	/// A volume slot not yet written (0) reads as full volume; sound off plays everything at 0.
	/// </summary>
	private static int vol(int slot)
	{
		return savedata[slot] > 0 ? savedata[slot] : 100;
	}

	private static void applyVolumes()
	{
		int on = savedata[SD_SOUND] != 0 ? 1 : 0;
		setMusicVolume(on * vol(SD_VOLUME_MUSIC));
		setSoundVolume(on * vol(SD_VOLUME_SOUND));
	}

	private static int slot(int id)
	{
		return id == TXT_VOLUME_MUSIC ? SD_VOLUME_MUSIC : id == TXT_VOLUME_SOUND ? SD_VOLUME_SOUND : NONE;
	}

	/// <summary>
	/// Volumes move in tens from 10 to 100; each change is applied and saved.
	/// </summary>
	private static void setVol(int s, int v)
	{
		v = System.Math.Max(10, System.Math.Min(100, v));
		if (v != savedata[s])
		{
			savedata[s] = v;
			applyVolumes();
			SD_Save();
		}
	}

	/// <summary>
	/// Reloads the menu graphics at once, since a level load may have dropped them; only the pause
	/// menu keeps the level's graphics. The first STANDARD entry, at boot, loads the saved or
	/// forced language and volumes and, with no save yet, asks for the language and sound first.
	/// </summary>
	internal void menuInit(int state)
	{
		bPause = state == MENUSTATE_INGAME_PAUSE;
		clearAllButtons();
		if (!bPause)
			Game.ClearRequestedGFX();
		Game.RequestListedGFX(menuGFX, 0);
		if (!bPause)
			Game.UnloadSurplusGFX();
		do
		{
		}
		while (Game.LoadNextGFX());
		BoxALApplication.diskill();
		lastX = BoxALApplication.pointerX;
		lastY = BoxALApplication.pointerY;
		if (bPause)
		{
			// The pause page may still be the page on show, so its row is set here from remember.
			cursor = remember[1];
			setPage(MENU_PAUSE);
			return;
		}
		Game.sunY = canvas_midy;
		int page = MENU_MAIN;
		// Game.menu_page still holds its starting value MENU_LANG only on the entry at boot.
		if (state == MENUSTATE_STANDARD && Game.menu_page == MENU_LANG)
		{
			p.LoadLang(langSelect >= 0 ? langSelect : savedata[SD_LANGUAGE]);
			applyVolumes();
			firstRun = BoxALApplication.loadData(0) == null;
			if (firstRun)
				page = langSelect < 0 ? MENU_LANG : MENU_ENABLE_SOUND;
		}
		setPage(page);
	}

	internal void menuRelease()
	{
		keep();
		items = null;
		rows = null;
		lines = null;
		title = null;
		clearAllButtons();
	}

	private void keep()
	{
		if (Game.menu_page == MENU_MAIN)
			remember[0] = cursor;
		else if (Game.menu_page == MENU_PAUSE)
			remember[1] = cursor;
	}

	private string label(int id)
	{
		if (Game.menu_page == MENU_LANG)
			return BoxALApplication.babble_szSource[0][id];
		if (Game.menu_page == MENU_QA_LEVEL)
			return txt(Game.districts[id >> 8][(id & 255) * 2]);
		if (id == QA)
			return "QA";
		if (id == TXT_SOUNDS)
			return txt(id) + ": " + txt(savedata[SD_SOUND] != 0 ? TXT_SOUND_ON : TXT_SOUND_OFF);
		if (id == TXT_VIBRATION)
			return txt(id) + ": " + txt(savedata[SD_OPT_VIBRATION] == 1 ? TXT_VIBRATION_ON : TXT_VIBRATION_OFF);
		return txt(id);
	}

	/// <summary>
	/// Builds a page: its rows or its text, title, soft keys and layout. Building the page on show
	/// again refreshes it and keeps the row; MENU_MAIN and MENU_PAUSE reopen on their remembered
	/// row, other pages on the first. The title tune plays from MENU_MAIN on, outside a level.
	/// </summary>
	private void setPage(int page)
	{
		keep();
		if (page != Game.menu_page)
			cursor = page == MENU_MAIN ? remember[0] : page == MENU_PAUSE ? remember[1] : 0;
		Game.menu_page = page;
		top = 0;
		text = false;
		string head = null, body = null;
		int sk1 = TXT_SELECT, sk2 = TXT_BACK, ask = 0;
		ArrayList list = null;
		switch (page)
		{
			case MENU_LANG:
				list = new ArrayList();
				for (int i = 0; i < BoxALApplication.babble_languages.Length; i++)
					if (BoxALApplication.langAvailable[i])
						list.Add(i);
				if (firstRun)
					sk2 = NONE;
				break;
			case MENU_MAIN:
				list = new ArrayList(new int[]{TXT_PLAY, TXT_OPTIONS, TXT_HELP, TXT_ABOUT, TXT_CREDITS, demomode ? TXT_BUYGAME : buymore_menu ? TXT_BUYMORE : NONE, qa_enabled ? QA : NONE, TXT_EXIT_GAME});
				sk2 = TXT_EXIT;
				break;
			case MENU_OPTIONS:
				list = new ArrayList(new int[]{TXT_SOUNDS, TXT_VOLUME_MUSIC, TXT_VOLUME_SOUND, TXT_VIBRATION, langSelect < 0 ? TXT_CHANGE_LANGUAGE : NONE, TXT_FULL_SCREEN, TXT_RESET});
				head = txt(TXT_OPTIONS);
				break;
			case MENU_HELP:
				list = new ArrayList();
				for (int k = 0; k < ((demomode || buymore_menu) ? 7 : 6); k++)
					list.Add((int) Game.helptitles[k]);
				head = txt(TXT_HELP);
				break;
			case MENU_PAUSE:
				list = new ArrayList(new int[]{TXT_CONTINUE, TXT_RESTART, TXT_OPTIONS, TXT_HELP, TXT_QUIT_ISLAND, TXT_QUIT_MENU});
				head = txt(TXT_PAUSE);
				sk2 = TXT_CONTINUE;
				break;
			case MENU_QA_LEVEL:
				list = new ArrayList();
				for (int d = 0; d < Game.districts.Length; d++)
					for (int k = 0; k < Game.districts[d].Length / 2; k++)
						list.Add(d << 8 | k);
				head = "QA " + cheat_flags;
				break;
			case MENU_ENABLE_SOUND:
				ask = TXT_ENABLE_SOUND;
				break;
			case MENU_SOUND:
			case MENU_VIBRATION:
			case MENU_RESET:
				ask = Game.enable_strings[page - MENU_SOUND];
				break;
			case MENU_CON_EXIT:
				ask = TXT_CONFIRMEXIT;
				break;
			case MENU_CON_QUIT:
				ask = TXT_ARE_YOU_SURE;
				break;
			case MENU_BUYMORE_MENU:
				ask = TXT_CON_BUYMORE;
				break;
			case MENU_GAME_RESET:
				body = txt(TXT_GAME_WAS_RESET);
				sk1 = TXT_CONTINUE;
				sk2 = NONE;
				break;
			case MENU_ABOUT:
				head = txt(TXT_ABOUT);
				body = txt(TXT_ABOUT_TEXT) + "\n" + jad_name + " " + jad_version + "\n" + txt(TXT_ABOUT_URL);
				text = true;
				break;
			case MENU_CREDITS:
				head = txt(TXT_CREDITS);
				body = txt(TXT_CREDITS_TEXT);
				text = true;
				break;
			default:
				head = txt(Game.helptitles[page - MENU_HELP_0]);
				body = txt(helpText[page - MENU_HELP_0]) + (page == MENU_HELP_6 ? "\n" + txt(TXT_HELP_6B) : "");
				text = true;
				break;
		}
		if (ask != 0)
		{
			body = txt(ask);
			sk1 = TXT_YES;
			sk2 = TXT_NO;
		}
		if (text)
			sk1 = NONE;
		p.SetSoftkeyTags(sk1, sk2, 0);
		BoxFont mf = hfont[MENUFONT];
		title = head == null ? null : mf.getFromString(head);
		// The rows start under the title, or a quarter of the way down over a tall title image.
		areaTop = page == MENU_MAIN ? System.Math.Min(8 + image[GFX_TITLE].getHeight(), canvas_height / 4) : 16 + mf.getHeight() + image[GFX_ARROWS].getElementHeight();
		areaBot = canvas_height - SOFT_YOFF - 8;
		rows = null;
		lines = null;
		if (list != null)
		{
			while (list.Contains(NONE))
				list.Remove(NONE);
			items = (int[]) list.ToArray(typeof(int));
			rows = new sbyte[items.Length][];
			for (int i = 0; i < items.Length; i++)
				rows[i] = mf.getFromString(label(items[i]));
			rowH = mf.getHeight();
			vis = System.Math.Min(items.Length, System.Math.Min(10, (areaBot - areaTop) / rowH));
			y0 = areaTop + ((areaBot - areaTop - vis * rowH) >> 1);
		}
		else
		{
			lineFont = text ? SMLFONT : MENUFONT;
			lines = new ArrayList();
			textSplitLines(body, canvas_width * 5 / 8, lines, lineFont);
			// A short text is centred: a negative scroll moves it down.
			scroll = text ? 0 : (lines.Count * hfont[lineFont].getHeight() - (areaBot - areaTop)) / 2;
		}
		if (!bPause && page >= FIRST_SOUND_MENU && tuneCurrent != TUNE_INTRO_THEME)
			PlayMusic(TUNE_INTRO_THEME, true);
	}

	private void leave(int state)
	{
		keep();
		p.ResetKeys();
		p.setGameState(state);
	}

	private int parent(int page)
	{
		switch (page)
		{
			case MENU_MAIN:
				return MENU_CON_EXIT;
			case MENU_OPTIONS:
			case MENU_HELP:
				return bPause ? MENU_PAUSE : MENU_MAIN;
			case MENU_LANG:
			case MENU_SOUND:
			case MENU_VIBRATION:
			case MENU_RESET:
			case MENU_GAME_RESET:
				return MENU_OPTIONS;
			case MENU_CON_QUIT:
				return MENU_PAUSE;
		}
		return page >= MENU_HELP_0 && page <= MENU_HELP_6 ? MENU_HELP : MENU_MAIN;
	}

	/// <summary>
	/// Acts on the chosen row.
	/// </summary>
	private void choose(int id)
	{
		PlaySFX(SFX_SWITCH);
		switch (Game.menu_page)
		{
			case MENU_LANG:
				savedata[SD_LANGUAGE] = id;
				p.LoadLang(id);
				SD_Save();
				setPage(firstRun ? MENU_ENABLE_SOUND : MENU_OPTIONS);
				return;
			case MENU_HELP:
				setPage(MENU_HELP_0 + cursor);
				return;
			case MENU_QA_LEVEL:
				Island.district = (id >> 8) + 1;
				GamePlay.setLevel(Game.districts[id >> 8][(id & 255) * 2 + 1]);
				// No level name on this loading screen, rather than the last one the island set.
				Game.SetLoadInfo(0, 0);
				leave(GAMESTATE_LOADGAME);
				return;
		}
		for (int i = 0; i < opens.Length; i += 2)
			if (opens[i] == id)
				setPage(opens[i + 1]);
		switch (id)
		{
			case TXT_PLAY:
				leave(GAMESTATE_ISLAND);
				break;
			case TXT_FULL_SCREEN:
				bWantedMode = !bWantedMode;
				BoxALApplication.setDesiredWindowState(bWantedMode);
				setPage(MENU_OPTIONS);
				break;
			case TXT_CONTINUE:
				leave(GAMESTATE_GAME);
				break;
			case TXT_RESTART:
				GamePlay.RestartLevel();
				leave(GAMESTATE_GAME);
				break;
			case TXT_QUIT_ISLAND:
			case TXT_QUIT_MENU:
				quitTo = id == TXT_QUIT_ISLAND ? GAMESTATE_ISLAND : GAMESTATE_MENUS;
				setPage(MENU_CON_QUIT);
				break;
		}
	}

	/// <summary>
	/// Answers the question on show; on the other text pages it goes back.
	/// </summary>
	private void answer(bool yes)
	{
		int page = Game.menu_page;
		int next = parent(page);
		switch (page)
		{
			case MENU_ENABLE_SOUND:
			case MENU_SOUND:
				// The sound page is reached only after the first-boot question has been answered.
				firstRun = false;
				savedata[SD_SOUND] = yes ? 1 : 0;
				EnableSound(yes);
				applyVolumes();
				break;
			case MENU_VIBRATION:
				savedata[SD_OPT_VIBRATION] = yes ? 1 : 0;
				EnableVibration(yes);
				break;
			case MENU_RESET:
				if (!yes)
					break;
				initGameLevels();
				Game.SD_Reset();
				next = MENU_GAME_RESET;
				break;
			case MENU_CON_EXIT:
			case MENU_BUYMORE_MENU:
				if (yes)
				{
					leave(page == MENU_CON_EXIT ? GAMESTATE_EXIT : GAMESTATE_GO_URL);
					return;
				}
				break;
			case MENU_CON_QUIT:
				if (yes)
				{
					GamePlay.release();
					leave(quitTo);
					return;
				}
				break;
		}
		if (page == MENU_ENABLE_SOUND || (page >= MENU_SOUND && page <= MENU_RESET))
			SD_Save();
		setPage(next);
	}

	private bool above()
	{
		return rows != null ? top > 0 : scroll > 0;
	}

	private bool below()
	{
		return rows != null ? top + vis < rows.Length : scroll < lines.Count * hfont[lineFont].getHeight() - (areaBot - areaTop);
	}

	/// <summary>
	/// A tap (or, when held, a touch) on the scroll arrow shown above (dir -1) or below the list.
	/// </summary>
	private bool arrow(int dir, bool held)
	{
		if (!(dir < 0 ? above() : below()))
			return false;
		int w = image[GFX_ARROWS].getElementWidth();
		int h = image[GFX_ARROWS].getElementHeight();
		int y = dir < 0 ? areaTop - h : areaBot;
		return held ? pointTouched(canvas_midx - w, y, canvas_midx + w, y + h) : pointTapped(canvas_midx - w, y, canvas_midx + w, y + h);
	}

	private int widgetX(int i)
	{
		return canvas_midx + (hfont[MENUFONT].getWidth(rows[i]) >> 1) + 16;
	}

	/// <summary>
	/// Digits typed on the QA page are matched against Game.cheat_codes; each match toggles its
	/// CHEAT_ bit. All levels unlocks the island's levels and locks, debug lifts the rewind limits
	/// and allows viewing the ending.
	/// </summary>
	private void cheats(int dk)
	{
		for (int d = 0; d < 10; d++)
		{
			if ((dk & (GKEY_0 << d)) == 0)
				continue;
			cheat_rec = (cheat_rec << 4 | d) & 0xFFFFFF;
			for (int c = 0; c < Game.cheat_codes.Length; c++)
			{
				if (cheat_rec == Game.cheat_codes[c])
				{
					cheat_flags ^= 1 << c;
					PlaySFX(SFX_BONUS_COIN);
					setPage(MENU_QA_LEVEL);
				}
			}
		}
		bUnlockAll = bCheatLocks = (cheat_flags & CHEAT_ALLLEVELS) != 0;
		bRewindCheat = bViewEnding = (cheat_flags & CHEAT_DEBUG) != 0;
	}

	/// <summary>
	/// Up and down move the row (wrapping) or scroll the text, left and right move a volume
	/// slider. Select or Space chooses or answers yes; soft key 2, Escape, Backspace or Alt go
	/// back or answer no. The mouse picks rows by hover and tap, drags sliders and holds arrows.
	/// </summary>
	internal void menuUpdate()
	{
		int dk = dbkeys;
		bool sel = (dk & (GKEY_SELECT | GKEY_DO_ACTION)) != 0;
		bool back = (dk & (GKEY_SOFT2 | GKEY_ESCAPE | GKEY_CLEAR | GKEY_CANCEL_ACTION)) != 0;
		int page = Game.menu_page;
		refresh = true;
		Game.cloudX++;
		if (Game.sunY > canvas_height / 5)
			Game.sunY--;
		if (page == MENU_QA_LEVEL)
			cheats(dk);
		if (rows == null)
		{
			if (text)
			{
				int d = ((keys & GKEY_DIR_DOWN) != 0 || arrow(1, true) ? SCROLLSPEED : 0) - ((keys & GKEY_DIR_UP) != 0 || arrow(-1, true) ? SCROLLSPEED : 0);
				int h = lines.Count * hfont[lineFont].getHeight();
				int ah = areaBot - areaTop;
				if (page <= MENU_CREDITS)
				{
					// About and credits roll up by themselves and start again from below.
					scroll += d == 0 ? ABOUTSCROLLSPEED : d;
					if (scroll > h)
						scroll = -ah;
					if (scroll < -ah)
						scroll = h;
				}
				else
					scroll = System.Math.Max(0, System.Math.Min(scroll + d, h - ah));
			}
			if (sel || back)
				answer(sel);
			return;
		}
		bool moved = BoxALApplication.pointerX != lastX || BoxALApplication.pointerY != lastY;
		lastX = BoxALApplication.pointerX;
		lastY = BoxALApplication.pointerY;
		for (int r = 0; r < vis; r++)
		{
			int i = top + r, y = y0 + r * rowH, s = slot(items[i]);
			if (moved && pointHoverOver(0, y, canvas_width, y + rowH))
				cursor = i;
			if (pointTapped(0, y, canvas_width, y + rowH))
			{
				cursor = i;
				sel = true;
			}
			int bx = widgetX(i), bw = image[GFX_VOLUME_BAR].getWidth();
			if (s >= 0 && pointTouched(bx, y, bx + bw, y + rowH))
			{
				cursor = i;
				setVol(s, ((BoxALApplication.pointerX - bx) * 10 + (bw >> 1)) / bw * 10);
			}
		}
		int n = items.Length;
		if ((dk & GKEY_DIR_DOWN) != 0 || arrow(1, false))
			cursor = (cursor + 1) % n;
		if ((dk & GKEY_DIR_UP) != 0 || arrow(-1, false))
			cursor = (cursor + n - 1) % n;
		top = System.Math.Min(cursor, System.Math.Max(top, cursor - vis + 1));
		int sl = slot(items[cursor]);
		if (sl >= 0 && (dk & (GKEY_DIR_LEFT | GKEY_DIR_RIGHT)) != 0)
			setVol(sl, vol(sl) + ((dk & GKEY_DIR_RIGHT) != 0 ? 10 : -10));
		if (back)
		{
			if (page == MENU_PAUSE)
				choose(TXT_CONTINUE);
			else if (page != MENU_LANG || !firstRun)
				setPage(parent(page));
		}
		else if (sel)
			choose(items[cursor]);
	}

	/// <summary>
	/// The sky backdrop, or a panel over the level when paused; then the title (the title image on
	/// the main menu), the rows with the chosen one rippling, or the text clipped to its area,
	/// and the scroll arrows.
	/// </summary>
	internal void menuDraw(Graphics g)
	{
		if (bPause)
		{
			SetGameWindow();
			panel(canvas_width >> 3, 16, canvas_width * 3 / 4, canvas_height - 32);
		}
		else
			Game.DrawStdBgd();
		if (Game.menu_page == MENU_MAIN)
			image[GFX_TITLE].draw(g, canvas_midx, 8, HTOPCENTRE);
		hfont[MENUFONT].drawTextLine(g, title, canvas_midx, 16, TOPCENTRE, null, 0, 0);
		if (rows != null)
		{
			for (int r = 0; r < vis; r++)
			{
				int i = top + r, y = y0 + r * rowH, x = widgetX(i), my = y + (rowH >> 1), s = slot(items[i]);
				if (i == cursor)
					hfont[MENUFONT].drawTextLine(g, rows[i], canvas_midx, y, TOPCENTRE, ripple, skRipple, 24);
				else
					hfont[MENUFONT_RED].drawTextLine(g, rows[i], canvas_midx, y, TOPCENTRE, null, 0, 0);
				if (s >= 0)
				{
					image[GFX_VOLUME_BAR].draw(g, x, my, HMIDLEFT);
					image[GFX_VOLUME_SLIDER].draw(g, x + image[GFX_VOLUME_BAR].getWidth() * vol(s) / 100, my, HMIDCENTRE);
				}
				if (items[i] == TXT_FULL_SCREEN)
				{
					image[GFX_TICK_BOX].draw(g, x, my, HMIDLEFT);
					if (!bWantedMode)
						image[GFX_TICK].draw(g, x, my, HMIDLEFT);
				}
			}
		}
		else
		{
			g.setClip(0, areaTop, canvas_width, areaBot - areaTop);
			int lh = hfont[lineFont].getHeight();
			for (int i = 0; i < lines.Count; i++)
				hfont[lineFont].drawTextLine(g, (sbyte[])lines[i], canvas_midx, areaTop - scroll + i * lh, TOPCENTRE, null, 0, 0);
			SetGameWindow();
		}
		int ah = image[GFX_ARROWS].getElementHeight() >> 1;
		if (above())
			image[GFX_ARROWS].draw(g, canvas_midx, areaTop - ah, 0, 0);
		if (below())
			image[GFX_ARROWS].draw(g, canvas_midx, areaBot + ah, 1, 0);
	}
}
