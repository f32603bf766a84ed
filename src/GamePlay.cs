/*
 * Defines the shared numbering and the mutable static state of the GamePlay partial class. It
 * covers input key bits, screen alignment bits, state and menu identifiers, sound, graphic, text
 * and image indices, the object record layout and flags, animation sequence numbers, script
 * opcodes and tuning values. Most groups are either consecutive indices closed by a NUM_ count, or
 * single-bit flags summed with + into masks. Every field is static, so each part of the partial
 * class shares one copy; reference fields start null and numeric ones zero until assigned.
 * Constants are inlined where used, so renumbering one changes every use at once. A count such as
 * NUM_GFXS, NUM_OBJVARS or babble_num_strings must move with the last entry of its group.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

//

// GAME SPECIFIC STUFF


public partial class GamePlay

{
	internal const string ho_string = "(c)2008 Sample Games Inc.";
	internal const string ho_string2 = "www.samplegames.example";
	internal const string sd_string = "zerodat";

	internal const int BODGETOUCHY = 56;
	
	//
	// BUILD CONTROL
	//

	internal const bool ALWAYSRETAIL = false;
	/// <summary>
	/// As const bools these switches are fixed into each use at build time, so changing one needs a
	/// rebuild. An if that tests one of them is a constant condition, and only one branch can ever
	/// run.
	/// </summary>
	internal const bool SKIPMENUS = false;
	internal const bool SKIPCAPTIONS = false;
	internal const int TESTLEVEL = 36;
	internal const int HASHCODE_RETAIL = -617740400;

	//
	// DEBUG STUFF
	//
	internal const int CHEAT_ALLLEVELS = 1;
	/// <summary>
	/// CHEAT_ALLLEVELS (1), CHEAT_NODAMAGE (2) and CHEAT_DEBUG (4) are separate bits, so any mix
	/// fits one int and each is tested with &amp;. For example, 1 + 4 = 5 turns on all levels and
	/// debug but not no-damage, and 5 &amp; CHEAT_NODAMAGE is 0.
	/// </summary>
	internal const int CHEAT_NODAMAGE = 2;
	internal const int CHEAT_DEBUG = 4;
	internal const int CHEAT_START = 1;	// 0=title, 1=island map

	// KEYS

	internal const int NONE =		-1;
	/// <summary>
	/// NONE (-1) and LASTPOS (-2) are negative, so neither can equal a non-negative index or
	/// position held in the same int.
	/// </summary>
	internal const int LASTPOS =	-2;         // command to use last position (for text messages)
	internal const int INVALID =	9876;        // post-format special to indicate a special.
	/// <summary>
	/// Each GKEY_ key below is a distinct power of two, so all keys held in one frame fit one int
	/// and each is tested with &amp;. Bit 0x800 between GKEY_SOFT2 (0x400) and GKEY_0 (0x1000) has
	/// no name. The highest bit used is 0x40000000, which leaves the sign bit clear.
	/// </summary>
	internal const int GKEY_LEFT =		0x000001;
	internal const int GKEY_RIGHT =		0x000002;
	internal const int GKEY_UP =			0x000004;
	internal const int GKEY_DOWN =		0x000008;
	internal const int GKEY_FIRE =		0x000010;
	internal const int GKEY_A =			0x000020;
	internal const int GKEY_B =			0x000040;
	internal const int GKEY_C =			0x000080;
	internal const int GKEY_D =			0x000100;
	//
	internal const int GKEY_SOFT1 =		0x000200;
	internal const int GKEY_SOFT2 =		0x000400;
	//
	internal const int GKEY_0 =			0x001000;
	/// <summary>
	/// GKEY_0 to GKEY_9 are consecutive bits from 0x1000, so digit d is GKEY_0 &lt;&lt; d. For d =
	/// 7 that is 0x1000 &lt;&lt; 7 = 0x80000 = GKEY_7.
	/// </summary>
	internal const int GKEY_1 =			0x002000;
	internal const int GKEY_2 =			0x004000;
	internal const int GKEY_3 =			0x008000;
	internal const int GKEY_4 =			0x010000;
	internal const int GKEY_5 =			0x020000;
	internal const int GKEY_6 =			0x040000;
	internal const int GKEY_7 =			0x080000;
	internal const int GKEY_8 =			0x100000;
	internal const int GKEY_9 =			0x200000;
	internal const int GKEY_GAMEACTION_D =	0x400000;
	internal const int GKEY_GAMEACTION_C =	0x800000;
	internal const int GKEY_DOUBLETAP =	0x1000000;
	//
	internal const int GKEY_CLEAR =		0x2000000;
	internal const int GKEY_TOUCH =		0x4000000;		// touch screen

	internal const int GKEY_QWERTY =		0x8000000;		// something sent from keypad/kbd
	internal const int GKEY_TAB =			0x10000000;
	//
	internal const int GKEY_DO_ACTION =	0x20000000;
	internal const int GKEY_CANCEL_ACTION=0x40000000;
	/// <summary>
	/// This is a second name for the GKEY_QWERTY bit, not a bit of its own. A test against
	/// GKEY_ESCAPE therefore also matches any input that carries the QWERTY bit.
	/// </summary>
	internal const int GKEY_ESCAPE =	      GKEY_QWERTY;

	/// <summary>
	/// The composite masks from here on are built with +, which equals bitwise OR only while the
	/// parts share no bit. That holds for every sum shown. Adding two masks that overlap, such as
	/// GKEY_SELECT and GKEY_USE (both contain GKEY_5 and GKEY_FIRE), would carry into another bit.
	/// GKEY_SELECT refers to GKEY_SELECT_NO5, which is declared below it; C# allows forward
	/// references between constants. Its value is 0x20000 + 0x10 + 0x200 = 0x20210.
	/// </summary>
	internal const int GKEY_SELECT =			GKEY_5+GKEY_SELECT_NO5;
	/// <summary>
	/// GKEY_5 + GKEY_FIRE = 0x20010. Unlike GKEY_SELECT, it leaves out GKEY_SOFT1.
	/// </summary>
	internal const int GKEY_USE =			GKEY_5+GKEY_FIRE;
	internal const int GKEY_SELECT_NO5 =	GKEY_FIRE+GKEY_SOFT1;
	internal const int GKEY_BACK =	GKEY_SOFT2;
	/// <summary>
	/// 0x400 + 0x20210 = 0x20610, which combines soft key 2, soft key 1, fire and the 5 key.
	/// </summary>
	internal const int GKEY_ANYKEY =		GKEY_BACK+GKEY_SELECT;

	/// <summary>
	/// The four arrow bits, 1 + 2 + 4 + 8 = 0xF.
	/// </summary>
	internal const int GKEY_DIRKEY =	GKEY_LEFT+GKEY_RIGHT+GKEY_UP+GKEY_DOWN;
	/// <summary>
	/// This mask holds the arrow bits, digits 1–4 and 6–9 and the touch bit. GKEY_0 and GKEY_5 are
	/// left out, so pressing 5 alone does not match this mask, although it matches GKEY_SELECT and
	/// GKEY_USE.
	/// </summary>
	internal const int GKEY_MOREDIRKEYS =	GKEY_DIRKEY+GKEY_1+GKEY_2+GKEY_3+GKEY_4+GKEY_6+GKEY_7+GKEY_8+GKEY_9+GKEY_TOUCH;
	/// <summary>
	/// Digits 0–9 fill bits 12–21, so the sum is 0x3FF000. key &amp; GKEY_NUMBER is non-zero when
	/// any digit bit is set.
	/// </summary>
	internal const int GKEY_NUMBER =	GKEY_0+GKEY_1+GKEY_2+GKEY_3+GKEY_4+GKEY_5+GKEY_6+GKEY_7+GKEY_8+GKEY_9;
	/// <summary>
	/// Each GKEY_DIR_ mask pairs one arrow bit with one digit: left with 4, right with 6, up with
	/// 2, down with 8. For example, GKEY_DIR_LEFT = 0x1 + 0x10000 = 0x10001.
	/// </summary>
	internal const int GKEY_DIR_LEFT =	GKEY_LEFT+GKEY_4;
	internal const int GKEY_DIR_RIGHT =	GKEY_RIGHT+GKEY_6;
	internal const int GKEY_DIR_UP =	GKEY_UP+GKEY_2;
	internal const int GKEY_DIR_DOWN =	GKEY_DOWN+GKEY_8;
	/// <summary>
	/// The four pairs sum to 0xF + 0x154000 = 0x15400F. Digits 1, 3, 7 and 9 are absent here,
	/// unlike GKEY_MOREDIRKEYS.
	/// </summary>
	internal const int GKEY_ANY_DIR = GKEY_DIR_LEFT+GKEY_DIR_RIGHT+GKEY_DIR_UP+GKEY_DIR_DOWN;

	//GO GET A GRIP

	internal const int GGA_FAIL = unchecked((int)(0x90000001));
	/// <summary>
	/// 11 sets of 8 keys give 88 key slots in all.
	/// </summary>
	internal const int NUM_KEY_SETS = 11;
	internal const int NUM_KEYS_PER_SET = 8;

	// ALIGNMENT

	internal const int TOPLEFT =		20;
	/// <summary>
	/// The first nine alignment values are a horizontal bit (1 centre, 4 left, 8 right) plus a
	/// vertical bit (2 middle, 16 top, 32 bottom). For example, TOPCENTRE 17 = 16 + 1, MIDRIGHT 10
	/// = 2 + 8 and BOTTOMLEFT 36 = 32 + 4. value &amp; 13 recovers the horizontal part and value
	/// &amp; 50 the vertical part: TOPLEFT 20 gives 4 and 16.
	/// </summary>
	internal const int TOPCENTRE =	17;
	internal const int TOPRIGHT =		24;
	internal const int MIDLEFT =		6;
	internal const int MIDCENTRE =	3;
	internal const int MIDRIGHT =		10;
	internal const int BOTTOMLEFT =	36;
	internal const int BOTTOMCENTRE =	33;
	internal const int BOTTOMRIGHT =	40;
	/// <summary>
	/// This set has no left or top bit, so left and top count as 0. HTOPLEFT is 0, HMIDLEFT is only
	/// the middle bit 2, and HBOTTOMCENTRE is 32 + 1 = 33. The centre, right and bottom cases equal
	/// their twins above (HMIDCENTRE = MIDCENTRE = 3). The left and top ones differ, for example
	/// HTOPLEFT 0 against TOPLEFT 20.
	/// </summary>
	internal const int HTOPLEFT =		0;
	internal const int HTOPCENTRE =	1;
	internal const int HTOPRIGHT =	8;
	internal const int HMIDLEFT =		2;
	internal const int HMIDCENTRE =	3;
	internal const int HMIDRIGHT =	10;
	internal const int HBOTTOMLEFT =	32;
	internal const int HBOTTOMCENTRE =33;
	internal const int HBOTTOMRIGHT =	40;

	/// <summary>
	/// HXFLIP (1 &lt;&lt; 9) and HXFLIPABLE (1 &lt;&lt; 13) lie above every alignment bit (the
	/// largest is 32), so either can be added to an alignment without disturbing it. HMIDCENTRE +
	/// HXFLIP = 515, and 515 &amp; 63 gives back 3.
	/// </summary>
	internal const int HXFLIP =			512;
	internal const int HXFLIPABLE =		8192;

	// ALIGNMENT FORCED BY RTD

	internal const int RTDEPACK = 0;

	// RENDER METHODS

	internal const int TRANSLUCENT =		2;

	//
	// GAME SPECIFIC CONSTANTS
	//	
	//
	// GAME STATES
	//
	internal const int GAMESTATE_INIT = 0;
	/// <summary>
	/// Game states run 0–8 with no gaps. They are plain identifiers compared by value, not bits to
	/// combine.
	/// </summary>
	internal const int GAMESTATE_EXIT = 1;
	internal const int GAMESTATE_MENUS = 2;
	internal const int GAMESTATE_ISLAND = 3;
	internal const int GAMESTATE_LOADGAME = 4;
	internal const int GAMESTATE_GAME = 5;
	internal const int GAMESTATE_GAMEPAUSED = 6;
	internal const int GAMESTATE_GO_URL = 7;
	internal const int GAMESTATE_VIDEO = 8;

	internal const int MENUSTATE_STANDARD = 0;
	/// <summary>
	/// Menu states 0–3 form their own numbering. MENUSTATE_INGAME_PAUSE shares the value 2 with
	/// MENU_MAIN below, so the two sets must not be mixed.
	/// </summary>
	internal const int MENUSTATE_INITIALISE = 1;
	internal const int MENUSTATE_INGAME_PAUSE = 2;
	internal const int MENUSTATE_FROM_ISLAND = 3;
	//
	// DISPLAY STATES
	//
	internal const int DISPLAY_INIT = 0;
	/// <summary>
	/// Display states run 0–12 but skip 5, so DISPLAY_LOADING is 6. The largest value is
	/// DISPLAY_VIDEO, 12.
	/// </summary>
	internal const int DISPLAY_LOGO = 1;
	internal const int DISPLAY_SPLASH1 = 2;
	internal const int DISPLAY_SPLASH2 = 3;
	internal const int DISPLAY_SPLASH3 = 4;
	// 5 removed
	internal const int DISPLAY_LOADING = 6;
	internal const int DISPLAY_MENU = 7;
	internal const int DISPLAY_ISLAND = 8;
	internal const int DISPLAY_GAME = 9;
	internal const int DISPLAY_PAUSE = 10;
	internal const int DISPLAY_EXIT = 11;
	internal const int DISPLAY_VIDEO = 12;
	//
	// MENU DISPLAYS
	//
	internal const int MENU_LANG = 0;
	/// <summary>
	/// Menu ids 0–34 are consecutive. The help pages MENU_HELP_0..6 fill 17–23, so page n is
	/// MENU_HELP_0 + n; for example, 17 + 3 = 20 = MENU_HELP_3.
	/// </summary>
	internal const int MENU_ENABLE_SOUND = 1;
	internal const int MENU_MAIN = 2;
	internal const int MENU_ABOUT = 3;
	internal const int MENU_CREDITS = 4;
	internal const int MENU_BUYMORE_MENU = 5;
	internal const int MENU_BUYMORE_EXIT = 6;
	internal const int MENU_FINISH_DEMO = 7;
	internal const int MENU_CON_EXIT = 8;
	internal const int MENU_CLOSE = 9;
	internal const int MENU_QA_LEVEL = 10;
	internal const int MENU_OPTIONS = 11;
	internal const int MENU_SOUND = 12;
	internal const int MENU_VIBRATION = 13;
	internal const int MENU_RESET = 14;
	internal const int MENU_GAME_RESET = 15;
	internal const int MENU_HELP = 16;
	internal const int MENU_HELP_0 = 17;
	internal const int MENU_HELP_1 = 18;
	internal const int MENU_HELP_2 = 19;
	internal const int MENU_HELP_3 = 20;
	internal const int MENU_HELP_4 = 21;
	internal const int MENU_HELP_5 = 22;
	internal const int MENU_HELP_6 = 23;
	internal const int MENU_PAUSE = 24;
	internal const int MENU_CON_QUIT = 25;
	internal const int MENU_GAME_INTRO = 26;
	internal const int MENU_LOAD_SCREEN = 27;
	internal const int MENU_GAME = 28;
	internal const int MENU_FADEOUT = 29;
	internal const int MENU_RETRY = 30;
	internal const int MENU_GAMEOVER = 31;
	internal const int MENU_LEVEL_COMPLETE = 32;
	internal const int MENU_ISLAND_DISTRICT = 33;
	internal const int MENU_ISLAND_LEVEL = 34;
    /// <summary>
    /// This is derived from MENU_LANG and equals 2, the same value as MENU_MAIN. Renumbering
    /// MENU_LANG moves it, but renumbering MENU_MAIN does not.
    /// </summary>
    internal const int FIRST_SOUND_MENU = MENU_LANG + 2;

	//
	// SOUND INDEX
	//

	internal const int SD_SOUND = 0;
	/// <summary>
	/// These are slot numbers in a table of NUM_SDS entries. Settings take slots 0–5 and best
	/// scores take 6–18.
	/// </summary>
	internal const int SD_LANGUAGE = 1;
	internal const int SD_OPT_VIBRATION = 2;
	internal const int SD_SEEN_WINSCREEN = 3;
    internal const int SD_VOLUME_MUSIC = 4;
    internal const int SD_VOLUME_SOUND = 5;

	/// <summary>
	/// SD_BESTSCORE_03..15 are consecutive from 6, so suffix k (3–15) is slot SD_BESTSCORE_03 + (k
	/// - 3). For k = 10 that is 6 + 7 = 13 = SD_BESTSCORE_10. No slot carries suffix 1 or 2.
	/// </summary>
	internal const int SD_BESTSCORE_03 = 6;
	internal const int SD_BESTSCORE_04 = 7;
	internal const int SD_BESTSCORE_05 = 8;
	internal const int SD_BESTSCORE_06 = 9;
	internal const int SD_BESTSCORE_07 = 10;
	internal const int SD_BESTSCORE_08 = 11;
	internal const int SD_BESTSCORE_09 = 12;
	internal const int SD_BESTSCORE_10 = 13;
	internal const int SD_BESTSCORE_11 = 14;
	internal const int SD_BESTSCORE_12 = 15;
	internal const int SD_BESTSCORE_13 = 16;
	internal const int SD_BESTSCORE_14 = 17;
	internal const int SD_BESTSCORE_15 = 18;

    /// <summary>
    /// SD_BESTSCORE_15 + 1 = 19. A slot appended after SD_BESTSCORE_15 must also become the base of
    /// this count.
    /// </summary>
    internal const int NUM_SDS = SD_BESTSCORE_15 + 1;

	internal const int MAX_LEVELS = 100;
	internal const int LEVELSTATE_UNPLAYED = 0;
	/// <summary>
	/// Level states rise from unplayed 0 through rosette 1, bronze 2 and silver 3 to gold 4. A
	/// larger number therefore names a higher award: SILVER 3 &gt; BRONZE 2.
	/// </summary>
	internal const int LEVELSTATE_ROSETTE = 1;
	internal const int LEVELSTATE_BRONZE = 2;
	internal const int LEVELSTATE_SILVER = 3;
	internal const int LEVELSTATE_GOLD = 4;

	//
	// TUNE LAYOUT
	//
	internal const int TUNE_INTRO_THEME = 0;
	/// <summary>
	/// Tunes take 0–15 and the SFX_ block below starts at 16. Tunes and effects therefore share one
	/// index space with no overlap, and the two spare tunes fill 14 and 15.
	/// </summary>
	internal const int TUNE_ISLAND_SELECT = 1;
	internal const int TUNE_TRAINING_CAMP = 2;
	internal const int TUNE_PIMLICO_HEIGHTS = 3;
	internal const int TUNE_ZARGOMANS_LAB = 4;
	internal const int TUNE_ARMY_BASE = 5;
	internal const int TUNE_BLIMPYS = 6;
	internal const int TUNE_DANGER_ROOM = 7;
	internal const int TUNE_PANIC_ROOM = 8;
	internal const int TUNE_BONUS_ROOM = 9;
	internal const int TUNE_LEV_COMPLETE = 10;
	internal const int TUNE_LEVEL_FAILED = 11;
	internal const int TUNE_LESSON_ROOM = 12;
	internal const int TUNE_GAME_COMPLETE = 13;
	internal const int TUNE_SPARE_1 = 14;
	internal const int TUNE_SPARE_2 = 15;

	//
	// SFX LAYOUT
	//

	internal const int SFX_APPEAR = 16;
	/// <summary>
	/// Effect indices run from SFX_APPEAR 16 to 102 with no gaps, 87 effects in all. Inserting one
	/// in the middle shifts every later number.
	/// </summary>
	internal const int SFX_DOOR_OPEN = 17;
	internal const int SFX_DOOR_CLOSED = 18;
	internal const int SFX_EXPLOSION = 19;
	internal const int SFX_FIRE_OUT = 20;
	internal const int SFX_FINGER_FLICK = 21;
	internal const int SFX_GLASS_BREAK = 22;
	internal const int SFX_MATTRESS_BOUNCE = 23;
	internal const int SFX_SWITCH = 24;
	internal const int SFX_DROWN = 25;
	internal const int SFX_BOMBBEEP_1 = 26;
	internal const int SFX_BOMBBEEP_23 = 27;
	internal const int SFX_BONUS_COIN = 28;
	internal const int SFX_CHEMICAL_EXPLODE = 29;
	internal const int SFX_CHEMICAL_PUTDOWN = 30;
	internal const int SFX_EXPLODE_1 = 31;
	internal const int SFX_EXPLODE_2 = 32;
	internal const int SFX_EXPLODE_3 = 33;
	internal const int SFX_FIRE_SMALL_LOOP = 34;
	internal const int SFX_FIRE_WALL_LOOP = 35;
	internal const int SFX_FMAN_CATCH = 36;
	internal const int SFX_FMAN_CELEBRATE1 = 37;
	internal const int SFX_FMAN_CELEBRATE2 = 38;
	internal const int SFX_FMAN_LANDING = 39;
	internal const int SFX_FMAN_PICKUP = 40;
	internal const int SFX_FMAN_PUTDOWN = 41;
	internal const int SFX_FMAN_THROW = 42;
	internal const int SFX_FMAN_WAKEUP = 43;
	/// <summary>
	/// FOOTSTEP_1..7 are consecutive (44–50), so footstep k is SFX_FOOTSTEP_1 + (k - 1). For k = 4
	/// that is 47.
	/// </summary>
	internal const int SFX_FOOTSTEP_1 = 44;
	internal const int SFX_FOOTSTEP_2 = 45;
	internal const int SFX_FOOTSTEP_3 = 46;
	internal const int SFX_FOOTSTEP_4 = 47;
	internal const int SFX_FOOTSTEP_5 = 48;
	internal const int SFX_FOOTSTEP_6 = 49;
	internal const int SFX_FOOTSTEP_7 = 50;
	internal const int SFX_FUNZ_BOUNCE_1 = 51;
	internal const int SFX_FUNZ_BOUNCE_2 = 52;
	internal const int SFX_FUNZ_CELEBRATE = 53;
	internal const int SFX_FUNZ_DEATH = 54;
	internal const int SFX_FUNZ_FINGER_CLICK = 55;
	internal const int SFX_FUNZ_PICKUP = 56;
	internal const int SFX_FUNZ_USE_OBJECT = 57;
	internal const int SFX_HELICOPTER = 58;
	internal const int SFX_ROBOT_ALERT = 59;
	internal const int SFX_ROBOT_INTERMITTENT_1 = 60;
	internal const int SFX_ROBOT_INTERMITTENT_2 = 61;
	internal const int SFX_ROBOT_INTERMITTENT_3 = 62;
	internal const int SFX_ROBOT_INTERMITTENT_4 = 63;
	internal const int SFX_ROBOT_KILL = 64;
	internal const int SFX_ROBOT_LAND = 65;
	internal const int SFX_SCREEB_BOUNCE_1 = 66;
	internal const int SFX_SCREEB_BOUNCE_2 = 67;
	internal const int SFX_SCREEB_CELEBRATE = 68;
	internal const int SFX_SCREEB_DEATH = 69;
	internal const int SFX_SCREEB_TURN_FALL = 70;
	internal const int SFX_TELEPORTER = 71;
	internal const int SFX_SHUTTER_CLOSE = 72;
	internal const int SFX_SHUTTER_OPEN = 73;
	internal const int SFX_TWONK_BOUNCE_1 = 74;
	internal const int SFX_TWONK_BOUNCE_2 = 75;
	internal const int SFX_TWONK_CELEBRATE = 76;
	internal const int SFX_TWONK_DEATH = 77;
	internal const int SFX_TWONK_TURN = 78;
	internal const int SFX_WATER_FLOOD = 79;
	internal const int SFX_WATER_SPLASH = 80;
	internal const int SFX_WOOD_BREAK = 81;
	internal const int SFX_WOOD_CREAK = 82;
	internal const int SFX_LAND_PILLOW = 83;
	/// <summary>
	/// The bounce triplets for extinguisher (84–86), pachinko (87–89) and key (90–92) are each
	/// consecutive, so the group's BOUNCE_1 + r picks variant r for r in 0–2.
	/// </summary>
	internal const int SFX_EXTINGUISHER_BOUNCE_1 = 84;
	internal const int SFX_EXTINGUISHER_BOUNCE_2 = 85;
	internal const int SFX_EXTINGUISHER_BOUNCE_3 = 86;
	internal const int SFX_PACHINKO_BOUNCE_1 = 87;
	internal const int SFX_PACHINKO_BOUNCE_2 = 88;
	internal const int SFX_PACHINKO_BOUNCE_3 = 89;
	internal const int SFX_KEY_BOUNCE_1 = 90;
	internal const int SFX_KEY_BOUNCE_2 = 91;
	internal const int SFX_KEY_BOUNCE_3 = 92;
	internal const int SFX_KEY_UNLOCKS_DOOR = 93;
	internal const int SFX_REWIND = 94;
	internal const int SFX_CAPTION_APPEARS = 95;
	internal const int SFX_GRIM_REAPER = 96;
	internal const int SFX_FUNZ_THROWN_1 = 97;
	internal const int SFX_FUNZ_THROWN_2 = 98;
	internal const int SFX_TWONK_THROWN_1 = 99;
	internal const int SFX_TWONK_THROWN_2 = 100;
	internal const int SFX_SCREEB_THROWN_1 = 101;
	internal const int SFX_SCREEB_THROWN_2 = 102;

	internal const int TOUCH_CENTRE_REGION = 50;

	/// <summary>
	/// Each TBOX entry stores five values: a reference, then x/y and x2/y2. With NUM_TBOX_VARS 5
	/// and NUM_TBOXS 13, a flat table needs 65 ints.
	/// </summary>
	internal const int TBOX_REF = 0;
	internal const int TBOX_X = 1;
	internal const int TBOX_Y = 2;
	internal const int TBOX_X2 = 3;
	internal const int TBOX_Y2 = 4;
	internal const int NUM_TBOX_VARS = TBOX_Y2 + 1;

	/// <summary>
	/// References 0–12 are the slider, two arrows, then ten menu rows TBREF_MENU_0..9 at 3–12. Row
	/// r is therefore TBREF_MENU_0 + r: row 4 is 3 + 4 = 7.
	/// </summary>
	internal const int TBREF_SLIDER = 0;
	internal const int TBREF_UP_ARROW = 1;
	internal const int TBREF_DOWN_ARROW = 2;
	internal const int TBREF_MENU_0 = 3;
	internal const int TBREF_MENU_1 = 4;
	internal const int TBREF_MENU_2 = 5;
	internal const int TBREF_MENU_3 = 6;
	internal const int TBREF_MENU_4 = 7;
	internal const int TBREF_MENU_5 = 8;
	internal const int TBREF_MENU_6 = 9;
	internal const int TBREF_MENU_7 = 10;
	internal const int TBREF_MENU_8 = 11;
	internal const int TBREF_MENU_9 = 12;
	/// <summary>
	/// TBREF_MENU_9 + 1 = 13. TBREF_DUMMY below reuses 12, so it shares a slot with the last menu
	/// row rather than adding one.
	/// </summary>
	internal const int NUM_TBOXS = TBREF_MENU_9 + 1;
	//
	internal const int TBREF_DUMMY = TBREF_MENU_9;
	//
	internal const int MILLIS_PER_TICK = 50;
	/// <summary>
	/// MILLIS_PER_TICK × TICKS_PER_SEC = 50 × 20 = 1000, so the two describe one rate and must
	/// change together. A span in milliseconds converts to ticks by dividing by 50; for example,
	/// 2000 ms is 40 ticks.
	/// </summary>
	internal const int TICKS_PER_SEC = 20;
	internal const int MAX_MENU_ITEMS = 16;
	internal const int SOFTFRAMES = 40;
	//
	internal const int MAX_DOUBLETAP_TIME = 400;
	internal const long NO_HIDE_NOTIFY_TIME = 6000;
	//
	internal const int EDIT_TAPTIME = 1000;
	internal const int EDIT_TYPE_TEXT = 0;
	internal const int EDIT_TYPE_NUMERIC = 1;
	//


	//
	// LOAD STATES
	//
	internal const int LS_LOADED = (1 << 0);
	/// <summary>
	/// The LS_ values are bits 0–2, so one load state can be loaded, required and permanent at
	/// once: 1 + 2 + 4 = 7. A test for required is state &amp; LS_REQUIRED.
	/// </summary>
	internal const int LS_REQUIRED = (1 << 1);
	internal const int LS_PERMANENT = (1 << 2);          // bare in mind that array mask loading will not affec this

	/// <summary>
	/// Graphic ids 0–151 are consecutive and closed by NUM_GFXS. They are a separate numbering from
	/// the IMG_ asset ids below: GFX_TITLE is 1 but IMG_TITLE is 6, and no fixed offset links the
	/// two.
	/// </summary>
	internal const int GFX_PLACEHOLDER = 0;
	internal const int GFX_TITLE = 1;
	internal const int GFX_SPLASH1 = 2;
	internal const int GFX_LEVEL_END = 3;
	internal const int GFX_LEVEL_LIGHTS = 4;
	internal const int GFX_MENU_BG = 5;
	internal const int GFX_MENU_CLOUD = 6;
	internal const int GFX_MENU_SUN = 7;
	internal const int GFX_ARROWS = 8;
	internal const int GFX_BACKGROUND = 9;
	internal const int GFX_GENERIC = 10;
	internal const int GFX_BLOCKS = 11;
	internal const int GFX_FLOORS = 12;
	internal const int GFX_LADDERS = 13;
	internal const int GFX_FIREMAN = 14;
	internal const int GFX_TWONK = 15;
	internal const int GFX_SCREEB = 16;
	internal const int GFX_FUNZEE = 17;
	internal const int GFX_ELECTROCUTED = 18;
	internal const int GFX_BURNED = 19;
	internal const int GFX_FIRE = 20;
	internal const int GFX_EXTINGUISHER = 21;
	internal const int GFX_DOOR = 22;
	internal const int GFX_DOORKEY = 23;
	internal const int GFX_EXIT = 24;
	internal const int GFX_WATER = 25;
	internal const int GFX_FLAMES = 26;
	internal const int GFX_ROBOT = 27;
	internal const int GFX_BOMB = 28;
	internal const int GFX_STICKY_BOMB = 29;
	internal const int GFX_CHEMICALS = 30;
	internal const int GFX_BOUNCY_MATT = 31;
	internal const int GFX_SAFETY_MATT = 32;
	internal const int GFX_SWITCHES = 33;
	internal const int GFX_SHUTTER_HORI = 34;
	internal const int GFX_SHUTTER_HORI_R = 35;
	internal const int GFX_SHUTTER_VERT = 36;
	internal const int GFX_ELEVATOR = 37;
	internal const int GFX_MINE = 38;
	internal const int GFX_EXPLOSION = 39;
	internal const int GFX_EXPLOSION_SMALL = 40;
	internal const int GFX_SMOKE = 41;
	internal const int GFX_IMPACT = 42;
	internal const int GFX_DEBRIS_GLASS = 43;
	internal const int GFX_DEBRIS_GLASS_SMALL = 44;
	internal const int GFX_DEBRIS_CONCRETE = 45;
	internal const int GFX_DEBRIS_WOOD = 46;
	internal const int GFX_DEBRIS_WOOD_SMALL = 47;
	internal const int GFX_BOMB_FUSE = 48;
	internal const int GFX_FEATHERS = 49;
	internal const int GFX_POINTER = 50;
	internal const int GFX_PACHINKO = 51;
	internal const int GFX_COIN = 52;
	internal const int GFX_WEE_SKULL = 53;
	internal const int GFX_WEE_SMILEY = 54;
	internal const int GFX_LOOK_AROUND = 55;
	internal const int GFX_SWITCH_LETTERS = 56;
	internal const int GFX_TOUCH_ICONS = 57;
	internal const int GFX_TOUCH_ARROW = 58;
	internal const int GFX_TOUCH_ARC = 59;
	internal const int GFX_TOUCH_CIRCLES = 60;
	internal const int GFX_MINITILES = 61;
	internal const int GFX_MAP_BACK = 62;
	internal const int GFX_MAP_BOMB = 63;
	internal const int GFX_MAP_CHEMICALS = 64;
	internal const int GFX_MAP_DOOR = 65;
	internal const int GFX_MAP_ELEVATOR = 66;
	internal const int GFX_MAP_EXTINGUISHER = 67;
	internal const int GFX_MAP_FIRE = 68;
	internal const int GFX_MAP_FIREDUDE = 69;
	internal const int GFX_MAP_FUNZEE = 70;
	internal const int GFX_MAP_HORI_SHUTTER = 71;
	internal const int GFX_MAP_KEY = 72;
	internal const int GFX_MAP_MATTRESS = 73;
	internal const int GFX_MAP_PILLOW = 74;
	internal const int GFX_MAP_ROBOT = 75;
	internal const int GFX_MAP_SCREEB = 76;
	internal const int GFX_MAP_STICKY_BOMB = 77;
	internal const int GFX_MAP_SWITCH_BLUE = 78;
	internal const int GFX_MAP_SWITCH_GREEN = 79;
	internal const int GFX_MAP_SWITCH_PURPLE = 80;
	internal const int GFX_MAP_SWITCH_RED = 81;
	internal const int GFX_MAP_TWONK = 82;
	internal const int GFX_MAP_VERT_SHUTTER = 83;
	internal const int GFX_MAP_EXITDOOR = 84;
	internal const int GFX_MAP_MINE = 85;
	internal const int GFX_MAP_COIN = 86;
	internal const int GFX_MAP_PACHINKO = 87;
	internal const int GFX_RB_ARROW = 88;
	internal const int GFX_RB_CLOCK = 89;
	internal const int GFX_RB_BARS = 90;
	internal const int GFX_RB_DEATH = 91;
	internal const int GFX_ISLAND = 92;
	internal const int GFX_ARMYBASE = 93;
	internal const int GFX_ARMYBASE_FLAGS = 94;
	internal const int GFX_TRAINING_CAMP = 95;
	internal const int GFX_LIGHTS_BLUE = 96;
	internal const int GFX_LIGHTS_RED = 97;
	internal const int GFX_DEATHTRAP = 98;
	internal const int GFX_BLIMPYS = 99;
	internal const int GFX_RESEARCH = 100;
	internal const int GFX_RADAR = 101;
	internal const int GFX_PIMLICO = 102;
	internal const int GFX_BUILD_O = 103;
	internal const int GFX_BUILD_Y = 104;
	internal const int GFX_TREE = 105;
	internal const int GFX_SPIKE = 106;
	internal const int GFX_STARS = 107;
	internal const int GFX_SELECT_DUDE = 108;
	internal const int GFX_LEVEL_ARMY = 109;
	internal const int GFX_LEVEL_BLIMPY = 110;
	internal const int GFX_LEVEL_DEATHTRAP = 111;
	internal const int GFX_LEVEL_PIMLICO = 112;
	internal const int GFX_LEVEL_RESEARCH = 113;
	internal const int GFX_LEVEL_TRAINING = 114;
	internal const int GFX_LEVEL_TUTORIAL = 115;
	internal const int GFX_LEVEL_BONUS = 116;
	internal const int GFX_LEVEL_DANGER = 117;
	internal const int GFX_MEDAL_BRONZE = 118;
	internal const int GFX_MEDAL_SILVER = 119;
	internal const int GFX_MEDAL_GOLD = 120;
	internal const int GFX_ROSETTE = 121;
	internal const int GFX_PANICROOM = 122;
	internal const int GFX_LOCKED = 123;
	internal const int GFX_MEDAL_ICONS = 124;
	internal const int GFX_SHIPS = 125;
	internal const int GFX_BUOYS = 126;
	internal const int GFX_DOLPHIN = 127;
	internal const int GFX_FURNITURE = 128;
	internal const int GFX_HELI = 129;
	internal const int GFX_WINSCREEN = 130;
	internal const int GFX_TOUCH_BUBBLE = 131;
	internal const int GFX_BUTTON_MENU = 132;
	internal const int GFX_BUTTON_TICK = 133;
	internal const int GFX_BUTTON_CROSS = 134;
	internal const int GFX_BUTTON_PLAY = 135;
	internal const int GFX_BUTTON_PAUSE = 136;
	internal const int GFX_BUTTON_LOOK = 137;
	internal const int GFX_BUTTON_REWIND = 138;
	internal const int GFX_CLOUD_REFLECT = 139;
	internal const int GFX_BIG_MEDAL_BRONZE = 140;
	internal const int GFX_BIG_MEDAL_SILVER = 141;
	internal const int GFX_BIG_MEDAL_GOLD = 142;
	internal const int GFX_BIG_ROSETTE = 143;
	internal const int GFX_WEE_THUMBS = 144;
	internal const int GFX_WATER_FILL = 145;
	internal const int GFX_INTRO_BORDER = 146;
	internal const int GFX_VOLUME_BAR = 147;
	internal const int GFX_VOLUME_SLIDER = 148;
	internal const int GFX_TICK_BOX = 149;
	internal const int GFX_TICK = 150;
	internal const int GFX_WINSPRITES = 151;
	/// <summary>
	/// GFX_SPARK and GFX_FIREBABY both equal 999. That is above NUM_GFXS (152), so neither
	/// identifies an entry in the 0–151 range, and the two compare equal to each other.
	/// </summary>
	internal const int GFX_SPARK = 999;
	internal const int GFX_FIREBABY = 999;
	/// <summary>
	/// GFX_WINSPRITES + 1 = 152. The 999 values above are not counted.
	/// </summary>
	internal const int NUM_GFXS = GFX_WINSPRITES + 1;
	//
	internal const int MASK_FFF = unchecked((int)(0xFFFFF000));
	//
	internal const int ALPHA = unchecked((int)(0xFF000000));
	/// <summary>
	/// This is a fixed-point scale with 8 fraction bits: MANTISSA_ONE 256, TWO 512, HALF 128, MASK
	/// 255. For example, 3.5 is 3 × 256 + 128 = 896. 896 &gt;&gt; MANTISSA gives the whole part 3,
	/// and 896 &amp; MANTISSA_MASK gives 128, which is MANTISSA_HALF.
	/// </summary>
	internal const int MANTISSA = 8;
	internal const int MANTISSA_ONE = 1 << MANTISSA;
	internal const int MANTISSA_TWO = 1 << (MANTISSA + 1);
	internal const int MANTISSA_HALF = 1 << (MANTISSA - 1);
	internal const int MANTISSA_MASK = (1 << MANTISSA) - 1;
	//
	internal const int LEVEL_TUTORIAL = (1 << 16);
	/// <summary>
	/// The LEVEL_ flags take bits 16–23 and leave bits 0–15 clear, so one int can hold a number
	/// below 65536 plus these flags. For example, 5 + LEVEL_BONUS = 131077, and 131077 &amp; 0xFFFF
	/// gives back 5.
	/// </summary>
	internal const int LEVEL_BONUS = (1 << 17);
	internal const int LEVEL_DANGER = (1 << 18);
	internal const int LEVEL_PANIC = (1 << 19);
	internal const int LEVEL_HAS_SCORE = (1 << 20);
	internal const int LEVEL_HAS_TIMER = (1 << 21);
	internal const int LEVEL_HAS_TIMELIMIT = (1 << 22);
	internal const int LEVEL_INTRO = (1 << 23);
	//
   	internal const int MAX_SPLASH_SCREENS = 2;

    internal const int ABOUTSCROLLSPEED = 2;
    internal const int SCROLLSPEED = 4;

    /// <summary>
    /// Font ids run 0–4 with NUM_FONTS 5. Each _RED variant directly follows its base (LRGFONT 1 →
    /// 2, MENUFONT 3 → 4), so base + 1 is the red one. TXTSCREEN_FONT is another name for SMLFONT,
    /// not a sixth font.
    /// </summary>
    internal const int SMLFONT = 0;
    internal const int LRGFONT = 1;
    internal const int LRGFONT_RED = 2;
    internal const int MENUFONT = 3;
    internal const int MENUFONT_RED = 4;
    internal const int NUM_FONTS = 5;
    internal const int TXTSCREEN_FONT = SMLFONT;
	//
	internal const int EXIT_TIME = 5000;
	//
	#region Time constants

	public const int TIME_INTRO_MINIMUM = 4000;
	public const int TIME_SPLASH_MINIMUM = 2000;
	public const int TIME_OUTRO_MINIMUM = 4000;

	#endregion
	//
	internal const int FONT_SML_CHARSPACE = -5;
	/// <summary>
	/// Every spacing here is negative except FONT_GAME_CHARSPACE 0. Added to an advance, a negative
	/// value narrows it: a 20-unit advance with FONT_SML_CHARSPACE -5 becomes 15.
	/// </summary>
	internal const int FONT_SML_LINESPACE = -1;
	internal const int FONT_LRG_CHARSPACE = -2;
	internal const int FONT_LRG_LINESPACE = -12;
	internal const int FONT_GAME_CHARSPACE = 0;
	//
	internal const int SOFT_YOFF = 65;
	internal const int SOFT_YOFF_SML = 28;
	//
	internal const int HORIZON = 274;
	/// <summary>
	/// 16 paths of up to 24 nodes, at NUM_NODE_PARAMS values per node, make 16 × 24 × 3 = 1152
	/// values when every path is full.
	/// </summary>
	internal const int MAX_NUM_PATHS = 16;
	internal const int MAX_NUM_NODES = 24;
	//
	internal const int MAX_NUM_NETNODES = 50;
	//
	internal const int NODE_X = 0;
	/// <summary>
	/// A node stores NUM_NODE_PARAMS = 3 values: x at 0, y at 1, and flags at 2, which take the
	/// NODE_ bits defined further down.
	/// </summary>
	internal const int NODE_Y = 1;
	internal const int NODE_FLAGS = 2;
	internal const int NUM_NODE_PARAMS = NODE_FLAGS + 1;
	//
	//////////////////
	internal const int GFXCOORDSHIFT = 7;
	/// <summary>
	/// TILE_SIZE must stay 1 &lt;&lt; TILE_SHIFT (32 = 1 &lt;&lt; 5), and TILE_MASK is TILE_SIZE -
	/// 1 = 31. A value of 100 splits into 100 &gt;&gt; 5 = 3 and 100 &amp; 31 = 4.
	/// </summary>
	internal const int TILE_SIZE = 32;
	internal const int TILE_SHIFT = 5;
	internal const int ICON_BUTTON_W = 72;
	internal const int ICON_BUTTON_H = 42;
	internal const int ICON_BUTTON_EDGE = 8;
	//
	internal const int TILE_MASK = TILE_SIZE - 1;
	internal const int MINIMAP_SIZE = 8;
	/// <summary>
	/// GFXCOORDSHIFT + TILE_SHIFT = 7 + 5 = 12, so one right shift does both steps at once. For
	/// example, 5000 &gt;&gt; 7 = 39 and 5000 &gt;&gt; 12 = 1. MASK_FFF, which is 0xFFFFF000 read
	/// as -4096, clears exactly those 12 low bits, so 5000 &amp; MASK_FFF = 4096 keeps the whole
	/// tile and drops the remainder 904.
	/// </summary>
	internal const int COORD2TILE = GFXCOORDSHIFT + TILE_SHIFT;
	/// <summary>
	/// This is one bit more than GFXCOORDSHIFT: 1 &lt;&lt; 8 = 256 against 1 &lt;&lt; 7 = 128.
	/// Values on the two scales differ by a factor of two, and moving between them is a one-bit
	/// shift.
	/// </summary>
	internal const int SCRIPTCOORDSHIFT = 8;
	//
	internal const int DEATH_DROP = 20224;

	// 
	internal const int MAP_MAX_X_SIZE = 56;
	/// <summary>
	/// At most 56 × 40 = 2240 map cells; at TILE_SIZE 32 that spans 1792 × 1280.
	/// </summary>
	internal const int MAP_MAX_Y_SIZE = 40;
	//
	//
	internal const int BGD_MAX_X_SIZE = 32;
	/// <summary>
	/// The background grid caps at 32 × 32 = 1024 cells, smaller than the map's 56 × 40.
	/// </summary>
	internal const int BGD_MAX_Y_SIZE = 32;
	//
	// APPARITIONS
	//
	internal const int MAX_NUM_OBJS = 64;
	//
	internal const int MAX_NUM_BUCKETS = 24;
	internal const int BUCKET_SMOKE = 21;
	internal const int BUCKET_DEATHDROP = 22;
    
	/// <summary>
	/// BUCKET_SHIFT and BUCKET_MASK split a value into fours: 86 &gt;&gt; 2 = 21 and 86 &amp; 3 =
	/// 2. The mask must stay (1 &lt;&lt; BUCKET_SHIFT) - 1. BUCKET_SMOKE 21 and BUCKET_DEATHDROP 22
	/// lie within MAX_NUM_BUCKETS 24.
	/// </summary>
	internal const int BUCKET_SHIFT = 2;
	internal const int BUCKET_MASK = 3;
	//
	internal const int NUM_TILES = 208;

    /// <summary>
    /// These values are whole numbers shifted by GFXCOORDSHIFT: CARRY_HEIGHT_DARWIN = 40 &lt;&lt; 7
    /// = 5120, CARRY_HEIGHT_OBJ = 26 &lt;&lt; 7 = 3328, CARRY_OFFSET_OBJ and CARRY_SNAP = 6
    /// &lt;&lt; 7 = 768, and THROW_OFFSET = 24 &lt;&lt; 7 = 3072. The entries written as 0 &lt;&lt;
    /// 7 stay 0.
    /// </summary>
    internal const int CARRY_HEIGHT_DARWIN = 40 << GFXCOORDSHIFT;
    internal const int CARRY_OFFSET_DARWIN = 0 << GFXCOORDSHIFT;
    internal const int CARRY_HEIGHT_OBJ = 26 << GFXCOORDSHIFT;
    internal const int CARRY_OFFSET_OBJ = 6 << GFXCOORDSHIFT;
	internal const int CARRY_SNAP = 6 << GFXCOORDSHIFT;
    internal const int THROW_HEIGHT = 0 << GFXCOORDSHIFT;
    internal const int THROW_OFFSET = 24 << GFXCOORDSHIFT;
    //


	// ALPHABETICAL

	//
	//				NAME			ORDER 
	//				THE INTROTAG		STRUCTURE		COLOUR
	internal const int OBJ_TYPE =		0;		// X		OBJ_PT	YELLOW2
	/// <summary>
	/// The OBJ_ slots are consecutive from 0 to 30 with no gaps, so one record needs exactly
	/// NUM_OBJVARS = 31 ints. Inserting a slot means shifting every later index and raising that
	/// count.
	/// </summary>
	internal const int OBJ_SUBTYPE =	1;		// .		OBJ_PT	YELLOW2

	internal const int OBJ_STATE =	2;		// X		OBJ

	internal const int OBJ_NEXT =		3;		// X		UNDEF

	internal const int OBJ_X =		4;		// X		OBJ_PT	RED
	internal const int OBJ_Y =		5;		// X		OBJ_PT	RED2
	internal const int OBJ_DIR =		6;		// .		OBJ_PT	WHITE

	internal const int OBJ_SPEED =	7;		// X		OBJ		WHITE2

	internal const int OBJ_FRAME =	8;		// X		NONE	WHITE2
	internal const int OBJ_FLAGS =	9;		// X		OBJ		WHITE3

	internal const int OBJ_COUNT =	10;		// X		USER	LIGHTBLUE2
	internal const int OBJ_MAX_Y =	11;		// X		UNDEF

	internal const int OBJ_BUCKETLIST=12;		// X		UNDEF

	internal const int OBJ_GROUP =	13;		// .		OBJ_UD	ORANGE

	internal const int OBJ_TARGET =	14;		// X		UNDEF

	internal const int OBJ_MSG_SENT =	15;		// X		OBJ		GREEN3

	internal const int OBJ_CARRY_LINK=16;		// X		UNDEF

	internal const int OBJ_CARRY_TYPE=17;		// X		UNDEF

	internal const int OBJ_SPEED_X =	18;		// X		UNDEF
	internal const int OBJ_SPEED_Y =	19;

	internal const int _OBJ_REGION =	20;		// .		OBJ_PT

	internal const int OBJ_ROLLBACK_INDEX = 21;		// .		UNDEF

	internal const int OBJ_ANIM1_SEQ =	22;		// X		OBJ		GREEN
	internal const int OBJ_ANIM1_INDEX =	23;		// X		OBJ		GREEN

	internal const int OBJ_ANIM1_GFX =	24;		// X		UNDEF
	internal const int OBJ_ANIM1_FRAME =	25;		// X		OBJ		BLUE3

	internal const int OBJ_ANIM1_XOFF =	26;		// X		UNDEF
	internal const int OBJ_ANIM1_YOFF =	27;		// X		UNDEF
	internal const int OBJ_ANIM1_DUR =	28;		// .		UNDEF
	internal const int OBJ_ANIM1_FLAGS =	29;		// .		UNDEF

	internal const int OBJ_TIMER =		30;		// X(V)		OBJ

	/// <summary>
	/// One more than OBJ_TIMER (30). It is not derived from it, so a slot added after OBJ_TIMER
	/// needs this raised by hand.
	/// </summary>
	internal const int NUM_OBJVARS =		31;

	//
	// OBJECT PROPERTIES
	//
    internal const int NUM_OBJPROPS = 7;
    /// <summary>
    /// Seven properties per object type, OBJPROP_SIZE 0 through OBJPROP_FLAGS 6.
    /// </summary>
    internal const int OBJPROP_SIZE = 0;
    internal const int OBJPROP_HEIGHT = 1;
    internal const int OBJPROP_DRAW = 2;
    internal const int OBJPROP_GFX = 3;
    internal const int OBJPROP_MAP = 4;
    internal const int OBJPROP_ANIM = 5;
    internal const int OBJPROP_FLAGS = 6;

	//
	// OBJECT FLAGS
	//
	internal const int OBJFLAG_NONE = 0;
	/// <summary>
	/// Object flags are single bits. Bits 4, 19, 21, 22, 26, 27 and 31 have no name here. The
	/// OBJFLAG_STD_ sets below add flags with +, which equals OR only because none of those sums
	/// repeats a bit.
	/// </summary>
	internal const int OBJFLAG_KILL = (1 << 0);
	internal const int OBJFLAG_DONTDEACT = (1 << 1);
	internal const int OBJFLAG_FLIP_LOGIC = (1 << 2);
	internal const int OBJFLAG_DRAW_ID = (1 << 3);
    internal const int OBJFLAG_XFLIP = (1 << 5);
	internal const int OBJFLAG_SETUP = (1 << 6);
	internal const int OBJFLAG_CAN_BREAK_GLASS = (1 << 7);
	internal const int OBJFLAG_USE_ANIMS = (1 << 8);
	internal const int OBJFLAG_DARWIN = (1 << 9);
	internal const int OBJFLAG_NOCOL = (1 << 10);
	internal const int OBJFLAG_CAN_PICKUP = (1 << 11);
	//
	internal const int OBJFLAG_FIXED = (1 << 12);
	internal const int OBJFLAG_DONTFREEZE = (1 << 13);
	internal const int OBJFLAG_SETTLE = (1 << 14);	// any object...
	internal const int OBJFLAG_HITWALL = (1 << 15);
    internal const int OBJFLAG_ACTIVATED = (1 << 16);
    internal const int OBJFLAG_ONLYLOCAL = (1 << 17);
    internal const int OBJFLAG_RUN = (1 << 18);
    internal const int OBJFLAG_MOVING = (1 << 20);   // only for persons

    internal const int OBJFLAG_DONT_CATCH_ME = unchecked((1 << 23));
	internal const int OBJFLAG_STILL_IN_RANGE = (1 << 24);   // bucket swap not supported

	internal const int OBJFLAG_BOUNCED = (1 << 25);
	//
	internal const int OBJFLAG_KILL_BY_BOMB = unchecked((1 << 28));
	internal const int OBJFLAG_CAN_FALL = unchecked((1 << 29));
	//
	internal const int OBJFLAG_DYING = unchecked((1 << 30));
	//
	internal const int OBJFLAG_STD_EFFECT = OBJFLAG_NOCOL + OBJFLAG_DONTFREEZE + OBJFLAG_ONLYLOCAL;
	/// <summary>
	/// STD_PERSON = 2 + 128 + 256 + 16384 + (1 &lt;&lt; 28) + (1 &lt;&lt; 29) = 805323138. Compared
	/// with STD_CARRIABLE, it adds DONTDEACT and KILL_BY_BOMB and lacks CAN_PICKUP.
	/// OBJFLAG_STD_EFFECT just above is 1024 + 8192 + 131072 = 140288.
	/// </summary>
	internal const int OBJFLAG_STD_PERSON = OBJFLAG_DONTDEACT + OBJFLAG_CAN_BREAK_GLASS + OBJFLAG_USE_ANIMS + OBJFLAG_SETTLE + OBJFLAG_KILL_BY_BOMB + OBJFLAG_CAN_FALL;
	/// <summary>
	/// 128 + 256 + 2048 + 16384 + (1 &lt;&lt; 29) = 536889728. It shares CAN_BREAK_GLASS,
	/// USE_ANIMS, SETTLE and CAN_FALL with STD_PERSON.
	/// </summary>
	internal const int OBJFLAG_STD_CARRIABLE = OBJFLAG_CAN_BREAK_GLASS + OBJFLAG_USE_ANIMS + OBJFLAG_CAN_PICKUP + OBJFLAG_SETTLE + OBJFLAG_CAN_FALL;
	
	// 
	// OBJECT TYPES
	//
	internal const int OBJTYPE_NONE = 0;
	/// <summary>
	/// Object types 0–36 are consecutive and closed by NUM_OBJTYPES 37. The names after
	/// NUM_OBJTYPES are second names for existing types, not new ones.
	/// </summary>
	internal const int OBJTYPE_TRAJ_LINE = 1;
	internal const int OBJTYPE_FIREBABY = 2;
	internal const int OBJTYPE_SWITCH_HOLD = 3;
	/// <summary>
	/// The switch types run HOLD 3, SINGLE 4, TIMED 5, TOGGLE 6. The PADTYPE_ values below order
	/// them ONECLICK 0, TIMED 1, TOGGLE 2, HOLD 3, so subtracting OBJTYPE_SWITCH_HOLD from a type
	/// does not give its PADTYPE_ value.
	/// </summary>
	internal const int OBJTYPE_SWITCH_SINGLE = 4;
	internal const int OBJTYPE_SWITCH_TIMED = 5;
	internal const int OBJTYPE_SWITCH_TOGGLE = 6;
	internal const int OBJTYPE_SECURITY_SHUTTER_VERT = 7;
	internal const int OBJTYPE_SECURITY_SHUTTER_HORI = 8;
	internal const int OBJTYPE_SECURITY_SHUTTER_HORI_R = 9;
	/// <summary>
	/// LEFT and RIGHT are second names for HORI (8) and HORI_R (9), so either spelling compares
	/// equal.
	/// </summary>
	internal const int OBJTYPE_SECURITY_SHUTTER_HORI_LEFT = OBJTYPE_SECURITY_SHUTTER_HORI;
	internal const int OBJTYPE_SECURITY_SHUTTER_HORI_RIGHT = OBJTYPE_SECURITY_SHUTTER_HORI_R;
	internal const int OBJTYPE_FIREMAN = 10;
	internal const int OBJTYPE_TWONK = 11;
	internal const int OBJTYPE_SCREEB = 12;
	internal const int OBJTYPE_FUNZEE = 13;
	internal const int OBJTYPE_ROBOT = 14;
	internal const int OBJTYPE_EXTINGUISHER = 15;
	internal const int OBJTYPE_BOMB = 16;
	internal const int OBJTYPE_BOMB_STICKY = 17;
	internal const int OBJTYPE_CHEMICALS = 18;
	internal const int OBJTYPE_DOOR_KEY = 19;
	internal const int OBJTYPE_PACHINKO = 20;
	internal const int OBJTYPE_COIN = 21;
	internal const int OBJTYPE_MINE = 22;
	internal const int OBJTYPE_BOUNCEY_MATTRESS = 23;
	internal const int OBJTYPE_SAFETY_MATTRESS = 24;
	internal const int OBJTYPE_DOOR = 25;
	internal const int OBJTYPE_TELEPORTER = 26;
	internal const int OBJTYPE_FIRE = 27;
	internal const int OBJTYPE_EXIT = 28;
	internal const int OBJTYPE_HAZARD_WATER = 29;
	internal const int OBJTYPE_HAZARD_FIRE = 30;
	internal const int OBJTYPE_EFFECT_ZZ = 31;
	internal const int OBJTYPE_EFFECT_TXT = 32;
	internal const int OBJTYPE_EFFECT_LETTER = 33;
	internal const int OBJTYPE_EFFECT_DIGITS = 34;
	internal const int OBJTYPE_ARROW = 35;
	internal const int OBJTYPE_EXPLOSION = 36;


	/// <summary>
	/// Not derived from OBJTYPE_EXPLOSION (36). A type added after it must raise this by hand.
	/// </summary>
	internal const int NUM_OBJTYPES = 37;

	// SUBTYPE SYNONYMS
	internal const int OBJTYPE_FIRE_BIG = OBJTYPE_FIRE;
	/// <summary>
	/// FIRE_BIG and FIRE_SMALL both equal OBJTYPE_FIRE (27), so the type value alone cannot tell
	/// them apart. The same holds for VICTIM and DARWIN, which both equal OBJTYPE_TWONK (11), and
	/// for LIFT and TELEPORTER (26).
	/// </summary>
	internal const int OBJTYPE_FIRE_SMALL = OBJTYPE_FIRE;

	internal const int OBJTYPE_VICTIM = OBJTYPE_TWONK;
	internal const int OBJTYPE_DARWIN = OBJTYPE_TWONK;

	internal const int OBJTYPE_LIFT = OBJTYPE_TELEPORTER;

	internal const int OBJTYPE_UNSTABLE = OBJTYPE_CHEMICALS;
	internal const int OBJTYPE_STICKYBOMB = OBJTYPE_BOMB_STICKY;
	internal const int VICTIM_TWONK = 0;
	internal const int VICTIM_SCREEB = 0;
	internal const int VICTIM_FUNZEE = 0;

	internal const int PADTYPE_ONECLICK = 0;
	internal const int PADTYPE_TIMED = 1;
	internal const int PADTYPE_TOGGLE = 2;
	internal const int PADTYPE_HOLD = 3;
	
	internal const int DOORTYPE_KEY = 0;
	internal const int DOORTYPE_SWITCH = 1;

	//
	// EFFECTS TYPES
	//
	internal const int FX_SMOKE_SIMPLE = 0;
	internal const int FX_SMOKE_RANDOM = 1;
	internal const int FX_SMOKE_MULTIPLE = 2;
    internal const int FX_EXPLOSION = 3;
	//
	internal const int PART_SPLASH = 0;
	internal const int PART_BLUEPOWER = 1;
	internal const int PART_GREENPOWER = 2;
	internal const int PART_YELLOWPOWER = 3;
	internal const int PART_GREYFLOAT = 4;
	internal const int PART_RAIN = 5;
	internal const int PART_RAIN2 = 6;
	internal const int PART_EXPL = 7;
	internal const int PART_EXPL2 = 8;
	internal const int PART_BLOOD = 9;
	internal const int PART_IMPACT = 10;
	//
	// PERSON STATES
	//
	internal const int STATE_INACTIVE = 32;
	/// <summary>
	/// Person states are plain numbers, not bits. The live states use 0 and 2–20, with 1 and 14
	/// left unnamed. The two dead states take 30 and 31, and STATE_INACTIVE is 32, above them all.
	/// </summary>
	internal const int STATE_NORMAL = 0;
	internal const int STATE_DEAD = 30;	// 20.11.06 SWITCHED 30+31
	internal const int STATE_SLEEPING = 2;
	internal const int STATE_CLIMBING = 3;
	internal const int STATE_CARRYING = 4;
	internal const int STATE_AIMING = 5;
	internal const int STATE_FLYING = 6;
	internal const int STATE_DROPPED = 7;
	internal const int STATE_CARRIED = 8;
	internal const int STATE_RUN_OFF = 9;
	internal const int STATE_ACTIVATED = 10;
	internal const int STATE_CHASING = 11;
	internal const int STATE_ATTACKING = 12;
	internal const int STATE_EXITING = 13;

	internal const int STATE_DEAD_REMOVAL = 31;
	internal const int STATE_COMATOSE = 15;
	internal const int STATE_AWAKE = 16;
	internal const int STATE_DEBOUNCE_DROP = 17;
	internal const int STATE_ACTIVE = 18;
	internal const int STATE_TELEPORT_FROM = 19;
	internal const int STATE_TELEPORT_TO = 20;

	//
	// ANIMATION SEQUENCES
	//

	internal const int ANIMSEQ_NONE =					0;

	/// <summary>
	/// Fireman sequences 1–24 line up with the ANIM_ numbers further down: ANIMSEQ_FIREMAN_IDLE +
	/// ANIM_x gives the fireman's sequence for x. For example, 1 + ANIM_CLIMB 19 = 20 =
	/// ANIMSEQ_FIREMAN_CLIMB, and 1 + ANIM_DROP 23 = 24 = ANIMSEQ_FIREMAN_DROP. Reordering the
	/// group breaks this match.
	/// </summary>
	internal const int ANIMSEQ_FIREMAN_IDLE =					1;
	internal const int ANIMSEQ_FIREMAN_CELEBRATE =			2;
	internal const int ANIMSEQ_FIREMAN_FALL =					3;
	internal const int ANIMSEQ_FIREMAN_SLEEP =				4;
	internal const int ANIMSEQ_FIREMAN_WAKEUP =				5;
	internal const int ANIMSEQ_FIREMAN_TELEPORT =				6;

	internal const int ANIMSEQ_FIREMAN_THROW =				7;
	internal const int ANIMSEQ_FIREMAN_READY_THROW =			8;
	internal const int ANIMSEQ_FIREMAN_AIM_IDLE =				9;
	internal const int ANIMSEQ_FIREMAN_AIM_MOVE =				10;
	internal const int ANIMSEQ_FIREMAN_RETURN_TO_CARRY =		11;

	internal const int ANIMSEQ_FIREMAN_JUMP =					12;
	internal const int ANIMSEQ_FIREMAN_RUN =					13;
	internal const int ANIMSEQ_FIREMAN_RUN_TURN =				14;
	internal const int ANIMSEQ_FIREMAN_TURN_FIRE =			15;
	internal const int ANIMSEQ_FIREMAN_DIE_FALL =				16;
	internal const int ANIMSEQ_FIREMAN_DIE_BURNED =			17;
	internal const int ANIMSEQ_FIREMAN_DIE_DROWNED =			18;
	internal const int ANIMSEQ_FIREMAN_DIE_ELECTROCUTED =		19;
	internal const int ANIMSEQ_FIREMAN_CLIMB =				20;

	internal const int ANIMSEQ_FIREMAN_PICKUP =				21;
	internal const int ANIMSEQ_FIREMAN_CARRY_IDLE =			22;
	internal const int ANIMSEQ_FIREMAN_CARRY_MOVE =			23;
	internal const int ANIMSEQ_FIREMAN_DROP =					24;
	//
	internal const int ANIMSEQ_TWONK_IDLE = 					25;
	internal const int ANIMSEQ_TWONK_SAVED_EXIT =				26;
	internal const int ANIMSEQ_TWONK_FALL =					27;
	internal const int ANIMSEQ_TWONK_PICKED_UP =				28;
	internal const int ANIMSEQ_TWONK_CARRIED_IDLE =			29;
	internal const int ANIMSEQ_TWONK_CARRIED_MOVE =			30;
	internal const int ANIMSEQ_TWONK_DROPPED =				31;
	internal const int ANIMSEQ_TWONK_READY_THROWN =			32;
	internal const int ANIMSEQ_TWONK_AIMED_IDLE =				33;
	internal const int ANIMSEQ_TWONK_AIMED_MOVE =				34;
	internal const int ANIMSEQ_TWONK_RETURN_TO_CARRIED =		35;
	internal const int ANIMSEQ_TWONK_THROWN =					36;
	internal const int ANIMSEQ_TWONK_WALK =					37;
	internal const int ANIMSEQ_TWONK_TURN_LEDGE =				38;
	internal const int ANIMSEQ_TWONK_TURN_FIRE =				39;
	internal const int ANIMSEQ_TWONK_DEATH_DROPPED =			40;
	internal const int ANIMSEQ_TWONK_DEATH_BURNED =			41;
	internal const int ANIMSEQ_TWONK_DEATH_DROWNED =			42;
	internal const int ANIMSEQ_TWONK_DEATH_ELECTROCUTED =		43;
	//
	internal const int ANIMSEQ_SCREEB_IDLE = 						44;
	internal const int ANIMSEQ_SCREEB_SAVED_EXIT =				45;
	internal const int ANIMSEQ_SCREEB_FALL =						46;
	internal const int ANIMSEQ_SCREEB_PICKED_UP =					47;
	internal const int ANIMSEQ_SCREEB_CARRIED_IDLE =				48;
	internal const int ANIMSEQ_SCREEB_CARRIED_MOVE =				49;
	internal const int ANIMSEQ_SCREEB_DROPPED =					50;
	internal const int ANIMSEQ_SCREEB_READY_THROWN =				51;
	internal const int ANIMSEQ_SCREEB_AIMED_IDLE =				52;
	internal const int ANIMSEQ_SCREEB_AIMED_MOVE =				53;
	internal const int ANIMSEQ_SCREEB_RETURN_TO_CARRIED =			54;
	internal const int ANIMSEQ_SCREEB_THROWN =					55;
	internal const int ANIMSEQ_SCREEB_WALK =						56;
	internal const int ANIMSEQ_SCREEB_TURN_LEDGE =				57;
	internal const int ANIMSEQ_SCREEB_TURN_FIRE =					58;
	internal const int ANIMSEQ_SCREEB_DEATH_DROPPED =				59;
	internal const int ANIMSEQ_SCREEB_DEATH_BURNED =				60;
	internal const int ANIMSEQ_SCREEB_DEATH_DROWNED =				61;
	internal const int ANIMSEQ_SCREEB_DEATH_ELECTROCUTED =		62;
	//
	internal const int ANIMSEQ_SCREEB_RUN_OFF_EDGE =				63;
	internal const int ANIMSEQ_FUNZEE_IDLE = 						64;
	internal const int ANIMSEQ_FUNZEE_SAVED_EXIT =				65;
	internal const int ANIMSEQ_FUNZEE_FALL =						66;
	internal const int ANIMSEQ_FUNZEE_PICKED_UP =					67;
	internal const int ANIMSEQ_FUNZEE_CARRIED_IDLE =				68;
	internal const int ANIMSEQ_FUNZEE_CARRIED_MOVE =				69;
	internal const int ANIMSEQ_FUNZEE_DROPPED =					70;
	internal const int ANIMSEQ_FUNZEE_READY_THROWN =				71;
	internal const int ANIMSEQ_FUNZEE_AIMED_IDLE =				72;
	internal const int ANIMSEQ_FUNZEE_AIMED_MOVE =				73;
	internal const int ANIMSEQ_FUNZEE_RETURN_TO_CARRIED =			74;
	internal const int ANIMSEQ_FUNZEE_THROWN =					75;
	internal const int ANIMSEQ_FUNZEE_WALK =						76;
	internal const int ANIMSEQ_FUNZEE_TURN_LEDGE =				77;
	internal const int ANIMSEQ_FUNZEE_TURN_FIRE =					78;
	internal const int ANIMSEQ_FUNZEE_DEATH_DROPPED =				79;
	internal const int ANIMSEQ_FUNZEE_DEATH_BURNED =				80;
	internal const int ANIMSEQ_FUNZEE_DEATH_DROWNED =				81;
	internal const int ANIMSEQ_FUNZEE_DEATH_ELECTROCUTED =		82;
    /// <summary>
    /// Funzee's climb and carry sequences sit at offsets 19–23 from ANIMSEQ_FUNZEE_IDLE (64), the
    /// same offsets the fireman group uses: 64 + ANIM_PICKUP 20 = 84.
    /// </summary>
    internal const int ANIMSEQ_FUNZEE_CLIMB = 83;
    internal const int ANIMSEQ_FUNZEE_PICKUP = 84;
    internal const int ANIMSEQ_FUNZEE_CARRY_IDLE = 85;
    internal const int ANIMSEQ_FUNZEE_CARRY_MOVE = 86;
    internal const int ANIMSEQ_FUNZEE_DROP = 87;
	
	internal const int ANIMSEQ_FIREBABY_FALL = 88;
	internal const int ANIMSEQ_FIREBABY_RUN =	89;

	/// <summary>
	/// Carriable objects follow one 12-step layout from IDLE. USE (or EXPLODE) is at +1, FALL at
	/// +2, PICKED_UP at +3, and so on through THROWN at +11, matching ANIM_USE..ANIM_THROWN.
	/// Pachinko fills 92–103, so 92 + ANIM_AIMED_MOVE 9 = 101.
	/// </summary>
	internal const int ANIMSEQ_COIN_IDLE =				90;
	internal const int ANIMSEQ_COIN_COLLECT =				91;
	internal const int ANIMSEQ_PACHINKO_IDLE =			92;
	internal const int ANIMSEQ_PACHINKO_USE =				93;
	internal const int ANIMSEQ_PACHINKO_FALL =			94;
	internal const int ANIMSEQ_PACHINKO_PICKED_UP =		95;
	internal const int ANIMSEQ_PACHINKO_CARRIED_IDLE =	96;
	internal const int ANIMSEQ_PACHINKO_CARRIED_MOVE =	97;
	internal const int ANIMSEQ_PACHINKO_DROPPED =			98;
	internal const int ANIMSEQ_PACHINKO_READY_THROWN =	99;
	internal const int ANIMSEQ_PACHINKO_AIMED_IDLE =		100;
	internal const int ANIMSEQ_PACHINKO_AIMED_MOVE =		101;
	internal const int ANIMSEQ_PACHINKO_RETURN_TO_CARRIED =102;
	internal const int ANIMSEQ_PACHINKO_THROWN =			103;

	/// <summary>
	/// Robot numbering resumes at 108; no name uses 104–107. FALL at +2 matches ANIM_FALL, and
	/// PATROL through DAMAGED (111–116) sit at offsets 3–8, matching ANIM_PATROL..ANIM_TAKE_DAMAGE.
	/// </summary>
	internal const int ANIMSEQ_ROBOT_IDLE = 108;
	internal const int ANIMSEQ_ROBOT_DEATH = 109;
	internal const int ANIMSEQ_ROBOT_FALL = 110;
	internal const int ANIMSEQ_ROBOT_PATROL = 111;
	internal const int ANIMSEQ_ROBOT_SPOT_PLAYER = 112;
	internal const int ANIMSEQ_ROBOT_LOST_PLAYER = 113;
	internal const int ANIMSEQ_ROBOT_ADVANCE = 114;
	internal const int ANIMSEQ_ROBOT_ATTACK = 115;
	internal const int ANIMSEQ_ROBOT_DAMAGED = 116;

	/// <summary>
	/// The extinguisher uses the 12-step carriable layout from 117, so THROWN is 117 + 11 = 128.
	/// </summary>
	internal const int ANIMSEQ_EXTINGUISHER_IDLE = 117;
	internal const int ANIMSEQ_EXTINGUISHER_USE_UP = 118;
	internal const int ANIMSEQ_EXTINGUISHER_FALL = 119;
	internal const int ANIMSEQ_EXTINGUISHER_PICKED_UP = 120;
	internal const int ANIMSEQ_EXTINGUISHER_CARRIED_IDLE = 121;
	internal const int ANIMSEQ_EXTINGUISHER_CARRIED_MOVE = 122;
	internal const int ANIMSEQ_EXTINGUISHER_DROPPED = 123;
	internal const int ANIMSEQ_EXTINGUISHER_READY_THROWN = 124;
	internal const int ANIMSEQ_EXTINGUISHER_AIMED_IDLE = 125;
	internal const int ANIMSEQ_EXTINGUISHER_AIMED_MOVE = 126;
	internal const int ANIMSEQ_EXTINGUISHER_RETURN_TO_CARRIED = 127;
	internal const int ANIMSEQ_EXTINGUISHER_THROWN = 128;

	/// <summary>
	/// Bombs follow the carriable layout and add FIZZ at +12: 129 + ANIM_FIZZ 12 = 141. The sticky
	/// bomb repeats the same 13-step run from 142 to 154.
	/// </summary>
	internal const int ANIMSEQ_BOMB_IDLE = 129;
	internal const int ANIMSEQ_BOMB_EXPLODE = 130;
	internal const int ANIMSEQ_BOMB_FALL = 131;
	internal const int ANIMSEQ_BOMB_PICKED_UP = 132;
	internal const int ANIMSEQ_BOMB_CARRIED_IDLE = 133;
	internal const int ANIMSEQ_BOMB_CARRIED_MOVE = 134;
	internal const int ANIMSEQ_BOMB_DROPPED = 135;
	internal const int ANIMSEQ_BOMB_READY_THROWN = 136;
	internal const int ANIMSEQ_BOMB_AIMED_IDLE = 137;
	internal const int ANIMSEQ_BOMB_AIMED_MOVE = 138;
	internal const int ANIMSEQ_BOMB_RETURN_TO_CARRIED = 139;
	internal const int ANIMSEQ_BOMB_THROWN = 140;
	internal const int ANIMSEQ_BOMB_FIZZ = 141;

	internal const int ANIMSEQ_STICKYBOMB_IDLE = 142;
	internal const int ANIMSEQ_STICKYBOMB_EXPLODE = 143;
	internal const int ANIMSEQ_STICKYBOMB_FALL = 144;
	internal const int ANIMSEQ_STICKYBOMB_PICKED_UP = 145;
	internal const int ANIMSEQ_STICKYBOMB_CARRIED_IDLE = 146;
	internal const int ANIMSEQ_STICKYBOMB_CARRIED_MOVE = 147;
	internal const int ANIMSEQ_STICKYBOMB_DROPPED = 148;
	internal const int ANIMSEQ_STICKYBOMB_READY_THROWN = 149;
	internal const int ANIMSEQ_STICKYBOMB_AIMED_IDLE = 150;
	internal const int ANIMSEQ_STICKYBOMB_AIMED_MOVE = 151;
	internal const int ANIMSEQ_STICKYBOMB_RETURN_TO_CARRIED = 152;
	internal const int ANIMSEQ_STICKYBOMB_THROWN = 153;
	internal const int ANIMSEQ_STICKYBOMB_FIZZ = 154;

	/// <summary>
	/// Chemicals (155–166) and the door key (167–178) use the 12-step layout without FIZZ.
	/// </summary>
	internal const int ANIMSEQ_CHEMICALS_IDLE = 155;
	internal const int ANIMSEQ_CHEMICALS_EXPLODE = 156;
	internal const int ANIMSEQ_CHEMICALS_FALL = 157;
	internal const int ANIMSEQ_CHEMICALS_PICKED_UP = 158;
	internal const int ANIMSEQ_CHEMICALS_CARRIED_IDLE = 159;
	internal const int ANIMSEQ_CHEMICALS_CARRIED_MOVE = 160;
	internal const int ANIMSEQ_CHEMICALS_DROPPED = 161;
	internal const int ANIMSEQ_CHEMICALS_READY_THROWN = 162;
	internal const int ANIMSEQ_CHEMICALS_AIMED_IDLE = 163;
	internal const int ANIMSEQ_CHEMICALS_AIMED_MOVE = 164;
	internal const int ANIMSEQ_CHEMICALS_RETURN_TO_CARRIED = 165;
	internal const int ANIMSEQ_CHEMICALS_THROWN = 166;

	internal const int ANIMSEQ_DOORKEY_IDLE = 167;
	internal const int ANIMSEQ_DOORKEY_USE = 168;
	internal const int ANIMSEQ_DOORKEY_FALL = 169;
	internal const int ANIMSEQ_DOORKEY_PICKED_UP = 170;
	internal const int ANIMSEQ_DOORKEY_CARRIED_IDLE = 171;
	internal const int ANIMSEQ_DOORKEY_CARRIED_MOVE = 172;
	internal const int ANIMSEQ_DOORKEY_DROPPED = 173;
	internal const int ANIMSEQ_DOORKEY_READY_THROWN = 174;
	internal const int ANIMSEQ_DOORKEY_AIMED_IDLE = 175;
	internal const int ANIMSEQ_DOORKEY_AIMED_MOVE = 176;
	internal const int ANIMSEQ_DOORKEY_RETURN_TO_CARRIED = 177;
	internal const int ANIMSEQ_DOORKEY_THROWN = 178;

	internal const int ANIMSEQ_MINE_IDLE = 179;
	internal const int ANIMSEQ_MINE_EXPLODE = 180;

	/// <summary>
	/// Mines and mattresses use two-step groups: IDLE, then the action at +1 (ANIM_BOUNCE 1 for the
	/// mattresses).
	/// </summary>
	internal const int ANIMSEQ_BOUNCY_MATT_IDLE = 181;
	internal const int ANIMSEQ_BOUNCY_MATT_BOUNCE = 182;
	internal const int ANIMSEQ_SAFETY_MATT_IDLE = 183;
	internal const int ANIMSEQ_SAFETY_MATT_BOUNCE = 184;

	/// <summary>
	/// The switch groups sit two apart in OBJTYPE_SWITCH order. A switch's idle sequence is
	/// ANIMSEQ_SWITCH_HOLD_IDLE + 2 × (type - OBJTYPE_SWITCH_HOLD), and its pressed sequence is
	/// that plus ANIM_PRESSED 1. For TOGGLE that gives 185 + 2 × 3 = 191, then 192.
	/// </summary>
	internal const int ANIMSEQ_SWITCH_HOLD_IDLE = 185;
	internal const int ANIMSEQ_SWITCH_HOLD_DOWN = 186;
	internal const int ANIMSEQ_SWITCH_SINGLE_IDLE = 187;
	internal const int ANIMSEQ_SWITCH_SINGLE_DOWN = 188;
	internal const int ANIMSEQ_SWITCH_TIMED_IDLE = 189;
	internal const int ANIMSEQ_SWITCH_TIMED_DOWN = 190;
	internal const int ANIMSEQ_SWITCH_TOGGLE_IDLE = 191;
	internal const int ANIMSEQ_SWITCH_TOGGLE_DOWN = 192;

	/// <summary>
	/// Each shutter has five sequences at ANIM_OPENING 1, ANIM_OPEN 2, ANIM_CLOSING 3 and
	/// ANIM_JITTER 4 from its CLOSED base (193, 198, 203). The bases go HORI, HORI_R, VERT, which
	/// is not the OBJTYPE_SECURITY_SHUTTER_ order of VERT 7, HORI 8, HORI_R 9.
	/// </summary>
	internal const int ANIMSEQ_SHUTTER_HORI_CLOSED = 193;
	internal const int ANIMSEQ_SHUTTER_HORI_OPENING = 194;
	internal const int ANIMSEQ_SHUTTER_HORI_OPEN = 195;
	internal const int ANIMSEQ_SHUTTER_HORI_CLOSING = 196;
	internal const int ANIMSEQ_SHUTTER_HORI_JITTER = 197;
	internal const int ANIMSEQ_SHUTTER_HORI_R_CLOSED = 198;
	internal const int ANIMSEQ_SHUTTER_HORI_R_OPENING = 199;
	internal const int ANIMSEQ_SHUTTER_HORI_R_OPEN = 200;
	internal const int ANIMSEQ_SHUTTER_HORI_R_CLOSING = 201;
	internal const int ANIMSEQ_SHUTTER_HORI_R_JITTER = 202;
	internal const int ANIMSEQ_SHUTTER_VERT_CLOSED = 203;
	internal const int ANIMSEQ_SHUTTER_VERT_OPENING = 204;
	internal const int ANIMSEQ_SHUTTER_VERT_OPEN = 205;
	internal const int ANIMSEQ_SHUTTER_VERT_CLOSING = 206;
	internal const int ANIMSEQ_SHUTTER_VERT_JITTER = 207;

	internal const int ANIMSEQ_DOOR_CLOSED = 208;
	internal const int ANIMSEQ_DOOR_OPENS = 209;

	/// <summary>
	/// The teleporter uses the same opening, open and closing offsets (1–3) from 210 as the
	/// shutters, without a jitter step.
	/// </summary>
	internal const int ANIMSEQ_TELEPORT_CLOSED = 210;
	internal const int ANIMSEQ_TELEPORT_OPENING = 211;
	internal const int ANIMSEQ_TELEPORT_OPEN = 212;
	internal const int ANIMSEQ_TELEPORT_CLOSING = 213;

	/// <summary>
	/// FIRE_IDLE 214 plus ANIM_PUT_OUT 1, ANIM_GLOAT 2, ANIM_BARK 3 and ANIM_EAT 4 gives 215–218.
	/// </summary>
	internal const int ANIMSEQ_FIRE_IDLE = 214;
	internal const int ANIMSEQ_FIRE_DIE = 215;
	internal const int ANIMSEQ_FIRE_GLOAT = 216;
	internal const int ANIMSEQ_FIRE_BARK = 217;
	internal const int ANIMSEQ_FIRE_EAT = 218;

	internal const int ANIMSEQ_EXIT_IDLE = 219;
	internal const int ANIMSEQ_EXIT_OPEN = 220;

	internal const int ANIMSEQ_MISC_EXPLOSION = 221;
	internal const int ANIMSEQ_MISC_EXPLOSION_SMALL = 222;
	internal const int ANIMSEQ_MISC_TRANSPORTER = 223;
	internal const int ANIMSEQ_MISC_SMOKE = 224;
	internal const int ANIMSEQ_MISC_SPARK = 225;
	internal const int ANIMSEQ_MISC_IMPACT = 226;
	internal const int ANIMSEQ_MISC_DEBRIS_GLASS = 227;
	internal const int ANIMSEQ_MISC_DEBRIS_WALL = 228;

	internal const int ANIMSEQ_ARROW_UP = 229;
	internal const int ANIMSEQ_ARROW_RIGHT = 230;
	internal const int ANIMSEQ_ARROW_DOWN = 231;
	internal const int ANIMSEQ_ARROW_LEFT = 232;
	//
	// ANIM. NUMBERS
	//
	internal const int ANIM_IDLE = 0;
	/// <summary>
	/// The ANIM_ numbers are offsets reused by several groups, so different names share values.
	/// ANIM_USE, ANIM_SAVED_EXIT, ANIM_CELEBRATE, ANIM_BOUNCE, ANIM_PRESSED, ANIM_OPENING and
	/// ANIM_PUT_OUT all equal 1. Which name applies depends on the group of the base sequence, not
	/// on the number.
	/// </summary>
	internal const int ANIM_USE = 1;
	internal const int ANIM_FALL = 2;
	internal const int ANIM_SAVED_EXIT = 1;
	internal const int ANIM_PICKED_UP = 3;
	internal const int ANIM_CARRIED_IDLE = 4;
	internal const int ANIM_CARRIED_MOVE = 5;
	internal const int ANIM_DROPPED = 6;
	internal const int ANIM_READY_THROWN = 7;
	internal const int ANIM_AIMED_IDLE = 8;
	internal const int ANIM_AIMED_MOVE = 9;
	internal const int ANIM_RETURN_TO_CARRIED = 10;
	internal const int ANIM_THROWN = 11;
	internal const int ANIM_FIZZ = 12;

	/// <summary>
	/// ANIM_JUMP shares 11 with ANIM_THROWN, and ANIM_WALK shares 12 with ANIM_FIZZ. For example,
	/// the fireman's jump and the twonk's thrown sequence both sit 11 past their group's idle.
	/// </summary>
	internal const int ANIM_JUMP = 11;
	internal const int ANIM_WALK = 12;
	internal const int ANIM_TURN_LEDGE = 13;
	internal const int ANIM_TURN_FIRE = 14;
	internal const int ANIM_DEATH_DROPPED = 15;
	internal const int ANIM_DEATH_BURNED = 16;
	internal const int ANIM_DEATH_DROWNED = 17;
	internal const int ANIM_DEATH_ELECTROCUTED = 18;
	internal const int ANIM_RUN_OFF_EDGE = 19;
    /// <summary>
    /// ANIM_CLIMB and ANIM_RUN_OFF_EDGE are both 19. In the screeb group slot 19 is running off an
    /// edge, while in the fireman and funzee groups it is climbing.
    /// </summary>
    internal const int ANIM_CLIMB = 19;
    internal const int ANIM_PICKUP = 20;
    internal const int ANIM_CARRY_IDLE = 21;
    internal const int ANIM_CARRY_MOVE = 22;
    internal const int ANIM_DROP = 23;

	/// <summary>
	/// These fireman offsets overlap the carriable ones. ANIM_THROW 6 equals ANIM_DROPPED,
	/// ANIM_READY_THROW 7 equals ANIM_READY_THROWN, and ANIM_RETURN_TO_CARRY 10 equals
	/// ANIM_RETURN_TO_CARRIED.
	/// </summary>
	internal const int ANIM_CELEBRATE = 1;
	internal const int ANIM_SLEEP = 3;
	internal const int ANIM_WAKEUP = 4;
	internal const int ANIM_TELEPORT = 5;
	internal const int ANIM_THROW = 6;
	internal const int ANIM_READY_THROW = 7;
	internal const int ANIM_AIM_IDLE = 8;
	internal const int ANIM_AIM_MOVE = 9;
	internal const int ANIM_RETURN_TO_CARRY = 10;
	//
	internal const int ANIM_PATROL = 3;
	internal const int ANIM_SPOT_PLAYER = 4;
	internal const int ANIM_LOST_PLAYER = 5;
	internal const int ANIM_ADVANCE = 6;
	internal const int ANIM_ATTACK = 7;
	internal const int ANIM_TAKE_DAMAGE = 8;
	//
	internal const int ANIM_BOUNCE = 1;
	//
	internal const int ANIM_PRESSED = 1;
	//
	internal const int ANIM_OPENING = 1;
	internal const int ANIM_OPEN = 2;
	internal const int ANIM_CLOSING = 3;
	internal const int ANIM_JITTER = 4;
	//
	internal const int ANIM_PUT_OUT = 1;
	internal const int ANIM_GLOAT = 2;
	internal const int ANIM_BARK = 3;
	internal const int ANIM_EAT = 4;
	//

	//
	// ANIMATIONS SUB-CODES
	//

	internal const int ANIMCMD_END = (-1);
	/// <summary>
	/// The commands are negative, -1 down to -13, so none of them can equal a non-negative value
	/// stored in the same place.
	/// </summary>
	internal const int ANIMCMD_HOLD = (-2);
	internal const int ANIMCMD_LOOP = (-3);
	internal const int ANIMCMD_JUMP = (-4);
	internal const int ANIMCMD_NEXT = (-5);
	internal const int ANIMCMD_LAST = (-6);
	internal const int ANIMCMD_REWIND = (-7);
	internal const int ANIMCMD_SET_STATE = (-8);
	internal const int ANIMCMD_PLAY_SOUND = (-9);
	internal const int ANIMCMD_SET_FLAG = (-10);
	internal const int ANIMCMD_CLEAR_FLAG = (-11);
	internal const int ANIMCMD_FOOTSTEP = (-12);
	internal const int ANIMCMD_PUTDOWN_SOUND = (-13);

	//
	// ANIMATIONS FLAGS
	//
	internal const int ANIMFLAG_NONE = (0 << 0);
	/// <summary>
	/// The animation flags use bits 0–7 only, so the whole set fits within 255.
	/// </summary>
	internal const int ANIMFLAG_XFLIP = (1 << 0);
	internal const int ANIMFLAG_BEHIND = (1 << 1);
	internal const int ANIMFLAG_FREEZE_MOVEMENT = (1 << 2);
	internal const int ANIMFLAG_TRIGGER = (1 << 3);
	internal const int ANIMFLAG_DEATH_REMOVAL = (1 << 4);
	internal const int ANIMFLAG_SMOKE_TRAIL = (1 << 5);
	internal const int ANIMFLAG_EXPLOSION = (1 << 6);
	internal const int ANIMFLAG_INVISIBLE = (1 << 7);

	//
	// SCRIPT LAYOUT
	//

	// GENERIC CODES

	internal const int SPT_END = 100;
	/// <summary>
	/// Script opcodes run from SPT_END 100 to 177 and skip 132–133, 142–143, 149–150 and 152. Each
	/// new opcode needs a value not already taken.
	/// </summary>
	internal const int SPT_JUMP = 101;			// (index)
	internal const int SPT_CALL = 102;			// (index)
	internal const int SPT_RETURN = 103;
	internal const int SPT_LOOP = 104;			// (index)
	internal const int SPT_ENDLOOP = 105;
	internal const int SPT_PAUSE = 106;			// (u16 pause_time)
	internal const int SPT_WAITKEYPRESS = 107;	// (void)
	internal const int SPT_SET_TIMER = 108;		// (u16 individual_wait_timeout)
	internal const int SPT_SCRIPT_MARKER = 109;	// (u16 marker_code)
	internal const int SPT_TASK = 110;			// (u16 index, u16 task_type, u16 msg_type, u16 token_group, u16 status)
	internal const int SPT_REMOVETASK = 111;		// (u16 index)
	internal const int SPT_CONDITION = 112;		// (u16 objs_total, u16 objs_status, ...)
	internal const int SPT_WAITFOR = 113;			// (u16 index_of_condition)
	internal const int SPT_WAITEVENT = 114;		// (u16 flags, u16 timer, u16 cg, ...)
	internal const int SPT_SETSUBTYPE = 115;		// (u16 subtype)

	// OBJECT LAYOUT

	internal const int SPT_SETSTATE = 116;		// (u16 state)
	internal const int SPT_GRP_SETSTATE = 117;	// (u16 state)
	internal const int SPT_SETDS = 118;			// (u16 frame)
	internal const int SPT_GRP_SETDS = 119;		// (u16 frame)
	internal const int SPT_SETOBJFLAG = 120;		// (u16 flags)
	internal const int SPT_GRP_SETOBJFLAG = 121;	// (u16 flags)
	internal const int SPT_CLROBJFLAG = 122;		// (u16 flags)
	internal const int SPT_GRP_CLROBJFLAG = 123;	// (u16 flags)
	internal const int SPT_MOVE = 124;			// (u16 ? px : offset, u16 ? px : offset, u16 dir, u16 speed)
	internal const int SPT_SETALERTMASK = 125;	// (u32 mask)
	internal const int SPT_GRP_SETALERTMASK = 126;	// (u32 mask)
	internal const int SPT_CLRALERTMASK = 127;	// (u32 mask)
	internal const int SPT_GRP_CLRALERTMASK = 128;	// (u32 mask)

	internal const int SPT_FINDOBJECT = 129;		// (u16 subtype)
	internal const int SPT_KILL_OBJECT = 130;		// (void)
	internal const int SPT_KILL_GROUP = 131;		// (void)

	// GAME LAYOUT

	internal const int SPT_SETGAMEFLAG = 134;		// (u16 flag)
	internal const int SPT_CLRGAMEFLAG = 135;		// (u16 flag)
	internal const int SPT_MISSION_COMPLETE = 136;	// (void)
	internal const int SPT_MISSION_FAILED = 137;		// (void)
	internal const int SPT_SETGAMEMODE = 138;			// (u16 mode)

	// CAMERA CONTROL LAYOUT

	internal const int SPT_SETCAMERAMODE = 139;		// (u16 cam_mode)
	internal const int SPT_SETCAMERAPOS = 140;		// (u16 x, u16 y)
	internal const int SPT_SHAKE = 141;				// (u16 duration)

	// OVERLAY SCREENS LAYOUT

	internal const int SPT_OVERLAY = 144;			// (u16 index)
	internal const int SPT_CAPTION = 145;			// (u16 index)
	internal const int SPT_OVERLAY_HIGH = 146;		// (u16 index)
	internal const int SPT_CAPTION_HIGH = 147;		// (u16 index)

	internal const int SPT_COPY_REGION = 148;		// (u16 fx, u16 fy, u16 region_width, u16 region_height, u16 tx, u16 ty)

	internal const int SPT_GRP_FAILIFKILLED = 151;	// (u16 type, u16 group)

	internal const int SPT_SET_GOAL = 153;			// (u16 x, u16 y)
	internal const int SPT_REMOVE_GOAL = 154;			// (void)
	internal const int SPT_SET_REGION = 155;			// (u16 x, u16 y, u16 x2, u16 y2, u16 index)
	internal const int SPT_REMOVE_REGION = 156;		// (u16 index)
	internal const int SPT_CHECK_REGIONS = 157;		// (void)

	internal const int SPT_PLAY = 158;				// (u16 id, u16 volume)
	internal const int SPT_SET_DROP_OBJ = 159;		// ?
	internal const int SPT_ALERT = 160;				// (u16 alert_type)
	internal const int SPT_GROUP_ALERT = 161;			// (u16 alert_type)
	internal const int SPT_AREA_ALERT = 162;			// (u16 alert_a, u16 alert_b)
	internal const int SPT_KILL_ALL_OBJECTS = 163;	// (void)
	internal const int SPT_CHECK_TASKS = 164;			// (void)
	internal const int SPT_LINK_TO_LAST_OBJ = 165;	// (u16 obj1, u16 obj2)
	internal const int SPT_START_ANIM = 166;			// (u16 animset, u16 singleflag)
	internal const int SPT_PRELOAD = 167;			// (u16 animset)
	internal const int SPT_NUM_ROLLBACKS = 168;		// (u16 num_rollbacks)
	internal const int SPT_SETOBJTIMER = 169;		// (u16 timer (50ms))
	
	internal const int SPT_TARGETS = 170;
	internal const int SPT_NUM_VICTIMS = 171;

	internal const int SPT_ADD_SCORE = 172;
	internal const int SPT_SET_GAME_TIME = 173;
	internal const int SPT_SCROLL_LIMIT = 174;
	internal const int SPT_SET_WEELINE = 175;
	internal const int SPT_DISABLE_REAPER = 176;
	internal const int SPT_ENABLE_REAPER = 177;

	// EVENT TYPES
	internal const int EVENT_NEVER = (1 << 0);
	/// <summary>
	/// The event flags are bits 0–8, so the largest is EVENT_KEYPRESS at 256. All of them fit in a
	/// short such as spt_waitevent or spt_event.
	/// </summary>
	internal const int EVENT_TIMER = (1 << 1);
	internal const int EVENT_IDGROUPKILLED = (1 << 2);
	internal const int EVENT_READOVERLAY = (1 << 3);
	internal const int EVENT_VMARKER = (1 << 4);
	internal const int EVENT_VMARKER_LOW = (1 << 5);
	internal const int EVENT_CAMERAHALT = (1 << 6);

	internal const int EVENT_WAITFOR = (1 << 7);
	internal const int EVENT_KEYPRESS = (1 << 8);

	// GAME MODES
	internal const int GMODE_RUNNING = 0;
	internal const int GMODE_FLYBY = 1;
	internal const int GMODE_OVERLAY = 2;
	internal const int GMODE_WON = 3;
	internal const int GMODE_FAILED = 4;
	internal const int GMODE_USERQUIT = 5;

	// CAM MODES
	internal const int CAM_NORMAL = 0;
	internal const int CAM_SLOW = 1;
	internal const int CAM_FAST = 2;
	internal const int CAM_CONSTANT = 3;
    internal const int CAM_LOOKAROUND = 4;

	// DIRECTION INDICES
	internal const int N = 0;
	/// <summary>
	/// Direction values step by 32, eight to a range of 256. Dividing by 32 gives the ordinal 0–7
	/// (SW 160 / 32 = 5). Adding 128 modulo 256 moves four steps on: E 64 + 128 = 192 = W.
	/// </summary>
	internal const int NE = 32;
	internal const int E = 64;
	internal const int SE = 96;
	internal const int S = 128;
	internal const int SW = 160;	// 5
	internal const int W = 192;
	internal const int NW = 224;	// 7
	

	internal const int VIBRATE_SHORT = 300;
	internal const int VIBRATE_LONG = 800;

	/// <summary>
	/// The rollback and time thresholds rise from gold to bronze, while the point thresholds fall.
	/// Fewer rollbacks and less time, or more points, reach the higher award.
	/// </summary>
	internal const int TARGET_ROLLBACK_GOLD = 0;
	internal const int TARGET_ROLLBACK_SILVER = 3;
	internal const int TARGET_ROLLBACK_BRONZE = 999999999;

	internal const int TARGET_TIME_GOLD = 120;
	/// <summary>
	/// Derived from gold: 120 + 180 = 300, so changing TARGET_TIME_GOLD also moves silver.
	/// </summary>
	internal const int TARGET_TIME_SILVER = TARGET_TIME_GOLD + 180;
	internal const int TARGET_TIME_BRONZE = 999999999;

	/// <summary>
	/// Each point threshold is half the one above it: 1000, 500, 250.
	/// </summary>
	internal const int TARGET_POINTS_GOLD = 1000;
	internal const int TARGET_POINTS_SILVER = 500;
	internal const int TARGET_POINTS_BRONZE = 250;

	internal const int DEFAULT_TIMELIMIT = 60;

	internal const int TUT_ALL_FLAGS =	0;

	//
	// TILE PROPERTIES
	//
	internal const int TILEPROP_SOLID = (1 << 0);
	/// <summary>
	/// Tile properties use bits 0–12 plus 14 and 15; bit 13 has no name. TILEPROP_OBSCURE2 is 1
	/// &lt;&lt; 15 = 32768, the sign bit of a short. A short holding it reads as negative, but
	/// promoted to int it still has bit 15 set, so &amp; with this constant is non-zero.
	/// </summary>
	internal const int TILEPROP_DUMMY = (1 << 1);
	internal const int TILEPROP_POLE = (1 << 2);
	internal const int TILEPROP_FLOOR = (1 << 3);
	internal const int TILEPROP_CLIMABLE = (1 << 4);
	internal const int TILEPROP_WOOD = (1 << 5);
	internal const int TILEPROP_GLASS = (1 << 6);
	internal const int TILEPROP_ICE = (1 << 7);
	internal const int TILEPROP_SAFETY = (1 << 8);
	internal const int TILEPROP_TRAMPOLINE = (1 << 9);
	internal const int TILEPROP_BOUNCER = (1 << 10);
	internal const int TILEPROP_CRACKABLE = (1 << 11);
	internal const int TILEPROP_NOTONMINIMAP = (1 << 12);
	internal const int TILEPROP_OBSCURE1 = (1 << 14);
	internal const int TILEPROP_OBSCURE2 = (1 << 15);

	//
	// PLATFORMS
	//
	internal const int PLATFORM_TYPE = 0;
	/// <summary>
	/// Seven values per platform (PLATFORM_DATA_SIZE = PLATFORM_TIMER + 1) for up to
	/// MAX_NUM_PLATFORMS 16, 112 ints in all.
	/// </summary>
	internal const int PLATFORM_X = 1;
	internal const int PLATFORM_Y = 2;
	internal const int PLATFORM_XS = 3;
	internal const int PLATFORM_YS = 4;
	internal const int PLATFORM_COUNT = 5;
	internal const int PLATFORM_TIMER = 6;
	internal const int PLATFORM_DATA_SIZE = PLATFORM_TIMER + 1;
	internal const int MAX_NUM_PLATFORMS = 16;

	//
	// LEVEL PARAMETERS
	//
	internal const int LEV_MAP = 0;
	/// <summary>
	/// Level parameters run 0–13, and NUM_LEV_PARAMS = LEV_TYPE + 1 = 14. A parameter added after
	/// LEV_TYPE must also become the base of that count.
	/// </summary>
	internal const int LEV_PATHS = 1;
	internal const int LEV_TILESET = 2;
	internal const int LEV_SCRIPT = 3;
	internal const int LEV_TXT_MSN = 4;
	internal const int LEV_MAP_XS = 5;
	internal const int LEV_MAP_YS = 6;
	internal const int LEV_MAX_XSCROLL = 7;
	internal const int LEV_MAX_YSCROLL = 8;
	internal const int LEV_DR = 9;
	internal const int LEV_DG = 10;
	internal const int LEV_DB = 11;
	internal const int LEV_BESTSCORE = 12;
	internal const int LEV_TYPE = 13;
	internal const int NUM_LEV_PARAMS = LEV_TYPE + 1;

	internal const int LEVTYPE_OBJECTIVE = 0;
	internal const int LEVTYPE_MISSION = 1;
	internal const int LEVTYPE_CUTSCENE = 2;

	//
	// GAME FLAGS
	//
	internal const int GFLAG_PAUSED = (1 << 0);
	/// <summary>
	/// Game flags are bits 0–12 and 14; bit 13 has no name. GFLAG_SCRIPT_ERROR is -32768, the sign
	/// bit of a 16-bit value, which lets bit 15 be written into a short. As an int it is
	/// 0xFFFF8000, so &amp; with a short flags value is non-zero only when bit 15 is set.
	/// </summary>
	internal const int GFLAG_DISABLE_PLAYER = (1 << 1);
	internal const int GFLAG_DISABLE_EVERYTHING = (1 << 2);
	internal const int GFLAG_PLAYER_SEEN = (1 << 3);
	internal const int GFLAG_SHAKE_SCREEN = (1 << 4);
	internal const int GFLAG_DARWIN_EXITING = (1 << 5);
	internal const int GFLAG_DISABLE_THROWING = (1 << 6);
	internal const int GFLAG_DISABLE_AIMING = (1 << 7);
	internal const int GFLAG_DISABLE_AIM_EXITING = (1 << 8);
	internal const int GFLAG_DISABLE_AIM_UPDOWN = (1 << 9);
	internal const int GFLAG_DISABLE_ROLLBACK = (1 << 10);
	internal const int GFLAG_KILL_STENOGRAPHER = (1 << 11);
	internal const int GFLAG_REWIND_TUTORIAL = (1 << 12);
	internal const int GFLAG_CUTSCENE_MODE = (1 << 14);
	internal const int GFLAG_SCRIPT_ERROR = (-32768);

	//
	// QUIT TYPES
	//
	internal const int QUITYPE_NONE = 0;
	internal const int QUITYPE_DIED = 1;
	internal const int QUITYPE_WON = 2;
	internal const int QUITYPE_COMPLETE = 3;
	internal const int QUITYPE_FIREMAN_DIED = 4;
	internal const int QUITYPE_VICTIM_DIED = 5;

	//
	// TASKS
	//
	internal const int MAX_NUM_TASKS = 9;
	/// <summary>
	/// A task record holds NUM_TASKVARS = 12 values: three header slots, then three conditions of
	/// three slots each. Condition n (1–3) starts at 3n, with group at 3n, message at 3n + 1 and
	/// all at 3n + 2. Condition 2 therefore uses slots 6, 7 and 8.
	/// </summary>
	internal const int TASK_NUM_CONDITIONS = 0;
	internal const int TASK_CALL = 1;
	internal const int TASK_FRAG = 2;
	internal const int TASK_1_GROUP = 3;
	internal const int TASK_1_MSG = 4;
	internal const int TASK_1_ALL = 5;
	internal const int TASK_2_GROUP = 6;
	internal const int TASK_2_MSG = 7;
	internal const int TASK_2_ALL = 8;
	internal const int TASK_3_GROUP = 9;
	internal const int TASK_3_MSG = 10;
	internal const int TASK_3_ALL = 11;
	internal const int NUM_TASKVARS = TASK_3_ALL + 1;

	/// <summary>
	/// TASKDEF_JUMP/CALL and TASKDEF_ANY/ALL reuse 0 and 1, as do MSGTYPE_ANY/ALL. These sets can
	/// only be told apart by where they are used, not by value.
	/// </summary>
	internal const int TASKDEF_JUMP = 0;
	internal const int TASKDEF_CALL = 1;
	internal const int TASKDEF_ANY = 0;
	internal const int TASKDEF_ALL = 1;

	internal const int MSGTYPE_ANY = 0;
	internal const int MSGTYPE_ALL = 1;

	//
	// MESSAGES
	//
	internal const int MSG_NONE = 0;
	/// <summary>
	/// Message bits 0–14 are each used once, with MSG_NONE as 0. MSG_OUT_OF_TIME is -32768, bit 15
	/// of a short, written the same way as GFLAG_SCRIPT_ERROR. MSG_REGION0..2 are bits 8–10, three
	/// in a row, and MAX_NUM_REGIONS is also 3. Region r is MSG_REGION0 &lt;&lt; r: r = 2 gives
	/// 1024.
	/// </summary>
	internal const int MSG_DEATH = (1 << 0);
	internal const int MSG_OBJ_PICKED_UP = (1 << 3);
	internal const int MSG_OBJ_DROPPED = (1 << 4);
	internal const int MSG_REGION0 = (1 << 8);
	internal const int MSG_REGION1 = (1 << 9);
	internal const int MSG_REGION2 = (1 << 10);
	internal const int MSG_OUT_OF_TIME = (-32768);
	internal const int MSG_CONTROL_FOCUS = (1 << 1);
	internal const int MSG_PICKUP_DARWIN = (1 << 2);
	internal const int MSG_ENTER_AIM_MODE = (1 << 5);
	internal const int MSG_DARWIN_EXIT = (1 << 6);
	internal const int MSG_CONTROL_SPECIAL = (1 << 7);
	internal const int MSG_ROLLBACK_OCCURS = (1 << 11);
	internal const int MSG_DARWIN_THROWN = (1 << 12);
	internal const int MSG_DARWIN_KILLED = (1 << 13);
	internal const int MSG_OBJ_THROWN = (1 << 14);

	//
	// NODE FLAGS
	//
	internal const int NODE_NORMAL = 0;
	/// <summary>
	/// The NODE_ flags are bits 0–7. The five event bits 3–7 sum to NODE_ALL_EVENTS = 8 + 16 + 32 +
	/// 64 + 128 = 248. flags &amp; 248 isolates the events, and flags &amp; ~248 keeps the rest.
	/// </summary>
	internal const int NODE_EXITPATH = (1 << 0);
	internal const int NODE_PINGPONG = (1 << 1);
	internal const int NODE_MESSAGE = (1 << 2);
	internal const int NODE_EVENT1 = (1 << 3);
	internal const int NODE_EVENT2 = (1 << 4);
	internal const int NODE_EVENT3 = (1 << 5);
	internal const int NODE_EVENT4 = (1 << 6);
	internal const int NODE_EVENT5 = (1 << 7);
	internal const int NODE_ALL_EVENTS = NODE_EVENT1 + NODE_EVENT2 + NODE_EVENT3 + NODE_EVENT4 + NODE_EVENT5;
	internal const int NODE_FLAG_REMAP = 20;

	//
	// MISC
	//
	internal const int PARALLAX_SCALE = 384;
	/// <summary>
	/// A 24-bit value with the top byte clear. Adding ALPHA (0xFF000000 read as int) gives
	/// 0xFFFFFFFF, which as an int is -1.
	/// </summary>
	internal const int SCROLL_BAR_COL = 0xFFFFFF;
	internal const int MENU_AUTO_SCROLL = 12;
	internal const int NUM_RLE_CHANNELS = 3;
	internal const int INACTIVE_BORDER = 76800;
	internal const int MAX_MOVEMENT = 2048;
	internal const int MAX_NUM_WORDWRAPS = 3;
	internal const int MAX_CAM_SPEED = 32;
	internal const int MAX_CAM_ACCEL = 4;
	internal const int CAMSPEED = 4;
	internal const int SCRIPT_STACK_SIZE = 8;
	internal const int SCRIPT_JUMPQUEUE_SIZE = 16;
	internal const int MAX_NUM_GROUPS = 16;
	internal const int MAX_NUM_GOALS = 3;
	internal const int MAX_NUM_REGIONS = 3;
	internal const int MAX_NUM_COL_LOOPS = 10;
	internal const int SHAKE_VAL = 2;
	internal const int BLAST_RANGE = 1000;
	internal const int BLAST_DAMAGE = 4000;
	internal const int NUM_STAT_LINES = 7;
	internal const int STAMP_ANIM_LENGTH = 8;
	internal const int OVERLAY_PAUSETIME = 500;

	internal const int CAPTION_HIGH = (1 << 0);
	internal const int CAPTION_MIDSCREEN = (1 << 1);
	internal const int CAPTION_LOW = (1 << 2);
	internal const int CAPTION_PANEL = (1 << 3);
	internal const int CAPTION_CONTINUE = (1 << 4);

	internal const int NUM_TEST_LEVELS = 16;

	//
	// MOVEMENT
	//
	internal const int GRAVITY = 128;
	/// <summary>
	/// Measured in GRAVITY steps of 128, JUMP_SPEED is -6 (-768 / 128), FIREMAN_WALK_SPEED is 8 and
	/// MAX_Y_SPEED is 30 (3840 / 128). The sign of JUMP_SPEED is opposite to GRAVITY's.
	/// </summary>
	internal const int JUMP_SPEED = -768;
	internal const int FIREMAN_WALK_SPEED = 1024;
	internal const int FIREMAN_WALK_ACCEL = 128;
	internal const int FIREMAN_WALK_DECEL = 256;
	internal const int VICTIM_WALK_SPEED = 256;
	internal const int FUNZEE_CLIMB_SPEED = 512;
	internal const int ROBOT_PATROL_SPEED = 256;
	internal const int ROBOT_ATTACK_SPEED = 768;
	internal const int HAZARD_SURGE_SPEED = 512;
	internal const int PILLOW_THRESHOLD_SPEED = 1280;
	internal const int PILLOW_REFLECT_SPEED = 768;
	internal const int MAX_Y_SPEED = 3840;
	internal const int COLLISION_WIDTH = 1024;
	internal const int DEATH_SPEED = 2000;
	internal const int EXTINGUISHER_RANGE_SQR = 2000;
	internal const int ARROW_TIME = 16;
	/// <summary>
	/// MAX_THROW_ANGLE 96 equals the SE value and MIN_THROW_ANGLE 0 equals N. The throw range
	/// therefore spans 96 of the 256 direction units, three 32-unit steps.
	/// </summary>
	internal const int MIN_THROW_ANGLE = 0;
	internal const int MAX_THROW_ANGLE = 96;
	internal const int QUIT_TIME = 83;

	//
	// ROLLBACK
	//
	internal const int MAX_NUM_ROLLBACKS = 5;
	internal const int SIZE_ROLLBACK_BUFFERS = 2048;
	internal const int DONT_CATCH_TIME = 40;
	internal const int MINI_SCROLL_SPEED = 2;
	internal const int LOOK_SCROLL_SPEED = 4;
	internal const int REPLACE_BLOCK = 0;
	internal const int CRUMBLE_TIME = 16;
	internal const int BLOCK_FALL_TIME = 20;
	internal const int RUNOFF_TIME_1 = 7;
	internal const int RUNOFF_TIME_2 = 16;
	internal const int COLLISION_BLOCK = 31;
	internal const int PAD_RESET_TIME = 32;
	internal const int DONT_CLIMB_TIME = 6;

	//
	// SCORING
	//
	internal const int BONUS_MINE_SCORE = 500;
	internal const int BONUS_COIN_SCORE = 50;
	internal const int BONUS_COIN_INCREMENT = 10;
	internal const int NUM_REWIND_TUTORIALS = 4;

	//
	// THROWING
	//
	internal const int TRAJECTORY_MAX = 80;
	/// <summary>
	/// TRAJECTORY_MAX + TRAJECTORY_EXTRA = 80 + 48 = 128, twice TRAJECTORY_SPEED 64.
	/// </summary>
	internal const int TRAJECTORY_EXTRA = 48;
	internal const int TRAJECTORY_SPEED = 64;
	/// <summary>
	/// Throw results are plain codes 0, 1, 4, 5, 6, 8 and 9; 2, 3 and 7 have no name.
	/// </summary>
	internal const int THROW_OK = 0;
	internal const int THROW_LANDED = 1;
	internal const int THROW_CAUGHT = 4;
	internal const int THROW_ACTION_EVENT = 5;
	internal const int THROW_STUCK_WALL = 6;
	internal const int THROW_FELL_TOO_FAR = 8;
	internal const int THROW_BURNED = 9;
	internal const int FIREMAN_HEIGHT = 20;

	//
	// ANIMATION CURVES
	//
	internal const int ANIM_NONE = 0;
	/// <summary>
	/// Curves 0–4 sit below ANIM_REVERSE 16, a separate bit, so a curve can carry the reverse bit
	/// and still be recovered. For example, ANIM_DECEL + ANIM_REVERSE = 19, and 19 &amp; 15 = 3.
	/// ANIM_NONE is 0 like ANIM_IDLE, but the two belong to different sets.
	/// </summary>
	internal const int ANIM_LINEAR = 1;
	internal const int ANIM_ACCEL = 2;
	internal const int ANIM_DECEL = 3;
	internal const int ANIM_SMOOTH = 4;
	internal const int ANIM_REVERSE = 16;

	//
	// TEXT STRINGS
	//
	public const int TXT_LANGUAGE = 0;
	/// <summary>
	/// Text ids 0–381 index a table sized by babble_num_strings (382). Later entries are not
	/// grouped by topic: TXT_MSN_1_1_TIP_08B is 344 while the other 1_1 tips are 169–195. A new
	/// string therefore takes the next free id, and the count rises with it.
	/// </summary>
	public const int TXT_SELECT = 1;
	public const int TXT_EXIT = 2;
	public const int TXT_BACK = 3;
	public const int TXT_CONTINUE = 4;
	public const int TXT_RETRY = 5;
	public const int TXT_BUY = 6;
	public const int TXT_NO = 7;
	public const int TXT_YES = 8;
	public const int TXT_PAUSE = 9;
	public const int TXT_AIM = 10;
	public const int TXT_CANCEL_AIM = 11;
	public const int TXT_THROW = 12;
	public const int TXT_LOADING = 13;
	public const int TXT_GAMESUSPENDED = 14;
	public const int TXT_DEMO = 15;
	public const int TXT_MAIN_MENU = 16;
	public const int TXT_PLAY = 17;
	public const int TXT_PROFILE = 18;
	public const int TXT_OPTIONS = 19;
	public const int TXT_HELP = 20;
	public const int TXT_ROLLBACK = 21;
	public const int TXT_RESTART = 22;
	public const int TXT_QUIT_ISLAND = 23;
	public const int TXT_QUIT_MENU = 24;
	public const int TXT_ABOUT = 25;
	public const int TXT_BUYMORE = 26;
	public const int TXT_BUYGAME = 27;
	public const int TXT_EXIT_GAME = 28;
	public const int TXT_SOUNDS = 29;
	public const int TXT_ENABLE_SOUND = 30;
	public const int TXT_SOUND_ON = 31;
	public const int TXT_SOUND_OFF = 32;
	public const int TXT_ENABLE_VIBRATION = 33;
	public const int TXT_VIBRATION_ON = 34;
	public const int TXT_VIBRATION_OFF = 35;
	public const int TXT_CONFIRM_RESET = 36;
	public const int TXT_CONFIRMEXIT = 37;
	public const int TXT_GAME_WAS_RESET = 38;
	public const int TXT_ARE_YOU_SURE = 39;
	public const int TXT_CON_BUYMORE = 40;
	public const int TXT_DEMO_MESSAGE = 41;
	public const int TXT_DEMO_MESSAGE2 = 42;
	public const int TXT_ABOUT_TEXT = 43;
	public const int TXT_CREDITS_TEXT = 44;
	public const int TXT_ABOUT_URL = 45;
	public const int TXT_TUTORIAL = 46;
	public const int TXT_VIBRATION = 47;
	public const int TXT_DIFFICULTY = 48;
	public const int TXT_RESET = 49;
	public const int TXT_CREDITS = 50;
	/// <summary>
	/// The help titles are consecutive, so title n is TXT_HTITLE_0 + n. The bodies that follow are
	/// not evenly spaced, because TXT_HELP_2 is followed by three extra entries and TXT_HELP_6 by
	/// one. TXT_HELP_0 + n reaches the right body only for n up to 2.
	/// </summary>
	public const int TXT_HTITLE_0 = 51;
	public const int TXT_HTITLE_1 = 52;
	public const int TXT_HTITLE_2 = 53;
	public const int TXT_HTITLE_3 = 54;
	public const int TXT_HTITLE_4 = 55;
	public const int TXT_HTITLE_5 = 56;
	public const int TXT_HTITLE_6 = 57;
	public const int TXT_HELP_0 = 58;
	public const int TXT_HELP_1 = 59;
	public const int TXT_HELP_2 = 60;
	public const int TXT_HELP_2_MORE = 61;
	public const int TXT_HELP_2_FULL = 62;
	public const int TXT_HELP_2_END = 63;
	public const int TXT_HELP_3 = 64;
	public const int TXT_HELP_4 = 65;
	public const int TXT_HELP_5 = 66;
	public const int TXT_HELP_6 = 67;
	public const int TXT_HELP_6B = 68;
	public const int TXT_FIGHT = 69;
	public const int TXT_DISTRICT_LOCKED = 70;
	public const int TXT_DISTRICT_LOCKED_DEMO = 71;
	public const int TXT_CONGRATULATIONS = 72;
	public const int TXT_CONGRATS_2 = 73;
	public const int TXT_DARWINS_LEFT_1 = 74;
	public const int TXT_DARWINS_LEFT_X = 75;
	public const int TXT_TUTORIAL_COMPLETE = 76;
	public const int TXT_MISSION_COMPLETE = 77;
	public const int TXT_TIME_UP = 78;
	public const int TXT_LEVEL_FAILED = 79;
	public const int TXT_ROLLBACKSUSED = 80;
	public const int TXT_TIME_TAKEN = 81;
	public const int TXT_POINTS_SCORED = 82;
	public const int TXT_WON_ROSETTE = 83;
	public const int TXT_WON_BRONZE = 84;
	public const int TXT_WON_SILVER = 85;
	public const int TXT_WON_GOLD = 86;
	public const int TXT_REWIND_SECONDS = 87;
	public const int TXT_REWIND_NOW = 88;
	public const int TXT_LEVEL = 89;
	public const int TXT_DISTRICT_TRAINING = 90;
	public const int TXT_DISTRICT_PIMLICO = 91;
	public const int TXT_DISTRICT_RESEARCH = 92;
	public const int TXT_DISTRICT_ARMY = 93;
	public const int TXT_DISTRICT_BLIMPY = 94;
	public const int TXT_DISTRICT_DEATHTRAP = 95;
	/// <summary>
	/// The district level names are consecutive blocks: training 96–105 starting at _00, Pimlico
	/// 106–117, research 118–127, army 128–138, blimpy 139–147 and deathtrap 148–160, each of these
	/// starting at _01. In a block starting at _01, level k is that block's _01 id + k - 1:
	/// TXT_ARMY_01 128 + 4 = 132 = TXT_ARMY_05.
	/// </summary>
	public const int TXT_TRAINING_00 = 96;
	public const int TXT_TRAINING_01 = 97;
	public const int TXT_TRAINING_02 = 98;
	public const int TXT_TRAINING_03 = 99;
	public const int TXT_TRAINING_04 = 100;
	public const int TXT_TRAINING_05 = 101;
	public const int TXT_TRAINING_06 = 102;
	public const int TXT_TRAINING_07 = 103;
	public const int TXT_TRAINING_08 = 104;
	public const int TXT_TRAINING_09 = 105;
	public const int TXT_PIMLICO_01 = 106;
	public const int TXT_PIMLICO_02 = 107;
	public const int TXT_PIMLICO_03 = 108;
	public const int TXT_PIMLICO_04 = 109;
	public const int TXT_PIMLICO_05 = 110;
	public const int TXT_PIMLICO_06 = 111;
	public const int TXT_PIMLICO_07 = 112;
	public const int TXT_PIMLICO_08 = 113;
	public const int TXT_PIMLICO_09 = 114;
	public const int TXT_PIMLICO_10 = 115;
	public const int TXT_PIMLICO_11 = 116;
	public const int TXT_PIMLICO_12 = 117;
	public const int TXT_RESEARCH_01 = 118;
	public const int TXT_RESEARCH_02 = 119;
	public const int TXT_RESEARCH_03 = 120;
	public const int TXT_RESEARCH_04 = 121;
	public const int TXT_RESEARCH_05 = 122;
	public const int TXT_RESEARCH_06 = 123;
	public const int TXT_RESEARCH_07 = 124;
	public const int TXT_RESEARCH_08 = 125;
	public const int TXT_RESEARCH_09 = 126;
	public const int TXT_RESEARCH_10 = 127;
	public const int TXT_ARMY_01 = 128;
	public const int TXT_ARMY_02 = 129;
	public const int TXT_ARMY_03 = 130;
	public const int TXT_ARMY_04 = 131;
	public const int TXT_ARMY_05 = 132;
	public const int TXT_ARMY_06 = 133;
	public const int TXT_ARMY_07 = 134;
	public const int TXT_ARMY_08 = 135;
	public const int TXT_ARMY_09 = 136;
	public const int TXT_ARMY_10 = 137;
	public const int TXT_ARMY_11 = 138;
	public const int TXT_BLIMPY_01 = 139;
	public const int TXT_BLIMPY_02 = 140;
	public const int TXT_BLIMPY_03 = 141;
	public const int TXT_BLIMPY_04 = 142;
	public const int TXT_BLIMPY_05 = 143;
	public const int TXT_BLIMPY_06 = 144;
	public const int TXT_BLIMPY_07 = 145;
	public const int TXT_BLIMPY_08 = 146;
	public const int TXT_BLIMPY_09 = 147;
	public const int TXT_DEATHTRAP_01 = 148;
	public const int TXT_DEATHTRAP_02 = 149;
	public const int TXT_DEATHTRAP_03 = 150;
	public const int TXT_DEATHTRAP_04 = 151;
	public const int TXT_DEATHTRAP_05 = 152;
	public const int TXT_DEATHTRAP_06 = 153;
	public const int TXT_DEATHTRAP_07 = 154;
	public const int TXT_DEATHTRAP_08 = 155;
	public const int TXT_DEATHTRAP_09 = 156;
	public const int TXT_DEATHTRAP_10 = 157;
	public const int TXT_DEATHTRAP_11 = 158;
	public const int TXT_DEATHTRAP_12 = 159;
	public const int TXT_DEATHTRAP_13 = 160;
	public const int TXT_PRESS_0 = 161;
	public const int TXT_PRESS_RSK = 162;
	public const int TXT_PRESS_HASH = 163;
	public const int TXT_HOY = 164;
	public const int TXT_NNGH = 165;
	public const int TXT_GOTCHA = 166;
	public const int TXT_CRABCAKES = 167;
	public const int TXT_WOO = 168;
	public const int TXT_MSN_1_1_TIP_00 = 169;
	public const int TXT_MSN_1_1_TIP_00A = 170;
	public const int TXT_MSN_1_1_TIP_01 = 171;
	public const int TXT_MSN_1_1_TIP_02 = 172;
	public const int TXT_MSN_1_1_TIP_03 = 173;
	public const int TXT_MSN_1_1_TIP_04A = 174;
	public const int TXT_MSN_1_1_TIP_04B = 175;
	public const int TXT_MSN_1_1_TIP_04C = 176;
	public const int TXT_MSN_1_1_TIP_04D = 177;
	public const int TXT_MSN_1_1_TIP_05 = 178;
	public const int TXT_MSN_1_1_TIP_05B = 179;
	public const int TXT_MSN_1_1_TIP_05A = 180;
	public const int TXT_MSN_1_1_TIP_06 = 181;
	public const int TXT_MSN_1_1_TIP_06A = 182;
	public const int TXT_MSN_1_1_TIP_06B = 183;
	public const int TXT_MSN_1_1_TIP_07 = 184;
	public const int TXT_MSN_1_1_TIP_07B = 185;
	public const int TXT_MSN_1_1_TIP_07C = 186;
	public const int TXT_MSN_1_1_TIP_08 = 187;
	public const int TXT_MSN_1_1_TIP_08A = 188;
	public const int TXT_MSN_1_1_TIP_09 = 189;
	public const int TXT_MSN_1_1_TIP_09A = 190;
	public const int TXT_MSN_1_1_TIP_10 = 191;
	public const int TXT_MSN_1_1_TIP_11 = 192;
	public const int TXT_MSN_1_1_TIP_12 = 193;
	public const int TXT_MSN_1_1_TIP_13 = 194;
	public const int TXT_MSN_1_1_TIP_13A = 195;
	public const int TXT_MSN_1_2_TIP_00 = 196;
	public const int TXT_MSN_1_3_TIP_00 = 197;
	public const int TXT_MSN_1_3_TIP_01 = 198;
	public const int TXT_MSN_1_3_TIP_02 = 199;
	public const int TXT_MSN_1_3_TIP_03 = 200;
	public const int TXT_MSN_1_3_TIP_04 = 201;
	public const int TXT_MSN_1_5_TIP_00 = 202;
	public const int TXT_MSN_1_5_TIP_01 = 203;
	public const int TXT_MSN_1_5_TIP_02 = 204;
	public const int TXT_MSN_1_5_TIP_03 = 205;
	public const int TXT_MSN_1_5_TIP_04 = 206;
	public const int TXT_MSN_1_5_TIP_05 = 207;
	public const int TXT_MSN_1_5_TIP_06 = 208;
	public const int TXT_MSN_2_1_TIP_00 = 209;
	public const int TXT_MSN_2_1_TIP_01 = 210;
	public const int TXT_MSN_2_1_TIP_02 = 211;
	public const int TXT_MSN_2_1_TIP_03 = 212;
	public const int TXT_MSN_2_1_TIP_04 = 213;
	public const int TXT_MSN_2_1_TIP_05 = 214;
	public const int TXT_MSN_2_3_TIP_00 = 215;
	public const int TXT_MSN_2_3_TIP_01 = 216;
	public const int TXT_MSN_2_3_TIP_02 = 217;
	public const int TXT_MSN_2_3_TIP_03 = 218;
	public const int TXT_MSN_2_3_TIP_04 = 219;
	public const int TXT_MSN_2_3_TIP_05 = 220;
	public const int TXT_MSN_2_7_TIP_00 = 221;
	public const int TXT_MSN_2_7_TIP_00A = 222;
	public const int TXT_MSN_2_7_TIP_01 = 223;
	public const int TXT_MSN_2_7_TIP_01A = 224;
	public const int TXT_MSN_2_7_TIP_02 = 225;
	public const int TXT_MSN_3_1_TIP_00 = 226;
	public const int TXT_MSN_3_1_TIP_01 = 227;
	public const int TXT_MSN_3_1_TIP_02 = 228;
	public const int TXT_MSN_3_1_TIP_03 = 229;
	public const int TXT_MSN_3_1_TIP_04 = 230;
	public const int TXT_MSN_3_1_TIP_05 = 231;
	public const int TXT_MSN_3_1_TIP_06 = 232;
	public const int TXT_MSN_3_2_TIP_00 = 233;
	public const int TXT_MSN_3_2_TIP_01 = 234;
	public const int TXT_MSN_3_2_TIP_02 = 235;
	public const int TXT_MSN_3_2_TIP_03 = 236;
	public const int TXT_MSN_3_2_TIP_04 = 237;
	public const int TXT_MSN_3_2_TIP_05 = 238;
	public const int TXT_MSN_3_2_TIP_06 = 239;
	public const int TXT_MSN_3_2_TIP_07 = 240;
	public const int TXT_MSN_3_2_TIP_08 = 241;
	public const int TXT_MSN_3_2_TIP_09 = 242;
	public const int TXT_MSN_3_2_TIP_10 = 243;
	public const int TXT_MSN_3_2_TIP_11 = 244;
	public const int TXT_MSN_3_2_TIP_12 = 245;
	public const int TXT_MSN_3_2_TIP_13 = 246;
	public const int TXT_MSN_3_5_TIP_00 = 247;
	public const int TXT_MSN_3_5_TIP_01 = 248;
	public const int TXT_MSN_3_5_TIP_02 = 249;
	public const int TXT_MSN_3_5_TIP_03 = 250;
	public const int TXT_MSN_3_5_TIP_04 = 251;
	public const int TXT_MSN_3_5_TIP_05 = 252;
	public const int TXT_MSN_3_5_TIP_07 = 253;
	public const int TXT_MSN_3_5_TIP_08 = 254;
	public const int TXT_MSN_3_5_TIP_09 = 255;
	public const int TXT_MSN_4_1_TIP_00 = 256;
	public const int TXT_MSN_4_1_TIP_01 = 257;
	public const int TXT_MSN_4_1_TIP_02 = 258;
	public const int TXT_MSN_4_1_TIP_03 = 259;
	public const int TXT_MSN_4_1_TIP_04 = 260;
	public const int TXT_MSN_4_1_TIP_05 = 261;
	public const int TXT_MSN_4_1_TIP_06 = 262;
	public const int TXT_MSN_4_1_TIP_07 = 263;
	public const int TXT_MSN_4_1_TIP_08 = 264;
	public const int TXT_MSN_4_1_TIP_09 = 265;
	public const int TXT_MSN_4_1_TIP_10 = 266;
	public const int TXT_MSN_4_1_TIP_11 = 267;
	public const int TXT_MSN_4_1_TIP_12 = 268;
	public const int TXT_MSN_4_1_TIP_13 = 269;
	public const int TXT_MSN_4_1_TIP_14 = 270;
	public const int TXT_MSN_4_1_TIP_15 = 271;
	public const int TXT_MSN_4_1_TIP_16 = 272;
	public const int TXT_MSN_5_1_TIP_00 = 273;
	public const int TXT_MSN_5_1_TIP_01 = 274;
	public const int TXT_MSN_5_1_TIP_02 = 275;
	public const int TXT_MSN_5_3_TIP_00 = 276;
	public const int TXT_MSN_5_3_TIP_00B = 277;
	public const int TXT_MSN_5_3_TIP_01 = 278;
	public const int TXT_MSN_5_3_TIP_02 = 279;
	public const int TXT_MSN_5_3_TIP_03 = 280;
	public const int TXT_MSN_5_3_TIP_04 = 281;
	/// <summary>
	/// TUTOR_CONTROLS_00..25 fill 282–307 in order, but TXT_TUTOR_CONTROLS_15a is 346, so _15 + 1
	/// gives _16, not _15a.
	/// </summary>
	public const int TXT_TUTOR_CONTROLS_00 = 282;
	public const int TXT_TUTOR_CONTROLS_01 = 283;
	public const int TXT_TUTOR_CONTROLS_02 = 284;
	public const int TXT_TUTOR_CONTROLS_03 = 285;
	public const int TXT_TUTOR_CONTROLS_04 = 286;
	public const int TXT_TUTOR_CONTROLS_05 = 287;
	public const int TXT_TUTOR_CONTROLS_06 = 288;
	public const int TXT_TUTOR_CONTROLS_07 = 289;
	public const int TXT_TUTOR_CONTROLS_08 = 290;
	public const int TXT_TUTOR_CONTROLS_09 = 291;
	public const int TXT_TUTOR_CONTROLS_10 = 292;
	public const int TXT_TUTOR_CONTROLS_11 = 293;
	public const int TXT_TUTOR_CONTROLS_12 = 294;
	public const int TXT_TUTOR_CONTROLS_13 = 295;
	public const int TXT_TUTOR_CONTROLS_14 = 296;
	public const int TXT_TUTOR_CONTROLS_15 = 297;
	public const int TXT_TUTOR_CONTROLS_16 = 298;
	public const int TXT_TUTOR_CONTROLS_17 = 299;
	public const int TXT_TUTOR_CONTROLS_18 = 300;
	public const int TXT_TUTOR_CONTROLS_19 = 301;
	public const int TXT_TUTOR_CONTROLS_20 = 302;
	public const int TXT_TUTOR_CONTROLS_21 = 303;
	public const int TXT_TUTOR_CONTROLS_22 = 304;
	public const int TXT_TUTOR_CONTROLS_23 = 305;
	public const int TXT_TUTOR_CONTROLS_24 = 306;
	public const int TXT_TUTOR_CONTROLS_25 = 307;
	public const int TXT_TUTOR_REWIND_1 = 308;
	public const int TXT_TUTOR_REWIND_2 = 309;
	public const int TXT_TUTOR_REWIND_3 = 310;
	public const int TXT_TUTOR_REWIND_4 = 311;
	public const int TXT_MSN_5_9_TIP_00 = 312;
	public const int TXT_MSN_5_9_TIP_01 = 313;
	public const int TXT_MSN_5_9_TIP_02 = 314;
	public const int TXT_MSN_5_9_TIP_03 = 315;
	public const int TXT_MSN_5_9_TIP_04 = 316;
	public const int TXT_MSN_1_8_TIP_00 = 317;
	public const int TXT_MSN_1_8_TIP_01 = 318;
	public const int TXT_MSN_1_8_TIP_02 = 319;
	public const int TXT_MSN_1_8_TIP_03 = 320;
	public const int TXT_MSN_2_12_TIP_00 = 321;
	public const int TXT_MSN_2_12_TIP_01 = 322;
	public const int TXT_MSN_3_10_TIP_00 = 323;
	public const int TXT_MSN_4_11_TIP_00 = 324;
	public const int TXT_MSN_4_11_TIP_01 = 325;
	public const int TXT_MSN_6_13_TIP_00 = 326;
	public const int TXT_MSN_6_13_TIP_01 = 327;
	public const int TXT_PANIC_42_01 = 328;
	public const int TXT_PANIC_42_02 = 329;
	public const int TXT_PANIC_42_02b = 330;
	public const int TXT_PANIC_42_03 = 331;
	public const int TXT_PANIC_39_01 = 332;
	public const int TXT_PANIC_39_02 = 333;
	public const int TXT_PANIC_39_03 = 334;
	public const int TXT_PANIC_70_02 = 335;
	public const int TXT_PANIC_53_02 = 336;
	public const int TXT_PANIC_22_01 = 337;
	public const int TXT_PANIC_22_02 = 338;
	public const int TXT_PANIC_22_02b = 339;
	public const int TXT_PANIC_22_03 = 340;
	public const int TXT_DANGER_WARNING_01 = 341;
	public const int TXT_DANGER_WARNING_02 = 342;
	public const int TXT_LEGALS_INTRO = 343;
	public const int TXT_MSN_1_1_TIP_08B = 344;
	public const int TXT_MSN_1_1_TIP_08C = 345;
	public const int TXT_TUTOR_CONTROLS_15a = 346;
	public const int TXT_UNLOCK_LEVELS = 347;
	public const int TXT_UNLOCK_DISTRICT = 348;
	public const int TXT_LEVEND_ALREADYROSETTE = 349;
	public const int TXT_LEVEND_ALREADYBRONZE = 350;
	public const int TXT_LEVEND_ALREADYSILVER = 351;
	public const int TXT_LEVEND_ALREADYGOLD = 352;
	public const int TXT_LEVEND_LESSON = 353;
	public const int TXT_LEVEND_PUZZLE = 354;
	public const int TXT_LEVEND_PANIC = 355;
	public const int TXT_LEVEND_PUZZLE_01 = 356;
	public const int TXT_LEVEND_PUZZLE_02 = 357;
	public const int TXT_LEVEND_BONUS = 358;
	public const int TXT_LEVEND_BONUS_01 = 359;
	public const int TXT_LEVEND_BONUS_02 = 360;
	public const int TXT_LEVEND_DANGER = 361;
	public const int TXT_LEVEND_DANGER_A = 362;
	public const int TXT_LEVEND_DANGER_B = 363;
	public const int TXT_LEVEND_DANGER_01 = 364;
	public const int TXT_LEVEND_DANGER_02 = 365;
	public const int TXT_BONUS_COMPLETE = 366;
	public const int TXT_LEVEND_BONUS_03 = 367;
	public const int TXT_LEVEND_BONUS_04 = 368;
	public const int TXT_LEVEND_PANIC_COMPLETE = 369;
	public const int TXT_LEVEND_PANIC_01 = 370;
	public const int TXT_LEVEND_FAILED_01 = 371;
	public const int TXT_SELECT_DISTRICT = 372;
	public const int TXT_SELECT_PUZZLE = 373;
	public const int TXT_CHANGE_LANGUAGE = 374;
	public const int TXT_FULL_SCREEN = 375;
	public const int TXT_VOLUME_MUSIC = 376;
	public const int TXT_VOLUME_SOUND = 377;
	public const int TXT_LOOK_AROUND = 378;
	public const int TXT_DISTRICT_INTRO = 379;
	public const int TXT_CONGRATS_3 = 380;
	public const int TXT_CONGRATS_4 = 381;
	/// <summary>
	/// One more than TXT_CONGRATS_4 (381). It is not derived from it, so each new string must raise
	/// it by hand.
	/// </summary>
	public const int babble_num_strings = 382;

	//
	// IMAGE ASSETS
	//
	public const short IMG_FONT_SMALL = 0;
	/// <summary>
	/// Asset ids run 0–184 and are closed by NUMBER_OF_ASSETS 185. Each font image is directly
	/// followed by its HF_ entry (1, 3, 5), so IMG_FONT_x + 1 gives the HF_ partner.
	/// </summary>
	public const short HF_FONT_SMALL = 1;
	public const short IMG_FONT_LARGE = 2;
	public const short HF_FONT_LARGE = 3;
	public const short IMG_FONT_OOGIE = 4;
	public const short HF_FONT_OOGIE = 5;
	public const short IMG_TITLE = 6;
	public const short IMG_SPLASH1 = 7;
	public const short IMG_LEVEL_END = 8;
	public const short IMG_LEVEL_LIGHTS = 9;
	public const short IMG_MENU_BG = 10;
	public const short IMG_MENU_CLOUD = 11;
	public const short IMG_MENU_CLOUD_REFLECT = 12;
	public const short IMG_MENU_SUN = 13;
	public const short IMG_ARROWS = 14;
	/// <summary>
	/// Backgrounds 00–07 fill 15–22, and blocks, floors and ladders are six-member runs from 24, 30
	/// and 36. Set k of a run is its _00 + k. The runs are six apart: IMG_BLOCKS_00 + 6 =
	/// IMG_FLOORS_00, and + 12 = IMG_LADDERS_00.
	/// </summary>
	public const short IMG_BACKGROUND_00 = 15;
	public const short IMG_BACKGROUND_01 = 16;
	public const short IMG_BACKGROUND_02 = 17;
	public const short IMG_BACKGROUND_03 = 18;
	public const short IMG_BACKGROUND_04 = 19;
	public const short IMG_BACKGROUND_05 = 20;
	public const short IMG_BACKGROUND_06 = 21;
	public const short IMG_BACKGROUND_07 = 22;
	public const short IMG_GENERIC_TILES = 23;
	public const short IMG_BLOCKS_00 = 24;
	public const short IMG_BLOCKS_01 = 25;
	public const short IMG_BLOCKS_02 = 26;
	public const short IMG_BLOCKS_03 = 27;
	public const short IMG_BLOCKS_04 = 28;
	public const short IMG_BLOCKS_05 = 29;
	public const short IMG_FLOORS_00 = 30;
	public const short IMG_FLOORS_01 = 31;
	public const short IMG_FLOORS_02 = 32;
	public const short IMG_FLOORS_03 = 33;
	public const short IMG_FLOORS_04 = 34;
	public const short IMG_FLOORS_05 = 35;
	public const short IMG_LADDERS_00 = 36;
	public const short IMG_LADDERS_01 = 37;
	public const short IMG_LADDERS_02 = 38;
	public const short IMG_LADDERS_03 = 39;
	public const short IMG_LADDERS_04 = 40;
	public const short IMG_LADDERS_05 = 41;
	public const short IMG_FIREMAN = 42;
	public const short IMG_TWONK = 43;
	public const short IMG_SCREEB = 44;
	public const short IMG_FUNZEE = 45;
	public const short IMG_ELECTROCUTED = 46;
	public const short IMG_BURNED = 47;
	public const short IMG_FIRE = 48;
	public const short IMG_EXTINGUISHER = 49;
	public const short IMG_DOOR = 50;
	public const short IMG_DOORKEY = 51;
	public const short IMG_EXIT = 52;
	public const short IMG_WATER = 53;
	public const short IMG_FLAMES = 54;
	public const short IMG_ROBOT = 55;
	public const short IMG_BOMB = 56;
	public const short IMG_STICKY_BOMB = 57;
	public const short IMG_CHEMICALS = 58;
	public const short IMG_MATTRESS = 59;
	public const short IMG_PILLOW = 60;
	public const short IMG_SWITCHES = 61;
	public const short IMG_SHUTTER_HORI = 62;
	public const short IMG_SHUTTER_HORI_R = 63;
	public const short IMG_SHUTTER_VERT = 64;
	public const short IMG_ELEVATOR = 65;
	public const short IMG_MINE = 66;
	public const short IMG_EXPLOSION = 67;
	public const short IMG_EXPLOSION_SMALL = 68;
	public const short IMG_SMOKE_SPHERE = 69;
	public const short IMG_SMOKE_CLOUD = 70;
	public const short IMG_SMOKE_CLOUD_LARGE = 71;
	public const short IMG_SPARK = 72;
	public const short IMG_IMPACT = 73;
	public const short IMG_GLASS = 74;
	public const short IMG_GLASS_SMALL = 75;
	public const short IMG_CONCRETE = 76;
	public const short IMG_WOOD = 77;
	public const short IMG_WOOD_SMALL = 78;
	public const short IMG_BOMB_FUSE = 79;
	public const short IMG_BOMB_NUMBERS = 80;
	public const short IMG_FEATHER = 81;
	public const short IMG_POINTER = 82;
	public const short IMG_FIREWORK = 83;
	public const short IMG_BABYFLAME = 84;
	public const short IMG_PACHINKO = 85;
	public const short IMG_COIN = 86;
	public const short IMG_WEE_SKULL = 87;
	public const short IMG_WEE_SMILEY = 88;
	public const short IMG_LOOK_AROUND = 89;
	public const short IMG_SWITCH_LETTERS = 90;
	public const short IMG_TOUCH_ICONS = 91;
	public const short IMG_TOUCH_ARROW = 92;
	public const short IMG_TOUCH_ARC = 93;
	public const short IMG_TOUCH_CIRCLES = 94;
	public const short IMG_TOUCH_BUBBLE = 95;
	public const short IMG_MAP_TILES = 96;
	public const short IMG_MAP_BACK = 97;
	public const short IMG_MAP_BOMB = 98;
	public const short IMG_MAP_CHEMICALS = 99;
	public const short IMG_MAP_DOOR = 100;
	public const short IMG_MAP_ELEVATOR = 101;
	public const short IMG_MAP_EXTINGUISHER = 102;
	public const short IMG_MAP_FIRE = 103;
	public const short IMG_MAP_FIREDUDE = 104;
	public const short IMG_MAP_FUNZEE = 105;
	public const short IMG_MAP_HORI_SHUTTER = 106;
	public const short IMG_MAP_KEY = 107;
	public const short IMG_MAP_MATTRESS = 108;
	public const short IMG_MAP_PILLOW = 109;
	public const short IMG_MAP_ROBOT = 110;
	public const short IMG_MAP_SCREEB = 111;
	public const short IMG_MAP_STICKY_BOMB = 112;
	public const short IMG_MAP_SWITCH_BLUE = 113;
	public const short IMG_MAP_SWITCH_GREEN = 114;
	public const short IMG_MAP_SWITCH_PURPLE = 115;
	public const short IMG_MAP_SWITCH_RED = 116;
	public const short IMG_MAP_TWONK = 117;
	public const short IMG_MAP_VERT_SHUTTER = 118;
	public const short IMG_MAP_EXIT = 119;
	public const short IMG_MAP_MINE = 120;
	public const short IMG_MAP_COIN = 121;
	public const short IMG_MAP_PACHINKO = 122;
	public const short IMG_RB_ARROW = 123;
	public const short IMG_RB_CLOCK = 124;
	public const short IMG_RB_BARS = 125;
	public const short IMG_RB_DEATH = 126;
	public const short IMG_ISLAND = 127;
	public const short IMG_ARMYBASE = 128;
	public const short IMG_ARMYBASE_FLAGS = 129;
	public const short IMG_TRAINING_CAMP = 130;
	public const short IMG_LIGHTS_BLUE = 131;
	public const short IMG_LIGHTS_RED = 132;
	public const short IMG_DEATHTRAP = 133;
	public const short IMG_BLIMPYS = 134;
	public const short IMG_RESEARCH = 135;
	public const short IMG_RADAR = 136;
	public const short IMG_PIMLICO = 137;
	public const short IMG_BUILD_O = 138;
	public const short IMG_BUILD_Y = 139;
	public const short IMG_TREE = 140;
	public const short IMG_SPIKE = 141;
	public const short IMG_STARS = 142;
	public const short IMG_SELECT_DUDE = 143;
	public const short IMG_LEVEL_ARMY = 144;
	public const short IMG_LEVEL_BLIMPYS = 145;
	public const short IMG_LEVEL_DEATHTRAP = 146;
	public const short IMG_LEVEL_PIMLICO = 147;
	public const short IMG_LEVEL_RESEARCH = 148;
	public const short IMG_LEVEL_TRAINING = 149;
	public const short IMG_LEVEL_TUTORIAL = 150;
	public const short IMG_LEVEL_BONUS = 151;
	public const short IMG_LEVEL_DANGER = 152;
	public const short IMG_MEDAL_BRONZE = 153;
	public const short IMG_MEDAL_SILVER = 154;
	public const short IMG_MEDAL_GOLD = 155;
	public const short IMG_ROSETTE = 156;
	public const short IMG_PANICROOM = 157;
	public const short IMG_LOCKED = 158;
	public const short IMG_MEDAL_ICONS = 159;
	public const short IMG_SHIPS = 160;
	public const short IMG_BUOYS = 161;
	public const short IMG_DOLPHIN = 162;
	public const short IMG_FURNITURE = 163;
	public const short IMG_HELI = 164;
	public const short IMG_WINSCREEN = 165;
	public const short IMG_WINSPRITES = 166;
	public const short IMG_BUTTON_MENU = 167;
	public const short IMG_BUTTON_TICK = 168;
	public const short IMG_BUTTON_CROSS = 169;
	public const short IMG_BUTTON_PLAY = 170;
	public const short IMG_BUTTON_PAUSE = 171;
	public const short IMG_BUTTON_LOOK = 172;
	public const short IMG_BUTTON_REWIND = 173;
	public const short IMG_BIGMEDAL_BRONZE = 174;
	public const short IMG_BIGMEDAL_SILVER = 175;
	public const short IMG_BIGMEDAL_GOLD = 176;
	public const short IMG_BIGROSETTE = 177;
	public const short IMG_WEE_THUMBS = 178;
	public const short IMG_WATERFILL = 179;
	public const short IMG_INTRO_BORDER = 180;
	public const short IMG_VOLUME_BAR = 181;
	public const short IMG_VOLUME_SLIDE = 182;
	public const short IMG_TICK_BOX = 183;
	public const short IMG_TICK = 184;
	public const short NUMBER_OF_ASSETS = 185;

	public const int FILE_SIZE_OF_I = 7551403;
	public const bool SEGMENTEDIFILE = false;
	public const int SEGMENT_SIZE = -1;

	/// <summary>
	/// Element counts exist for only some assets; IMG_TITLE and IMG_MENU_BG have none. The six
	/// blocks, floors and ladders sets each share one count (20, 4 and 3), while the eight
	/// backgrounds use 64 for 00–05, then 20 and 30.
	/// </summary>
	public const short IMG_FONT_SMALL_total_elements = 123;
	public const short IMG_FONT_LARGE_total_elements = 95;
	public const short IMG_FONT_OOGIE_total_elements = 110;
	public const short IMG_LEVEL_LIGHTS_total_elements = 4;
	public const short IMG_ARROWS_total_elements = 4;
	public const short IMG_BACKGROUND_00_total_elements = 64;
	public const short IMG_BACKGROUND_01_total_elements = 64;
	public const short IMG_BACKGROUND_02_total_elements = 64;
	public const short IMG_BACKGROUND_03_total_elements = 64;
	public const short IMG_BACKGROUND_04_total_elements = 64;
	public const short IMG_BACKGROUND_05_total_elements = 64;
	public const short IMG_BACKGROUND_06_total_elements = 20;
	public const short IMG_BACKGROUND_07_total_elements = 30;
	public const short IMG_GENERIC_TILES_total_elements = 96;
	public const short IMG_BLOCKS_00_total_elements = 20;
	public const short IMG_BLOCKS_01_total_elements = 20;
	public const short IMG_BLOCKS_02_total_elements = 20;
	public const short IMG_BLOCKS_03_total_elements = 20;
	public const short IMG_BLOCKS_04_total_elements = 20;
	public const short IMG_BLOCKS_05_total_elements = 20;
	public const short IMG_FLOORS_00_total_elements = 4;
	public const short IMG_FLOORS_01_total_elements = 4;
	public const short IMG_FLOORS_02_total_elements = 4;
	public const short IMG_FLOORS_03_total_elements = 4;
	public const short IMG_FLOORS_04_total_elements = 4;
	public const short IMG_FLOORS_05_total_elements = 4;
	public const short IMG_LADDERS_00_total_elements = 3;
	public const short IMG_LADDERS_01_total_elements = 3;
	public const short IMG_LADDERS_02_total_elements = 3;
	public const short IMG_LADDERS_03_total_elements = 3;
	public const short IMG_LADDERS_04_total_elements = 3;
	public const short IMG_LADDERS_05_total_elements = 3;
	/// <summary>
	/// The fireman image has 61 elements, while twonk, screeb and funzee have 66 each.
	/// </summary>
	public const short IMG_FIREMAN_total_elements = 61;
	public const short IMG_TWONK_total_elements = 66;
	public const short IMG_SCREEB_total_elements = 66;
	public const short IMG_FUNZEE_total_elements = 66;
	public const short IMG_ELECTROCUTED_total_elements = 1;
	public const short IMG_BURNED_total_elements = 8;
	public const short IMG_FIRE_total_elements = 30;
	public const short IMG_EXTINGUISHER_total_elements = 9;
	public const short IMG_DOOR_total_elements = 11;
	public const short IMG_DOORKEY_total_elements = 11;
	public const short IMG_EXIT_total_elements = 6;
	public const short IMG_WATER_total_elements = 5;
	public const short IMG_FLAMES_total_elements = 5;
	public const short IMG_ROBOT_total_elements = 11;
	public const short IMG_BOMB_total_elements = 3;
	public const short IMG_STICKY_BOMB_total_elements = 4;
	public const short IMG_CHEMICALS_total_elements = 13;
	public const short IMG_MATTRESS_total_elements = 3;
	public const short IMG_PILLOW_total_elements = 3;
	public const short IMG_SWITCHES_total_elements = 8;
	public const short IMG_SHUTTER_HORI_total_elements = 4;
	public const short IMG_SHUTTER_HORI_R_total_elements = 4;
	public const short IMG_SHUTTER_VERT_total_elements = 4;
	public const short IMG_ELEVATOR_total_elements = 6;
	public const short IMG_MINE_total_elements = 2;
	public const short IMG_EXPLOSION_total_elements = 7;
	public const short IMG_EXPLOSION_SMALL_total_elements = 3;
	public const short IMG_SMOKE_SPHERE_total_elements = 10;
	public const short IMG_IMPACT_total_elements = 2;
	public const short IMG_GLASS_total_elements = 4;
	public const short IMG_GLASS_SMALL_total_elements = 4;
	public const short IMG_CONCRETE_total_elements = 3;
	public const short IMG_WOOD_total_elements = 3;
	public const short IMG_WOOD_SMALL_total_elements = 2;
	public const short IMG_BOMB_FUSE_total_elements = 2;
	public const short IMG_BOMB_NUMBERS_total_elements = 10;
	public const short IMG_FEATHER_total_elements = 3;
	public const short IMG_POINTER_total_elements = 4;
	public const short IMG_PACHINKO_total_elements = 1;
	public const short IMG_COIN_total_elements = 12;
	public const short IMG_WEE_SKULL_total_elements = 2;
	public const short IMG_WEE_SMILEY_total_elements = 2;
	public const short IMG_LOOK_AROUND_total_elements = 5;
	public const short IMG_SWITCH_LETTERS_total_elements = 26;
	public const short IMG_TOUCH_ICONS_total_elements = 33;
	public const short IMG_TOUCH_ARROW_total_elements = 1;
	public const short IMG_TOUCH_ARC_total_elements = 1;
	public const short IMG_TOUCH_CIRCLES_total_elements = 2;
	public const short IMG_TOUCH_BUBBLE_total_elements = 10;
	public const short IMG_MAP_TILES_total_elements = 16;
	public const short IMG_MAP_BOMB_total_elements = 1;
	public const short IMG_MAP_CHEMICALS_total_elements = 1;
	public const short IMG_MAP_DOOR_total_elements = 1;
	public const short IMG_MAP_ELEVATOR_total_elements = 1;
	public const short IMG_MAP_EXTINGUISHER_total_elements = 1;
	public const short IMG_MAP_FIRE_total_elements = 1;
	public const short IMG_MAP_FIREDUDE_total_elements = 1;
	public const short IMG_MAP_FUNZEE_total_elements = 1;
	public const short IMG_MAP_HORI_SHUTTER_total_elements = 2;
	public const short IMG_MAP_KEY_total_elements = 1;
	public const short IMG_MAP_MATTRESS_total_elements = 1;
	public const short IMG_MAP_PILLOW_total_elements = 1;
	public const short IMG_MAP_ROBOT_total_elements = 1;
	public const short IMG_MAP_SCREEB_total_elements = 1;
	public const short IMG_MAP_STICKY_BOMB_total_elements = 1;
	public const short IMG_MAP_SWITCH_BLUE_total_elements = 1;
	public const short IMG_MAP_SWITCH_GREEN_total_elements = 1;
	public const short IMG_MAP_SWITCH_PURPLE_total_elements = 1;
	public const short IMG_MAP_SWITCH_RED_total_elements = 1;
	public const short IMG_MAP_TWONK_total_elements = 1;
	public const short IMG_MAP_VERT_SHUTTER_total_elements = 2;
	public const short IMG_MAP_EXIT_total_elements = 1;
	public const short IMG_MAP_MINE_total_elements = 1;
	public const short IMG_MAP_COIN_total_elements = 1;
	public const short IMG_MAP_PACHINKO_total_elements = 1;
	public const short IMG_RB_ARROW_total_elements = 1;
	public const short IMG_RB_CLOCK_total_elements = 1;
	public const short IMG_RB_BARS_total_elements = 2;
	public const short IMG_RB_DEATH_total_elements = 4;
	public const short IMG_ARMYBASE_total_elements = 1;
	public const short IMG_ARMYBASE_FLAGS_total_elements = 5;
	public const short IMG_TRAINING_CAMP_total_elements = 1;
	public const short IMG_LIGHTS_BLUE_total_elements = 1;
	public const short IMG_LIGHTS_RED_total_elements = 1;
	public const short IMG_DEATHTRAP_total_elements = 1;
	public const short IMG_BLIMPYS_total_elements = 1;
	public const short IMG_RESEARCH_total_elements = 1;
	public const short IMG_RADAR_total_elements = 7;
	public const short IMG_PIMLICO_total_elements = 1;
	public const short IMG_BUILD_O_total_elements = 1;
	public const short IMG_BUILD_Y_total_elements = 1;
	public const short IMG_TREE_total_elements = 1;
	public const short IMG_SPIKE_total_elements = 1;
	public const short IMG_STARS_total_elements = 2;
	public const short IMG_SELECT_DUDE_total_elements = 4;
	public const short IMG_LEVEL_ARMY_total_elements = 5;
	public const short IMG_LEVEL_BLIMPYS_total_elements = 5;
	public const short IMG_LEVEL_DEATHTRAP_total_elements = 5;
	public const short IMG_LEVEL_PIMLICO_total_elements = 5;
	public const short IMG_LEVEL_RESEARCH_total_elements = 5;
	public const short IMG_LEVEL_TRAINING_total_elements = 2;
	public const short IMG_LEVEL_TUTORIAL_total_elements = 1;
	public const short IMG_LEVEL_BONUS_total_elements = 1;
	public const short IMG_LEVEL_DANGER_total_elements = 2;
	public const short IMG_MEDAL_BRONZE_total_elements = 7;
	public const short IMG_MEDAL_SILVER_total_elements = 7;
	public const short IMG_MEDAL_GOLD_total_elements = 7;
	public const short IMG_ROSETTE_total_elements = 5;
	public const short IMG_PANICROOM_total_elements = 2;
	public const short IMG_LOCKED_total_elements = 1;
	public const short IMG_MEDAL_ICONS_total_elements = 4;
	public const short IMG_SHIPS_total_elements = 4;
	public const short IMG_BUOYS_total_elements = 2;
	public const short IMG_DOLPHIN_total_elements = 14;
	public const short IMG_HELI_total_elements = 4;
	public const short IMG_WINSPRITES_total_elements = 8;
	public const short IMG_BUTTON_MENU_total_elements = 2;
	public const short IMG_BUTTON_TICK_total_elements = 2;
	public const short IMG_BUTTON_CROSS_total_elements = 2;
	public const short IMG_BUTTON_PLAY_total_elements = 2;
	public const short IMG_BUTTON_PAUSE_total_elements = 2;
	public const short IMG_BUTTON_LOOK_total_elements = 2;
	public const short IMG_BUTTON_REWIND_total_elements = 2;
	public const short IMG_WEE_THUMBS_total_elements = 2;

	//
	// TEMP STRINGS
	//
	internal const int MAX_TEMPSTRINGS = 4;

	//
	// LEVEL COMPLETE
	//
	internal const int LC_RUNNING = 0;
	/// <summary>
	/// Level-complete stages are plain values 0–6. The LC_LIGHTS_ and LC_*_Y names below share the
	/// prefix but are sizes and positions, not stages.
	/// </summary>
	internal const int LC_COMPLETED = 1;
	internal const int LC_SWING_ON = 2;
	internal const int LC_BOUNCE = 3;
	internal const int LC_TITLE = 4;
	internal const int LC_ROLLBACK = 5;
	internal const int LC_AWARD = 6;
	//
	// BUBBLES
	//
	internal const int BUBBLE_PICKUP = 0;
	internal const int BUBBLE_DROP = 1;
	internal const int BUBBLE_AIM = 2;
	internal const int BUBBLE_THROW = 3;
	internal const int BUBBLE_CANCEL = 4;
	internal const int BUBBLE_USE = 5;
	internal const int NUM_BUBBLES = 6;
	//
	internal const int BUBFLAG_SHOWME =		(1 << 15);
	/// <summary>
	/// Bubble flags take bits 12–16 and bubble states bits 8–11, which leaves bits 0–7 free. Since
	/// an id is at most 5, one int can hold id, state and flags. For example, BUBBLE_AIM +
	/// BUBSTATE_IS_ON + BUBFLAG_SHOWME = 2 + 1024 + 32768 = 33794, and 33794 &amp; 0xFF gives back
	/// 2.
	/// </summary>
	internal const int BUBFLAG_SHOWNLAST =	(1 << 14);
	internal const int BUBFLAG_TAPPED =		(1 << 13);
	internal const int BUBFLAG_HOVVER =		(1 << 12);
	internal const int BUBFLAG_DO_SELECT =	(1 << 16);
	//
	internal const int BUBSTATE_APPEAR =	(1 << 11);
	internal const int BUBSTATE_IS_ON =	(1 << 10);
	internal const int BUBSTATE_VANISH =	(1 << 9);
	internal const int BUBSTATE_SELECTED =(1 << 8);
	/// <summary>
	/// 0xF &lt;&lt; 8 = 0xF00 = 3840 covers exactly the four BUBSTATE_ bits. value &amp;
	/// BUBSTATE_ALLBITS isolates the state, and value &amp; ~BUBSTATE_ALLBITS clears it while
	/// keeping id and flags.
	/// </summary>
	internal const int BUBSTATE_ALLBITS =	(0xF << 8);
	//
	internal const int BUBPOS_EXACT = 0;
	internal const int BUBPOS_POSITIVE = 1;
	internal const int BUBPOS_NEGATIVE = 2;
	internal const int BUBPOS_USEOBJECT = 3;
	//
	internal const int PADMODE_NONE = (0);
	internal const int PADMODE_MOVE = (1);
	internal const int PADMODE_AIM = (2);
	internal const int PADMODE_BUBBLE = (3);
	//
	// TOUCH CONTROL
	//
	internal const int TC_NONE =			0;
	/// <summary>
	/// The touch-control flags are bits 8–10, and TC_COUNT 3 is the number of those bits. As with
	/// the bubble states, the low byte stays free.
	/// </summary>
	internal const int TC_SHOW_ICON =		(1 << 8);
	internal const int TC_SELECTED =		(1 << 9);
	internal const int TC_SHOW_ACTIVE =	(1 << 10);
	internal const int TC_COUNT =			3;
	//
	// LIGHTS
	//
	internal const int LC_LIGHTS_XMAX = 32;
	/// <summary>
	/// A 32 × 18 grid, 576 lights, placed from LC_LIGHTS_XPOS 80 and LC_LIGHTS_YPOS 120 with
	/// LC_LIGHTS_GAP 20.
	/// </summary>
	internal const int LC_LIGHTS_YMAX = 18;
	internal const int LC_LIGHTS_XPOS = 80;
	internal const int LC_LIGHTS_YPOS = 120;
	internal const int LC_LIGHTS_GAP = 20;
	//
	internal const int LC_TITLE_Y = 28;
	/// <summary>
	/// LC_TITLE_Y + 44 = 72, so moving the title moves this line with it.
	/// </summary>
	internal const int LC_SMOKE_Y = (LC_TITLE_Y + 44);
	internal const int LC_USED_Y = 160;
	internal const int LC_RBACK_Y = 260;
	internal const int LC_AWARD_Y = 375;
	internal const int LC_FAIL1_Y = 240;
	internal const int LC_FAILGAP = 36;
	internal const int LC_FAIL3_Y = 458;
	internal const int LC_FAILMED_Y = 346;
	//
	internal const int rippleLen = 12;
	//
	// RIPPLE
	//
	internal const int LOOPFX_WATER = 0;
	/// <summary>
	/// Loop effects run 0–2 and are closed by NUM_LOOPFX 3.
	/// </summary>
	internal const int LOOPFX_FIREWALL = 1;
	internal const int LOOPFX_FIRES = 2;
	internal const int NUM_LOOPFX = 3;
	//
	// CIRCLE DEFINES
	//
	internal const int CIRCLE_RAD1 = 70;
	internal const int CIRCLE_RAD2 = 59;
	//
	// MINI DISH
	//
	internal const int mini_glass = 0;
	internal const int mini_concrete = 1;
	internal const int mini_wood = 2;

	//
	// GLOBAL STATE
	//
	internal static GoGoRescue p;
	internal static Graphics g;
	internal static int rndi;
	internal static int canvas_height;
	internal static int canvas_width;
	internal static int canvas_midx;
	internal static int canvas_midy;

	internal static int gameLSK;
	internal static int gameRSK;
	internal static int curLSK;
	internal static int curRSK;

    //
	// MAP AND MAP TILES
    internal static sbyte[][] maptiles;
    /// <summary>
    /// These jagged arrays stay null until allocated. maptiles, maptiles2, mapinfo and bgdtiles
    /// hold sbyte, which limits each cell to -128..127. tileprops holds short, so a property with
    /// bit 15 set reads as negative.
    /// </summary>
    internal static sbyte[][] maptiles2;
    internal static sbyte[][] mapinfo;
    internal static short[][] tileprops;
    /// <summary>
    /// Each platform row uses PLATFORM_DATA_SIZE slots, and num_platforms counts the rows in use,
    /// from 0 up to MAX_NUM_PLATFORMS.
    /// </summary>
    internal static int[][] platforms;
    internal static int num_platforms;
    internal static int map_block;
    internal static int map_floor;
    internal static int map_ladder;
    internal static int map_district;

    internal static int map_x_size;
    internal static int map_y_size;
    internal static int map_y_dispsize;
    internal static int map_x_maxpix;
    internal static int map_y_maxpix;
    internal static int map_x_maxcoord;
    internal static int map_y_maxcoord;
    internal static int map_x_offset;
    internal static int map_y_offset;
	//
	// MAP TILES
	//
	// models

    internal static sbyte[][] bgdtiles;
    internal static int bgd_x_size;
    internal static int bgd_y_size;
    internal static int bgd_y_offset;

    internal static int scrollx;
    internal static int scrolly;
    internal static int last_scrollx;
    internal static int last_scrolly;
    internal static int scr_scrollx;
    internal static int scr_scrolly;
    internal static int scrollx_target;
    internal static int scrolly_target;
    internal static int scroll_maxx;    // SCREEN SCROLL LIMITS
	internal static int scroll_maxy;
    internal static int scroll_minx;
    internal static int scroll_miny;
    internal static bool bCanScroll;  // SET WHENEVER PLAYER MOVES
	internal static bool bNoTargetScroll;  // USED BY THROW SYSTEM TO FORCE SCROLL UPDATE WHEN DISABLED

    internal static int active;

    internal static int cameramode;
    internal static int camfocus2_x;
    internal static int camfocus2_y;
    internal static int aimend_x;
    internal static int aimend_y;
    internal static int active_dir;

    internal static int camspeed_x;
    internal static int camspeed_y;
	//
	// SHAKE
	//
    internal static short shake_count;
    internal static short shake_x;
    internal static short shake_y;

	//
	// OBJECTS
	//
    internal static int[][] obj;
    internal static int actlist;
    internal static int inactlist;
    internal static int notusedlist;
    internal static int sleeperlist;
	//
    internal static int trajectory_line;
    internal static int throw_result;
    internal static int throw_target;
    internal static int throw_targetState;
    internal static int trajline_max;
    internal static int trajline_extra;
    //
    internal static int cycle;
	// LAST READ MAPREF
    internal static int lastmapref;
    internal static int see_range;

    internal static short overlay_text;
    internal static long overlay_time;
    internal static bool overlay_fail;
    internal static bool overlay_high;
    internal static int ov_x;
    internal static int ov_y;
    internal static int ov_yh;
    internal static int ov_xs;
    internal static int ov_ys;
    internal static short gamemode;
    internal static short oldgamemode;
    /// <summary>
    /// A short holds only 16 bits, so every GFLAG_ value must stay within them. Setting
    /// GFLAG_SCRIPT_ERROR makes the whole value negative.
    /// </summary>
    internal static short gameflags;     // see flag defs mid submodule
    internal static int quittype;	// used for quick-quitting
    internal static int quittimer;
	// SCRIPT INPUT
    internal static int duration;
    internal static int num_x_tiles;    // needed for the split/join functions
    internal static int num_y_tiles;
    internal static int range;

	// SCRIPT LAYOUT	//

    internal static short[] script;
    /// <summary>
    /// spt_len and spt_index are shorts, so a position in script reaches at most 32767.
    /// </summary>
    internal static short spt_len;
    internal static short spt_index;
    internal static int spt_jumpindex;
    internal static short spt_stack_level;
    internal static short spt_lastobj;
    internal static short spt_second2lastobj;
    /// <summary>
    /// spt_waitevent and spt_event are shorts. The EVENT_ bits 0–8 all fit, with room up to bit 14
    /// before the sign bit.
    /// </summary>
    internal static short spt_waitevent;
    internal static short spt_event;        // flags that go off for a single cycle upon an event
    internal static short spt_timer;
    internal static short spt_user_timer;
    internal static short spt_caption;
    internal static bool spt_caption_high;

    //
    // ANIMATIONS
    //
    internal static short[][] animseq;
    internal static int lev_tileset;
    internal static int lev_soldierbase1;
	internal static int lev_soldierbase2;
	internal static int lev_weapons;
	internal static int lev_photos;
	//
    internal static short[][] messages;
    //
    internal static short[][] tasks;
    internal static int curtask;		// THIS ALWAYS GETS SET DURING PROCESSTASK
	// DEBUG ONLY
    internal static short waitfor_grp;	// only used for messages
    internal static short waitfor_msg;
    internal static short waitfor_all;
	//
    internal static short[][] region;
	//
    internal static int last_obj_x;
    internal static int last_obj_y;
	//
	// STUFF
	//
    internal static bool dont_climb;
    internal static short num_victims;
    internal static short killed_victims;
    internal static int aim_speed;
    internal static bool showReaper;
    internal static int arrow_obj;
    internal static int arrow_time;
    //
    //
    // ROLLBACK
    //
    internal static int disable_time;
    /// <summary>
    /// An ArrayList stores object, so every item must be cast back when read, and value types are
    /// boxed on insert. The same holds for completeFail3, introStr and vMessageText.
    /// </summary>
    internal static ArrayList rollbacklist;

    internal static sbyte[] rollbackNow;
    internal static int max_rollbacks;
    internal static int stored_rollbacks;

    internal static int rollbacks_used;
    internal static int justRewound;

	// LOOK AROUND
    internal static bool bLookAround;

    internal static int scrollDirs;
	//
	// MINI MAP
	//
    internal static bool minimap;
    internal static int mini_scroll_x;
    internal static int mini_scroll_y;
    internal static int mini_scroll_w;
    internal static int mini_scroll_h;
    internal static int mini_rollback;
    internal static int mini_max_frame;
    internal static int mini_frame;
    internal static sbyte[] mini_when;
    internal static int mini_duration;
    internal static int mini_tutor;

	//
	// ROLLBACK BUTTONS
	//
    internal static int rb_num;
    internal static int rb_bw;
    internal static int rb_bh;
    internal static int rb_w;
    internal static int rb_y;
    internal static int rb_gap;
    //
    internal static bool auto_change_anim;
	//
	// SCORING
	//
    internal static int level_score;
    internal static int level_time;
    internal static int coin_value;
    internal static int level_time_ticks;
    /// <summary>
    /// Display text is held as sbyte arrays rather than string, here and in target_str,
    /// completeStr1..3, completeStrRB, completeFail1..2 and introTitle. Each is null until
    /// assigned.
    /// </summary>
    internal static sbyte[] level_time_str;

    internal static int level_num;
    internal static int level_flags;
	//
	// TARGET INFORMATION
	//
    internal static int target_gold;
    internal static int target_silver;
    internal static int target_bronze;
    internal static int target_current;
    internal static int target_value;
    internal static sbyte[] target_str;
    internal static int target_flash;
	//
	// LEVEL COMPLETE
	//
    internal static int completeState;
    internal static int completeX;
    internal static int completeCount;
    internal static int completeLights;
    internal static int completeHiLite;
    internal static sbyte[] completeStr1;
    internal static sbyte[] completeStr2;
    internal static sbyte[] completeStr3;
    internal static sbyte[] completeStrRB;
    internal static bool bNoImprove;
    internal static sbyte[] completeFail1;
    internal static sbyte[] completeFail2;
    internal static ArrayList completeFail3;
    internal static int completeMedal;
	//
	// INTRO TEXT
	//
    internal static ArrayList introStr;
    internal static sbyte[] introTitle;
	//
	// TEMP STRINGS
	//
    internal static sbyte[][] tempString;
	//
	// TOUCH CONTROL
	//
    internal static bool tcAiming;		// false = select, true = throw
    internal static int tcUseTarget;
    internal static int tcUseOffset;
    internal static int padMode;

    internal static int bigMedal;

	//
	// LEVEL TITLE WIPE
	//
    internal static int[] titleDrop;
    internal static int titleLen;
    internal static int titleWidth;
	//
	// LIGHTS
	//
    internal static int ripplePos;
    internal static int sx;
    internal static int sy;
	//
    internal static int mini_cycle;
	//
	//
    internal static string msgString;
    internal static int msgTime;
    internal static ArrayList vMessageText;
}
