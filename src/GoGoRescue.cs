/// <summary>
/// Runs the game's top-level loop, input, audio and save handling on top of BoxALApplication, and
/// holds the numeric constants the rest of the game indexes by. Each frame, threadFrame polls keys
/// and touch buttons, advances a clock that leaves out suspended time, and runs the step for
/// game_state. paint draws whatever display_state selects, then overlays the icon buttons and
/// tappable soft-key labels. Start-up and level loading are spread over frames by gsCounter, so
/// fonts, save data and graphics load a piece at a time behind the progress value bar. State
/// changes go through setGameState, which releases the old state before initialising the new one.
/// </summary>
public class GoGoRescue : BoxALApplication {
	internal const string ho_string = "(c)2008 Northwind Games Ltd.";
	internal const string ho_string2 = "www.northwindgames.example";
	internal const string sd_string = "zerodat";
	internal const int BODGETOUCHY = 56;
	internal const bool ALWAYSRETAIL = false;
	internal const bool SKIPMENUS = false;
	internal const bool SKIPCAPTIONS = false;
	internal const int TESTLEVEL = 36;
	internal const int HASHCODE_RETAIL = -617740400;
	/// <summary>
	/// CHEAT_ALLLEVELS, CHEAT_NODAMAGE and CHEAT_DEBUG are the separate bits 1, 2 and 4, so several
	/// can be held together in one int and each tested with &amp;.
	/// </summary>
	internal const int CHEAT_ALLLEVELS = 1;
	internal const int CHEAT_NODAMAGE = 2;
	internal const int CHEAT_DEBUG = 4;
	internal const int CHEAT_START = 1;
	/// <summary>
	/// NONE (-1) marks an absent choice; SetSoftkeyTags leaves a soft key whose id equals NONE with
	/// a null string and width 0, and paint then draws nothing for it.
	/// </summary>
	internal const int NONE = -1;
	internal const int LASTPOS = -2;
	internal const int INVALID = 9876;
	/// <summary>
	/// The GKEY_ values from here to GKEY_CANCEL_ACTION are single bits of one int. keyPressed ORs
	/// them into keyspressed and keyReleased clears them. UpdateKeys copies the result into keys
	/// and puts the newly pressed subset into dbkeys. Bit 2048, between GKEY_SOFT2 and GKEY_0, has
	/// no name.
	/// </summary>
	internal const int GKEY_LEFT = 1;
	internal const int GKEY_RIGHT = 2;
	internal const int GKEY_UP = 4;
	internal const int GKEY_DOWN = 8;
	internal const int GKEY_FIRE = 16;
	internal const int GKEY_A = 32;
	internal const int GKEY_B = 64;
	internal const int GKEY_C = 128;
	internal const int GKEY_D = 256;
	internal const int GKEY_SOFT1 = 512;
	internal const int GKEY_SOFT2 = 1024;
	/// <summary>
	/// GKEY_0 to GKEY_9 are ten consecutive bits, 4096 up to 2097152, so keyPressed reaches digit d
	/// as GKEY_0 &lt;&lt; d; for d = 5 that is 4096 &lt;&lt; 5 = 131072, which is GKEY_5.
	/// </summary>
	internal const int GKEY_0 = 4096;
	internal const int GKEY_1 = 8192;
	internal const int GKEY_2 = 16384;
	internal const int GKEY_3 = 32768;
	internal const int GKEY_4 = 65536;
	internal const int GKEY_5 = 131072;
	internal const int GKEY_6 = 262144;
	internal const int GKEY_7 = 524288;
	internal const int GKEY_8 = 1048576;
	internal const int GKEY_9 = 2097152;
	internal const int GKEY_GAMEACTION_D = 4194304;
	internal const int GKEY_GAMEACTION_C = 8388608;
	/// <summary>
	/// No key sets GKEY_DOUBLETAP directly. UpdateKeys adds it to dbkeys when the same new key set
	/// repeats within MAX_DOUBLETAP_TIME, and adds it to keys for as long as that set stays held.
	/// </summary>
	internal const int GKEY_DOUBLETAP = 16777216;
	internal const int GKEY_CLEAR = 33554432;
	internal const int GKEY_TOUCH = 67108864;
	internal const int GKEY_QWERTY = 134217728;
	internal const int GKEY_TAB = 268435456;
	internal const int GKEY_DO_ACTION = 536870912;
	internal const int GKEY_CANCEL_ACTION = 1073741824;
	/// <summary>
	/// GKEY_ESCAPE reuses the GKEY_QWERTY bit 134217728, so a test for either one also matches the
	/// other; in the same way, GKEY_BACK below is the same bit as GKEY_SOFT2.
	/// </summary>
	internal const int GKEY_ESCAPE = 134217728;
	/// <summary>
	/// The masks from here down are ORs of the single bits above. GKEY_SELECT 131600 is GKEY_5 |
	/// GKEY_SOFT1 | GKEY_FIRE (131072 + 512 + 16), and GKEY_USE 131088 is GKEY_5 | GKEY_FIRE.
	/// GKEY_SELECT_NO5 528 is GKEY_SOFT1 | GKEY_FIRE. GKEY_ANYKEY 132624 is GKEY_SELECT plus
	/// GKEY_SOFT2.
	/// </summary>
	internal const int GKEY_SELECT = 131600;
	internal const int GKEY_USE = 131088;
	internal const int GKEY_SELECT_NO5 = 528;
	internal const int GKEY_BACK = 1024;
	internal const int GKEY_ANYKEY = 132624;
	/// <summary>
	/// GKEY_DIRKEY 15 is the four direction bits. GKEY_MOREDIRKEYS 71163919 is those four plus
	/// GKEY_1 to GKEY_4, GKEY_6 to GKEY_9 and GKEY_TOUCH; GKEY_0 and GKEY_5 are left out.
	/// </summary>
	internal const int GKEY_DIRKEY = 15;
	internal const int GKEY_MOREDIRKEYS = 71163919;
	/// <summary>
	/// All ten digit bits together: 4096 * 1023 = 4190208.
	/// </summary>
	internal const int GKEY_NUMBER = 4190208;
	/// <summary>
	/// Each GKEY_DIR_ mask pairs a direction bit with one digit bit. 65537 is GKEY_4 | GKEY_LEFT,
	/// 262146 is GKEY_6 | GKEY_RIGHT, 16388 is GKEY_2 | GKEY_UP and 1048584 is GKEY_8 | GKEY_DOWN.
	/// GKEY_ANY_DIR 1392655 ORs all four.
	/// </summary>
	internal const int GKEY_DIR_LEFT = 65537;
	internal const int GKEY_DIR_RIGHT = 262146;
	internal const int GKEY_DIR_UP = 16388;
	internal const int GKEY_DIR_DOWN = 1048584;
	internal const int GKEY_ANY_DIR = 1392655;
	internal const int GGA_FAIL = -1879048191;
	internal const int NUM_KEY_SETS = 11;
	internal const int NUM_KEYS_PER_SET = 8;
	/// <summary>
	/// Anchors for drawing text and images. Each is the OR of one vertical bit (16 top, 2 middle,
	/// 32 bottom) and one horizontal bit (4 left, 1 centre, 8 right), so TOPLEFT is 16 | 4 = 20 and
	/// MIDCENTRE is 2 | 1 = 3. paint and drawSplashScreen pass TOPLEFT to drawTextLine and
	/// drawImage.
	/// </summary>
	internal const int TOPLEFT = 20;
	internal const int TOPCENTRE = 17;
	internal const int TOPRIGHT = 24;
	internal const int MIDLEFT = 6;
	internal const int MIDCENTRE = 3;
	internal const int MIDRIGHT = 10;
	internal const int BOTTOMLEFT = 36;
	internal const int BOTTOMCENTRE = 33;
	internal const int BOTTOMRIGHT = 40;
	/// <summary>
	/// The H anchors use the same bits, except that left and top are 0. So HTOPLEFT is 0, HMIDLEFT
	/// is just the middle bit 2, and HBOTTOMRIGHT is 32 | 8 = 40. drawSplash passes HMIDCENTRE to
	/// BoxImage.drawimage.
	/// </summary>
	internal const int HTOPLEFT = 0;
	internal const int HTOPCENTRE = 1;
	internal const int HTOPRIGHT = 8;
	internal const int HMIDLEFT = 2;
	internal const int HMIDCENTRE = 3;
	internal const int HMIDRIGHT = 10;
	internal const int HBOTTOMLEFT = 32;
	internal const int HBOTTOMCENTRE = 33;
	internal const int HBOTTOMRIGHT = 40;
	/// <summary>
	/// HXFLIP is the flag drawButtons passes to BoxImage.draw for a mirrored icon; at bit 9 it
	/// stays clear of every anchor bit above.
	/// </summary>
	internal const int HXFLIP = 512;
	internal const int HXFLIPABLE = 8192;
	internal const int RTDEPACK = 0;
	internal const int TRANSLUCENT = 2;
	
	/// <summary>
	/// game_state holds one of these. threadFrame switches on it each frame and setGameState moves
	/// between them; GAMESTATE_MENUS and GAMESTATE_GAMEPAUSED share the same menu update there.
	/// </summary>
	internal const int GAMESTATE_INIT = 0;
	internal const int GAMESTATE_EXIT = 1;
	internal const int GAMESTATE_MENUS = 2;
	internal const int GAMESTATE_ISLAND = 3;
	internal const int GAMESTATE_LOADGAME = 4;
	internal const int GAMESTATE_GAME = 5;
	internal const int GAMESTATE_GAMEPAUSED = 6;
	internal const int GAMESTATE_GO_URL = 7;
	internal const int GAMESTATE_VIDEO = 8;

	/// <summary>
	/// Menu modes passed to menus.menuInit. gameState_Init picks MENUSTATE_FROM_ISLAND when the
	/// menus are entered from GAMESTATE_ISLAND and MENUSTATE_STANDARD when they come from any other
	/// state. Entering GAMESTATE_GAMEPAUSED uses MENUSTATE_INGAME_PAUSE.
	/// </summary>
	internal const int MENUSTATE_STANDARD = 0;
	internal const int MENUSTATE_INITIALISE = 1;
	internal const int MENUSTATE_INGAME_PAUSE = 2;
	internal const int MENUSTATE_FROM_ISLAND = 3;
	
	/// <summary>
	/// display_state holds one of these and decides what paint draws. It moves separately from
	/// game_state, so GAMESTATE_ISLAND and GAMESTATE_LOADGAME both start on DISPLAY_LOADING.
	/// paint's switch has cases only for LOGO, EXIT, SPLASH1, LOADING, MENU, ISLAND, GAME and
	/// PAUSE; on any other value it draws nothing of its own.
	/// </summary>
	internal const int DISPLAY_INIT = 0;
	internal const int DISPLAY_LOGO = 1;
	internal const int DISPLAY_SPLASH1 = 2;
	internal const int DISPLAY_SPLASH2 = 3;
	internal const int DISPLAY_SPLASH3 = 4;
	internal const int DISPLAY_LOADING = 6;
	internal const int DISPLAY_MENU = 7;
	internal const int DISPLAY_ISLAND = 8;
	internal const int DISPLAY_GAME = 9;
	internal const int DISPLAY_PAUSE = 10;
	internal const int DISPLAY_EXIT = 11;
	internal const int DISPLAY_VIDEO = 12;

	/// <summary>
	/// MENU_ ids name the individual menu screens and run without gaps from 0 to 34.
	/// </summary>
	internal const int MENU_LANG = 0;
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

	internal const int FIRST_SOUND_MENU = 2;
	/// <summary>
	/// SD_ values index savedata. SD_Save writes savedata[0] to savedata[NUM_SDS-1] in index order,
	/// and SD_Load reads them back in the same order. Inserting, removing or reordering an entry
	/// therefore shifts every later slot of an existing save, and NUM_SDS must stay one more than
	/// the last index.
	/// </summary>
	internal const int SD_SOUND = 0;
	internal const int SD_LANGUAGE = 1;
	internal const int SD_OPT_VIBRATION = 2;
	internal const int SD_SEEN_WINSCREEN = 3;
	internal const int SD_VOLUME_MUSIC = 4;
	internal const int SD_VOLUME_SOUND = 5;
	/// <summary>
	/// The best-score entries take thirteen consecutive slots, 6 to 18.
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
	/// NUM_SDS sizes savedata and sets how many ints lead the save record. With MAX_LEVELS pairs
	/// after them, a record is 19 + 2 * 100 = 219 ints.
	/// </summary>
	internal const int NUM_SDS = 19;



	/// <summary>
	/// MAX_LEVELS sizes level_state and level_score. SD_Save and SD_Load write and read one (state,
	/// score) pair per level, so changing this value changes the save layout too.
	/// </summary>
	internal const int MAX_LEVELS = 100;
	/// <summary>
	/// Result of one level, kept in level_state; initGameLevels sets every level to
	/// LEVELSTATE_UNPLAYED. The values rise with the award, from unplayed 0 up to gold 4.
	/// </summary>
	internal const int LEVELSTATE_UNPLAYED = 0;
	internal const int LEVELSTATE_ROSETTE = 1;
	internal const int LEVELSTATE_BRONZE = 2;
	internal const int LEVELSTATE_SILVER = 3;
	internal const int LEVELSTATE_GOLD = 4;
	

	/// <summary>
	/// Tunes 0 to 15 and sound effects from 16 upward share one id space. PlaySFX checks an id
	/// against Game.soundFiles.Length, PlayMusic indexes Game.soundLength with a tune id, and
	/// BoxALApplication.setVolume takes either kind. A new effect must take the next id and sit at
	/// that place in those tables.
	/// </summary>
	internal const int TUNE_INTRO_THEME = 0;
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

	/// <summary>
	/// Effect ids follow straight on from the tunes. PlaySFX ignores any id at or above
	/// Game.soundFiles.Length, so an id past the end of the sound table plays nothing.
	/// </summary>
	internal const int SFX_APPEAR = 16;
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
	/// The footstep variants have seven consecutive ids, the layout PlaySFXrnd needs, since it
	/// picks a variant by adding a random offset to a base id.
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

	/// <summary>
	/// Further names the object updates use for sounds, each standing for the sound id nearest to
	/// it by name.
	/// </summary>
	internal enum SFX
	{
		/// <summary>
		/// Each member takes the int value of the named constant, so (int)SFX.SFX_EXPLODE is 31 and
		/// can be passed to PlaySFX with a cast.
		/// </summary>
		SFX_TELEPORT = SFX_FMAN_WAKEUP,
		SFX_DARWIN_CHARGE = SFX_ROBOT_ALERT,
		SFX_TRANSPORTER = SFX_TELEPORTER,
		SFX_UNLOCKDOOR = SFX_SHUTTER_OPEN,
		SFX_LOCKDOOR = SFX_SHUTTER_CLOSE,
		SFX_DARWIN_NOGOODBYE = SFX_WATER_SPLASH,
		SFX_GHOST_DEATH = SFX_DROWN,
		SFX_STEALTH_DEATH = SFX_FIRE_OUT,
		SFX_EXPLODE = SFX_EXPLODE_1,
		SFX_DOG_SPORE = SFX_CHEMICAL_EXPLODE,
		SFX_HISSBIG = SFX_APPEAR,
		SFX_BOMBDELAY3 = SFX_BOMBBEEP_1,
		SFX_BOMBDELAY2 = SFX_BOMBBEEP_23
	}

	internal const int TOUCH_CENTRE_REGION = 50;

	
	
	/// <summary>
	/// A touch box is NUM_TBOX_VARS ints: a TBREF_ reference at TBOX_REF, then the corners x, y, x2
	/// and y2 at offsets TBOX_X to TBOX_Y2.
	/// </summary>
	internal const int TBOX_REF = 0;
	internal const int TBOX_X = 1;
	internal const int TBOX_Y = 2;
	internal const int TBOX_X2 = 3;
	internal const int TBOX_Y2 = 4;
	internal const int NUM_TBOX_VARS = 5;
	/// <summary>
	/// TBREF_ values name the NUM_TBOXS = 13 touch boxes. TBREF_DUMMY has the same value, 12, as
	/// TBREF_MENU_9, so both name the last box.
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
	internal const int NUM_TBOXS = 13;
	internal const int TBREF_DUMMY = 12;

	/// <summary>
	/// MILLIS_PER_TICK and TICKS_PER_SEC describe the same rate: 20 ticks of 50 ms make 1000 ms.
	/// </summary>
	internal const int MILLIS_PER_TICK = 50;
	internal const int TICKS_PER_SEC = 20;
	internal const int MAX_MENU_ITEMS = 16;
	internal const int SOFTFRAMES = 40;
	/// <summary>
	/// Window in milliseconds within which UpdateKeys treats a repeat of the same newly pressed
	/// keys as a double tap. Pointer presses use the separate DOUBLE_TAP_TIME of 500 ms in
	/// pointerPressed.
	/// </summary>
	internal const int MAX_DOUBLETAP_TIME = 400;
	internal const long NO_HIDE_NOTIFY_TIME = 6000L;
	internal const int EDIT_TAPTIME = 1000;
	internal const int EDIT_TYPE_TEXT = 0;
	internal const int EDIT_TYPE_NUMERIC = 1;
	
	
	
	
	
	/// <summary>
	/// LS_ values are single bits, so one int can hold LOADED, REQUIRED and PERMANENT together.
	/// </summary>
	internal const int LS_LOADED = 1;
	internal const int LS_REQUIRED = 2;
	internal const int LS_PERMANENT = 4;


	/// <summary>
	/// GFX_ ids index the image array, which NUM_GFXS sizes; the ids run without gaps from 0 to
	/// GFX_WINSPRITES, 151.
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



	/// <summary>
	/// Icon button graphics. drawButtons draws GFX_BUTTON_MENU under every showing button and then
	/// the icon named in iconButtons, taking its id from the entry's low 8 bits, so these ids must
	/// stay below 256.
	/// </summary>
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
	/// GFX_SPARK and GFX_FIREBABY are both 999, outside the range 0 to NUM_GFXS - 1 that sizes the
	/// image array.
	/// </summary>
	internal const int GFX_SPARK = 999;
	internal const int GFX_FIREBABY = 999;

	/// <summary>
	/// NUM_GFXS is one more than the last GFX_ id, 151 + 1. A new graphic id needs this raised to
	/// match, or image[id] for it is out of range.
	/// </summary>
	internal const int NUM_GFXS = 152;
	
	
	
	/// <summary>
	/// MASK_FFF keeps all but the low 12 bits of an int when ANDed with it; ALPHA has only the top
	/// 8 bits set.
	/// </summary>
	internal const int MASK_FFF = unchecked((int)0xfffff000);
	internal const int ALPHA = unchecked((int)0xff000000);
	/// <summary>
	/// Fixed-point values with an 8-bit fraction. MANTISSA_ONE is 1 &lt;&lt; 8 = 256 for 1.0 and
	/// MANTISSA_HALF is 128 for 0.5. v &amp; MANTISSA_MASK gives the fraction: 640 &gt;&gt;
	/// MANTISSA is 2 and 640 &amp; 255 is 128, so 640 stands for 2.5.
	/// </summary>
	internal const int MANTISSA = 8;
	internal const int MANTISSA_ONE = 256;
	internal const int MANTISSA_TWO = 512;
	internal const int MANTISSA_HALF = 128;
	internal const int MANTISSA_MASK = 255;

	/// <summary>
	/// Level flags use bits 16 to 23, above the low 16 bits of the int, so several can be ORed
	/// together and each tested with &amp;.
	/// </summary>
	internal const int LEVEL_TUTORIAL = 1 << 16;
	internal const int LEVEL_BONUS = 1 << 17;
	internal const int LEVEL_DANGER = 1 << 18;
	internal const int LEVEL_PANIC = 1 << 19;
	internal const int LEVEL_HAS_SCORE = 1 << 20;
	internal const int LEVEL_HAS_TIMER = 1 << 21;
	internal const int LEVEL_HAS_TIMELIMIT = 1 << 22;
	internal const int LEVEL_INTRO = 1 << 23;

	internal const int MAX_SPLASH_SCREENS = 2;
	internal const int ABOUTSCROLLSPEED = 2;
	internal const int SCROLLSPEED = 4;
	
	/// <summary>
	/// Indexes into hfont, which NUM_FONTS sizes. getSoftkeyFont returns MENUFONT; paint draws a
	/// soft key under the pointer in MENUFONT and the others in MENUFONT_RED.
	/// </summary>
	internal const int SMLFONT = 0;
	internal const int LRGFONT = 1;
	internal const int LRGFONT_RED = 2;
	internal const int MENUFONT = 3;
	internal const int MENUFONT_RED = 4;
	internal const int NUM_FONTS = 5;
	
	internal const int TXTSCREEN_FONT = 0;


	internal const int EXIT_TIME = 5000;
	public const int TIME_INTRO_MINIMUM = 4000;
	public const int TIME_SPLASH_MINIMUM = 2000;
	public const int TIME_OUTRO_MINIMUM = 4000;
	
	internal const int FONT_SML_CHARSPACE = -5;
	internal const int FONT_SML_LINESPACE = -1;
	internal const int FONT_LRG_CHARSPACE = -2;
	internal const int FONT_LRG_LINESPACE = -12;
	internal const int FONT_GAME_CHARSPACE = 0;


	
	
	
	/// <summary>
	/// The current top-level state. Changes should go through setGameState so the old state's
	/// release step runs; exitRequested is the one shown place that writes it directly.
	/// </summary>
	internal static int game_state = GAMESTATE_INIT;
	/// <summary>
	/// Step counter within the current state. gameState_Init resets it to 0; GAMESTATE_INIT
	/// advances it once per frame after its switch, while GAMESTATE_LOADGAME advances it inside
	/// each of its own cases.
	/// </summary>
	internal static int gsCounter = 0;
	/// <summary>
	/// Decides what paint draws. It is set by threadFrame's first init step and by gameState_Init.
	/// </summary>
	internal static int display_state = DISPLAY_INIT;
	internal static int display_frame = 0;
	
	/// <summary>
	/// Subsystem objects, created in threadFrame's init step 1 with this application passed to each
	/// constructor.
	/// </summary>
	internal static Menus menus;
	internal static Game game;
	internal static GamePlay gameplay;
	internal static Effects fx;
	internal static Island island;
	
	/// <summary>
	/// Canvas size, set once in the constructor from BoxALApplication's renderable area. Every
	/// full-screen clear, centred image and soft key position uses these values.
	/// </summary>
	internal static int canvas_height;
	internal static int canvas_width;
	
	/// <summary>
	/// Half the canvas size using integer division, so an 801-pixel width gives 400.
	/// </summary>
	internal static int canvas_midx;
	internal static int canvas_midy;
	
	/// <summary>
	/// Splash image drawn by drawSplash. It is cleared when start-up loading finishes and again
	/// when GAMESTATE_INIT is released.
	/// </summary>
	internal BoxImage iSplash;
	
	
	
	
	
	

	/// <summary>
	/// Height of the soft key labels above the bottom edge. paint uses SOFT_YOFF unless the soft
	/// key font is SMLFONT, in which case it uses the smaller SOFT_YOFF_SML.
	/// </summary>
	internal const int SOFT_YOFF = 65;
	internal const int SOFT_YOFF_SML = 28;
	
	
	


	internal const int HORIZON = 274;
	
	internal const int MAX_NUM_PATHS = 16;
	internal const int MAX_NUM_NODES = 24;
	
	internal const int MAX_NUM_NETNODES = 50;
	
	/// <summary>
	/// A node is NUM_NODE_PARAMS ints, read at offsets NODE_X, NODE_Y and NODE_FLAGS.
	/// </summary>
	internal const int NODE_X = 0;
	internal const int NODE_Y = 1;
	internal const int NODE_FLAGS = 2;
	
	internal const int NUM_NODE_PARAMS = 3;
	
	/// <summary>
	/// value &gt;&gt; COORD2TILE equals (value &gt;&gt; GFXCOORDSHIFT) &gt;&gt; TILE_SHIFT, done in
	/// one shift. For example, 9000 &gt;&gt; 12 = 2, the same as (9000 &gt;&gt; 7) &gt;&gt; 5 = 70
	/// &gt;&gt; 5 = 2; TILE_SIZE is 1 &lt;&lt; TILE_SHIFT = 32.
	/// </summary>
	internal const int GFXCOORDSHIFT = 7;
	internal const int TILE_SIZE = 32; // 32	 1 tile
	internal const int TILE_SHIFT = 5;
	
	/// <summary>
	/// Size of one icon button's hit box. checkButtons tests x to x + 72 and y to y + 42 from the
	/// button's stored corner, and drawButtons moves a mirrored icon right by the same 72.
	/// </summary>
	internal const int ICON_BUTTON_W = 72;
	internal const int ICON_BUTTON_H = 42;
	internal const int ICON_BUTTON_EDGE = 8;
	
	/// <summary>
	/// TILE_SIZE - 1 = 31, so for a non-negative v, v &amp; TILE_MASK is v modulo 32, the offset
	/// inside a tile.
	/// </summary>
	internal const int TILE_MASK = TILE_SIZE-1;

	internal const int MINIMAP_SIZE = 8;

	internal const int COORD2TILE = GFXCOORDSHIFT + TILE_SHIFT; // 1<<12 4096
	
	internal const int SCRIPTCOORDSHIFT = 8;

	internal const int DEATH_DROP = 20224;
	
	internal const int MAP_MAX_X_SIZE = 56;
	internal const int MAP_MAX_Y_SIZE = 40;

	internal const int BGD_MAX_X_SIZE = 32;
	internal const int BGD_MAX_Y_SIZE = 32;
	
	internal const int MAX_NUM_OBJS = 64;
	internal const int MAX_NUM_BUCKETS = 24;
	internal const int BUCKET_SMOKE = 21;
	internal const int BUCKET_DEATHDROP = 22;
	/// <summary>
	/// BUCKET_SHIFT and BUCKET_MASK split a value into v &gt;&gt; 2 and v &amp; 3. BUCKET_SMOKE and
	/// BUCKET_DEATHDROP are fixed bucket numbers below MAX_NUM_BUCKETS.
	/// </summary>
	internal const int BUCKET_SHIFT = 2;
	internal const int BUCKET_MASK = 3;
	
	internal const int NUM_TILES = 208;
	






	
	internal const int CARRY_HEIGHT_DARWIN = 5120;
	internal const int CARRY_OFFSET_DARWIN = 0;
	
	internal const int CARRY_HEIGHT_OBJ = 3328;
	internal const int CARRY_OFFSET_OBJ = 768;
	
	internal const int CARRY_SNAP = 768;
	
	internal const int THROW_HEIGHT = 0; // the height that something is thrown from


	internal const int THROW_OFFSET = 3072; // thrown from in front of firefighter

	
	/// <summary>
	/// Offsets of the fields in one object's record, NUM_OBJVARS = 31 ints, from OBJ_TYPE at 0 to
	/// OBJ_TIMER at 30. A new field needs the next offset and NUM_OBJVARS raised to match.
	/// </summary>
	internal const int OBJ_TYPE = 0;
	internal const int OBJ_SUBTYPE = 1;
	internal const int OBJ_STATE = 2;
	internal const int OBJ_NEXT = 3;
	internal const int OBJ_X = 4;
	internal const int OBJ_Y = 5;
	internal const int OBJ_DIR = 6;
	internal const int OBJ_SPEED = 7;
	internal const int OBJ_FRAME = 8;
	internal const int OBJ_FLAGS = 9;
	internal const int OBJ_COUNT = 10;
	internal const int OBJ_MAX_Y = 11;
	internal const int OBJ_BUCKETLIST = 12;
	internal const int OBJ_GROUP = 13;
	internal const int OBJ_TARGET = 14;
	internal const int OBJ_MSG_SENT = 15;
	internal const int OBJ_CARRY_LINK = 16;
	internal const int OBJ_CARRY_TYPE = 17;
	internal const int OBJ_SPEED_X = 18;
	internal const int OBJ_SPEED_Y = 19;
	internal const int _OBJ_REGION = 20;
	internal const int OBJ_ROLLBACK_INDEX = 21;
	internal const int OBJ_ANIM1_SEQ = 22;
	internal const int OBJ_ANIM1_INDEX = 23;
	internal const int OBJ_ANIM1_GFX = 24;
	internal const int OBJ_ANIM1_FRAME = 25;
	internal const int OBJ_ANIM1_XOFF = 26;
	internal const int OBJ_ANIM1_YOFF = 27;
	internal const int OBJ_ANIM1_DUR = 28;
	internal const int OBJ_ANIM1_FLAGS = 29;
	internal const int OBJ_TIMER = 30;
	
	internal const int NUM_OBJVARS = 31;
	
	/// <summary>
	/// Offsets of the per-type property fields, NUM_OBJPROPS = 7 of them.
	/// </summary>
	internal const int OBJPROP_SIZE = 0;
	internal const int OBJPROP_HEIGHT = 1;
	internal const int OBJPROP_DRAW = 2;
	internal const int OBJPROP_GFX = 3;
	internal const int OBJPROP_MAP = 4;
	internal const int OBJPROP_ANIM = 5;
	internal const int OBJPROP_FLAGS = 6;
	
	internal const int NUM_OBJPROPS = 7;
	
	/// <summary>
	/// OBJFLAG_ bits; bits 4, 19, 21, 22, 26, 27 and 31 have no name here.
	/// </summary>
	internal const int OBJFLAG_NONE = 0;
	internal const int OBJFLAG_KILL = 1 << 0;
	internal const int OBJFLAG_DONTDEACT = 1 << 1;
	internal const int OBJFLAG_FLIP_LOGIC = 1 << 2;
	internal const int OBJFLAG_DRAW_ID = 1 << 3;
	internal const int OBJFLAG_XFLIP = 1 << 5;
	internal const int OBJFLAG_SETUP = 1 << 6;
	internal const int OBJFLAG_CAN_BREAK_GLASS = 1 << 7;
	internal const int OBJFLAG_USE_ANIMS = 1 << 8;
	internal const int OBJFLAG_DARWIN = 1 << 9;
	internal const int OBJFLAG_NOCOL = 1 << 10;
	internal const int OBJFLAG_CAN_PICKUP = 1 << 11;
	internal const int OBJFLAG_FIXED = 1 << 12;
	internal const int OBJFLAG_DONTFREEZE = 1 << 13;
	internal const int OBJFLAG_SETTLE = 1 << 14;
	internal const int OBJFLAG_HITWALL = 1 << 15;
	internal const int OBJFLAG_ACTIVATED = 1 << 16;
	internal const int OBJFLAG_ONLYLOCAL = 1 << 17;
	internal const int OBJFLAG_RUN = 1 << 18;
	internal const int OBJFLAG_MOVING = 1 << 20;
	internal const int OBJFLAG_DONT_CATCH_ME = 1 << 23;
	internal const int OBJFLAG_STILL_IN_RANGE = 1 << 24;
	internal const int OBJFLAG_BOUNCED = 1 << 25;
	internal const int OBJFLAG_KILL_BY_BOMB = 1 << 28;
	internal const int OBJFLAG_CAN_FALL = 1 << 29;
	internal const int OBJFLAG_DYING = 1 << 30;
	
	/// <summary>
	/// Preset flag sets, each an OR of the bits above. STD_EFFECT 140288 is ONLYLOCAL | DONTFREEZE
	/// | NOCOL (131072 + 8192 + 1024). STD_PERSON 805323138 is CAN_FALL | KILL_BY_BOMB | SETTLE |
	/// USE_ANIMS | CAN_BREAK_GLASS | DONTDEACT. STD_CARRIABLE 536889728 is CAN_FALL | SETTLE |
	/// CAN_PICKUP | USE_ANIMS | CAN_BREAK_GLASS.
	/// </summary>
	internal const int OBJFLAG_STD_EFFECT = 140288;
	internal const int OBJFLAG_STD_PERSON = 805323138;
	internal const int OBJFLAG_STD_CARRIABLE = 536889728;
	
	/// <summary>
	/// Object type ids run from 0 to 36, with NUM_OBJTYPES one past the end.
	/// SECURITY_SHUTTER_HORI_LEFT and _RIGHT are second names for 8 and 9, so they equal
	/// SHUTTER_HORI and SHUTTER_HORI_R.
	/// </summary>
	internal const int OBJTYPE_NONE = 0;
	internal const int OBJTYPE_TRAJ_LINE = 1;
	internal const int OBJTYPE_FIREBABY = 2;
	internal const int OBJTYPE_SWITCH_HOLD = 3;
	internal const int OBJTYPE_SWITCH_SINGLE = 4;
	internal const int OBJTYPE_SWITCH_TIMED = 5;
	internal const int OBJTYPE_SWITCH_TOGGLE = 6;
	internal const int OBJTYPE_SECURITY_SHUTTER_VERT = 7;
	internal const int OBJTYPE_SECURITY_SHUTTER_HORI = 8;
	internal const int OBJTYPE_SECURITY_SHUTTER_HORI_R = 9;
	internal const int OBJTYPE_SECURITY_SHUTTER_HORI_LEFT = 8;
	internal const int OBJTYPE_SECURITY_SHUTTER_HORI_RIGHT = 9;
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
	
	internal const int NUM_OBJTYPES = 37;
	
	/// <summary>
	/// Aliases of existing type ids. Both fire sizes are 27 (OBJTYPE_FIRE); VICTIM and DARWIN are
	/// 11 (OBJTYPE_TWONK); LIFT is 26 (OBJTYPE_TELEPORTER); UNSTABLE is 18 (OBJTYPE_CHEMICALS);
	/// STICKYBOMB equals OBJTYPE_BOMB_STICKY. A test against an alias matches every object of the
	/// base type.
	/// </summary>
	internal const int OBJTYPE_FIRE_BIG = 27;
	internal const int OBJTYPE_FIRE_SMALL = 27;
	
	internal const int OBJTYPE_VICTIM = 11;
	internal const int OBJTYPE_DARWIN = 11;
	internal const int OBJTYPE_LIFT = 26;
	internal const int OBJTYPE_UNSTABLE = 18;
	internal const int OBJTYPE_STICKYBOMB = 17;

	/// <summary>
	/// All three VICTIM_ values are 0, so they cannot tell the victims apart.
	/// </summary>
	internal const int VICTIM_TWONK = 0;
	internal const int VICTIM_SCREEB = 0;
	internal const int VICTIM_FUNZEE = 0;

	internal const int PADTYPE_ONECLICK = 0;
	internal const int PADTYPE_TIMED = 1;
	internal const int PADTYPE_TOGGLE = 2;
	internal const int PADTYPE_HOLD = 3;
	
	internal const int DOORTYPE_KEY = 0;
	internal const int DOORTYPE_SWITCH = 1;

	internal const int FX_SMOKE_SIMPLE = 0;
	internal const int FX_SMOKE_RANDOM = 1;
	internal const int FX_SMOKE_MULTIPLE = 2;
	internal const int FX_EXPLOSION = 3;	
	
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

	/// <summary>
	/// Object states are not in value order. STATE_NORMAL is 0; DEAD, DEAD_REMOVAL and INACTIVE are
	/// 30 to 32; 1 and 14 have no name here.
	/// </summary>
	internal const int STATE_INACTIVE = 32;
	internal const int STATE_NORMAL = 0;
	internal const int STATE_DEAD = 30;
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

	internal const int ANIMSEQ_NONE = 0;
	internal const int ANIMSEQ_FIREMAN_IDLE = 1;
	internal const int ANIMSEQ_FIREMAN_CELEBRATE = 2;
	internal const int ANIMSEQ_FIREMAN_FALL = 3;
	internal const int ANIMSEQ_FIREMAN_SLEEP = 4;
	internal const int ANIMSEQ_FIREMAN_WAKEUP = 5;
	internal const int ANIMSEQ_FIREMAN_TELEPORT = 6;
	internal const int ANIMSEQ_FIREMAN_THROW = 7;
	internal const int ANIMSEQ_FIREMAN_READY_THROW = 8;
	internal const int ANIMSEQ_FIREMAN_AIM_IDLE = 9;
	internal const int ANIMSEQ_FIREMAN_AIM_MOVE = 10;
	internal const int ANIMSEQ_FIREMAN_RETURN_TO_CARRY = 11;
	internal const int ANIMSEQ_FIREMAN_JUMP = 12;
	internal const int ANIMSEQ_FIREMAN_RUN = 13;
	internal const int ANIMSEQ_FIREMAN_RUN_TURN = 14;
	internal const int ANIMSEQ_FIREMAN_TURN_FIRE = 15;
	internal const int ANIMSEQ_FIREMAN_DIE_FALL = 16;
	internal const int ANIMSEQ_FIREMAN_DIE_BURNED = 17;
	internal const int ANIMSEQ_FIREMAN_DIE_DROWNED = 18;
	internal const int ANIMSEQ_FIREMAN_DIE_ELECTROCUTED = 19;
	internal const int ANIMSEQ_FIREMAN_CLIMB = 20;
	internal const int ANIMSEQ_FIREMAN_PICKUP = 21;
	internal const int ANIMSEQ_FIREMAN_CARRY_IDLE = 22;
	internal const int ANIMSEQ_FIREMAN_CARRY_MOVE = 23;
	internal const int ANIMSEQ_FIREMAN_DROP = 24;
	/// <summary>
	/// Each ANIM_ value further down is the distance from an object's first ANIMSEQ_ entry to one
	/// of its actions. ANIMSEQ_TWONK_IDLE 25 + ANIM_FALL 2 = ANIMSEQ_TWONK_FALL 27, and 25 +
	/// ANIM_DEATH_ELECTROCUTED 18 = 43. The twonk, screeb and funzee blocks share this layout, so
	/// inserting an id inside a block moves its later actions away from their offsets.
	/// </summary>
	internal const int ANIMSEQ_TWONK_IDLE = 25;
	internal const int ANIMSEQ_TWONK_SAVED_EXIT = 26;
	internal const int ANIMSEQ_TWONK_FALL = 27;
	internal const int ANIMSEQ_TWONK_PICKED_UP = 28;
	internal const int ANIMSEQ_TWONK_CARRIED_IDLE = 29;
	internal const int ANIMSEQ_TWONK_CARRIED_MOVE = 30;
	internal const int ANIMSEQ_TWONK_DROPPED = 31;
	internal const int ANIMSEQ_TWONK_READY_THROWN = 32;
	internal const int ANIMSEQ_TWONK_AIMED_IDLE = 33;
	internal const int ANIMSEQ_TWONK_AIMED_MOVE = 34;
	internal const int ANIMSEQ_TWONK_RETURN_TO_CARRIED = 35;
	internal const int ANIMSEQ_TWONK_THROWN = 36;
	internal const int ANIMSEQ_TWONK_WALK = 37;
	internal const int ANIMSEQ_TWONK_TURN_LEDGE = 38;
	internal const int ANIMSEQ_TWONK_TURN_FIRE = 39;
	internal const int ANIMSEQ_TWONK_DEATH_DROPPED = 40;
	internal const int ANIMSEQ_TWONK_DEATH_BURNED = 41;
	internal const int ANIMSEQ_TWONK_DEATH_DROWNED = 42;
	internal const int ANIMSEQ_TWONK_DEATH_ELECTROCUTED = 43;
	internal const int ANIMSEQ_SCREEB_IDLE = 44;
	internal const int ANIMSEQ_SCREEB_SAVED_EXIT = 45;
	internal const int ANIMSEQ_SCREEB_FALL = 46;
	internal const int ANIMSEQ_SCREEB_PICKED_UP = 47;
	internal const int ANIMSEQ_SCREEB_CARRIED_IDLE = 48;
	internal const int ANIMSEQ_SCREEB_CARRIED_MOVE = 49;
	internal const int ANIMSEQ_SCREEB_DROPPED = 50;
	internal const int ANIMSEQ_SCREEB_READY_THROWN = 51;
	internal const int ANIMSEQ_SCREEB_AIMED_IDLE = 52;
	internal const int ANIMSEQ_SCREEB_AIMED_MOVE = 53;
	internal const int ANIMSEQ_SCREEB_RETURN_TO_CARRIED = 54;
	internal const int ANIMSEQ_SCREEB_THROWN = 55;
	internal const int ANIMSEQ_SCREEB_WALK = 56;
	internal const int ANIMSEQ_SCREEB_TURN_LEDGE = 57;
	internal const int ANIMSEQ_SCREEB_TURN_FIRE = 58;
	internal const int ANIMSEQ_SCREEB_DEATH_DROPPED = 59;
	internal const int ANIMSEQ_SCREEB_DEATH_BURNED = 60;
	internal const int ANIMSEQ_SCREEB_DEATH_DROWNED = 61;
	internal const int ANIMSEQ_SCREEB_DEATH_ELECTROCUTED = 62;
	internal const int ANIMSEQ_SCREEB_RUN_OFF_EDGE = 63;
	internal const int ANIMSEQ_FUNZEE_IDLE = 64;
	internal const int ANIMSEQ_FUNZEE_SAVED_EXIT = 65;
	internal const int ANIMSEQ_FUNZEE_FALL = 66;
	internal const int ANIMSEQ_FUNZEE_PICKED_UP = 67;
	internal const int ANIMSEQ_FUNZEE_CARRIED_IDLE = 68;
	internal const int ANIMSEQ_FUNZEE_CARRIED_MOVE = 69;
	internal const int ANIMSEQ_FUNZEE_DROPPED = 70;
	internal const int ANIMSEQ_FUNZEE_READY_THROWN = 71;
	internal const int ANIMSEQ_FUNZEE_AIMED_IDLE = 72;
	internal const int ANIMSEQ_FUNZEE_AIMED_MOVE = 73;
	internal const int ANIMSEQ_FUNZEE_RETURN_TO_CARRIED = 74;
	internal const int ANIMSEQ_FUNZEE_THROWN = 75;
	internal const int ANIMSEQ_FUNZEE_WALK = 76;
	internal const int ANIMSEQ_FUNZEE_TURN_LEDGE = 77;
	internal const int ANIMSEQ_FUNZEE_TURN_FIRE = 78;
	internal const int ANIMSEQ_FUNZEE_DEATH_DROPPED = 79;
	internal const int ANIMSEQ_FUNZEE_DEATH_BURNED = 80;
	internal const int ANIMSEQ_FUNZEE_DEATH_DROWNED = 81;
	internal const int ANIMSEQ_FUNZEE_DEATH_ELECTROCUTED = 82;
	internal const int ANIMSEQ_FUNZEE_CLIMB = 83;
	internal const int ANIMSEQ_FUNZEE_PICKUP = 84;
	internal const int ANIMSEQ_FUNZEE_CARRY_IDLE = 85;
	internal const int ANIMSEQ_FUNZEE_CARRY_MOVE = 86;
	internal const int ANIMSEQ_FUNZEE_DROP = 87;
	internal const int ANIMSEQ_FIREBABY_FALL = 88;
	internal const int ANIMSEQ_FIREBABY_RUN = 89;
	internal const int ANIMSEQ_COIN_IDLE = 90;
	internal const int ANIMSEQ_COIN_COLLECT = 91;
	internal const int ANIMSEQ_PACHINKO_IDLE = 92;
	internal const int ANIMSEQ_PACHINKO_USE = 93;
	internal const int ANIMSEQ_PACHINKO_FALL = 94;
	internal const int ANIMSEQ_PACHINKO_PICKED_UP = 95;
	internal const int ANIMSEQ_PACHINKO_CARRIED_IDLE = 96;
	internal const int ANIMSEQ_PACHINKO_CARRIED_MOVE = 97;
	internal const int ANIMSEQ_PACHINKO_DROPPED = 98;
	internal const int ANIMSEQ_PACHINKO_READY_THROWN = 99;
	internal const int ANIMSEQ_PACHINKO_AIMED_IDLE = 100;
	internal const int ANIMSEQ_PACHINKO_AIMED_MOVE = 101;
	internal const int ANIMSEQ_PACHINKO_RETURN_TO_CARRIED = 102;
	internal const int ANIMSEQ_PACHINKO_THROWN = 103;

	/// <summary>
	/// Ids 104 to 107 have no sequence. The robot block starts at 108 and matches the robot offsets
	/// further down: 108 + ANIM_PATROL 3 = 111, ANIMSEQ_ROBOT_PATROL.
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
	internal const int ANIMSEQ_BOUNCY_MATT_IDLE = 181;
	internal const int ANIMSEQ_BOUNCY_MATT_BOUNCE = 182;
	internal const int ANIMSEQ_SAFETY_MATT_IDLE = 183;
	internal const int ANIMSEQ_SAFETY_MATT_BOUNCE = 184;
	internal const int ANIMSEQ_SWITCH_HOLD_IDLE = 185;
	internal const int ANIMSEQ_SWITCH_HOLD_DOWN = 186;
	internal const int ANIMSEQ_SWITCH_SINGLE_IDLE = 187;
	internal const int ANIMSEQ_SWITCH_SINGLE_DOWN = 188;
	internal const int ANIMSEQ_SWITCH_TIMED_IDLE = 189;
	internal const int ANIMSEQ_SWITCH_TIMED_DOWN = 190;
	internal const int ANIMSEQ_SWITCH_TOGGLE_IDLE = 191;
	internal const int ANIMSEQ_SWITCH_TOGGLE_DOWN = 192;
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
	internal const int ANIMSEQ_TELEPORT_CLOSED = 210;
	internal const int ANIMSEQ_TELEPORT_OPENING = 211;
	internal const int ANIMSEQ_TELEPORT_OPEN = 212;
	internal const int ANIMSEQ_TELEPORT_CLOSING = 213;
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

	/// <summary>
	/// Offsets into a block of sequences. Several names share a value because they apply to
	/// different kinds of object: ANIM_SAVED_EXIT and ANIM_USE are both 1, ANIM_THROWN and
	/// ANIM_JUMP are 11, ANIM_FIZZ and ANIM_WALK are 12, and ANIM_RUN_OFF_EDGE and ANIM_CLIMB are
	/// 19.
	/// </summary>
	internal const int ANIM_IDLE = 0;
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
	internal const int ANIM_JUMP = 11;
	internal const int ANIM_WALK = 12;
	internal const int ANIM_TURN_LEDGE = 13;
	internal const int ANIM_TURN_FIRE = 14;
	internal const int ANIM_DEATH_DROPPED = 15;
	internal const int ANIM_DEATH_BURNED = 16;
	internal const int ANIM_DEATH_DROWNED = 17;
	internal const int ANIM_DEATH_ELECTROCUTED = 18;
	internal const int ANIM_RUN_OFF_EDGE = 19;
	internal const int ANIM_CLIMB = 19;
	internal const int ANIM_PICKUP = 20;
	internal const int ANIM_CARRY_IDLE = 21;
	internal const int ANIM_CARRY_MOVE = 22;
	internal const int ANIM_DROP = 23;

	/// <summary>
	/// Fireman offsets from ANIMSEQ_FIREMAN_IDLE 1: ANIM_CELEBRATE 1 gives 2, and
	/// ANIM_RETURN_TO_CARRY 10 gives 11.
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

	/// <summary>
	/// Robot offsets from ANIMSEQ_ROBOT_IDLE 108, so ANIM_TAKE_DAMAGE 8 gives ANIMSEQ_ROBOT_DAMAGED
	/// 116.
	/// </summary>
	internal const int ANIM_PATROL = 3;
	internal const int ANIM_SPOT_PLAYER = 4;
	internal const int ANIM_LOST_PLAYER = 5;
	internal const int ANIM_ADVANCE = 6;
	internal const int ANIM_ATTACK = 7;
	internal const int ANIM_TAKE_DAMAGE = 8;

	internal const int ANIM_BOUNCE = 1;

	internal const int ANIM_PRESSED = 1;

	/// <summary>
	/// Shutter and teleport offsets: ANIMSEQ_SHUTTER_VERT_CLOSED 203 + ANIM_JITTER 4 = 207, and
	/// ANIMSEQ_TELEPORT_CLOSED 210 + ANIM_CLOSING 3 = 213.
	/// </summary>
	internal const int ANIM_OPENING = 1;
	internal const int ANIM_OPEN = 2;
	internal const int ANIM_CLOSING = 3;
	internal const int ANIM_JITTER = 4;

	/// <summary>
	/// Fire offsets from ANIMSEQ_FIRE_IDLE 214, so ANIM_EAT 4 gives 218.
	/// </summary>
	internal const int ANIM_PUT_OUT = 1;
	internal const int ANIM_GLOAT = 2;
	internal const int ANIM_BARK = 3;
	internal const int ANIM_EAT = 4;

	internal const int ANIMCMD_END = -1;
	internal const int ANIMCMD_HOLD = -2;
	internal const int ANIMCMD_LOOP = -3;
	internal const int ANIMCMD_JUMP = -4;
	internal const int ANIMCMD_NEXT = -5;
	internal const int ANIMCMD_LAST = -6;
	internal const int ANIMCMD_REWIND = -7;
	internal const int ANIMCMD_SET_STATE = -8;
	internal const int ANIMCMD_PLAY_SOUND = -9;
	internal const int ANIMCMD_SET_FLAG = -10;
	internal const int ANIMCMD_CLEAR_FLAG = -11;
	internal const int ANIMCMD_FOOTSTEP = -12;
	internal const int ANIMCMD_PUTDOWN_SOUND = -13;
	
	
	/// <summary>
	/// ANIMFLAG_ values are bits 0 to 7 and can be combined in one int.
	/// </summary>
	internal const int ANIMFLAG_NONE = 0;
	internal const int ANIMFLAG_XFLIP = 1 << 0;
	internal const int ANIMFLAG_BEHIND = 1 << 1;
	internal const int ANIMFLAG_FREEZE_MOVEMENT = 1 << 2;
	internal const int ANIMFLAG_TRIGGER = 1 << 3;
	internal const int ANIMFLAG_DEATH_REMOVAL = 1 << 4;
	internal const int ANIMFLAG_SMOKE_TRAIL = 1 << 5;
	internal const int ANIMFLAG_EXPLOSION = 1 << 6;
	internal const int ANIMFLAG_INVISIBLE = 1 << 7;
	
	/// <summary>
	/// Script opcodes start at 100; 132, 133, 142, 143, 149, 150 and 152 have no name here.
	/// </summary>
	internal const int SPT_END = 100;
	internal const int SPT_JUMP = 101;
	internal const int SPT_CALL = 102;
	internal const int SPT_RETURN = 103;
	internal const int SPT_LOOP = 104;
	internal const int SPT_ENDLOOP = 105;
	internal const int SPT_PAUSE = 106;
	internal const int SPT_WAITKEYPRESS = 107;
	internal const int SPT_SET_TIMER = 108;
	internal const int SPT_SCRIPT_MARKER = 109;
	internal const int SPT_TASK = 110;
	internal const int SPT_REMOVETASK = 111;
	internal const int SPT_CONDITION = 112;
	internal const int SPT_WAITFOR = 113;
	internal const int SPT_WAITEVENT = 114;
	internal const int SPT_SETSUBTYPE = 115;
	internal const int SPT_SETSTATE = 116;
	internal const int SPT_GRP_SETSTATE = 117;
	internal const int SPT_SETDS = 118;
	internal const int SPT_GRP_SETDS = 119;
	internal const int SPT_SETOBJFLAG = 120;
	internal const int SPT_GRP_SETOBJFLAG = 121;
	internal const int SPT_CLROBJFLAG = 122;
	internal const int SPT_GRP_CLROBJFLAG = 123;
	internal const int SPT_MOVE = 124;
	internal const int SPT_SETALERTMASK = 125;
	internal const int SPT_GRP_SETALERTMASK = 126;
	internal const int SPT_CLRALERTMASK = 127;
	internal const int SPT_GRP_CLRALERTMASK = 128;
	internal const int SPT_FINDOBJECT = 129;
	internal const int SPT_KILL_OBJECT = 130;
	internal const int SPT_KILL_GROUP = 131;
	internal const int SPT_SETGAMEFLAG = 134;
	internal const int SPT_CLRGAMEFLAG = 135;
	internal const int SPT_MISSION_COMPLETE = 136;
	internal const int SPT_MISSION_FAILED = 137;
	internal const int SPT_SETGAMEMODE = 138;
	internal const int SPT_SETCAMERAMODE = 139;
	internal const int SPT_SETCAMERAPOS = 140;
	internal const int SPT_SHAKE = 141;
	internal const int SPT_OVERLAY = 144;
	internal const int SPT_CAPTION = 145;
	internal const int SPT_OVERLAY_HIGH = 146;
	internal const int SPT_CAPTION_HIGH = 147;
	internal const int SPT_COPY_REGION = 148;
	internal const int SPT_GRP_FAILIFKILLED = 151;
	internal const int SPT_SET_GOAL = 153;
	internal const int SPT_REMOVE_GOAL = 154;
	internal const int SPT_SET_REGION = 155;
	internal const int SPT_REMOVE_REGION = 156;
	internal const int SPT_CHECK_REGIONS = 157;
	internal const int SPT_PLAY = 158;
	internal const int SPT_SET_DROP_OBJ = 159;
	internal const int SPT_ALERT = 160;
	internal const int SPT_GROUP_ALERT = 161;
	internal const int SPT_AREA_ALERT = 162;
	internal const int SPT_KILL_ALL_OBJECTS = 163;
	internal const int SPT_CHECK_TASKS = 164;
	internal const int SPT_LINK_TO_LAST_OBJ = 165;
	internal const int SPT_START_ANIM = 166;
	internal const int SPT_PRELOAD = 167;
	internal const int SPT_NUM_ROLLBACKS = 168;
	internal const int SPT_SETOBJTIMER = 169;
	internal const int SPT_TARGETS = 170;
	internal const int SPT_NUM_VICTIMS = 171;
	internal const int SPT_ADD_SCORE = 172;
	internal const int SPT_SET_GAME_TIME = 173;
	internal const int SPT_SCROLL_LIMIT = 174;
	internal const int SPT_SET_WEELINE = 175;
	internal const int SPT_DISABLE_REAPER = 176;
	internal const int SPT_ENABLE_REAPER = 177;

	/// <summary>
	/// EVENT_ values are single bits from 1 to 256, so several can be ORed into one mask.
	/// </summary>
	internal const int EVENT_NEVER = 1;
	internal const int EVENT_TIMER = 2;
	internal const int EVENT_IDGROUPKILLED = 4;
	
	internal const int EVENT_READOVERLAY = 8;
	internal const int EVENT_VMARKER = 16;
	internal const int EVENT_VMARKER_LOW = 32;
	internal const int EVENT_CAMERAHALT = 64;
	internal const int EVENT_WAITFOR = 128;
	internal const int EVENT_KEYPRESS = 256;

	
	
	
	internal const int GMODE_RUNNING = 0;
	internal const int GMODE_FLYBY = 1;
	internal const int GMODE_OVERLAY = 2;
	internal const int GMODE_WON = 3;
	internal const int GMODE_FAILED = 4;
	internal const int GMODE_USERQUIT = 5;
	
	internal const int CAM_NORMAL = 0;
	internal const int CAM_SLOW = 1;
	internal const int CAM_FAST = 2;
	internal const int CAM_CONSTANT = 3;
	internal const int CAM_LOOKAROUND = 4;

	

	/// <summary>
	/// Compass directions on a 256-step circle, 32 steps apart: N 0, E 64, S 128, W 192. A full
	/// turn of 256 lands back on N, so d &amp; 255 keeps a direction in range.
	/// </summary>
	internal const int N = 0;
	internal const int NE = 32;
	internal const int E = 64;
	internal const int SE = 96;
	internal const int S = 128;
	internal const int SW = 160;
	internal const int W = 192;
	internal const int NW = 224;
	

	
	/// <summary>
	/// Lengths for vibrate, which calls BoxALApplication.Vibrate only when the vibration option
	/// slot holds 1.
	/// </summary>
	internal const int VIBRATE_SHORT = 300;
	internal const int VIBRATE_LONG = 800;

	internal const int TARGET_ROLLBACK_GOLD = 0;
	internal const int TARGET_ROLLBACK_SILVER = 3;
	internal const int TARGET_ROLLBACK_BRONZE = 999999999;

	internal const int TARGET_TIME_GOLD = 120;
	internal const int TARGET_TIME_SILVER = 300;
	internal const int TARGET_TIME_BRONZE = 999999999;

	internal const int TARGET_POINTS_GOLD = 1000;
	internal const int TARGET_POINTS_SILVER = 500;
	internal const int TARGET_POINTS_BRONZE = 250;

	internal const int DEFAULT_TIMELIMIT = 60; // seconds
	
	internal const int TUT_ALL_FLAGS = 0;
	
	
	
	/// <summary>
	/// Tile property bits. Bit 13 has no name, and OBSCURE1 and OBSCURE2 take bits 14 and 15.
	/// </summary>
	internal const int TILEPROP_SOLID = 1 << 0;
	internal const int TILEPROP_DUMMY = 1 << 1;
	internal const int TILEPROP_POLE = 1 << 2;
	internal const int TILEPROP_FLOOR = 1 << 3;
	internal const int TILEPROP_CLIMABLE = 1 << 4;
	internal const int TILEPROP_WOOD = 1 << 5;
	internal const int TILEPROP_GLASS = 1 << 6;
	internal const int TILEPROP_ICE = 1 << 7;
	internal const int TILEPROP_SAFETY = 1 << 8;
	internal const int TILEPROP_TRAMPOLINE = 1 << 9;
	internal const int TILEPROP_BOUNCER = 1 << 10;
	internal const int TILEPROP_CRACKABLE = 1 << 11;
	internal const int TILEPROP_NOTONMINIMAP = 1 << 12;
	internal const int TILEPROP_OBSCURE1 = 1 << 14;
	internal const int TILEPROP_OBSCURE2 = 1 << 15;


	
	/// <summary>
	/// A platform is PLATFORM_DATA_SIZE = 7 ints at offsets TYPE to TIMER, so MAX_NUM_PLATFORMS of
	/// them take 112 ints.
	/// </summary>
	internal const int PLATFORM_TYPE = 0;
	internal const int PLATFORM_X = 1;
	internal const int PLATFORM_Y = 2;
	internal const int PLATFORM_XS = 3;
	internal const int PLATFORM_YS = 4;
	internal const int PLATFORM_COUNT = 5;
	internal const int PLATFORM_TIMER = 6;
	internal const int PLATFORM_DATA_SIZE = 7;
	internal const int MAX_NUM_PLATFORMS = 16;
	
	
	
	
	/// <summary>
	/// Offsets of the fields in one level's entry, NUM_LEV_PARAMS = 14 of them.
	/// </summary>
	internal const int LEV_MAP = 0;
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
	internal const int NUM_LEV_PARAMS = 14;
	
	
	internal const int LEVTYPE_OBJECTIVE = 0;
	internal const int LEVTYPE_MISSION = 1;
	internal const int LEVTYPE_CUTSCENE = 2;
	
	
	/// <summary>
	/// GFLAG_ bits 0 to 14, with bit 13 unnamed. GFLAG_SCRIPT_ERROR is -32768, which as an int has
	/// bit 15 and every bit above it set. It overlaps none of the named bits, but it does overlap
	/// any bit from 15 up.
	/// </summary>
	internal const int GFLAG_PAUSED = 1 << 0;
	internal const int GFLAG_DISABLE_PLAYER = 1 << 1;
	internal const int GFLAG_DISABLE_EVERYTHING = 1 << 2;
	internal const int GFLAG_PLAYER_SEEN = 1 << 3;
	internal const int GFLAG_SHAKE_SCREEN = 1 << 4;
	internal const int GFLAG_DARWIN_EXITING = 1 << 5;
	internal const int GFLAG_DISABLE_THROWING = 1 << 6;
	internal const int GFLAG_DISABLE_AIMING = 1 << 7;
	internal const int GFLAG_DISABLE_AIM_EXITING = 1 << 8;
	internal const int GFLAG_DISABLE_AIM_UPDOWN = 1 << 9;
	internal const int GFLAG_DISABLE_ROLLBACK = 1 << 10;
	internal const int GFLAG_KILL_STENOGRAPHER = 1 << 11;
	internal const int GFLAG_REWIND_TUTORIAL = 1 << 12;
	internal const int GFLAG_CUTSCENE_MODE = 1 << 14;
	internal const int GFLAG_SCRIPT_ERROR = -32768;

	internal const int QUITYPE_NONE = 0;
	internal const int QUITYPE_DIED = 1;
	internal const int QUITYPE_WON = 2;
	internal const int QUITYPE_COMPLETE = 3;
	internal const int QUITYPE_FIREMAN_DIED = 4;
	internal const int QUITYPE_VICTIM_DIED = 5;
	
	
	/// <summary>
	/// A task record is NUM_TASKVARS = 12 ints: condition count, call and frag, then a (group, msg,
	/// all) triple for each of three conditions at offsets 3, 6 and 9.
	/// </summary>
	internal const int MAX_NUM_TASKS = 9;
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
	internal const int NUM_TASKVARS = 12;
	
	internal const int TASKDEF_JUMP = 0;
	internal const int TASKDEF_CALL = 1;
	
	internal const int TASKDEF_ANY = 0;
	internal const int TASKDEF_ALL = 1;
	
	internal const int MSGTYPE_ANY = 0;
	internal const int MSGTYPE_ALL = 1;
	
	/// <summary>
	/// Message values are bits but not listed in value order. DEATH is 1, CONTROL_FOCUS 2,
	/// PICKUP_DARWIN 4 and OBJ_PICKED_UP 8, up to OBJ_THROWN at 1 &lt;&lt; 14, with the regions at
	/// bits 8 to 10. MSG_OUT_OF_TIME is -32768, which has bit 15 and everything above it set.
	/// </summary>
	internal const int MSG_NONE = 0;
	internal const int MSG_DEATH = 1;
	internal const int MSG_OBJ_PICKED_UP = 8;
	internal const int MSG_OBJ_DROPPED = 16;
	internal const int MSG_REGION0 = 1 << 8;
	internal const int MSG_REGION1 = 1 << 9;
	internal const int MSG_REGION2 = 1 << 10;
	internal const int MSG_OUT_OF_TIME = -32768;
	internal const int MSG_CONTROL_FOCUS = 1 << 1;
	internal const int MSG_PICKUP_DARWIN = 1 << 2;
	internal const int MSG_ENTER_AIM_MODE = 1 << 5;
	internal const int MSG_DARWIN_EXIT = 1 << 6;
	internal const int MSG_CONTROL_SPECIAL = 1 << 7;
	internal const int MSG_ROLLBACK_OCCURS = 1 << 11;
	internal const int MSG_DARWIN_THROWN = 1 << 12;
	internal const int MSG_DARWIN_KILLED = 1 << 13;
	internal const int MSG_OBJ_THROWN = 1 << 14;

	internal const int NODE_NORMAL = 0;
	internal const int NODE_EXITPATH = 1 << 0;
	internal const int NODE_PINGPONG = 1 << 1;
	internal const int NODE_MESSAGE = 1 << 2;
	internal const int NODE_EVENT1 = 1 << 3;
	internal const int NODE_EVENT2 = 1 << 4;
	internal const int NODE_EVENT3 = 1 << 5;
	internal const int NODE_EVENT4 = 1 << 6;
	internal const int NODE_EVENT5 = 1 << 7;
	/// <summary>
	/// Bits 3 to 7 together: 8 + 16 + 32 + 64 + 128 = 248.
	/// </summary>
	internal const int NODE_ALL_EVENTS = NODE_EVENT1|NODE_EVENT2|NODE_EVENT3|NODE_EVENT4|NODE_EVENT5;
	
	internal const int NODE_FLAG_REMAP = 20;
	
	/// <summary>
	/// 3 &lt;&lt; 7 = 384.
	/// </summary>
	internal const int PARALLAX_SCALE = 3 << 7;
	/// <summary>
	/// Also the colour ClearScr fills behind the demo exit message in paint.
	/// </summary>
	internal const int SCROLL_BAR_COL = 0xffffff;
	internal const int MENU_AUTO_SCROLL = 12;
	internal const int NUM_RLE_CHANNELS = 3;
	
	/// <summary>
	/// 320 * 240 = 76800, and MAX_MOVEMENT below is 64 &lt;&lt; 5 = 2048.
	/// </summary>
	internal const int INACTIVE_BORDER = 320*240;
	internal const int MAX_MOVEMENT = 64 << 5;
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
	
	internal const int CAPTION_HIGH = 1 << 0;
	internal const int CAPTION_MIDSCREEN = 1 << 1;
	internal const int CAPTION_LOW = 1 << 2;
	internal const int CAPTION_PANEL = 1 << 3;
	internal const int CAPTION_CONTINUE = 1 << 4;
	
	
	
	internal const int NUM_TEST_LEVELS = 16;



	internal const int GRAVITY = 128;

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

	/// <summary>
	/// 4 &lt;&lt; 2 = 16.
	/// </summary>
	internal const int ARROW_TIME = 4 << 2;
	
	internal const int MIN_THROW_ANGLE = 0;
	internal const int MAX_THROW_ANGLE = 96;
	
	internal const int QUIT_TIME = 83;
	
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
	
	internal const int BONUS_MINE_SCORE = 500;
	internal const int BONUS_COIN_SCORE = 50;
	internal const int BONUS_COIN_INCREMENT = 10;

	internal const int NUM_REWIND_TUTORIALS = 4;

	
	internal const int TRAJECTORY_MAX        = 80;
	internal const int TRAJECTORY_EXTRA      = 48;
	internal const int TRAJECTORY_SPEED      = 64;
	
	internal const int THROW_OK = 0;
	internal const int THROW_LANDED = 1;
	internal const int THROW_CAUGHT = 4;
	internal const int THROW_ACTION_EVENT = 5;
	internal const int THROW_STUCK_WALL = 6;
	internal const int THROW_FELL_TOO_FAR = 8;
	internal const int THROW_BURNED = 9;

	internal const int FIREMAN_HEIGHT = 20;

	
	/// <summary>
	/// Curve types 0 to 4. ANIM_REVERSE is bit 4 (16), above all of them, so it can be ORed onto
	/// any curve type.
	/// </summary>
	internal const int ANIM_NONE = 0;
	internal const int ANIM_LINEAR = 1;
	internal const int ANIM_ACCEL = 2;
	internal const int ANIM_DECEL = 3;
	internal const int ANIM_SMOOTH = 4;
	internal const int ANIM_REVERSE = 1 << 4;



	
	
	
	
	
	/// <summary>
	/// TXT_ ids are passed to BoxALApplication.dictionary to fetch text in the current language, as
	/// SetSoftkeyTags and paint do.
	/// </summary>
	public const int TXT_LANGUAGE                       = 0;
	
	public const int TXT_SELECT                         = 1;
	public const int TXT_EXIT                           = 2;
	public const int TXT_BACK                           = 3;
	public const int TXT_CONTINUE                       = 4;
	public const int TXT_RETRY                          = 5;
	public const int TXT_BUY                            = 6;
	public const int TXT_NO                             = 7;
	public const int TXT_YES                            = 8;
	public const int TXT_PAUSE                          = 9;
	
	public const int TXT_AIM                            = 10;
	public const int TXT_CANCEL_AIM                     = 11;
	public const int TXT_THROW                          = 12;
	public const int TXT_LOADING                        = 13;
	public const int TXT_GAMESUSPENDED                  = 14;
	
	public const int TXT_DEMO                           = 15;
	
	public const int TXT_MAIN_MENU                      = 16;
	public const int TXT_PLAY                           = 17;
	public const int TXT_PROFILE                        = 18;
	public const int TXT_OPTIONS                        = 19;
	public const int TXT_HELP                           = 20;
	public const int TXT_ROLLBACK                       = 21;
	public const int TXT_RESTART                        = 22;
	public const int TXT_QUIT_ISLAND                    = 23;
	public const int TXT_QUIT_MENU                      = 24;	
	public const int TXT_ABOUT                          = 25;
	
	public const int TXT_BUYMORE                        = 26;
	public const int TXT_BUYGAME                        = 27;
	
	public const int TXT_EXIT_GAME                      = 28;
	
	public const int TXT_SOUNDS                         = 29;
	public const int TXT_ENABLE_SOUND                   = 30;
	public const int TXT_SOUND_ON                       = 31;
	public const int TXT_SOUND_OFF                      = 32;
	public const int TXT_ENABLE_VIBRATION               = 33;
	public const int TXT_VIBRATION_ON                   = 34;
	public const int TXT_VIBRATION_OFF                  = 35;
	
	public const int TXT_CONFIRM_RESET                  = 36;
	public const int TXT_CONFIRMEXIT                    = 37;
	public const int TXT_GAME_WAS_RESET                 = 38;
	public const int TXT_ARE_YOU_SURE                   = 39;

	public const int TXT_CON_BUYMORE                    = 40;

	public const int TXT_DEMO_MESSAGE                   = 41;
	public const int TXT_DEMO_MESSAGE2                  = 42;

	public const int TXT_ABOUT_TEXT                     = 43;
	public const int TXT_CREDITS_TEXT                   = 44;
	public const int TXT_ABOUT_URL                      = 45;
	public const int TXT_TUTORIAL		                = 46;
	public const int TXT_VIBRATION		                = 47;
	public const int TXT_DIFFICULTY		                = 48;
	public const int TXT_RESET		                    = 49;
	public const int TXT_CREDITS		                = 50;
	public const int TXT_HTITLE_0                       = 51;
	public const int TXT_HTITLE_1                       = 52;
	public const int TXT_HTITLE_2                       = 53;
	public const int TXT_HTITLE_3                       = 54;
	public const int TXT_HTITLE_4                       = 55;
	public const int TXT_HTITLE_5                       = 56;
	public const int TXT_HTITLE_6                       = 57;
	public const int TXT_HELP_0                         = 58;
	public const int TXT_HELP_1                         = 59;
	public const int TXT_HELP_2                         = 60;
	public const int TXT_HELP_2_MORE	                = 61;
	public const int TXT_HELP_2_FULL	                = 62;
	public const int TXT_HELP_2_END	                    = 63;
	public const int TXT_HELP_3                         = 64;
	public const int TXT_HELP_4                         = 65;
	public const int TXT_HELP_5                         = 66;	
	public const int TXT_HELP_6                         = 67;
	public const int TXT_HELP_6B                        = 68;

	public const int TXT_FIGHT                          = 69;
	public const int TXT_DISTRICT_LOCKED	            = 70;
	public const int TXT_DISTRICT_LOCKED_DEMO   	    = 71;
	
	public const int TXT_CONGRATULATIONS	            = 72;
	public const int TXT_CONGRATS_2		                = 73;

	public const int TXT_DARWINS_LEFT_1	                = 74;
	public const int TXT_DARWINS_LEFT_X	                = 75;
	public const int TXT_TUTORIAL_COMPLETE	            = 76;
	public const int TXT_MISSION_COMPLETE	            = 77;
	public const int TXT_TIME_UP		                = 78;
	public const int TXT_LEVEL_FAILED		            = 79;
	public const int TXT_ROLLBACKSUSED	                = 80;
	public const int TXT_TIME_TAKEN			            = 81;
	public const int TXT_POINTS_SCORED			        = 82;
	public const int TXT_WON_ROSETTE		            = 83;
	public const int TXT_WON_BRONZE			            = 84;
	public const int TXT_WON_SILVER			            = 85;
	public const int TXT_WON_GOLD		                = 86;
	public const int TXT_REWIND_SECONDS	                = 87;	
	public const int TXT_REWIND_NOW		            = 88;
	public const int TXT_LEVEL		                    = 89;
	
	public const int TXT_DISTRICT_TRAINING	            = 90;
	public const int TXT_DISTRICT_PIMLICO	            = 91;
	public const int TXT_DISTRICT_RESEARCH	            = 92;
	public const int TXT_DISTRICT_ARMY		            = 93;
	public const int TXT_DISTRICT_BLIMPY	            = 94;
	public const int TXT_DISTRICT_DEATHTRAP	            = 95;
	public const int TXT_TRAINING_00		            = 96;
	public const int TXT_TRAINING_01		            = 97;
	public const int TXT_TRAINING_02		            = 98;
	public const int TXT_TRAINING_03		            = 99;
	public const int TXT_TRAINING_04		            = 100;
	public const int TXT_TRAINING_05		            = 101;
	public const int TXT_TRAINING_06		            = 102;
	public const int TXT_TRAINING_07		            = 103;
	public const int TXT_TRAINING_08		            = 104;
	public const int TXT_TRAINING_09		            = 105;
	public const int TXT_PIMLICO_01			            = 106;
	public const int TXT_PIMLICO_02		            = 107;
	public const int TXT_PIMLICO_03			            = 108;
	public const int TXT_PIMLICO_04		            = 109;
	public const int TXT_PIMLICO_05		            = 110;
	public const int TXT_PIMLICO_06			            = 111;
	public const int TXT_PIMLICO_07			            = 112;
	public const int TXT_PIMLICO_08		            = 113;
	public const int TXT_PIMLICO_09		            = 114;
	public const int TXT_PIMLICO_10		            = 115;
	public const int TXT_PIMLICO_11		            = 116;
	public const int TXT_PIMLICO_12		            = 117;
	public const int TXT_RESEARCH_01		            = 118;
	public const int TXT_RESEARCH_02		            = 119;
	public const int TXT_RESEARCH_03		            = 120;
	public const int TXT_RESEARCH_04		            = 121;
	public const int TXT_RESEARCH_05		            = 122;
	public const int TXT_RESEARCH_06		            = 123;
	public const int TXT_RESEARCH_07		            = 124;
	public const int TXT_RESEARCH_08		            = 125;
	public const int TXT_RESEARCH_09		            = 126;
	public const int TXT_RESEARCH_10		            = 127;
	public const int TXT_ARMY_01		                = 128;
	public const int TXT_ARMY_02		                = 129;
	public const int TXT_ARMY_03		                = 130;
	public const int TXT_ARMY_04		                = 131;
	public const int TXT_ARMY_05		                = 132;
	public const int TXT_ARMY_06		                = 133;
	public const int TXT_ARMY_07		                = 134;
	public const int TXT_ARMY_08		                = 135;
	public const int TXT_ARMY_09		                = 136;
	public const int TXT_ARMY_10		                = 137;
	public const int TXT_ARMY_11		                = 138;
	public const int TXT_BLIMPY_01		                = 139;
	public const int TXT_BLIMPY_02		                = 140;
	public const int TXT_BLIMPY_03		                = 141;
	public const int TXT_BLIMPY_04		                = 142;
	public const int TXT_BLIMPY_05		                = 143;
	public const int TXT_BLIMPY_06		                = 144;
	public const int TXT_BLIMPY_07		                = 145;
	public const int TXT_BLIMPY_08		                = 146;
	public const int TXT_BLIMPY_09		                = 147;
	public const int TXT_DEATHTRAP_01	                = 148;
	public const int TXT_DEATHTRAP_02	                = 149;
	public const int TXT_DEATHTRAP_03	                = 150;
	public const int TXT_DEATHTRAP_04	                = 151;
	public const int TXT_DEATHTRAP_05	                = 152;
	public const int TXT_DEATHTRAP_06	                = 153;
	public const int TXT_DEATHTRAP_07 	                = 154;
	public const int TXT_DEATHTRAP_08 	                = 155;
	public const int TXT_DEATHTRAP_09 	                = 156;
	public const int TXT_DEATHTRAP_10 	                = 157;
	public const int TXT_DEATHTRAP_11 	                = 158;
	public const int TXT_DEATHTRAP_12 	                = 159;
	public const int TXT_DEATHTRAP_13	                = 160;
	public const int TXT_PRESS_0	                    = 161;
	public const int TXT_PRESS_RSK	                    = 162;
	public const int TXT_PRESS_HASH	                    = 163;
	public const int TXT_HOY		                    = 164;
	public const int TXT_NNGH		                    = 165;
	public const int TXT_GOTCHA		                    = 166;
	public const int TXT_CRABCAKES	                    = 167;
	public const int TXT_WOO		                    = 168;
	public const int TXT_MSN_1_1_TIP_00               = 169;
	public const int TXT_MSN_1_1_TIP_00A              = 170;
	public const int TXT_MSN_1_1_TIP_01               = 171;
	public const int TXT_MSN_1_1_TIP_02               = 172;
	public const int TXT_MSN_1_1_TIP_03               = 173;
	public const int TXT_MSN_1_1_TIP_04A              = 174;
	public const int TXT_MSN_1_1_TIP_04B              = 175;
	public const int TXT_MSN_1_1_TIP_04C              = 176;
	public const int TXT_MSN_1_1_TIP_04D              = 177;
	public const int TXT_MSN_1_1_TIP_05               = 178;
	public const int TXT_MSN_1_1_TIP_05B              = 179;
	public const int TXT_MSN_1_1_TIP_05A              = 180;
	public const int TXT_MSN_1_1_TIP_06               = 181;
	public const int TXT_MSN_1_1_TIP_06A              = 182;
	public const int TXT_MSN_1_1_TIP_06B              = 183;
	public const int TXT_MSN_1_1_TIP_07               = 184;
	public const int TXT_MSN_1_1_TIP_07B              = 185;
	public const int TXT_MSN_1_1_TIP_07C              = 186;
	public const int TXT_MSN_1_1_TIP_08               = 187;
	public const int TXT_MSN_1_1_TIP_08A              = 188;
	public const int TXT_MSN_1_1_TIP_09               = 189;
	public const int TXT_MSN_1_1_TIP_09A              = 190;
	public const int TXT_MSN_1_1_TIP_10               = 191;
	public const int TXT_MSN_1_1_TIP_11               = 192;
	public const int TXT_MSN_1_1_TIP_12               = 193;
	public const int TXT_MSN_1_1_TIP_13               = 194;
	public const int TXT_MSN_1_1_TIP_13A              = 195;
	public const int TXT_MSN_1_2_TIP_00               = 196;
	public const int TXT_MSN_1_3_TIP_00               = 197;
	public const int TXT_MSN_1_3_TIP_01               = 198;
	public const int TXT_MSN_1_3_TIP_02               = 199;
	public const int TXT_MSN_1_3_TIP_03               = 200;
	public const int TXT_MSN_1_3_TIP_04               = 201;
	public const int TXT_MSN_1_5_TIP_00               = 202;
	public const int TXT_MSN_1_5_TIP_01               = 203;
	public const int TXT_MSN_1_5_TIP_02               = 204;
	public const int TXT_MSN_1_5_TIP_03               = 205;
	public const int TXT_MSN_1_5_TIP_04               = 206;
	public const int TXT_MSN_1_5_TIP_05               = 207;
	public const int TXT_MSN_1_5_TIP_06               = 208;
	public const int TXT_MSN_2_1_TIP_00               = 209;
	public const int TXT_MSN_2_1_TIP_01               = 210;
	public const int TXT_MSN_2_1_TIP_02               = 211;
	public const int TXT_MSN_2_1_TIP_03               = 212;
	public const int TXT_MSN_2_1_TIP_04               = 213;
	public const int TXT_MSN_2_1_TIP_05               = 214;
	public const int TXT_MSN_2_3_TIP_00               = 215;
	public const int TXT_MSN_2_3_TIP_01               = 216;
	public const int TXT_MSN_2_3_TIP_02               = 217;
	public const int TXT_MSN_2_3_TIP_03               = 218;
	public const int TXT_MSN_2_3_TIP_04               = 219;
	public const int TXT_MSN_2_3_TIP_05               = 220;
	public const int TXT_MSN_2_7_TIP_00               = 221;
	public const int TXT_MSN_2_7_TIP_00A              = 222;
	public const int TXT_MSN_2_7_TIP_01               = 223;
	public const int TXT_MSN_2_7_TIP_01A              = 224;
	public const int TXT_MSN_2_7_TIP_02               = 225;
	public const int TXT_MSN_3_1_TIP_00               = 226;
	public const int TXT_MSN_3_1_TIP_01               = 227;
	public const int TXT_MSN_3_1_TIP_02               = 228;
	public const int TXT_MSN_3_1_TIP_03               = 229;
	public const int TXT_MSN_3_1_TIP_04               = 230;
	public const int TXT_MSN_3_1_TIP_05               = 231;
	public const int TXT_MSN_3_1_TIP_06               = 232;
	public const int TXT_MSN_3_2_TIP_00               = 233;
	public const int TXT_MSN_3_2_TIP_01               = 234;
	public const int TXT_MSN_3_2_TIP_02               = 235;
	public const int TXT_MSN_3_2_TIP_03               = 236;
	public const int TXT_MSN_3_2_TIP_04               = 237;
	public const int TXT_MSN_3_2_TIP_05               = 238;
	public const int TXT_MSN_3_2_TIP_06               = 239;
	public const int TXT_MSN_3_2_TIP_07               = 240;
	public const int TXT_MSN_3_2_TIP_08               = 241;
	public const int TXT_MSN_3_2_TIP_09               = 242;
	public const int TXT_MSN_3_2_TIP_10               = 243;
	public const int TXT_MSN_3_2_TIP_11               = 244;
	public const int TXT_MSN_3_2_TIP_12               = 245;
	public const int TXT_MSN_3_2_TIP_13               = 246;
	public const int TXT_MSN_3_5_TIP_00               = 247;
	public const int TXT_MSN_3_5_TIP_01               = 248;
	public const int TXT_MSN_3_5_TIP_02               = 249;
	public const int TXT_MSN_3_5_TIP_03               = 250;
	public const int TXT_MSN_3_5_TIP_04               = 251;
	public const int TXT_MSN_3_5_TIP_05               = 252;
	public const int TXT_MSN_3_5_TIP_07               = 253;
	public const int TXT_MSN_3_5_TIP_08               = 254;
	public const int TXT_MSN_3_5_TIP_09               = 255;
	public const int TXT_MSN_4_1_TIP_00               = 256;
	public const int TXT_MSN_4_1_TIP_01               = 257;
	public const int TXT_MSN_4_1_TIP_02               = 258;
	public const int TXT_MSN_4_1_TIP_03               = 259;
	public const int TXT_MSN_4_1_TIP_04               = 260;
	public const int TXT_MSN_4_1_TIP_05               = 261;
	public const int TXT_MSN_4_1_TIP_06               = 262;
	public const int TXT_MSN_4_1_TIP_07               = 263;
	public const int TXT_MSN_4_1_TIP_08               = 264;
	public const int TXT_MSN_4_1_TIP_09               = 265;
	public const int TXT_MSN_4_1_TIP_10               = 266;
	public const int TXT_MSN_4_1_TIP_11               = 267;
	public const int TXT_MSN_4_1_TIP_12               = 268;
	public const int TXT_MSN_4_1_TIP_13               = 269;
	public const int TXT_MSN_4_1_TIP_14               = 270;
	public const int TXT_MSN_4_1_TIP_15               = 271;
	public const int TXT_MSN_4_1_TIP_16               = 272;
	public const int TXT_MSN_5_1_TIP_00               = 273;
	public const int TXT_MSN_5_1_TIP_01               = 274;
	public const int TXT_MSN_5_1_TIP_02               = 275;
	public const int TXT_MSN_5_3_TIP_00               = 276;
	public const int TXT_MSN_5_3_TIP_00B              = 277;
	public const int TXT_MSN_5_3_TIP_01               = 278;
	public const int TXT_MSN_5_3_TIP_02               = 279;
	public const int TXT_MSN_5_3_TIP_03               = 280;
	public const int TXT_MSN_5_3_TIP_04               = 281;
	public const int TXT_TUTOR_CONTROLS_00            = 282;
	public const int TXT_TUTOR_CONTROLS_01            = 283;
	public const int TXT_TUTOR_CONTROLS_02            = 284;
	public const int TXT_TUTOR_CONTROLS_03            = 285;
	public const int TXT_TUTOR_CONTROLS_04            = 286;
	public const int TXT_TUTOR_CONTROLS_05            = 287;
	public const int TXT_TUTOR_CONTROLS_06            = 288;
	public const int TXT_TUTOR_CONTROLS_07            = 289;
	public const int TXT_TUTOR_CONTROLS_08            = 290;
	public const int TXT_TUTOR_CONTROLS_09            = 291;
	public const int TXT_TUTOR_CONTROLS_10            = 292;
	public const int TXT_TUTOR_CONTROLS_11            = 293;
	public const int TXT_TUTOR_CONTROLS_12            = 294;
	public const int TXT_TUTOR_CONTROLS_13            = 295;
	public const int TXT_TUTOR_CONTROLS_14            = 296;
	public const int TXT_TUTOR_CONTROLS_15            = 297;
	public const int TXT_TUTOR_CONTROLS_16            = 298;
	public const int TXT_TUTOR_CONTROLS_17            = 299;
	public const int TXT_TUTOR_CONTROLS_18            = 300;
	public const int TXT_TUTOR_CONTROLS_19            = 301;
	public const int TXT_TUTOR_CONTROLS_20            = 302;
	public const int TXT_TUTOR_CONTROLS_21            = 303;
	public const int TXT_TUTOR_CONTROLS_22            = 304;
	public const int TXT_TUTOR_CONTROLS_23            = 305;
	public const int TXT_TUTOR_CONTROLS_24            = 306;
	public const int TXT_TUTOR_CONTROLS_25            = 307;
	public const int TXT_TUTOR_REWIND_1               = 308;
	public const int TXT_TUTOR_REWIND_2               = 309;
	public const int TXT_TUTOR_REWIND_3               = 310;
	public const int TXT_TUTOR_REWIND_4               = 311;
	public const int TXT_MSN_5_9_TIP_00               = 312;
	public const int TXT_MSN_5_9_TIP_01               = 313;
	public const int TXT_MSN_5_9_TIP_02               = 314;
	public const int TXT_MSN_5_9_TIP_03               = 315;
	public const int TXT_MSN_5_9_TIP_04               = 316;
	public const int TXT_MSN_1_8_TIP_00               = 317;
	public const int TXT_MSN_1_8_TIP_01               = 318;
	public const int TXT_MSN_1_8_TIP_02               = 319;
	public const int TXT_MSN_1_8_TIP_03               = 320;
	public const int TXT_MSN_2_12_TIP_00              = 321;
	public const int TXT_MSN_2_12_TIP_01              = 322;
	public const int TXT_MSN_3_10_TIP_00              = 323;
	public const int TXT_MSN_4_11_TIP_00              = 324;
	public const int TXT_MSN_4_11_TIP_01              = 325;
	public const int TXT_MSN_6_13_TIP_00              = 326;
	public const int TXT_MSN_6_13_TIP_01              = 327;
	public const int TXT_PANIC_42_01                  = 328;
	public const int TXT_PANIC_42_02                  = 329;
	public const int TXT_PANIC_42_02b                 = 330;
	public const int TXT_PANIC_42_03                  = 331;
	public const int TXT_PANIC_39_01                  = 332;
	public const int TXT_PANIC_39_02                  = 333;
	public const int TXT_PANIC_39_03                  = 334;
	public const int TXT_PANIC_70_02                  = 335;
	public const int TXT_PANIC_53_02                  = 336;
	public const int TXT_PANIC_22_01                  = 337;
	public const int TXT_PANIC_22_02                  = 338;
	public const int TXT_PANIC_22_02b                 = 339;
	public const int TXT_PANIC_22_03                  = 340;
	public const int TXT_DANGER_WARNING_01            = 341;
	public const int TXT_DANGER_WARNING_02            = 342;
	
	public const int TXT_LEGALS_INTRO				  = 343;
	
	
	public const int TXT_MSN_1_1_TIP_08B              = 344;
	public const int TXT_MSN_1_1_TIP_08C              = 345;
	public const int TXT_TUTOR_CONTROLS_15a				= 346;

	
	public const int TXT_UNLOCK_LEVELS              = 347;
	public const int TXT_UNLOCK_DISTRICT            = 348;


	public const int TXT_LEVEND_ALREADYROSETTE       = 349;
	public const int TXT_LEVEND_ALREADYBRONZE        = 350;
	public const int TXT_LEVEND_ALREADYSILVER        = 351;
	public const int TXT_LEVEND_ALREADYGOLD          = 352;
	public const int TXT_LEVEND_LESSON               = 353;
	public const int TXT_LEVEND_PUZZLE               = 354;
	public const int TXT_LEVEND_PANIC                = 355;
	public const int TXT_LEVEND_PUZZLE_01            = 356;
	public const int TXT_LEVEND_PUZZLE_02            = 357;
	public const int TXT_LEVEND_BONUS                = 358;
	public const int TXT_LEVEND_BONUS_01             = 359;
	public const int TXT_LEVEND_BONUS_02             = 360;
	public const int TXT_LEVEND_DANGER               = 361;	
	public const int TXT_LEVEND_DANGER_A             = 362;
	public const int TXT_LEVEND_DANGER_B             = 363;	
	public const int TXT_LEVEND_DANGER_01            = 364;
	public const int TXT_LEVEND_DANGER_02            = 365;
	public const int TXT_BONUS_COMPLETE              = 366;
	public const int TXT_LEVEND_BONUS_03             = 367;	
	public const int TXT_LEVEND_BONUS_04             = 368;	
	public const int TXT_LEVEND_PANIC_COMPLETE       = 369;
	public const int TXT_LEVEND_PANIC_01             = 370;
	public const int TXT_LEVEND_FAILED_01            = 371;
	public const int TXT_SELECT_DISTRICT             = 372;
	public const int TXT_SELECT_PUZZLE               = 373;
	public const int TXT_CHANGE_LANGUAGE             = 374;
	public const int TXT_FULL_SCREEN                 = 375;
	public const int TXT_VOLUME_MUSIC                = 376;
	public const int TXT_VOLUME_SOUND                = 377;
	public const int TXT_LOOK_AROUND                 = 378;
	public const int TXT_DISTRICT_INTRO              = 379;
	
	public const int TXT_CONGRATS_3		                = 380;
	public const int TXT_CONGRATS_4		                = 381;

	/// <summary>
	/// Count of text ids, TXT_CONGRATS_4 + 1.
	/// </summary>
	public const int babble_num_strings = 382;

	

/// <summary>
/// Asset ids numbered apart from the GFX_ ids (IMG_TITLE is 6 where GFX_TITLE is 1). Each font
/// image is followed by its HF_ entry, and NUMBER_OF_ASSETS is IMG_TICK + 1.
/// </summary>
public const short	IMG_FONT_SMALL	= 0;
public const short	HF_FONT_SMALL	= 1;
public const short	IMG_FONT_LARGE	= 2;
public const short	HF_FONT_LARGE	= 3;
public const short	IMG_FONT_OOGIE	= 4;
public const short	HF_FONT_OOGIE	= 5;
public const short	IMG_TITLE	= 6;
public const short	IMG_SPLASH1	= 7;
public const short	IMG_LEVEL_END	= 8;
public const short	IMG_LEVEL_LIGHTS	= 9;
public const short	IMG_MENU_BG	= 10;
public const short	IMG_MENU_CLOUD	= 11;
public const short	IMG_MENU_CLOUD_REFLECT	= 12;
public const short	IMG_MENU_SUN	= 13;
public const short	IMG_ARROWS	= 14;
public const short	IMG_BACKGROUND_00	= 15;
public const short	IMG_BACKGROUND_01	= 16;
public const short	IMG_BACKGROUND_02	= 17;
public const short	IMG_BACKGROUND_03	= 18;
public const short	IMG_BACKGROUND_04	= 19;
public const short	IMG_BACKGROUND_05	= 20;
public const short	IMG_BACKGROUND_06	= 21;
public const short	IMG_BACKGROUND_07	= 22;
public const short	IMG_GENERIC_TILES	= 23;
public const short	IMG_BLOCKS_00	= 24;
public const short	IMG_BLOCKS_01	= 25;
public const short	IMG_BLOCKS_02	= 26;
public const short	IMG_BLOCKS_03	= 27;
public const short	IMG_BLOCKS_04	= 28;
public const short	IMG_BLOCKS_05	= 29;
public const short	IMG_FLOORS_00	= 30;
public const short	IMG_FLOORS_01	= 31;
public const short	IMG_FLOORS_02	= 32;
public const short	IMG_FLOORS_03	= 33;
public const short	IMG_FLOORS_04	= 34;
public const short	IMG_FLOORS_05	= 35;
public const short	IMG_LADDERS_00	= 36;
public const short	IMG_LADDERS_01	= 37;
public const short	IMG_LADDERS_02	= 38;
public const short	IMG_LADDERS_03	= 39;
public const short	IMG_LADDERS_04	= 40;
public const short	IMG_LADDERS_05	= 41;
public const short	IMG_FIREMAN	= 42;
public const short	IMG_TWONK	= 43;
public const short	IMG_SCREEB	= 44;
public const short	IMG_FUNZEE	= 45;
public const short	IMG_ELECTROCUTED	= 46;
public const short	IMG_BURNED	= 47;
public const short	IMG_FIRE	= 48;
public const short	IMG_EXTINGUISHER	= 49;
public const short	IMG_DOOR	= 50;
public const short	IMG_DOORKEY	= 51;
public const short	IMG_EXIT	= 52;
public const short	IMG_WATER	= 53;
public const short	IMG_FLAMES	= 54;
public const short	IMG_ROBOT	= 55;
public const short	IMG_BOMB	= 56;
public const short	IMG_STICKY_BOMB	= 57;
public const short	IMG_CHEMICALS	= 58;
public const short	IMG_MATTRESS	= 59;
public const short	IMG_PILLOW	= 60;
public const short	IMG_SWITCHES	= 61;
public const short	IMG_SHUTTER_HORI	= 62;
public const short	IMG_SHUTTER_HORI_R	= 63;
public const short	IMG_SHUTTER_VERT	= 64;
public const short	IMG_ELEVATOR	= 65;
public const short	IMG_MINE	= 66;
public const short	IMG_EXPLOSION	= 67;
public const short	IMG_EXPLOSION_SMALL	= 68;
public const short	IMG_SMOKE_SPHERE	= 69;
public const short	IMG_SMOKE_CLOUD	= 70;
public const short	IMG_SMOKE_CLOUD_LARGE	= 71;
public const short	IMG_SPARK	= 72;
public const short	IMG_IMPACT	= 73;
public const short	IMG_GLASS	= 74;
public const short	IMG_GLASS_SMALL	= 75;
public const short	IMG_CONCRETE	= 76;
public const short	IMG_WOOD	= 77;
public const short	IMG_WOOD_SMALL	= 78;
public const short	IMG_BOMB_FUSE	= 79;
public const short	IMG_BOMB_NUMBERS	= 80;
public const short	IMG_FEATHER	= 81;
public const short	IMG_POINTER	= 82;
public const short	IMG_FIREWORK	= 83;
public const short	IMG_BABYFLAME	= 84;
public const short	IMG_PACHINKO	= 85;
public const short	IMG_COIN	= 86;
public const short	IMG_WEE_SKULL	= 87;
public const short	IMG_WEE_SMILEY	= 88;
public const short	IMG_LOOK_AROUND	= 89;
public const short	IMG_SWITCH_LETTERS	= 90;
public const short	IMG_TOUCH_ICONS	= 91;
public const short	IMG_TOUCH_ARROW	= 92;
public const short	IMG_TOUCH_ARC	= 93;
public const short	IMG_TOUCH_CIRCLES	= 94;
public const short	IMG_TOUCH_BUBBLE	= 95;
public const short	IMG_MAP_TILES	= 96;
public const short	IMG_MAP_BACK	= 97;
public const short	IMG_MAP_BOMB	= 98;
public const short	IMG_MAP_CHEMICALS	= 99;
public const short	IMG_MAP_DOOR	= 100;
public const short	IMG_MAP_ELEVATOR	= 101;
public const short	IMG_MAP_EXTINGUISHER	= 102;
public const short	IMG_MAP_FIRE	= 103;
public const short	IMG_MAP_FIREDUDE	= 104;
public const short	IMG_MAP_FUNZEE	= 105;
public const short	IMG_MAP_HORI_SHUTTER	= 106;
public const short	IMG_MAP_KEY	= 107;
public const short	IMG_MAP_MATTRESS	= 108;
public const short	IMG_MAP_PILLOW	= 109;
public const short	IMG_MAP_ROBOT	= 110;
public const short	IMG_MAP_SCREEB	= 111;
public const short	IMG_MAP_STICKY_BOMB	= 112;
public const short	IMG_MAP_SWITCH_BLUE	= 113;
public const short	IMG_MAP_SWITCH_GREEN	= 114;
public const short	IMG_MAP_SWITCH_PURPLE	= 115;
public const short	IMG_MAP_SWITCH_RED	= 116;
public const short	IMG_MAP_TWONK	= 117;
public const short	IMG_MAP_VERT_SHUTTER	= 118;
public const short	IMG_MAP_EXIT	= 119;
public const short	IMG_MAP_MINE	= 120;
public const short	IMG_MAP_COIN	= 121;
public const short	IMG_MAP_PACHINKO	= 122;
public const short	IMG_RB_ARROW	= 123;
public const short	IMG_RB_CLOCK	= 124;
public const short	IMG_RB_BARS	= 125;
public const short	IMG_RB_DEATH	= 126;
public const short	IMG_ISLAND	= 127;
public const short	IMG_ARMYBASE	= 128;
public const short	IMG_ARMYBASE_FLAGS	= 129;
public const short	IMG_TRAINING_CAMP	= 130;
public const short	IMG_LIGHTS_BLUE	= 131;
public const short	IMG_LIGHTS_RED	= 132;
public const short	IMG_DEATHTRAP	= 133;
public const short	IMG_BLIMPYS	= 134;
public const short	IMG_RESEARCH	= 135;
public const short	IMG_RADAR	= 136;
public const short	IMG_PIMLICO	= 137;
public const short	IMG_BUILD_O	= 138;
public const short	IMG_BUILD_Y	= 139;
public const short	IMG_TREE	= 140;
public const short	IMG_SPIKE	= 141;
public const short	IMG_STARS	= 142;
public const short	IMG_SELECT_DUDE	= 143;
public const short	IMG_LEVEL_ARMY	= 144;
public const short	IMG_LEVEL_BLIMPYS	= 145;
public const short	IMG_LEVEL_DEATHTRAP	= 146;
public const short	IMG_LEVEL_PIMLICO	= 147;
public const short	IMG_LEVEL_RESEARCH	= 148;
public const short	IMG_LEVEL_TRAINING	= 149;
public const short	IMG_LEVEL_TUTORIAL	= 150;
public const short	IMG_LEVEL_BONUS	= 151;
public const short	IMG_LEVEL_DANGER	= 152;
public const short	IMG_MEDAL_BRONZE	= 153;
public const short	IMG_MEDAL_SILVER	= 154;
public const short	IMG_MEDAL_GOLD	= 155;
public const short	IMG_ROSETTE	= 156;
public const short	IMG_PANICROOM	= 157;
public const short	IMG_LOCKED	= 158;
public const short	IMG_MEDAL_ICONS	= 159;
public const short	IMG_SHIPS	= 160;
public const short	IMG_BUOYS	= 161;
public const short	IMG_DOLPHIN	= 162;
public const short	IMG_FURNITURE	= 163;
public const short	IMG_HELI	= 164;
public const short	IMG_WINSCREEN	= 165;
public const short	IMG_WINSPRITES	= 166;
public const short	IMG_BUTTON_MENU	= 167;
public const short	IMG_BUTTON_TICK	= 168;
public const short	IMG_BUTTON_CROSS	= 169;
public const short	IMG_BUTTON_PLAY	= 170;
public const short	IMG_BUTTON_PAUSE	= 171;
public const short	IMG_BUTTON_LOOK	= 172;
public const short	IMG_BUTTON_REWIND	= 173;
public const short	IMG_BIGMEDAL_BRONZE	= 174;
public const short	IMG_BIGMEDAL_SILVER	= 175;
public const short	IMG_BIGMEDAL_GOLD	= 176;
public const short	IMG_BIGROSETTE	= 177;
public const short	IMG_WEE_THUMBS	= 178;
public const short	IMG_WATERFILL	= 179;
public const short	IMG_INTRO_BORDER	= 180;
public const short	IMG_VOLUME_BAR	= 181;
public const short	IMG_VOLUME_SLIDE	= 182;
public const short	IMG_TICK_BOX	= 183;
public const short	IMG_TICK	= 184;

public const short  NUMBER_OF_ASSETS = 185;


public const int FILE_SIZE_OF_I = 7551403;
public const bool SEGMENTEDIFILE = false;
public const int SEGMENT_SIZE = -1;



/// <summary>
/// Element counts, given only for some of the assets above.
/// </summary>
public const short IMG_FONT_SMALL_total_elements= 123;
public const short IMG_FONT_LARGE_total_elements= 95;
public const short IMG_FONT_OOGIE_total_elements= 110;
public const short IMG_LEVEL_LIGHTS_total_elements= 4;
public const short IMG_ARROWS_total_elements= 4;
public const short IMG_BACKGROUND_00_total_elements= 64;
public const short IMG_BACKGROUND_01_total_elements= 64;
public const short IMG_BACKGROUND_02_total_elements= 64;
public const short IMG_BACKGROUND_03_total_elements= 64;
public const short IMG_BACKGROUND_04_total_elements= 64;
public const short IMG_BACKGROUND_05_total_elements= 64;
public const short IMG_BACKGROUND_06_total_elements= 20;
public const short IMG_BACKGROUND_07_total_elements= 30;
public const short IMG_GENERIC_TILES_total_elements= 96;
public const short IMG_BLOCKS_00_total_elements= 20;
public const short IMG_BLOCKS_01_total_elements= 20;
public const short IMG_BLOCKS_02_total_elements= 20;
public const short IMG_BLOCKS_03_total_elements= 20;
public const short IMG_BLOCKS_04_total_elements= 20;
public const short IMG_BLOCKS_05_total_elements= 20;
public const short IMG_FLOORS_00_total_elements= 4;
public const short IMG_FLOORS_01_total_elements= 4;
public const short IMG_FLOORS_02_total_elements= 4;
public const short IMG_FLOORS_03_total_elements= 4;
public const short IMG_FLOORS_04_total_elements= 4;
public const short IMG_FLOORS_05_total_elements= 4;
public const short IMG_LADDERS_00_total_elements= 3;
public const short IMG_LADDERS_01_total_elements= 3;
public const short IMG_LADDERS_02_total_elements= 3;
public const short IMG_LADDERS_03_total_elements= 3;
public const short IMG_LADDERS_04_total_elements= 3;
public const short IMG_LADDERS_05_total_elements= 3;
public const short IMG_FIREMAN_total_elements= 61;
public const short IMG_TWONK_total_elements= 66;
public const short IMG_SCREEB_total_elements= 66;
public const short IMG_FUNZEE_total_elements= 66;
public const short IMG_ELECTROCUTED_total_elements= 1;
public const short IMG_BURNED_total_elements= 8;
public const short IMG_FIRE_total_elements= 30;
public const short IMG_EXTINGUISHER_total_elements= 9;
public const short IMG_DOOR_total_elements= 11;
public const short IMG_DOORKEY_total_elements= 11;
public const short IMG_EXIT_total_elements= 6;
public const short IMG_WATER_total_elements= 5;
public const short IMG_FLAMES_total_elements= 5;
public const short IMG_ROBOT_total_elements= 11;
public const short IMG_BOMB_total_elements= 3;
public const short IMG_STICKY_BOMB_total_elements= 4;
public const short IMG_CHEMICALS_total_elements= 13;
public const short IMG_MATTRESS_total_elements= 3;
public const short IMG_PILLOW_total_elements= 3;
public const short IMG_SWITCHES_total_elements= 8;
public const short IMG_SHUTTER_HORI_total_elements= 4;
public const short IMG_SHUTTER_HORI_R_total_elements= 4;
public const short IMG_SHUTTER_VERT_total_elements= 4;
public const short IMG_ELEVATOR_total_elements= 6;
public const short IMG_MINE_total_elements= 2;
public const short IMG_EXPLOSION_total_elements= 7;
public const short IMG_EXPLOSION_SMALL_total_elements= 3;
public const short IMG_SMOKE_SPHERE_total_elements= 10;
public const short IMG_IMPACT_total_elements= 2;
public const short IMG_GLASS_total_elements= 4;
public const short IMG_GLASS_SMALL_total_elements= 4;
public const short IMG_CONCRETE_total_elements= 3;
public const short IMG_WOOD_total_elements= 3;
public const short IMG_WOOD_SMALL_total_elements= 2;
public const short IMG_BOMB_FUSE_total_elements= 2;
public const short IMG_BOMB_NUMBERS_total_elements= 10;
public const short IMG_FEATHER_total_elements= 3;
public const short IMG_POINTER_total_elements= 4;
public const short IMG_PACHINKO_total_elements= 1;
public const short IMG_COIN_total_elements= 12;
public const short IMG_WEE_SKULL_total_elements= 2;
public const short IMG_WEE_SMILEY_total_elements= 2;
public const short IMG_LOOK_AROUND_total_elements= 5;
public const short IMG_SWITCH_LETTERS_total_elements= 26;
public const short IMG_TOUCH_ICONS_total_elements= 33;
public const short IMG_TOUCH_ARROW_total_elements= 1;
public const short IMG_TOUCH_ARC_total_elements= 1;
public const short IMG_TOUCH_CIRCLES_total_elements= 2;
public const short IMG_TOUCH_BUBBLE_total_elements= 10;
public const short IMG_MAP_TILES_total_elements= 16;
public const short IMG_MAP_BOMB_total_elements= 1;
public const short IMG_MAP_CHEMICALS_total_elements= 1;
public const short IMG_MAP_DOOR_total_elements= 1;
public const short IMG_MAP_ELEVATOR_total_elements= 1;
public const short IMG_MAP_EXTINGUISHER_total_elements= 1;
public const short IMG_MAP_FIRE_total_elements= 1;
public const short IMG_MAP_FIREDUDE_total_elements= 1;
public const short IMG_MAP_FUNZEE_total_elements= 1;
public const short IMG_MAP_HORI_SHUTTER_total_elements= 2;
public const short IMG_MAP_KEY_total_elements= 1;
public const short IMG_MAP_MATTRESS_total_elements= 1;
public const short IMG_MAP_PILLOW_total_elements= 1;
public const short IMG_MAP_ROBOT_total_elements= 1;
public const short IMG_MAP_SCREEB_total_elements= 1;
public const short IMG_MAP_STICKY_BOMB_total_elements= 1;
public const short IMG_MAP_SWITCH_BLUE_total_elements= 1;
public const short IMG_MAP_SWITCH_GREEN_total_elements= 1;
public const short IMG_MAP_SWITCH_PURPLE_total_elements= 1;
public const short IMG_MAP_SWITCH_RED_total_elements= 1;
public const short IMG_MAP_TWONK_total_elements= 1;
public const short IMG_MAP_VERT_SHUTTER_total_elements= 2;
public const short IMG_MAP_EXIT_total_elements= 1;
public const short IMG_MAP_MINE_total_elements= 1;
public const short IMG_MAP_COIN_total_elements= 1;
public const short IMG_MAP_PACHINKO_total_elements= 1;
public const short IMG_RB_ARROW_total_elements= 1;
public const short IMG_RB_CLOCK_total_elements= 1;
public const short IMG_RB_BARS_total_elements= 2;
public const short IMG_RB_DEATH_total_elements= 4;
public const short IMG_ARMYBASE_total_elements= 1;
public const short IMG_ARMYBASE_FLAGS_total_elements= 5;
public const short IMG_TRAINING_CAMP_total_elements= 1;
public const short IMG_LIGHTS_BLUE_total_elements= 1;
public const short IMG_LIGHTS_RED_total_elements= 1;
public const short IMG_DEATHTRAP_total_elements= 1;
public const short IMG_BLIMPYS_total_elements= 1;
public const short IMG_RESEARCH_total_elements= 1;
public const short IMG_RADAR_total_elements= 7;
public const short IMG_PIMLICO_total_elements= 1;
public const short IMG_BUILD_O_total_elements= 1;
public const short IMG_BUILD_Y_total_elements= 1;
public const short IMG_TREE_total_elements= 1;
public const short IMG_SPIKE_total_elements= 1;
public const short IMG_STARS_total_elements= 2;
public const short IMG_SELECT_DUDE_total_elements= 4;
public const short IMG_LEVEL_ARMY_total_elements= 5;
public const short IMG_LEVEL_BLIMPYS_total_elements= 5;
public const short IMG_LEVEL_DEATHTRAP_total_elements= 5;
public const short IMG_LEVEL_PIMLICO_total_elements= 5;
public const short IMG_LEVEL_RESEARCH_total_elements= 5;
public const short IMG_LEVEL_TRAINING_total_elements= 2;
public const short IMG_LEVEL_TUTORIAL_total_elements= 1;
public const short IMG_LEVEL_BONUS_total_elements= 1;
public const short IMG_LEVEL_DANGER_total_elements= 2;
public const short IMG_MEDAL_BRONZE_total_elements= 7;
public const short IMG_MEDAL_SILVER_total_elements= 7;
public const short IMG_MEDAL_GOLD_total_elements= 7;
public const short IMG_ROSETTE_total_elements= 5;
public const short IMG_PANICROOM_total_elements= 2;
public const short IMG_LOCKED_total_elements= 1;
public const short IMG_MEDAL_ICONS_total_elements= 4;
public const short IMG_SHIPS_total_elements= 4;
public const short IMG_BUOYS_total_elements= 2;
public const short IMG_DOLPHIN_total_elements= 14;
public const short IMG_HELI_total_elements= 4;
public const short IMG_WINSPRITES_total_elements= 8;
public const short IMG_BUTTON_MENU_total_elements= 2;
public const short IMG_BUTTON_TICK_total_elements= 2;
public const short IMG_BUTTON_CROSS_total_elements= 2;
public const short IMG_BUTTON_PLAY_total_elements= 2;
public const short IMG_BUTTON_PAUSE_total_elements= 2;
public const short IMG_BUTTON_LOOK_total_elements= 2;
public const short IMG_BUTTON_REWIND_total_elements= 2;
public const short IMG_WEE_THUMBS_total_elements= 2;
	
	
	









	/// <summary>
	/// Capacity of splashName and splashTimes. threadFrame's init step 0 calls setSplashScreen
	/// three times, so at most three of the four slots fill.
	/// </summary>
	internal const int MAX_SPLASH = 4;

	/// <summary>
	/// Splash time in milliseconds used when the config gives no positive value.
	/// </summary>
	internal const int SPLASH_TIME = 2000;

	/// <summary>
	/// Two pointer presses at most this many milliseconds apart set bDoubleTap in pointerPressed.
	/// </summary>
	internal const int DOUBLE_TAP_TIME = 500;
	/// <summary>
	/// ICON_ values index buttonState, buttonX, buttonY and iconButtons. iconButtons lists the
	/// graphics in this same order and ends with the flipped rewind graphic for ICON_FORWARD.
	/// </summary>
	internal const int ICON_TICK = 0;
	internal const int ICON_CROSS = 1;
	internal const int ICON_PLAY = 2;
	internal const int ICON_PAUSE = 3;
	internal const int ICON_LOOK = 4;
	internal const int ICON_REWIND = 5;
	internal const int ICON_FORWARD = 6;
	internal const int NUM_ICON_BUTTONS = 7;
	/// <summary>
	/// Bits of each buttonState entry. BUTTON_FLIPPED is not a state; it marks an iconButtons
	/// entry, and at bit 20 it stays above the 8-bit graphic id that drawButtons masks out.
	/// </summary>
	internal const int BUTTON_SHOWING = 1 << 0;
	internal const int BUTTON_DEPRESSED = 1 << 1;
	internal const int BUTTON_CLICKED = 1 << 2;
	internal const int BUTTON_FLIPPED = 1 << 20;

	

	
	
	/// <summary>
	/// Stores the window state BoxALApplication reports at this moment in Menus.bWantedMode.
	/// </summary>
	protected internal override void screenReset ()
	{
		BoxALApplication.DebugOut( 0, "screenReset()" );
		
		Menus.bWantedMode = BoxALApplication.getCurrentWindowState();
	}

	
	
	/// <summary>
	/// Fixes the canvas size for the whole run and resets the top-level state. The midpoints are
	/// integer halves, so 480 x 272 gives 240 and 136. Screen and cull areas are set up before any
	/// drawing. game_state starts at GAMESTATE_INIT with gsCounter 0, so the first threadFrame runs
	/// init step 0.
	/// </summary>
	public GoGoRescue()
	{
		canvas_width  = BoxALApplication.renderableWidth;
		canvas_height = BoxALApplication.renderableHeight;
		canvas_midx = canvas_width / 2;
		canvas_midy = canvas_height / 2;
		
		BoxImage.initScreenArea( canvas_width, canvas_height );
		BoxImage.resetCullArea();
		
		game_state = GAMESTATE_INIT;
		gsCounter  = 0;
		display_state = DISPLAY_INIT;
		// pause_time collects suspended time, which threadFrame subtracts from the clock; starting
		// at 0 makes the game clock begin equal to real time.
		pause_time = 0L;
		bCheatLocks = false;
	}


	/// <summary>
	/// Asks BoxImage to build each palette listed in gamePalettes, then drops the list, so only the
	/// first call does any work and later calls return at once. keep_file_open is raised before the
	/// loop. Because later calls return before reaching that line, GAMESTATE_LOADGAME sets the flag
	/// again itself.
	/// </summary>
	internal static void cacheTheGamePals()
	{
		BoxALApplication.DebugOut( 0, "cacheTheGamePals" );
		
		if(gamePalettes == null)
			return;
		
		BoxALApplication.keep_file_open = true;
		for(int i=0; i<gamePalettes.Length; ++i)
		{
			const int CACHE_SIZE_256x256 = 256;
			BoxImage.get_palette( gamePalettes[i], CACHE_SIZE_256x256, CACHE_SIZE_256x256, CACHE_SIZE_256x256, CACHE_SIZE_256x256, -1, 0 );
		}
			
		// Nulling the list is what makes this a one-time step; the early return above tests for
		// it.
		gamePalettes = null;
	}


	/// <summary>
	/// One frame of logic: read input, then, unless suspended, advance the clock and run the step
	/// for game_state. Input is read even while suspended so that a tap can end the suspension.
	/// Drawing happens separately in paint, which reads the state this method leaves behind.
	/// </summary>
	public virtual void threadFrame()
	{
		// UpdateKeys has to run before checkButtons: it ages the pending tap through touchUpdate.
		// checkButtons then takes the tap for any button under it before paint's soft key tests
		// can see it.
		UpdateKeys();
		checkButtons();
		
		// While suspended, only the resume tap is handled; the clock, music loop and state steps
		// all wait.
		if (suspended > 0)
		{
			// Any tap on the screen resumes. The suspended span is added to pause_time: suspended
			// at 10000 ms and resumed at 13000 ms adds 3000, so the next frame's time_current
			// carries on from about where it stopped.
			if (pointTapped(0,0,canvas_width, canvas_height))
			{
				pause_time += BoxALApplication.timeInMillis() - pause_starttime;
				suspended = 0;
				// Restores the soft key labels saved by applicationSuspend.
				SetSoftkeyTags( old_soft1, old_soft2, -1 );
				refresh = true;
			}
			
			return;
		}
		
		// time_current is real time minus all suspended time, and time_taken is the gap since the
		// previous frame on that clock; frames at 10000 and 10050 give time_taken 50.
		long lastTime = time_current;
		time_current = BoxALApplication.timeInMillis() - pause_time;
		time_taken = (int)(time_current - lastTime);

		// Restarts a looping tune whose timer has run out. This runs on every unsuspended frame,
		// whatever the state.
		CheckMusicLoop();
		
		
		switch (game_state)
		{
			case GAMESTATE_INIT:
				// Start-up is spread over frames. gsCounter picks one step per frame and is
				// advanced after the switch, so steps 0 to 9 take ten frames, and the default case
				// then loads one graphic per frame.
				switch(gsCounter)
				{
					case 0:
						BoxALApplication.setDesiredWindowState( false );
						// cf.dat has to be read first, because loadAppProperties and the three
						// splash entries all read from the table it fills; a splash whose logo
						// property is empty is skipped.
						loadConfigData("cf.dat");
						loadAppProperties();
						setSplashScreen( getAppProperty("PublisherLogo"), 	getAppProperty("PublisherTime") );
						setSplashScreen( getAppProperty("DeveloperLogo"), 	getAppProperty("DeveloperTime") );
						setSplashScreen( getAppProperty("GameSplashLogo"), 	getAppProperty("GameSplashTime") );
			
						// From here on, paint runs drawSplashScreen, which sets bSplashComplete
						// once the last splash has had its time.
						display_state = DISPLAY_SPLASH1;
					break;
					
					case 1:
						suspended = 0;
					
						demomode = false;
						
						
						// The subsystems exist from this frame on. paint hands them the Graphics
						// only once game_state has left GAMESTATE_INIT.
						menus = new Menus(this);
						island = new Island(this);
						game = new Game(this);
						gameplay = new GamePlay(this);
						fx = new Effects(this);
					
						
						BoxImage.initialise( "/res.dat" );

					break;
					
					// Step 2 does nothing except take up one frame.
					case 2:
					break;
					
					case 3:
						// SD_Init writes defaults and SD_Load then overwrites them with the saved
						// record if one loads, so a missing or unreadable save leaves the defaults
						// in place.
						SD_Init();
						SD_Load();
					break;
					
					case 4:
						Game.InitApp();
					break;
					
					case 5:
						// Sound loads before InitLoader, which requests the menu graphics and sets
						// numtoload for the default step below.
						InitSound();
						game_running = false;
						refresh = true;
						InitLoader();
					break;
					
					case 6:
						// Fonts load one per frame, in steps 6 to 9.
						Game.InitFont1();
					break;
					
					case 7:
						Game.InitFont2();
					break;
					
					case 8:
						Game.InitFont3();
					break;
					
					case 9:
						Game.InitFont4();
						
						// hfont[SMLFONT] is used here, so this has to stay after the font init steps
						// above.
						string beta_string = getAppProperty("BetaString");
						if(beta_string.Length > 0)
							demoStr = hfont[SMLFONT].getFromString(beta_string);
					break;
					
					// One graphic per frame. bar is progress out of 256: with numtoload 40,
					// nextitem 10 gives (10 << 8) / 40 = 64, a quarter.
					default:
						Game.LoadNextGFX();
						nextitem++;
						
						bar = (nextitem << 8) / numtoload;
						
						// The menus open only when both the graphics and the splash sequence are
						// done; if loading finishes first, this step keeps running each frame
						// until the splash completes.
						if (nextitem >= numtoload && bSplashComplete) {
							BoxALApplication.diskill();
							iSplash = null;
							// setGameState releases GAMESTATE_INIT, dropping the logo and splash,
							// and resets gsCounter to 0; the increment after the switch then
							// leaves it at 1.
							setGameState( GAMESTATE_MENUS );
						}
						
					break;
				}
				
				gsCounter++;
			break;
			
			case GAMESTATE_EXIT:
				// With neither demo mode nor the purchase offer, the program exits at once.
				// Otherwise it waits on the soft keys. Soft key 1 opens buymore_url and exits.
				// Soft key 2 exits, except in demo mode without the purchase offer, where a press
				// during the first 4000 ms only cuts the message short.
				if (!demomode && !buymore_exit)
					exitRequested();
				
				if (demomode || buymore_exit)
				{
					if ((dbkeys & GKEY_SOFT1) != 0)
					{
						BoxALApplication.launchBrowserURL(buymore_url);
						exitRequested();
					}
	
					if ((dbkeys & GKEY_SOFT2) != 0)
					{
						if (demomode && !buymore_exit)
						{
							// Moving checkTime back by 4000 ms makes paint's now - checkTime <
							// 4000 test fail, so the logo replaces the message at once and the
							// next soft key 2 press exits. For example, entered at 20000 ms and
							// pressed at 21500: checkTime becomes 17500, and 21500 - 17500 = 4000
							// is not below 4000.
							if (BoxALApplication.timeInMillis()-checkTime<4000)
							{
								checkTime = BoxALApplication.timeInMillis()-4000;
							}
							else
								exitRequested();
						}
						else
							exitRequested();
					}
				}

			break;
			
			case GAMESTATE_GO_URL:
				// Opens the purchase page and exits in the same frame.
				BoxALApplication.launchBrowserURL(buymore_url);
				exitRequested();
			break;

			case GAMESTATE_MENUS:
			case GAMESTATE_GAMEPAUSED:
				menus.menuUpdate();
			break;
			
			case GAMESTATE_ISLAND:
				Island.Process();
			break;

			case GAMESTATE_LOADGAME:
				// A level loads in three phases: setup in case 0, level init and the graphics
				// request list in case 1, then as many graphics per frame as fit in about 100 ms.
				// Each case advances gsCounter itself.
				switch(gsCounter)
				{
					case 0:
						// cacheTheGamePals does work only on the first level load; keep_file_open
						// is set again on the next line because later calls return before setting
						// it.
						cacheTheGamePals();
						BoxALApplication.keep_file_open = true;
						Game.ClearRequestedGFX();
						GamePlay.ReadMapArray();
						gsCounter++;
						break;
					case 1:
						StopMusic();
						GamePlay.InitLevel();
						Game.RequestListedGFX( Game.standardGFX, 0 );
						Game.UnloadSurplusGFX();
						
						// numtoload counts on from the current gsCounter, which is 1 here. With 10
						// graphics requested, numtoload is 11; the default case loads at gsCounter
						// 2 to 11, and the check gsCounter >= numtoload succeeds right after the
						// tenth load.
						numtoload = gsCounter + Game.CountRequestedGFX();
						gsCounter++;
						break;
					default:
						long checkstart = BoxALApplication.timeInMillis();
						bool check = true;
						// Loads graphics one after another until the list is done or 100 ms have
						// passed since this frame's loop began, so long loads are split over
						// several frames with paint running between them. At least one item loads
						// per frame.
						while(check)
						{
							Game.LoadNextGFX();
							bar = (gsCounter << 8) / numtoload;
						
							if (gsCounter >= numtoload)
							{
								BoxALApplication.diskill();
								// InitLevel2 and InitLevelTune run only once every requested
								// graphic has loaded. setGameState then resets gsCounter to 0, and
								// the increment below leaves it at 1 in GAMESTATE_GAME.
								GamePlay.InitLevel2();
								GamePlay.InitLevelTune();
								setGameState( GAMESTATE_GAME );
								// Ends the file-open window begun in case 0; SetGFXbuffers runs
								// last, when the state is already GAMESTATE_GAME.
								BoxALApplication.keep_file_open = false;
								BoxALApplication.diskill();
								Game.SetGFXbuffers();
								
								check = false;
							}
							
							gsCounter++;
							
							long checkend = BoxALApplication.timeInMillis();
							if(checkend-checkstart > 100)
								check = false;
						}
						break;
				}
				
			break;
			
			case GAMESTATE_GAME:
				GamePlay.Tick(); 
			break;

		}
	}
	
	
	
	/// <summary>
	/// Draws one frame for display_state, then, once init is over, the icon buttons and soft key
	/// labels on top. paint also acts on input: tapping a soft key label calls softKeyPressed or
	/// sets a game action bit, so those taps are only picked up in frames that get painted.
	/// </summary>
	internal virtual void paint(Graphics g)
	{ 
		// During GAMESTATE_INIT, paint draws only the splash, which needs none of these three
		// classes.
		if (game_state>GAMESTATE_INIT) 
		{
			Game.g = g;
			GamePlay.g = g;
			Menus.g = g;
		}

		// A suspended value of 1 shows the suspend screen. Any other positive value draws nothing,
		// and the buttons and soft keys are skipped as well.
		if (suspended>0)
		{
			if (suspended==1) Game.DrawSuspendScreen();
			return;
		}
		
		// refresh marks that a repaint is wanted; SetSoftkeyTags and the resume tap set it, and
		// painting clears it.
		refresh = false;

		switch (display_state)
		{
			case DISPLAY_LOGO: drawLogo(g,false); break;
			case DISPLAY_EXIT:
				// In demo mode without the purchase offer, the demo message fills the screen for
				// 4000 ms after checkTime, and the logo follows. threadFrame's soft key 2 handling
				// can end the message early by moving checkTime.
				if(demomode && !buymore_exit)
				{
					if(BoxALApplication.timeInMillis()-checkTime<4000)
					{
						ClearScr(g,SCROLL_BAR_COL);
						// The text is wrapped to the canvas width minus 10 and centred on the
						// canvas midpoint.
						hfont[getSoftkeyFont()].drawStringWrapped(g,BoxALApplication.dictionary(TXT_DEMO_MESSAGE2),(canvas_midx),(canvas_midy),(canvas_width-10),MIDCENTRE);
	
					}
						
					else
						drawLogo(g,true);
				}
					
				else
				
				drawLogo(g,true); 
			break;

			case DISPLAY_SPLASH1: drawSplashScreen(g); break;
			case DISPLAY_LOADING: Game.DrawLoadScreen(bar); break;
			case DISPLAY_MENU: menus.menuDraw(g); break;
			case DISPLAY_ISLAND: Island.Draw(g); break;

			case DISPLAY_GAME: GamePlay.Draw(); break;

			case DISPLAY_PAUSE:
				GamePlay.Draw();
				menus.menuDraw(g); 
			break;
		}

		// Overlays drawn only after init: the icon buttons first, then the soft key labels.
		if (game_state>GAMESTATE_INIT)
		{
			drawButtons( g );
			
			int font = getSoftkeyFont();
			int ypad = SOFT_YOFF;
			if ( font == SMLFONT )
			{
				ypad = SOFT_YOFF_SML;
			}
			
			// Labels sit SOFT_YOFF pixels above the bottom edge, and their tap regions run from
			// there to the bottom; with canvas_height 480 that is y 415 to 480.
			soft_ypos = canvas_height - ypad;
			
			
			// skRipple counts down from 23 to 0 and wraps, one step per paint, giving the 24
			// phases passed to drawTextLine for a label under the pointer.
			if (--skRipple<0)
			{
				skRipple = 23;
			}
			int xpad = 8;
			int pad = xpad;
			
			
			// Soft key 2 is right-aligned with the same 8-pixel margin that soft key 1 has on the
			// left.
			int soft2_x = canvas_width-xpad-soft2_w; 
			
			g.setClip( 0, 0, canvas_width, canvas_height );
			
			// A label under the pointer is drawn in MENUFONT with the ripple; otherwise it uses
			// MENUFONT_RED. The tap test uses pointTapped, which consumes the tap, so a tap
			// already taken by a button in checkButtons is not seen here.
			if (soft1!=NONE)
			{
				if (pointHoverOver(pad,soft_ypos,pad+soft1_w,canvas_height))
					hfont[MENUFONT].drawTextLine(g,soft1_str,pad,soft_ypos,TOPLEFT,Menus.ripple,skRipple,24);
				else
					hfont[MENUFONT_RED].drawTextLine(g,soft1_str,pad,soft_ypos,TOPLEFT,null,0,0);
					
				// softKeyPressed only latches a flag; UpdateKeys turns it into GKEY_SOFT1 in
				// dbkeys on the next frame and then clears it.
				if (pointTapped(pad,soft_ypos,pad+soft1_w,canvas_height)) softKeyPressed(false);

			}
				
			if (soft2!=NONE)
			{
				if (pointHoverOver(soft2_x,soft_ypos,soft2_x+soft2_w,canvas_height))
					hfont[MENUFONT].drawTextLine(g,soft2_str,soft2_x,soft_ypos,TOPLEFT,Menus.ripple,skRipple,24);
				else
					hfont[MENUFONT_RED].drawTextLine(g,soft2_str,soft2_x,soft_ypos,TOPLEFT,null,0,0);
					
				if (pointTapped(soft2_x,soft_ypos,soft2_x+soft2_w,canvas_height)) softKeyPressed(true);
			}
			
			
			
			// The middle labels centre on 40% and 60% of the width; for a 480-pixel canvas xpad is
			// 192, so soft key 3 centres on x 192 and soft key 4 on x 288.
			xpad = (canvas_width*4) / 10;
			
			int soft3_x = xpad - (soft3_w >> 1);
			int soft4_x = canvas_width-xpad-(soft4_w >> 1);
			
			if (soft3!=NONE)
			{
				if (pointHoverOver(soft3_x,soft_ypos,soft3_x+soft3_w,canvas_height))
					hfont[MENUFONT].drawTextLine(g,soft3_str,soft3_x,soft_ypos,TOPLEFT,Menus.ripple,skRipple,24);
				else
					hfont[MENUFONT_RED].drawTextLine(g,soft3_str,soft3_x,soft_ypos,TOPLEFT,null,0,0);
					
				// A tap on soft key 3 sets the same keyspressed bit as a GAME_D key, and soft key
				// 4 the GAME_C bit. Game code therefore sees them through keys and dbkeys after
				// the next UpdateKeys; nothing in paint clears them.
				if (pointTapped(soft3_x,soft_ypos,soft3_x+soft3_w,canvas_height)) { keyspressed |= GKEY_GAMEACTION_D; } 
			}
				
			if (soft4!=NONE)
			{
				if (pointHoverOver(soft4_x,soft_ypos,soft4_x+soft4_w,canvas_height))
					hfont[MENUFONT].drawTextLine(g,soft4_str,soft4_x,soft_ypos,TOPLEFT,Menus.ripple,skRipple,24);
				else
					hfont[MENUFONT_RED].drawTextLine(g,soft4_str,soft4_x,soft_ypos,TOPLEFT,null,0,0);
					
				if (pointTapped(soft4_x,soft_ypos,soft4_x+soft4_w,canvas_height)) { keyspressed |= GKEY_GAMEACTION_C; } 
			}			
			
		
			
			

			// demoStr is set in init step 9 only when the BetaString property is not empty, and it
			// is drawn centred at the top.
			if(demoStr!=null)
			hfont[SMLFONT].drawTextLine(g,demoStr,canvas_midx,0,TOPCENTRE,null,0,0);
		
				
		}
	}
	
	/// <summary>
	/// The one place that chooses the soft key font; SetSoftkeyTags and SetMiddleSoftkeys measure
	/// widths with it, and paint picks the label height from it.
	/// </summary>
	internal static int getSoftkeyFont ()
	{
		return MENUFONT;
	}



	/// <summary>
	/// Builds properties from a text resource of key=value lines, replacing any earlier table.
	/// Bytes are read one at a time, and each byte of 32 or more becomes one char, so tabs and
	/// other control bytes disappear and multi-byte characters are not decoded. Any exception is
	/// logged and ends the read, keeping the lines read so far.
	/// </summary>
	internal virtual void loadConfigData(string fname)
	{
		properties = new System.Collections.Hashtable();
		
		try
		{
			InputStream istream = BoxALApplication.getResourceAsStream(fname);
			
			bool bDone = false;
			while(!bDone)
			{
				string sLine = ""; 
				bool bEOL = false;
				while(!bEOL)
				{
					int ch = istream.read();
					// At end of file the partial line is still kept, so a last line without a line
					// ending is read.
					if(ch<0) { bDone = true; bEOL = true; }
					if(ch == '\n' || ch == '\r') bEOL = true;
					if(ch >= ' ') sLine = sLine + (char)ch;
				}

				// Empty lines are skipped; this also covers the empty line between the two bytes
				// of a carriage return plus newline ending.
				if(sLine.Length > 0)
				{
					// strip comments
					int commentpos = sLine.IndexOf("#");
					if(commentpos >= 0) sLine = sLine.Substring(0,commentpos);
					
					sLine = sLine.Trim();
					
					// Splits at the first '=', so a value may itself contain '='. 'PublisherTime =
					// 3000' gives key 'PublisherTime' and value '3000'; lines without '=' are
					// dropped.
					int pos = sLine.IndexOf("=");
					if(pos >= 0)
					{
						string key = sLine.Substring(0,pos).Trim();
						string val = sLine.Substring(pos+1).Trim();
						// Hashtable.Add throws on a key already present, which sends control to
						// the catch below and stops reading the rest of the file.
						properties.Add(key, val);
					}
				}
			}
			
			istream.Close();
		}
		catch(System.Exception ercheck)
		{
			debug("loadConfigData: " + ercheck);
		}
	}

	/// <summary>
	/// Reads start-up settings from properties, so loadConfigData must run first. Missing keys read
	/// as empty strings, which leaves jad_version as just "v" and the booleans false.
	/// </summary>
	internal virtual void loadAppProperties ()
	{
		jad_vendor = getAppProperty("MIDlet-Vendor");
		jad_name = getAppProperty("MIDlet-Name");
		jad_version = "v" + getAppProperty("MIDlet-Version");
		
		// langSelect comes from BoxALApplication.checkForceLocale, not from the config.
		langSelect = BoxALApplication.checkForceLocale();
		
		demomode = false;
		
		qa_enabled = getAppPropertyBoolean("EnableQAMenu");
		video_startup = getAppPropertyBoolean("VideoOnStartup");
		video_menu = getAppPropertyBoolean("VideoInMenuLoop");
		video_file = getAppProperty("VideoFile");
	}

	/// <summary>
	/// Looks up a config value. A missing key gives "" instead of null, so callers can test Length
	/// directly. properties must already exist; threadFrame's init step 0 loads it before any read.
	/// </summary>
	internal static string getAppProperty( string theProperty )
	{
		string prop = (string)properties[theProperty];
		
		if(prop != null) 
			return prop;
		
		return "";
	}
	
	/// <summary>
	/// True when the value contains "true" anywhere, case-sensitively: "true" and "untrue" both
	/// give true, while "True" and "yes" give false.
	/// </summary>
	internal static bool getAppPropertyBoolean( string theProperty )
	{
		string prop = getAppProperty(theProperty);
		if(prop.IndexOf("true") >= 0)
			return true;
	
		return false;
	}

	/// <summary>
	/// Splash list filled in order by setSplashScreen. splashTotal counts the filled slots and
	/// splashNum how many drawSplashScreen has loaded.
	/// </summary>
	internal static string[] splashName = new string[MAX_SPLASH];
	internal static int[] splashTimes = new int[MAX_SPLASH];
	
	internal static int splashNum = 0;
	internal static int splashTotal = 0;
	internal static int splashLoaded = -1;
	/// <summary>
	/// Set by drawSplashScreen after the last splash's time runs out; init's loading step waits for
	/// it before opening the menus.
	/// </summary>
	internal static bool bSplashComplete = false;
	
	/// <summary>
	/// Adds a splash when fname is not empty, prefixing "splash/". The time defaults to
	/// SPLASH_TIME, and only a positive parsed value replaces it, so "0" or "-5" keeps 2000. A time
	/// that is not a number makes Convert.ToInt32 throw, and this method does not catch it.
	/// </summary>
	internal virtual void setSplashScreen ( string fname, string timeStr )
	{
		if(fname.Length > 0)
		{
			splashName[splashTotal] = "splash/" + fname;
			
			int timeInMillis = SPLASH_TIME;
			if(timeStr.Length > 0)
			{
				int tmp = System.Convert.ToInt32(timeStr);
				if(tmp > 0) timeInMillis = tmp;
			}
			splashTimes[splashTotal] = timeInMillis;
			
			++splashTotal;
		}
	}

	/// <summary>
	/// State of the splash on screen: its image, its size and the time it was loaded.
	/// </summary>
	internal static Image imgSplash = null;
	internal static int splashW = 0;
	internal static int splashH = 0;
	internal static long splashTime = 0;



	
	/// <summary>
	/// Advances and draws the splash sequence from paint. With times 3000 and 2000, the first
	/// splash loads at once and the second 3000 ms later. 2000 ms after that, splashNum 2 reaches
	/// splashTotal 2 and bSplashComplete is set, while the last image stays drawn. With no splashes
	/// configured, the first call completes at once.
	/// </summary>
	internal virtual void drawSplashScreen (Graphics g)
	{
		long currTime = BoxALApplication.timeInMillis();
		
		// The first splash loads immediately. Each later one loads once the current one has been
		// shown longer than its own time from the config.
		if( (splashNum == 0) || (currTime > splashTime + splashTimes[splashNum - 1]) )
		{
			if(splashNum >= splashTotal)
			{
				bSplashComplete = true;
			}
			else
			{
				imgSplash = null;
				// splashNum is advanced before createImage runs, so a failed load still moves on.
				// imgSplash is then null and splashTime keeps its old value, so the next splash
				// usually loads on the following paint; for a failed first splash, splashTime is
				// still 0, long past.
				try {
					imgSplash = Image.createImage( splashName[splashNum++] );
					splashW = imgSplash.getWidth();
					splashH = imgSplash.getHeight();
					splashTime = BoxALApplication.timeInMillis();
				} catch( System.Exception ) {
					imgSplash = null;
				}
			}
		}

		if(imgSplash != null)
		{
			// Centred with >> 1: a 400-pixel image on an 800-pixel canvas is drawn at x 200.
			g.drawImage( imgSplash, (canvas_width - splashW)>>1, (canvas_height - splashH)>>1, TOPLEFT );
		}
	}
	
	
	internal Image logoImage = null;
	internal int logoW = 0;
	internal int logoH = 0;
	

	
	/// <summary>
	/// Loads the exit logo when GAMESTATE_EXIT is entered. A failed load leaves logoImage null, and
	/// drawLogo then shows only the cleared screen.
	/// </summary>
	internal virtual void loadLogo ()
	{
		string imageName = "/ZALDELIX_logo.png";
		
		try {
			
			logoImage = Image.createImage( imageName );
			logoW = logoImage.getWidth();
			logoH = logoImage.getHeight();
			
		} catch( System.Exception ) {
			
			logoImage = null;
		}
	}
	
	internal virtual void unloadLogo ()
	{
		// Runs when GAMESTATE_INIT is released.
		logoImage = null;
	}
	
	
	/// <summary>
	/// Clears the whole canvas to a fixed colour and centres the logo on it if one loaded; bExit
	/// does not change what is drawn.
	/// </summary>
	internal virtual void drawLogo (Graphics g, bool bExit)
	{
		ClearScr( g, 16316664 );
		
		if(logoImage != null)
		{
			g.drawImage( logoImage, (canvas_width - logoW)>>1, (canvas_height - logoH)>>1, TOPLEFT );
		}
	}


	private int init_done = 0;
	private long init_counter_time = 0;

	/// <summary>
	/// Draws iSplash centred over a cleared screen when it is set, and draws a progress circle in
	/// the bottom right corner either way. init_done steps 0, 1, 2, 3, 0 on each call, turning the
	/// highlighted quarter by 90 degrees per call.
	/// </summary>
	internal virtual void drawSplash(Graphics g)
	{
		if(iSplash!=null)
		{
			ClearScr( g, 0x3b0724 );
			iSplash.drawimage( g, canvas_midx, canvas_midy, HMIDCENTRE );
		}
		
		init_done++;
		if(init_done == 4) init_done = 0;
		init_counter_time = BoxALApplication.timeInMillis();
		drawProgessCircle( g, canvas_width-24, canvas_height-24, init_done );
	}
	
	/// <summary>
	/// Draws a 22-pixel disc, then a 20-pixel disc in the background colour inside it, then an
	/// 18-pixel quarter sector starting at -q*90 degrees. q = 0 to 3 picks the four quarters, and q
	/// = 1 starts at -90.
	/// </summary>
	internal virtual void drawProgessCircle( Graphics g, int x, int y, int q )
	{
		g.setColor( 0xd6d06f );
		g.fillArc( x-1, y-1, 22, 22, 0, 360);
		g.setColor( 0x3b0724 );
		g.fillArc( x, y, 20, 20, 0, 360);
		g.setColor( 0xd6d06f );
		g.fillArc( x+1, y+1, 18, 18, 0-(q*90), 90);
	}


	
	


	
	
	/// <summary>
	/// State changes should all come through here. gameState_Release tidies the state being left,
	/// and gameState_Init receives the old value, which is still in game_state because the argument
	/// is read before gameState_Init overwrites it.
	/// </summary>
	internal virtual void setGameState( int newState )
	{
		gameState_Release( game_state );
		gameState_Init( newState, game_state );
	}
	
	/// <summary>
	/// Only GAMESTATE_INIT, GAMESTATE_MENUS and GAMESTATE_ISLAND have anything to free; other
	/// states have no release step.
	/// </summary>
	internal virtual void gameState_Release( int state )
	{
		switch( state )
		{
			case GAMESTATE_INIT:
				unloadLogo();
				iSplash = null;
				break;
			
			case GAMESTATE_MENUS:
				menus.menuRelease();
				break;
			
			case GAMESTATE_ISLAND:
				Island.release();
				break;
		}
	}
	
	/// <summary>
	/// Sets game_state, restarts gsCounter at 0 for the new state's steps, and sets up the soft
	/// keys, music and display_state. oldstate lets the menus and the island know where they were
	/// entered from.
	/// </summary>
	internal virtual void gameState_Init( int state, int oldstate )
	{
		game_state = state;
		gsCounter = 0;
		
		switch( state )
		{
			case GAMESTATE_MENUS:
				int menuType = MENUSTATE_STANDARD;
				if(oldstate == GAMESTATE_ISLAND)
				{
					menuType = MENUSTATE_FROM_ISLAND;
				}
				
				menus.menuInit( menuType );
				display_state = DISPLAY_MENU;
			break;
			
			case GAMESTATE_ISLAND:
				display_state = DISPLAY_LOADING;
				Game.SetLoadInfo( -1, -1 );
				StopMusic();
				// Island.Init gets 0 when coming from the menus and 1 from any other state.
				Island.Init( oldstate == GAMESTATE_MENUS ? 0 : 1 );
			break;

			case GAMESTATE_LOADGAME:
				// Soft keys are hidden while loading, and bar restarts at 0 for the load screen.
				SetSoftkeyTags( NONE, NONE, NONE );
				bar = 0;
				display_state = DISPLAY_LOADING;
			break;
			
			case GAMESTATE_GAME:
				// Entering play hides the soft keys, shows the touch buttons, and resumes music
				// and looping effects that were paused, such as for GAMESTATE_GAMEPAUSED.
				menus.remember[1] = 0;
				SetSoftkeyTags( NONE, NONE, NONE );
				GamePlay.SetTouchButtons();
				ResumeMusic();
				GamePlay.RestartAllLoopFX();
				display_state = DISPLAY_GAME;
			break;
			
			case GAMESTATE_GAMEPAUSED:
				// Pausing pauses both the tune and the looping effects, then opens the in-game
				// pause menu; paint's DISPLAY_PAUSE case draws the game first and the menu on top.
				SuspendMusic();
				
				GamePlay.PauseAllLoopFX();
				
				menus.menuInit( MENUSTATE_INGAME_PAUSE );
				display_state = DISPLAY_PAUSE;
			break;
			
			
			case GAMESTATE_EXIT:
				// The exit screen's soft keys depend on demomode and buymore_exit, matching how
				// threadFrame's GAMESTATE_EXIT case responds to them. checkTime starts the 4000 ms
				// demo message window.
				loadLogo();
				if(buymore_exit)
				{
					if(demomode) SetSoftkeyTags( TXT_BUY, TXT_EXIT, 0 );
					else SetSoftkeyTags( TXT_BUYMORE, TXT_EXIT, 0 );
				}
				else
				{
					if(demomode) SetSoftkeyTags( NONE, TXT_EXIT, 0 );
					else SetSoftkeyTags( NONE, NONE, 0 );
				}
				
				checkTime = BoxALApplication.timeInMillis();
				display_state = DISPLAY_EXIT;
			break;
		}
	}


	/// <summary>
	/// Marks the state as exiting, sets dont_check_hide_notify to 3, and asks the platform to
	/// destroy and end the application.
	/// </summary>
	internal virtual void exitRequested()
	{
		game_state = GAMESTATE_EXIT;
		dont_check_hide_notify = 3;

		BoxALMidlet.iBoxALMidlet.destroyApp(false);
		BoxALApplication.notifyDestroyed();
	}
	
	
	internal static bool SoftKey1_pressed = false;
	internal static bool SoftKey2_pressed = false;
	
	internal static long dtap_lasttime = 0L;
	internal static int dtap_lastkeys = 0;
	
	/// <summary>
	/// Turns the key bits into per-frame views: keys holds everything currently down, and dbkeys
	/// only what went down since the last call, plus one-frame soft key presses and the double-tap
	/// bit. Call it once per frame; a second call in the same frame finds no new keys.
	/// </summary>
	internal virtual void UpdateKeys ()
	{
		keys = keyspressed;
		
		// Edge detection against the previous frame: FIRE held with lkeys already holding FIRE
		// gives newkeys 0, while a fresh press gives 16.
		int newkeys = keyspressed & ~lkeys;
		dbkeys = newkeys;
		
		lkeys = keyspressed;

		// Soft key presses come from paint's tap tests as latched flags, so each shows in dbkeys
		// for exactly one frame.
		if (SoftKey1_pressed) dbkeys |= GKEY_SOFT1;
		if (SoftKey2_pressed) dbkeys |= GKEY_SOFT2;
		SoftKey1_pressed = false;
		SoftKey2_pressed = false;
		
		if(newkeys != 0)
		{
			// A second press of exactly the same key set within 400 ms adds GKEY_DOUBLETAP. FIRE
			// at 1000 ms and again at 1300 ms is a double tap, and because dtap_lastkeys is not
			// replaced then, a third FIRE at 1600 ms counts too. A different key set starts over.
			if( (newkeys == dtap_lastkeys) && ((BoxALApplication.timeInMillis() - dtap_lasttime) < MAX_DOUBLETAP_TIME) )
			{
				dbkeys |= GKEY_DOUBLETAP;
				dtap_hold = true;
			}
			else
				dtap_lastkeys = newkeys;
				
			// The time updates on every new press, so the window is measured from the latest
			// press.
			dtap_lasttime = BoxALApplication.timeInMillis();
		}
		
		// After a double tap, keys also carries GKEY_DOUBLETAP for as long as exactly the same
		// keys stay held; any change ends it.
		if(dtap_hold)
		{
			if(keys == dtap_lastkeys)
			{
				keys |= GKEY_DOUBLETAP;
			}
			else
			{
				dtap_hold = false;
			}
		}
		
		// touchUpdate ages the pending tap, so calling UpdateKeys each frame also sets the tap's
		// lifetime.
		touchUpdate();
	}
	
	/// <summary>
	/// Clears all held key bits and treats the pointer as released; lkeys is left as it is and
	/// catches up on the next UpdateKeys.
	/// </summary>
	internal virtual void ResetKeys ()
	{
		keyspressed = 0;
		touchReset();
	}
	
	internal static int keyspressed = 0;
	internal static bool dtap_hold = false;
	
	/// <summary>
	/// Sets the keyspressed bit for a key code. Digit codes map by offset, which needs KEY_NUM0 to
	/// KEY_NUM9 to be consecutive codes; KEY_NUM7 sets GKEY_0 &lt;&lt; 7 = 524288, GKEY_7. Other
	/// codes are checked against named keys first, then passed through BoxALApplication.gameAction.
	/// </summary>
	public virtual void keyPressed(int keyCode)
	{
		if ((keyCode>=KEY_NUM0) && (keyCode<=KEY_NUM9))
		{
			keyspressed |= (GKEY_0<<(keyCode-KEY_NUM0));
			return;
		}

		switch (keyCode)
		{
			// Code 9 is the tab character.
			case 9: 
				keyspressed |= GKEY_TAB; 
				break;

			case BoxALProgram.KEY_ESCAPE:
				keyspressed |= GKEY_ESCAPE;
				break;

			case BoxALProgram.KEY_LEFTALT:
			case BoxALProgram.KEY_RIGHTALT:
				keyspressed |= GKEY_CANCEL_ACTION; 
				break;

			case BoxALProgram.KEY_BACKSPACE:
				keyspressed |= GKEY_CLEAR;
				break;

			case BoxALProgram.KEY_FIRE:
				keyspressed |= GKEY_DO_ACTION;
				break;

			default:
				switch (BoxALApplication.gameAction( keyCode ))
				{
					// Pressing a direction clears its opposite, so key presses never leave left
					// and right, or up and down, set together; a release clears only its own bit.
					case UP:
						keyspressed &= ~GKEY_DOWN;
						keyspressed |= GKEY_UP;
						break;
					
					case DOWN:
						keyspressed &= ~GKEY_UP;
						keyspressed |= GKEY_DOWN;
						break;
					
					case LEFT:
						keyspressed &= ~GKEY_RIGHT;
						keyspressed |= GKEY_LEFT;
						break;
					
					case RIGHT:
						keyspressed &= ~GKEY_LEFT;
						keyspressed |= GKEY_RIGHT;
						break;
					
					case FIRE:
						keyspressed |= GKEY_FIRE;
						break;

					case GAME_C:
						keyspressed |= GKEY_GAMEACTION_C;
						break;
					
					case GAME_D:
						keyspressed |= GKEY_GAMEACTION_D;
						break;
				}
				break;
		}
	}
	
	/// <summary>
	/// Mirror of keyPressed: each release clears only the bit its press set.
	/// </summary>
	protected internal virtual  void keyReleased(int keyCode)
	{
		if ((keyCode>=KEY_NUM0) && (keyCode<=KEY_NUM9))
		{
			keyspressed &= ~(GKEY_0<<(keyCode-KEY_NUM0));
			return;
		}
		
		switch (keyCode)
		{
			case 9: 
				keyspressed &= ~GKEY_TAB; 
				break;
				
			case BoxALProgram.KEY_ESCAPE:
				keyspressed &= ~GKEY_ESCAPE;
				break;

			case BoxALProgram.KEY_LEFTALT:
			case BoxALProgram.KEY_RIGHTALT:
				keyspressed &= ~GKEY_CANCEL_ACTION; 
				break;
				
			case BoxALProgram.KEY_BACKSPACE:
				keyspressed &= ~GKEY_CLEAR;
				break;
			
			case BoxALProgram.KEY_FIRE:
				keyspressed &= ~GKEY_DO_ACTION;
				break;
			
			default:
				switch (BoxALApplication.gameAction( keyCode ))
				{
					case UP:
						keyspressed &= ~GKEY_UP;
						break;
					
					case DOWN:
						keyspressed &= ~GKEY_DOWN;
						break;
					
					case LEFT:
						keyspressed &= ~GKEY_LEFT;
						break;
					
					case RIGHT:
						keyspressed &= ~GKEY_RIGHT;
						break;
					
					case FIRE:
						keyspressed &= ~GKEY_FIRE;
						break;
					
					case GAME_C:
						keyspressed &= ~GKEY_GAMEACTION_C;
						break;

					case GAME_D:
						keyspressed &= ~GKEY_GAMEACTION_D;
						break;
				}
				break;
		}
	}
	
	
	
	
	/// <summary>
	/// Drops every held key; unlike ResetKeys, it leaves the pointer state alone.
	/// </summary>
	internal virtual void releaseAllKeys()
	{
		keyspressed = 0;
	}

	/// <summary>
	/// Latches the press for UpdateKeys, which turns it into GKEY_SOFT1 or GKEY_SOFT2 in dbkeys for
	/// one frame.
	/// </summary>
	internal virtual void softKeyPressed(bool is_softkey2)
	{
		if (is_softkey2) 
		{
			SoftKey2_pressed = true;
		}
		else
		{
			SoftKey1_pressed = true;
		}
	}
	
	internal virtual void softKeyReleased(bool is_softkey2)
	{
	}
	
	
	/// <summary>
	/// Sets the left and right soft key labels from TXT_ ids. NONE hides a label, leaving its
	/// string null and width 0, and paint skips it. Widths come from the soft key font so paint can
	/// place and hit-test the labels. The text comes from the dictionary, so it follows the
	/// language active at the time of the call; frames is not used.
	/// </summary>
	internal virtual void SetSoftkeyTags(int str1, int str2, int frames)
	{
		soft1 = str1;
		soft2 = str2;
		
		refresh = true;
		
		soft1_str = null;
		soft2_str = null;
		soft1_w = 0;
		soft2_w = 0;
		
		BoxFont font = hfont[getSoftkeyFont()];
		
		if (str1!=NONE)
		{
			string text = BoxALApplication.dictionary(str1);
				soft1_str = font.getFromString(text);
				soft1_w = font.getWidth(soft1_str);
		}
		
		if (str2!=NONE)
		{
			string text = BoxALApplication.dictionary(str2);
				soft2_str = font.getFromString(text);
				soft2_w = font.getWidth(soft2_str);
		}
	}
	
	internal static int soft3 = NONE;
	internal static int soft4 = NONE;
	
	/// <summary>
	/// Same as SetSoftkeyTags for the two middle labels, which paint centres at 40% and 60% of the
	/// width and which act as game action keys instead of soft keys.
	/// </summary>
	internal virtual void SetMiddleSoftkeys(int str3, int str4)
	{
		soft3 = str3;
		soft4 = str4;
		
		refresh = true;
		
		soft3_str = null;
		soft4_str = null;
		soft3_w = 0;
		soft4_w = 0;
		
		BoxFont font = hfont[getSoftkeyFont()];
		
		if (str3!=NONE)
		{			
			string text = BoxALApplication.dictionary(str3);
				soft3_str = font.getFromString(text);
				soft3_w = font.getWidth(soft3_str);
		}
		
		if (str4!=NONE)
		{
			string text = BoxALApplication.dictionary(str4);
				soft4_str = font.getFromString(text);
				soft4_w = font.getWidth(soft4_str);
		}
	}

	
	
	
	internal static bool qa_enabled = false;
	internal static bool video_startup = false;
	internal static bool video_menu = false;
	
	
	
	
	
	/// <summary>
	/// Start of the demo exit message window: set on entering GAMESTATE_EXIT, and moved back 4000
	/// ms by soft key 2 to end it.
	/// </summary>
	internal static long checkTime = 0;
	
	internal static bool bCheatLocks = false;
	
	
	internal static bool bUnlockAll = false;
	internal static bool bRewindCheat = false;
	internal static bool bViewEnding = false;

	
	/// <summary>
	/// Raised when the screen should be repainted; paint clears it.
	/// </summary>
	internal static bool refresh = true;
	
	/// <summary>
	/// Current soft key text ids, NONE when hidden. applicationSuspend saves soft1 and soft2 into
	/// old_soft1 and old_soft2, and the resume tap restores them.
	/// </summary>
	internal static int soft1 = NONE;
	internal static int soft2 = NONE;
	/// <summary>
	/// Font-encoded label strings from BoxFont.getFromString, with their pixel widths below, filled
	/// by SetSoftkeyTags and SetMiddleSoftkeys.
	/// </summary>
	internal sbyte[] soft1_str = null;
	internal sbyte[] soft2_str = null;
	internal sbyte[] soft3_str = null;
	internal sbyte[] soft4_str = null;
	internal static int soft1_w = 0;
	internal static int soft2_w = 0;
	internal static int soft3_w = 0;
	internal static int soft4_w = 0;
	
	
	internal static int soft_ypos = 0;
	internal static int soft_col = 0xffffff;
	internal static int skRipple = 0;

	internal sbyte[] demoStr;
	
	
	internal static bool game_running = false;
	/// <summary>
	/// Starts true, but init steps 0 and 1 both set it to false before the exit handling reads it.
	/// </summary>
	internal static bool demomode = true;
	internal static bool buymore_menu = false;
	internal static bool buymore_exit = false;
	/// <summary>
	/// 0 while running; 1 from applicationSuspend until a tap resumes the game in threadFrame.
	/// </summary>
	internal static int suspended = 0;
	internal static int langSelect = 0;
	
	
	/// <summary>
	/// Config table filled by loadConfigData. It is null until then, so getAppProperty must not run
	/// earlier.
	/// </summary>
	internal static System.Collections.Hashtable properties = null;
	
	internal static string video_file;
	
	/// <summary>
	/// Game clock in milliseconds, real time minus pause_time, updated at the start of every
	/// unsuspended frame.
	/// </summary>
	internal static long time_current = 1;

	/// <summary>
	/// keys holds the bits held this frame, dbkeys the bits newly pressed this frame, and lkeys
	/// keyspressed as of the previous UpdateKeys, used for the edge test.
	/// </summary>
	internal static int keys = 0;
	internal static int dbkeys = 0;
	internal static int lkeys = 0;
	
	/// <summary>
	/// Load progress from 0 to 256: items done &lt;&lt; 8, divided by numtoload.
	/// </summary>
	internal static int bar = 0;

	internal static int cheat_rec = 0;
	internal static int cheat_flags = 0;

	internal static string jad_vendor;
	internal static string jad_name;
	internal static string jad_version;
	internal static string jad_democode;
	internal static string moregamestr;
	internal static string buymore_url;
	internal static string debugLoad;
	
	
	/// <summary>
	/// Save slots indexed by the SD_ constants; SD_Save writes them ahead of the level data.
	/// </summary>
	internal static int[] savedata = new int[NUM_SDS];
	
	internal static int old_soft1;
	internal static int old_soft2;
	
	internal static int numlangs = 0;
	internal static int[] langset;



	internal static bool loadmessage = false;
	
	internal static int dont_check_hide_notify = 0;

	/// <summary>
	/// Per-level award and score, MAX_LEVELS entries each, saved and loaded as interleaved pairs.
	/// </summary>
	internal static int[] level_state = new int[MAX_LEVELS];
	internal static int[] level_score = new int[MAX_LEVELS];
	

	/// <summary>
	/// pause_starttime is when the current suspension began. pause_time is the total of all
	/// suspensions, subtracted from real time to give time_current.
	/// </summary>
	internal static long pause_starttime = 0;
	internal static long pause_time = 0;

	/// <summary>
	/// Milliseconds between the last two unsuspended frames on the game clock.
	/// </summary>
	internal static int time_taken = 0;
	
	/// <summary>
	/// Loaded graphics indexed by GFX_ id, and fonts by font id; each array is sized by its count
	/// constant above.
	/// </summary>
	internal static BoxImage[] image = new BoxImage[NUM_GFXS];
	internal static BoxFont[] hfont = new BoxFont[NUM_FONTS];
	
	
	/// <summary>
	/// numtoload is the step count that bar is measured against; nextitem counts graphics loaded
	/// during start-up.
	/// </summary>
	internal static int numtoload = 0;
	
	internal static int nextitem = 0;
	
	/// <summary>
	/// Palette ids that cacheTheGamePals builds once; it nulls this field afterwards.
	/// </summary>
	internal static sbyte[] gamePalettes = new sbyte[]{0, 2, 4, 5, 6, 7, 8, 12, 17, 31, 32};
	
	
	internal static long starttime = 0;
	internal static short splashnum = 0;
	
	
	/// <summary>
	/// True when the latest pointer press came within DOUBLE_TAP_TIME of the previous one.
	/// </summary>
	internal static bool bDoubleTap = false;
	internal static int touchOffset = 0;
	
	
	
	/// <summary>
	/// True between pointerPressed and pointerReleased.
	/// </summary>
	internal static bool bPtrTouching = false;

	/// <summary>
	/// Where the pending tap landed; -1 means there is none. pointTapped clears it when a region
	/// claims the tap, and touchUpdate clears it on the second call after the press.
	/// </summary>
	internal static int tapX = -1;
	internal static int tapY = -1;
	/// <summary>
	/// dragX and dragY hold the last pointer position sampled; movedX and movedY add up the
	/// pointer's motion while it is down.
	/// </summary>
	internal static int dragX;
	internal static int dragY;
	internal static int movedX;
	internal static int movedY;
	/// <summary>
	/// Frames a tap stays pending: set to 2 on a press and counted down by touchUpdate.
	/// </summary>
	internal static int tapCount;
	internal static long tapTime;
	internal static int tapKey;
	internal static int touchKey;
	internal static bool buttonHeld;
	
	/// <summary>
	/// Graphics for each icon button, in ICON_ order. The last entry is the rewind graphic with
	/// BUTTON_FLIPPED, which drawButtons draws mirrored for ICON_FORWARD.
	/// </summary>
	internal static int[] iconButtons = new int[]{GFX_BUTTON_TICK, GFX_BUTTON_CROSS, GFX_BUTTON_PLAY, GFX_BUTTON_PAUSE, GFX_BUTTON_LOOK, GFX_BUTTON_REWIND, BUTTON_FLIPPED | GFX_BUTTON_REWIND};
	internal static int[] buttonState = new int[NUM_ICON_BUTTONS];
	internal static int[] buttonX = new int[NUM_ICON_BUTTONS];
	internal static int[] buttonY = new int[NUM_ICON_BUTTONS];
	
	/// <summary>
	/// Id of the current tune, or -1 after StopMusic; setMusicVolume applies the volume only while
	/// it is set.
	/// </summary>
	internal static int tuneCurrent = -1;
	/// <summary>
	/// tuneLoops asks CheckMusicLoop to keep restarting the tune. tuneNeedsRestart carries its
	/// request from one frame to the next. tuneStartTime and tuneLength, in milliseconds, time each
	/// pass.
	/// </summary>
	internal static bool tuneLoops = false;
	internal static bool tuneNeedsRestart = false;
	internal static long tuneStartTime = 0;
	internal static int tuneLength = 0;
	
	/// <summary>
	/// True between SuspendMusic and the next ResumeMusic, PlayMusic or RestartMusic;
	/// CheckMusicLoop does not time a paused tune.
	/// </summary>
	internal static bool tunePaused = false;

	/// <summary>
	/// Volumes passed to BoxALApplication.setVolume. volSound is applied on each PlaySFX; volMusic
	/// is applied when a tune starts or restarts and when setMusicVolume changes it.
	/// </summary>
	internal static int volMusic = 100;
	internal static int volSound = 100;

	internal static int music_playing = -1;

	private static string[][] preload = null;
	private static int first_res = 0;
	


	/// <summary>
	/// Starts a touch: records the tap point, resets the drag totals, and marks a double tap when
	/// this press comes within 500 ms of the previous one. tapCount 2 keeps the tap pending through
	/// the next frame: the next touchUpdate takes it to 1, and the one after takes it to 0 and
	/// clears the tap.
	/// </summary>
	protected internal virtual void pointerPressed(int button)
	{
		bPtrTouching = true;
		dragX = tapX = BoxALApplication.pointerX;
		dragY = tapY = BoxALApplication.pointerY;
		movedX = 0;
		movedY = 0;
		
		long now = BoxALApplication.timeInMillis();
		bDoubleTap = (now - tapTime) <= DOUBLE_TAP_TIME;
		tapTime = now;
		tapCount = 2;
	}
	
	/// <summary>
	/// Ends the touch but leaves tapX and tapY, so a quick tap released before the next frame can
	/// still be claimed.
	/// </summary>
	protected internal virtual void pointerReleased(int button)
	{
		bPtrTouching = false;
		movedX = 0;
		movedY = 0;
	}
	
	/// <summary>
	/// Forces the released pointer state; ResetKeys calls it.
	/// </summary>
	internal virtual void touchReset()
	{
		pointerReleased(0);
	}
	
	/// <summary>
	/// Called once per frame from UpdateKeys: ages the pending tap, and while the pointer is down
	/// adds this frame's movement to movedX and movedY.
	/// </summary>
	internal virtual void touchUpdate()
	{
		if (tapCount > 0)
		{
			if (--tapCount == 0) tapX = tapY = -1;
		}
		
		if (bPtrTouching)
		{
			movedX += BoxALApplication.pointerX - dragX;
			dragX = BoxALApplication.pointerX;
			movedY += BoxALApplication.pointerY - dragY;
			dragY = BoxALApplication.pointerY;
		}
	}
	
	/// <summary>
	/// Reports whether the pending tap lies in the half-open box left &lt;= x &lt; right, top &lt;=
	/// y &lt; bottom, and consumes it on success so no later test sees the same tap. Call order
	/// decides which region wins: checkButtons runs before paint's soft keys. A box from 0, 0 to
	/// 100, 50 takes a tap at 99, 49 but not one at 100, 49.
	/// </summary>
	internal static bool pointTapped(int left, int top, int right, int bottom)
	{
		if (tapX < 0 || tapY < 0) return false;
		if (tapX < left) return false;
		if (tapX >= right) return false;
		if (tapY < top) return false;
		if (tapY >= bottom) return false;
		
		tapX = tapY = -1;
		return true;
	}
	
	/// <summary>
	/// Whether the pointer is down now inside the half-open box. Unlike pointTapped it consumes
	/// nothing, so it can be asked every frame.
	/// </summary>
	internal static bool pointTouched(int left, int top, int right, int bottom)
	{
		if (!bPtrTouching) return false;
		if (BoxALApplication.pointerX < left) return false;
		if (BoxALApplication.pointerX >= right) return false;
		if (BoxALApplication.pointerY < top) return false;
		if (BoxALApplication.pointerY >= bottom) return false;
		
		return true;
	}
	
	/// <summary>
	/// Whether the last known pointer position is inside the box, whether or not the pointer is
	/// down; paint uses it to highlight the soft key under the pointer.
	/// </summary>
	internal static bool pointHoverOver(int left, int top, int right, int bottom)
	{
		if (BoxALApplication.pointerX < left) return false;
		if (BoxALApplication.pointerX >= right) return false;
		if (BoxALApplication.pointerY < top) return false;
		if (BoxALApplication.pointerY >= bottom) return false;
		
		return true;
	}
	
	/// <summary>
	/// Hides every icon button and clears the held flag.
	/// </summary>
	internal static void clearAllButtons()
	{
		for (int i=0; i<NUM_ICON_BUTTONS; i++)
		{
			buttonState[i] = 0;
		}
		buttonHeld = false;
	}
	
	/// <summary>
	/// Hides one button; this is needed before showButton can move it, since showButton ignores a
	/// button that is already showing.
	/// </summary>
	internal static void clearButton(int id)
	{
		buttonState[id] = 0;
	}
	
	/// <summary>
	/// Shows a hidden button at x, y and resets its other state bits. If the button is already
	/// showing, nothing changes, including its position.
	/// </summary>
	internal static void showButton(int id, int x, int y)
	{
		if ((buttonState[id] & BUTTON_SHOWING) == 0)
		{
			buttonState[id] = BUTTON_SHOWING;
			buttonX[id] = x;
			buttonY[id] = y;
		}
	}
	
	/// <summary>
	/// Reports and consumes a click; clearing the CLICKED bit means one release gives exactly one
	/// true. It also drops bPtrTouching and plays the switch sound, so the click sound comes from
	/// here and not from checkButtons.
	/// </summary>
	internal static bool buttonClicked(int id)
	{
		if ((buttonState[id] & BUTTON_CLICKED) != 0)
		{
			buttonState[id] &= ~BUTTON_CLICKED;
			bPtrTouching = false;
			PlaySFX( SFX_SWITCH );
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Per-frame button state machine, run from threadFrame after UpdateKeys. A tap inside a
	/// showing button depresses it; while the pointer stays down, leaving the box releases the
	/// button without a click. Lifting the pointer while depressed turns it into a click for
	/// buttonClicked. The first showing button in index order that contains the tap takes it, so
	/// lower indices win on overlap.
	/// </summary>
	internal static void checkButtons()
	{
		buttonHeld = false;
		
		for (int i=0; i<NUM_ICON_BUTTONS; i++)
		{
			if ((buttonState[i] & BUTTON_SHOWING) != 0)
			{
				int x1 = buttonX[i];
				int y1 = buttonY[i];
				int x2 = x1 + ICON_BUTTON_W;
				int y2 = y1 + ICON_BUTTON_H;
				
				// A quick tap released before this frame is still caught: the tap depresses the
				// button here, and the next frame sees the pointer up and records the click.
				if ((buttonState[i] & BUTTON_DEPRESSED) == 0)
				{
					if (pointTapped(x1, y1, x2, y2))
					{
						buttonState[i] |= BUTTON_DEPRESSED;
						buttonHeld = true;
					}
				}
				else if (bPtrTouching)
				{
					if (!pointTouched(x1, y1, x2, y2))
						buttonState[i] &= ~BUTTON_DEPRESSED;
					else
						buttonHeld = true;
				}
				else
				{
					buttonState[i] = (buttonState[i] & ~BUTTON_DEPRESSED) | BUTTON_CLICKED;
				}
			}
		}
	}
	
	/// <summary>
	/// Draws each showing button as the GFX_BUTTON_MENU background plus its icon, using frame 1
	/// when depressed and frame 0 otherwise. An iconButtons entry carries the graphic id in its low
	/// 8 bits; with BUTTON_FLIPPED the icon is drawn mirrored, 72 pixels further right, so it
	/// covers the same box. For ICON_FORWARD the entry is BUTTON_FLIPPED | 138, giving graphic 138
	/// drawn with HXFLIP.
	/// </summary>
	internal static void drawButtons(Graphics g)
	{
		for (int i=0; i<NUM_ICON_BUTTONS; i++)
		{
			int state = buttonState[i];
			if ((state & BUTTON_SHOWING) != 0)
			{
				int x = buttonX[i];
				int y = buttonY[i];
				int frame = ((state & BUTTON_DEPRESSED) != 0) ? 1 : 0;
				int gfx = iconButtons[i] & 0xff;
				int flags = 0;
				int xoff = 0;
				if ((iconButtons[i] & BUTTON_FLIPPED) != 0)
				{
					flags = HXFLIP;
					xoff = ICON_BUTTON_W;
				}
				
				image[GFX_BUTTON_MENU].draw( g, x, y, frame, 0 );
				image[gfx].draw( g, x + xoff, y, frame, flags );
			}
		}
	}
	
	internal virtual void applicationSuspend()
	{
		// Nothing can draw the suspend screen until the first init step is done, and a second
		// suspend must keep the first one's start time.
		if (suspended > 0 || game_state == GAMESTATE_INIT) return;
		
		// threadFrame restores the soft keys and adds the time since pause_starttime to
		// pause_time on the tap that resumes.
		pause_starttime = BoxALApplication.timeInMillis();
		old_soft1 = soft1;
		old_soft2 = soft2;
		SuspendMusic();
		ResetKeys();
		suspended = 1;
	}
	
	/// <summary>
	/// Only restarts paused music; the game stays suspended until threadFrame sees a tap, so the
	/// tune can play behind the suspend screen.
	/// </summary>
	internal virtual void applicationResume(bool appHadBeenSuspended)
	{
		ResumeMusic();
	}



	/// <summary>
	/// Fills the whole canvas with col after resetting the clip, so an earlier narrower clip cannot
	/// leave part of the screen uncleared.
	/// </summary>
	internal static void ClearScr( Graphics g, int col )
	{
		g.setColor( col );
		g.setClip( 0, 0, canvas_width, canvas_height );
		g.fillRect( 0, 0, canvas_width, canvas_height );
	}
	
	/// <summary>
	/// Queues the menu graphics and resets the start-up progress counters. numtoload is the queued
	/// count, so bar reaches 256 when nextitem equals it.
	/// </summary>
	internal static void InitLoader()
	{
		Game.RequestListedGFX( Menus.menuGFX, 0 );
		
		bar = 0;
		nextitem = 0;
		numtoload = Game.CountRequestedGFX();
	}
	
	/// <summary>
	/// Sets up the resource file and all fonts in one call, where the start-up path spreads the
	/// same work over separate frames.
	/// </summary>
	internal static void InitGraphics()
	{
		BoxImage.initialise( "/res.dat" );

		Game.InitFonts();
	}
	
	internal static void DrawSoftKey(Graphics g, sbyte[] txt, int xpos, int ypos, int font, int format)
	{
		hfont[font].drawString(g, txt, xpos, ypos, format, false);
	}

	
	
	/// <summary>
	/// Sets defaults before SD_Load: one save slot, sound on, language 0, vibration on, and every
	/// level unplayed with score 0. Slots not set here keep the array default of 0.
	/// </summary>
	internal static void SD_Init()
	{
		BoxALApplication.allocateSaveSlots( 1 );
		savedata[SD_SOUND] = 1;
		
		EnableSound( true );
		
		savedata[SD_LANGUAGE] = 0;
		savedata[SD_OPT_VIBRATION] = 1;
		initGameLevels();
	}
	
	internal static void initGameLevels()
	{
		for (int l=0; l<MAX_LEVELS; l++)
		{
			level_state[l] = LEVELSTATE_UNPLAYED;
			level_score[l] = 0;
		}
		
		
	}


	/// <summary>
	/// Reads the record that SD_Save writes: NUM_SDS ints into savedata, then a state and a score
	/// for each level. Any exception, including a short record, is swallowed, and values read
	/// before it stay, so a truncated record can leave savedata updated and the levels partly
	/// updated. The language and sound settings are applied afterwards either way.
	/// </summary>
	internal static void SD_Load()
	{
		sbyte[] data = null;
		
		try
		{
			data = BoxALApplication.loadData( 0 );
			
			if (data != null)
			{
				int i;
				ByteArrayInputStream bais = new ByteArrayInputStream(data);
				DataInputStream dis = new DataInputStream(bais);
			
				for (i = 0; i < NUM_SDS; i++)
					savedata[i] = dis.readInt();
			
				for (i = 0; i < MAX_LEVELS; i++)
				{
					level_state[i] = dis.readInt();
					level_score[i] = dis.readInt();
				}
				
				BoxALApplication.DebugOut( 0, "!! Data Loaded !!" );
			
				try
				{
					dis.Close();
				} catch (System.Exception) {}
			}
		} catch(System.Exception) {}
		
		// The language slot is narrowed to sbyte, so values above 127 wrap to negative.
		BoxALApplication.babdialect = (sbyte) savedata[SD_LANGUAGE];
		

		EnableSound( savedata[SD_SOUND] > 0 );
	}
	
	/// <summary>
	/// Writes the whole record in one go: 19 ints of savedata, then 100 (state, score) pairs, 219
	/// ints in all, in exactly the order SD_Load reads them. If writing or saving throws, it
	/// returns without the log line.
	/// </summary>
	internal static void SD_Save()
	{
		int i;

		ByteArrayOutputStream baos = new ByteArrayOutputStream();
		DataOutputStream dos = new DataOutputStream(baos);

		try
		{
			for (i = 0; i < NUM_SDS; i++)
				dos.writeInt(savedata[i]);

			for (i = 0; i < MAX_LEVELS; i++)
			{
				dos.writeInt(level_state[i]);
				dos.writeInt(level_score[i]);
			}
			
			BoxALApplication.saveData( 0, baos.toByteArray() );
		} catch (System.Exception) {return;}
		
		try {dos.Close();}catch(System.Exception){}
		
		BoxALApplication.DebugOut( 0, "!! Data Saved !!" );
	}
	
	
		
	/// <summary>
	/// Registers Game.soundFiles with the platform, each marked as music or not by
	/// Game.soundIsMusic.
	/// </summary>
	public static void InitSound()
	{
		debug("InitSound " );
		BoxALApplication.loadSounds( Game.soundFiles, Game.soundIsMusic );
	}
	
	
	/// <summary>
	/// Plays effect sfx and then sets its volume to volSound; ids at or past Game.soundFiles.Length
	/// are ignored.
	/// </summary>
	internal static void PlaySFX( int sfx )
	{
		if(sfx < Game.soundFiles.Length)
		{
			debug("PlaySFX( " + sfx + ": " + Game.soundFiles[sfx] + " )");
			BoxALApplication.playSound( sfx );
			BoxALApplication.setVolume( sfx, volSound );
		}
	}
	
	internal static void StopSFX( int sfx )
	{
		if(sfx < Game.soundFiles.Length)
		{
			BoxALApplication.stopSound( sfx );
		}
	}

	
	/// <summary>
	/// Picks a variant by adding Effects.randRange(r) to the base id, so the variants must sit at
	/// consecutive ids starting at sfx, like SFX_FOOTSTEP_1 to SFX_FOOTSTEP_7. PlaySFX still drops
	/// a result past the end of the sound table.
	/// </summary>
	internal static void PlaySFXrnd( int sfx, int r )
	{
		PlaySFX( sfx + Effects.randRange( r ) );
	}
	
	
	/// <summary>
	/// Stores the music volume and applies it at once when a tune is current; otherwise it takes
	/// effect when the next tune starts.
	/// </summary>
	internal static void setMusicVolume( int vol )
	{
		volMusic = vol;
		
		if(tuneCurrent >= 0)
		{
			BoxALApplication.setVolume( tuneCurrent, volMusic );
		}
	}
	
	/// <summary>
	/// Takes effect on the next PlaySFX, which sets each effect's volume as it starts; effects
	/// already playing keep their volume.
	/// </summary>
	internal static void setSoundVolume( int vol )
	{
		volSound = vol;
	}
	
	
	
	/// <summary>
	/// Starts a tune and sets up looping; Game.soundLength is in seconds and becomes milliseconds
	/// here, so 45 gives tuneLength 45000. A positive length plays the tune once and leaves looping
	/// to CheckMusicLoop when bLoop is set. A negative length passes bLoop to the platform instead.
	/// A length of 0 stops the old tune and plays nothing.
	/// </summary>
	internal static void PlayMusic( int tune, bool bLoop )
	{
		debug("PlayMusic( " + tune + " )");
		
		tuneCurrent = tune;
		
		tuneLoops = bLoop;
		tuneNeedsRestart = false;

		tunePaused = false;
		
		tuneLength = Game.soundLength[tune] * 1000;
		tuneStartTime = BoxALApplication.timeInMillis();
		
		// The previous tune is stopped first in every case.
		BoxALApplication.stopTune();
		
		if(tuneLength > 0)
			BoxALApplication.playTune( tune );
		else if(tuneLength < 0) {
			BoxALApplication.playTune( tune, bLoop );
		}
		
		BoxALApplication.setVolume( tune, volMusic );
	}
	
	/// <summary>
	/// Pauses the tune and marks it paused, so CheckMusicLoop stops timing it and ResumeMusic knows
	/// to restart it.
	/// </summary>
	internal static void SuspendMusic()
	{
		debug("Suspending Music");
		
		BoxALApplication.pauseTune();
		
		tunePaused = true;
	}
	
	/// <summary>
	/// Acts only after SuspendMusic; when nothing is paused it does nothing.
	/// </summary>
	internal static void ResumeMusic()
	{
		if(tunePaused)
		{
			BoxALApplication.restartTune();
			tunePaused = false;
			System.Console.WriteLine("ResumeMusic()");
		}
	}
	
	/// <summary>
	/// Stops the tune and backdates tuneStartTime so CheckMusicLoop sees the length run out 500 ms
	/// from now. With tuneLength 30000 the start becomes now - 29500, and at now + 501 the elapsed
	/// 30001 exceeds 30000. The restart follows only for a looping tune with a positive length.
	/// </summary>
	internal static void RestartMusic()
	{
		BoxALApplication.stopTune();
		
		tuneStartTime = BoxALApplication.timeInMillis() + 500 - tuneLength;
		
		tunePaused = false;
	}
	
	/// <summary>
	/// Loops tunes by hand over two frames. One call sees that the tune has played longer than
	/// tuneLength and sets tuneNeedsRestart. The next call stops it, plays it again from the start,
	/// and resets the timer and volume. Tunes played with a negative length are left to the
	/// platform and never timed here.
	/// </summary>
	internal static void CheckMusicLoop()
	{
		if(tuneNeedsRestart)
		{
			debug("Restarting tune: " + tuneCurrent);
			
			BoxALApplication.stopTune();
			BoxALApplication.playTune( tuneCurrent );
			
			
			
			tuneStartTime = BoxALApplication.timeInMillis();
			
			BoxALApplication.setVolume( tuneCurrent, volMusic );
			
			tuneNeedsRestart = false;
		}
		
		// Only a looping, current, timed and unpaused tune is checked.
		if( tuneLoops && (tuneCurrent >= 0) && (tuneLength > 0) && !tunePaused)
		{
			long currTime = BoxALApplication.timeInMillis();
			
			if(currTime - tuneStartTime > tuneLength)
			{
				debug("Needs Restart");
				tuneNeedsRestart = true;
			}
		}
	}
	
	
	/// <summary>
	/// Stops the tune and clears looping, so CheckMusicLoop will not start it again, and
	/// setMusicVolume has no tune to apply to.
	/// </summary>
	internal static void StopMusic()
	{
		BoxALApplication.stopTune();
		tuneLoops = false;
		tuneNeedsRestart = false;
		tuneCurrent = -1;
	}
	
	
	internal static void EnableSound( bool switchon )
	{
		BoxALApplication.setSoundOn( switchon );
	}
	
	/// <summary>
	/// Like StopMusic, but also resets music_playing to -1.
	/// </summary>
	internal static void KillSounds()
	{
		music_playing = -1;
		StopMusic();
	}
	
	internal static void EnableVibration( bool switchon )
	{
	}
	
	/// <summary>
	/// Vibrates only when the vibration option slot holds exactly 1; SD_Init sets it to 1 by
	/// default.
	/// </summary>
	internal static void vibrate( int len )
	{
		if (savedata[SD_OPT_VIBRATION]==1)
		{
			BoxALApplication.Vibrate( len );
		}
	}
	
	
	
	private static int curLocale = 0;
	/// <summary>
	/// Loads the language text through bab_init, then records the locale in curLocale.
	/// </summary>
	internal virtual void LoadLang( int lang )
	{
		BoxALApplication.bab_init( "/language", null, lang );
	
		setTextLanguage( lang );
	}
	
	
	internal static void setTextLanguage( int locale )
	{
		curLocale = locale;
	}

 
	
	/// <summary>
	/// All debug output here goes to BoxALApplication.DebugOut at level 0.
	/// </summary>
	internal static void debug(string str)
	{ 
		BoxALApplication.DebugOut( 0, str );
	}
}
