/*
 * Holds the game's shared numbering: ids for menus, saved settings, sounds, graphics slots, image
 * assets, text strings, object types, animation sequences, script opcodes and flag bits. It also
 * keeps a few live statics, such as the drawing target g, the per-slot loadState flags and the
 * menu scroll positions. Graphics loading runs through loadState. Callers mark slots required,
 * CountRequestedGFX sizes the job, LoadNextGFX builds one slot per call through GFXDef and
 * BoxImage, and UnloadSurplusGFX frees what is no longer marked. LoadDataArrays must run first,
 * through InitApp, because GFXDef, obj_props, levelprop and the animation sequences all come from
 * the table it reads.
 */
using System;
using System.Windows.Forms;
using System.Collections;



using Microsoft.DirectX.Direct3D;

/// <summary>
/// Every member used elsewhere is static. Constructing a Game only records the parent in p, so all
/// instances share one set of tables, one load state and one drawing target.
/// </summary>
public class Game
{
	internal const string ho_string = "(c)2008 Sample Games Ltd.";
	internal const string ho_string2 = "www.samplegames.example";
	internal const string sd_string = "zerodat";
	internal const int BODGETOUCHY = 56;
	/// <summary>
	/// These switches are compile-time constants, so any branch that tests them is settled when the
	/// program is built. Changing one needs a rebuild and affects every reader at once.
	/// </summary>
	internal const bool ALWAYSRETAIL = false;
	internal const bool SKIPMENUS = false;
	internal const bool SKIPCAPTIONS = false;
	internal const int TESTLEVEL = 36;
	internal const int HASHCODE_RETAIL = -617740400;

	/// <summary>
	/// Page ids for the menu system, numbered 0 to 34 without gaps; menu_page holds one of them.
	/// Because they are plain consecutive ints, inserting a page in the middle shifts every later
	/// id.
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

	/// <summary>
	/// Current menu page. It starts at MENU_LANG, the first id in the numbering.
	/// </summary>
	internal static int menu_page = MENU_LANG;

	internal const int FIRST_SOUND_MENU = 2;

	/// <summary>
	/// Slot indices into the persistent settings record. NUM_SDS gives its length, 19, so a new
	/// slot takes index 19 and NUM_SDS must rise with it.
	/// </summary>
	internal const int SD_SOUND = 0;
	internal const int SD_LANGUAGE = 1;
	internal const int SD_OPT_VIBRATION = 2;
	internal const int SD_SEEN_WINSCREEN = 3;
	internal const int SD_VOLUME_MUSIC = 4;
	internal const int SD_VOLUME_SOUND = 5;
	/// <summary>
	/// Best-score slots follow a fixed offset: SD_BESTSCORE_nn sits at index nn + 3. So
	/// SD_BESTSCORE_03 is 6 and SD_BESTSCORE_15 is 18, the last slot before NUM_SDS.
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
	internal const int NUM_SDS = 19;

	/// <summary>
	/// Medal states rise in order: unplayed 0, rosette 1, bronze 2, silver 3, gold 4. A plain
	/// greater-than comparison therefore ranks two results. MAX_LEVELS caps the level count at 100.
	/// </summary>
	internal const int MAX_LEVELS = 100;
	internal const int LEVELSTATE_UNPLAYED = 0;
	internal const int LEVELSTATE_ROSETTE = 1;
	internal const int LEVELSTATE_BRONZE = 2;
	internal const int LEVELSTATE_SILVER = 3;
	internal const int LEVELSTATE_GOLD = 4;

	/// <summary>
	/// Tunes and sound effects share one id space. Ids 0 to 15 are tunes, with 14 and 15 spare, and
	/// effects start at 16. The same id indexes soundFiles and soundIsMusic, and for ids below 16
	/// also soundLength, so the three arrays must keep this order.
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
	/// First effect id. Effects run from here to SFX_SCREEB_THROWN_2 at 102 without gaps, giving
	/// 103 sound ids in total.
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
	/// Touch boxes are rows of NUM_TBOX_VARS ints: a reference id at TBOX_REF, then two corner
	/// points, x,y and x2,y2.
	/// </summary>
	internal const int TOUCH_CENTRE_REGION = 50;
	internal const int TBOX_REF = 0;
	internal const int TBOX_X = 1;
	internal const int TBOX_Y = 2;
	internal const int TBOX_X2 = 3;
	internal const int TBOX_Y2 = 4;
	internal const int NUM_TBOX_VARS = 5;
	/// <summary>
	/// Reference ids for the NUM_TBOXS touch boxes: the slider, two arrows and ten menu rows, from
	/// TBREF_MENU_0 at 3 to TBREF_MENU_9 at 12.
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
	/// MILLIS_PER_TICK and TICKS_PER_SEC describe the same rate: 50 ms times 20 ticks is one
	/// second. They should change together.
	/// </summary>
	internal const int MILLIS_PER_TICK = 50;
	internal const int TICKS_PER_SEC = 20;
	internal const int MAX_MENU_ITEMS = 16;
	internal const int SOFTFRAMES = 40;
	internal const int MAX_DOUBLETAP_TIME = 400;
	internal const long NO_HIDE_NOTIFY_TIME = 6000L;
	internal const int EDIT_TAPTIME = 1000;
	internal const int EDIT_TYPE_TEXT = 0;
	internal const int EDIT_TYPE_NUMERIC = 1;

	/// <summary>
	/// Top-level game states. Only the numbering is fixed here, with GAMESTATE_INIT as 0 and
	/// GAMESTATE_VIDEO as 8.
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
	internal const int MENUSTATE_STANDARD = 0;
	internal const int MENUSTATE_INITIALISE = 1;
	internal const int MENUSTATE_INGAME_PAUSE = 2;
	internal const int MENUSTATE_FROM_ISLAND = 3;
	/// <summary>
	/// Per-slot load flags kept in loadState, one bit each so they combine. LS_LOADED means
	/// GoGoRescue.image holds a built image. LS_REQUIRED means the next load pass wants the slot.
	/// LS_PERMANENT keeps the slot required through ClearRequestedGFX and keeps it loaded through
	/// UnloadSurplusGFX.
	/// </summary>
	internal const int LS_LOADED = 1;
	internal const int LS_REQUIRED = 2;
	internal const int LS_PERMANENT = 4;
	/// <summary>
	/// Graphics slot ids, 0 to 151. Each indexes loadState and GoGoRescue.image, and times three
	/// indexes GFXDef. A slot is not an image file: GFXDef maps it to an IMG_ asset id, and
	/// RequestMapGFX can point one slot at different assets over time.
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
	internal const int GFX_SPARK = 999;
	internal const int GFX_FIREBABY = 999;
	/// <summary>
	/// Size of the slot range, and loadState is allocated with it. A new GFX_ id must fall below
	/// it, with NUM_GFXS raised to match.
	/// </summary>
	internal const int NUM_GFXS = 152;

	/// <summary>
	/// One flag word per graphics slot, built from the LS_ bits. Every loading, counting and
	/// unloading decision in this class reads this array.
	/// </summary>
	internal static int[] loadState = new int[NUM_GFXS];
	/// <summary>
	/// Shared drawing target for every draw method here. It must be assigned before DrawStdBgd,
	/// DrawLoadBar or DrawSuspendScreen runs.
	/// </summary>
	internal static Graphics g;
	internal static int fadecount = 0;
	internal static int loadcount = 0;
	internal static int numtoload = 0;
	/// <summary>
	/// -4096 is 0xFFFFF000 in two's complement, so ANDing with it clears the low 12 bits and keeps
	/// the rest. For example 5000 &amp; MASK_FFF is 4096.
	/// </summary>
	internal const int MASK_FFF = -4096;
	/// <summary>
	/// The 0xff000000 literal exceeds int.MaxValue, so the unchecked cast keeps its bits and yields
	/// the negative int -16777216, with only the top byte set.
	/// </summary>
	internal const int ALPHA = unchecked((int)0xff000000);
	/// <summary>
	/// Fixed-point format with 8 fraction bits: MANTISSA_ONE 256 is 1.0, MANTISSA_TWO is 2.0,
	/// MANTISSA_HALF is 0.5, and MANTISSA_MASK keeps the fraction. For example 640 is 2.5, since
	/// 640 &gt;&gt; 8 is 2 and 640 &amp; 255 is 128, a half.
	/// </summary>
	internal const int MANTISSA = 8;
	internal const int MANTISSA_ONE = 256;
	internal const int MANTISSA_TWO = 512;
	internal const int MANTISSA_HALF = 128;
	internal const int MANTISSA_MASK = 255;
	/// <summary>
	/// Level flags sit in bits 16 to 23, which leaves the low 16 bits free for another value in the
	/// same int, as the entries of districts and introLevels use them. For example 65545 is
	/// LEVEL_TUTORIAL (65536) plus 9.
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
	/// Indices into GoGoRescue.hfont. NUM_FONTS gives five slots, and TXTSCREEN_FONT reuses the
	/// small font.
	/// </summary>
	internal const int SMLFONT = 0;
	internal const int LRGFONT = 1;
	internal const int LRGFONT_RED = 2;
	internal const int MENUFONT = 3;
	internal const int MENUFONT_RED = 4;
	internal const int NUM_FONTS = 5;
	internal const int TXTSCREEN_FONT = SMLFONT;
	/// <summary>
	/// Display phase ids count from DISPLAY_INIT at 0 and skip 5, so DISPLAY_LOADING is 6.
	/// </summary>
	internal const int 
DISPLAY_INIT = 0;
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
internal const int EXIT_TIME = 5000;

public const int TIME_INTRO_MINIMUM = 4000;
public const int TIME_SPLASH_MINIMUM = 2000;
public const int TIME_OUTRO_MINIMUM = 4000;

/// <summary>
/// Passed to setCharSpacing and setLineSpacing in InitFont1 to InitFont4. The small font takes the
/// FONT_SML pair, both menu fonts take the FONT_LRG pair, and the large font takes only
/// FONT_GAME_CHARSPACE.
/// </summary>
internal const int FONT_SML_CHARSPACE = -5;
internal const int FONT_SML_LINESPACE = -1;
internal const int FONT_LRG_CHARSPACE = -2;
internal const int FONT_LRG_LINESPACE = -12;
internal const int FONT_GAME_CHARSPACE = 0;
internal const int SOFT_YOFF = 65;
internal const int SOFT_YOFF_SML = 28;
/// <summary>
/// Vertical distance DrawStdBgd uses, measured from the top edge of the menu background to the line
/// where cloud reflections start and above which the clouds are drawn.
/// </summary>
internal const int HORIZON = 274;

internal static readonly int[] cheat_codes = new int[]{
		0x123467,
		0x764321,
		0x112233
};

internal static sbyte[] enable_strings = new sbyte[]{
		TXT_ENABLE_SOUND,
		TXT_ENABLE_VIBRATION,
		TXT_CONFIRM_RESET
};

/// <summary>
/// Cheat feature bits, one per feature so they combine. CHEAT_START has the same value, 1, as
/// CHEAT_ALLLEVELS.
/// </summary>
internal const int CHEAT_ALLLEVELS = 0x00000001;
internal const int CHEAT_NODAMAGE = 0x00000002;
internal const int CHEAT_DEBUG = 0x00000004;
internal const int CHEAT_START = 0x00000001;

/// <summary>
/// Sentinels. NONE and LASTPOS are negative, so they cannot clash with a valid array index. INVALID
/// is set well above the small id ranges in this class.
/// </summary>
internal const int NONE = -1;
internal const int LASTPOS = -2;
internal const int INVALID = 9876;

/// <summary>
/// Key state bits, one per key, so a whole input state fits in one int and is tested with AND. Bit
/// 11 is skipped. GKEY_CANCEL_ACTION at bit 30 is the highest bit that keeps the value positive.
/// </summary>
internal const int GKEY_LEFT = 1 << 0;
internal const int GKEY_RIGHT = 1 << 1;
internal const int GKEY_UP = 1 << 2;
internal const int GKEY_DOWN = 1 << 3;
internal const int GKEY_FIRE = 1 << 4;
internal const int GKEY_A = 1 << 5;
internal const int GKEY_B = 1 << 6;
internal const int GKEY_C = 1 << 7;
internal const int GKEY_D = 1 << 8;
internal const int GKEY_SOFT1 = 1 << 9;
internal const int GKEY_SOFT2 = 1 << 10;
internal const int GKEY_0 = 1 << 12;
internal const int GKEY_1 = 1 << 13;
internal const int GKEY_2 = 1 << 14;
internal const int GKEY_3 = 1 << 15;
internal const int GKEY_4 = 1 << 16;
internal const int GKEY_5 = 1 << 17;
internal const int GKEY_6 = 1 << 18;
internal const int GKEY_7 = 1 << 19;
internal const int GKEY_8 = 1 << 20;
internal const int GKEY_9 = 1 << 21;
internal const int GKEY_GAMEACTION_D = 1 << 22;
internal const int GKEY_GAMEACTION_C = 1 << 23;
internal const int GKEY_DOUBLETAP = 1 << 24;
internal const int GKEY_CLEAR = 1 << 25;
internal const int GKEY_TOUCH = 1 << 26;
internal const int GKEY_QWERTY = 1 << 27;
internal const int GKEY_TAB = 1 << 28;
internal const int GKEY_DO_ACTION = 1 << 29;
internal const int GKEY_CANCEL_ACTION = 1 << 30;
	
/// <summary>
/// Composite masks. Testing (keys &amp; GKEY_SELECT) != 0 is true if any of fire, keypad 5 or the
/// first soft key is down, so one check accepts several inputs. GKEY_ESCAPE is only another name
/// for GKEY_QWERTY.
/// </summary>
internal const int GKEY_ESCAPE = GKEY_QWERTY;
internal const int GKEY_SELECT = (GKEY_FIRE | GKEY_5 | GKEY_SOFT1);
internal const int GKEY_USE = (GKEY_FIRE | GKEY_5);
internal const int GKEY_SELECT_NO5 = (GKEY_FIRE | GKEY_SOFT1);
internal const int GKEY_BACK = GKEY_SOFT2;
internal const int GKEY_ANYKEY = GKEY_SELECT | GKEY_SOFT1 | GKEY_SOFT2;
internal const int GKEY_DIRKEY = GKEY_LEFT | GKEY_RIGHT | GKEY_UP | GKEY_DOWN;
/// <summary>
/// Every direction-like input: the four arrows, the eight keypad digits around 5, and touch. Keypad
/// 5 is not included here; it appears in GKEY_USE and GKEY_SELECT instead.
/// </summary>
internal const int GKEY_MOREDIRKEYS = GKEY_DIRKEY | GKEY_1 | GKEY_2 | GKEY_3 | GKEY_4 | GKEY_6 | GKEY_7 | GKEY_8 | GKEY_9 | GKEY_TOUCH;
internal const int GKEY_NUMBER = GKEY_0 | GKEY_1 | GKEY_2 | GKEY_3 | GKEY_4 | GKEY_5 | GKEY_6 | GKEY_7 | GKEY_8 | GKEY_9;
internal const int GKEY_DIR_LEFT = GKEY_LEFT | GKEY_4;
internal const int GKEY_DIR_RIGHT = GKEY_RIGHT | GKEY_6;
internal const int GKEY_DIR_UP = GKEY_UP | GKEY_2;
internal const int GKEY_DIR_DOWN = GKEY_DOWN | GKEY_8;
/// <summary>
/// Each direction merges its arrow key with its keypad digit: 4 for left, 6 for right, 2 for up and
/// 8 for down. One test then covers both layouts, and GKEY_ANY_DIR ORs all four.
/// </summary>
internal const int GKEY_ANY_DIR = GKEY_DIR_LEFT | GKEY_DIR_RIGHT | GKEY_DIR_UP | GKEY_DIR_DOWN;

/// <summary>
/// The unchecked cast keeps the top bit set, so GGA_FAIL is a negative int.
/// </summary>
internal const int GGA_FAIL = unchecked((int)0x90000001);

internal const int NUM_KEY_SETS = 11;
internal const int NUM_KEYS_PER_SET = 8;

/// <summary>
/// Per-level property rows, filled from the data table by LoadDataArrays. It stays null until that
/// has run.
/// </summary>
internal static int[][] levelprop;
/// <summary>
/// Six districts, one inner array each, laid out as value pairs. In each pair the first value is a
/// TXT_ level-name id, 96 being TXT_TRAINING_00. The second splits into LEVEL_ flag bits at 16 and
/// above plus a low part. For example 2359303 is 0x240007, which is LEVEL_DANGER and
/// LEVEL_HAS_TIMER with 7 below. And 5373960 is LEVEL_BONUS, LEVEL_HAS_SCORE and
/// LEVEL_HAS_TIMELIMIT with 8 below.
/// </summary>
internal static int[][] districts = new int[][]{new int[]{96,65545,97,65536,98,1,99,65538,100,3,
101,65540,102,5,103,6,104,2359303,105,5373960},new int[]{
106,65552,107,17,108,65554,109,19,110,20,111,21,112,2621462,113,23,114,65560,115,
25,116,2359322,117,5373979,},new int[]{118,65568,119,65569,120,34,121,35,125,2621482,122,65572,
123,37,124,38,125,2621479,126,2359336,127,2228265,},new int[]{128,65584,129,49,130,50,131,51,132,52,133,2621493,
134,54,135,55,136,56,137,2359353,138,1179706,},new int[]{139,65600,140,65,141,65602,142,67,143,68,144,69,145,
2621510,146,2359367,147,1179720,},new int[]{148,2359376,149,2359377,150,2359378,151,2359379,152,2359380,153,2359381,154,2359382,155,2359383,
156,2359384,157,2359385,158,2359386,159,2359387,160,2228316,}};
/// <summary>
/// Index 0 holds 0. Each of the other five entries is LEVEL_INTRO (8388608, bit 23) plus a low
/// value, running 95 to 99 in order.
/// </summary>
internal static int[] introLevels = new int[]{0,8388703,8388704,8388705,8388706,8388707};

/// <summary>
/// Anchor bits: bit 0 centres horizontally, bit 2 is left, bit 3 is right, bit 1 centres
/// vertically, bit 4 is top and bit 5 is bottom. Each constant combines one horizontal choice with
/// one vertical choice.
/// </summary>
internal const int TOPLEFT     = (1<<2) | (1<<4);
internal const int TOPCENTRE   = (1<<0) | (1<<4);
internal const int TOPRIGHT    = (1<<3) | (1<<4);
internal const int MIDLEFT     = (1<<1) | (1<<2);
internal const int MIDCENTRE   = (1<<0) | (1<<1);
internal const int MIDRIGHT    = (1<<3) | (1<<1);
internal const int BOTTOMLEFT  = (1<<2) | (1<<5);
internal const int BOTTOMCENTRE= (1<<0) | (1<<5);
internal const int BOTTOMRIGHT = (1<<3) | (1<<5);

/// <summary>
/// The H variants leave out the left and top bits, so HTOPLEFT is 0 and left or top is what remains
/// when no horizontal or vertical bit is set. DrawStdBgd passes these to BoxImage.drawimage.
/// </summary>
internal const int HTOPLEFT     = 0;
internal const int HTOPCENTRE   = (1<<0);
internal const int HTOPRIGHT    = (1<<3);
internal const int HMIDLEFT     = (1<<1);
internal const int HMIDCENTRE   = (1<<0) | (1<<1);
internal const int HMIDRIGHT    = (1<<3) | (1<<1);
internal const int HBOTTOMLEFT  = (1<<5);
internal const int HBOTTOMCENTRE= (1<<0) | (1<<5);
internal const int HBOTTOMRIGHT = (1<<3) | (1<<5);
/// <summary>
/// Higher bits travel in the same int as the anchor. DrawStdBgd passes HXFLIP in place of an anchor
/// to draw every other cloud mirrored.
/// </summary>
internal const int HXFLIP   = (1<<9);
internal const int HXFLIPABLE   = (1<<13);


	/// <summary>
	/// Flag bits inside the third short of each GFXDef entry. LoadGFX tests TRANSLUCENT and strips
	/// both bits before the value reaches BoxImage.createBoxImage.
	/// </summary>
	internal const int RTDEPACK = 0;
	internal const int TRANSLUCENT = 2; // Alpha Transparency

	/// <summary>
	/// Help page titles in page order, ending with the buy-more text.
	/// </summary>
	internal static readonly short[] helptitles = new short[]{
		TXT_HTITLE_0,TXT_HTITLE_1,TXT_HTITLE_2,TXT_HTITLE_3,
		TXT_HTITLE_4,TXT_HTITLE_5,TXT_BUYMORE
	};
/// <summary>
/// Count of text strings. The TXT_ ids below run from 0 to 381 without gaps, so a new id takes 382
/// and this count must grow with it.
/// </summary>
public const int babble_num_strings = 382;
public const int TXT_LANGUAGE = 0;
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
/// Asset ids inside the packed image data, numbered 0 to 184 and separate from the GFX_ slot ids;
/// GFXDef stores one of these for each slot. Each font uses an adjacent HF_ and IMG_ pair, as
/// InitFont1 to InitFont4 show.
/// </summary>
public const short IMG_FONT_SMALL = 0;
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
/// <summary>
/// Total asset count, one past IMG_TICK at 184.
/// </summary>
public const short NUMBER_OF_ASSETS = 185;
public const int FILE_SIZE_OF_I = 7551403;
public const bool SEGMENTEDIFILE = false;
public const int SEGMENT_SIZE = -1;
/// <summary>
/// Element counts per asset. They are given only for some assets, one constant per asset name.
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

/// <summary>
/// Music and effects use the same extension, and every soundFiles entry already ends in it.
/// </summary>
internal const string musicext = ".ogg";
internal const string sfxext = ".ogg";

/// <summary>
/// File names indexed by sound id: 103 entries for ids 0 to 102. A null entry means that id has no
/// file, which is true of the two spare tunes, SFX_EXPLOSION at 19 and SFX_FINGER_FLICK at 21.
/// </summary>
internal static string[] soundFiles = new string[]{
		"mainTheme.ogg","select.ogg","TrainingCamp.ogg","Pimlico.ogg","Zargoman.ogg","ArmyBase.ogg","Blimpys.ogg","danger.ogg",
		"panic.ogg","bonus.ogg","complete.ogg","failed.ogg","lessons.ogg","gameComplete.ogg",null,null,
		"fxAppearAndDisppear.ogg","fxExitOpen.ogg","fxExitClose.ogg",null,"fxFireExtinguished.ogg",null,"fxGlassSmash.ogg","fxMattressBounce.ogg",
		"fxSwitch.ogg","fxAllDarwinsAndFmen_drown.ogg","fxBombBeep_1.ogg","fxBombBeep_3_2.ogg","fxBonusCoin.ogg","fxChemicalExplode.ogg","fxChemicalPutDown.ogg",
		"fxExplosion1.ogg","fxExplosion2.ogg","fxExplosion3.ogg","fxFiresSmallLoop.ogg","fxFireWallLoop.ogg",
		"fxFmanCatch.ogg","fxFmanCelebrate01.ogg","fxFmanCelebrate02.ogg","fxFmanLanding.ogg","fxFmanPickup.ogg","fxFmanPutdown.ogg","fxFmanThrow.ogg","fxFmanWakeUp.ogg",
		"fxFootstep_1.ogg","fxFootstep_2.ogg","fxFootstep_3.ogg","fxFootstep_4.ogg","fxFootstep_5.ogg","fxFootstep_6.ogg","fxFootstep_7.ogg",
		"fxFunzBounce01.ogg","fxFunzBounce02.ogg","fxFunzCelebrate.ogg","fxFunzDeath.ogg","fxFunzFingerClick.ogg","fxFunzPickup.ogg","fxFunzUseObject.ogg",
		"fxHelicopterLoop.ogg","fxRobotAlertOnSight.ogg","fxRobotIntermittent1.ogg","fxRobotIntermittent2.ogg","fxRobotIntermittent3.ogg","fxRobotIntermittent4.ogg",
		"fxRobotKill.ogg","fxRobotLandFromDrop.ogg",
		"fxScreebBounce01.ogg","fxScreebBounce02.ogg","fxScreebCelebrate.ogg","fxScreebDeath.ogg","fxScreebTurnFall.ogg",
		"fxTeleporterZap.ogg","fxTrapDoorClose.ogg","fxTrapDoorOpen.ogg",
		"fxTwonkBounce01.ogg","fxTwonkBounce02.ogg","fxTwonkCelebrate.ogg","fxTwonkDeath.ogg","fxTwonkTurn.ogg",
		"fxWaterFloodLoop.ogg","fxWaterSplashHit.ogg","fxWoodBreak.ogg","fxWoodCreak.ogg","fxLandOnPillow.ogg",
		"fxExtinguisherBounce01.ogg","fxExtinguisherBounce02.ogg","fxExtinguisherBounce03.ogg",
		"fxPachinkoBounce01.ogg","fxPachinkoBounce02.ogg","fxPachinkoBounce03.ogg",
		"fxKeyBounce01.ogg","fxKeyBounce02.ogg","fxKeyBounce03.ogg","fxKeyUnlocksDoor.ogg",
		"fxRewind.ogg","fxCaptionOrOverlayAppears.ogg","fxGrimReaperAppears.ogg",
		"fxFunzThrown01.ogg","fxFunzThrown02.ogg","fxTwonkThrown01.ogg","fxTwonkThrown02.ogg","fxScreebThrown01.ogg","fxScreebThrown02.ogg"
};
/// <summary>
/// Only the 16 tune ids have entries here. Several tunes hold -1 and the two spares hold 0.
/// </summary>
internal static int[] soundLength = new int[]{47,-1,63,53,120,43,76,-1,72,52,-1,-1,139,-1,0,0};
/// <summary>
/// One flag per sound id, 103 in all, aligned with soundFiles. Among the tunes, ids 1, 10 and 11
/// are false, so TUNE_ISLAND_SELECT, TUNE_LEV_COMPLETE and TUNE_LEVEL_FAILED are marked the same as
/// effects. Every effect id is false.
/// </summary>
internal static bool[] soundIsMusic = new bool[]{
		true,false,true,true,true,true,true,true,true,true,false,false,true,true,true,true,
		false,false,false,false,false,false,false,false,false,false,
		false,false,false,false,false,false,false,false,false,false,
		false,false,false,false,false,false,false,false,false,false,
		false,false,false,false,false,false,false,false,false,false,
		false,false,false,false,false,false,false,false,false,false,
		false,false,false,false,false,false,false,false,false,false,
		false,false,false,false,false,false,false,false,false,false,
		false,false,false,false,false,false,false,false,false,false,
		false,false,false,false,false,false,false
};

/// <summary>
/// Parent application object recorded by the constructor. Each later construction replaces it.
/// </summary>
internal static GoGoRescue p;
/// <summary>
/// Backdrop positions read by DrawStdBgd. sunY is the sun's vertical anchor. cloudX is the cloud
/// scroll offset, which DrawStdBgd wraps into its range every time it draws.
/// </summary>
internal static int sunY=0;
internal static int cloudX=0;

/// <summary>
/// Reset to 0 by InitApp after the tables load.
/// </summary>
internal static int number_plays = 0;

/// <summary>
/// Filled from the data table by LoadDataArrays in declaration order. It stays null until then.
/// </summary>
internal static short[] sin;
/// <summary>
/// Object property rows, indexed by object type, each NUM_OBJPROPS wide. RequestObjectGFX reads the
/// OBJPROP_GFX and OBJPROP_MAP columns as graphics slot ids.
/// </summary>
internal static int[][] obj_props;
/// <summary>
/// Three shorts per graphics slot. At gfx*3 is the asset id passed to BoxImage.createBoxImage; at
/// gfx*3+2 is the buffer value, carrying the TRANSLUCENT and RTDEPACK bits. RequestMapGFX rewrites
/// the first of the three while the game runs.
/// </summary>
internal static short[] GFXDef;
internal static short[] standardGFX;
/// <summary>
/// Slots for the menu backdrop and the on-screen buttons, in a form ready to pass to
/// RequestListedGFX.
/// </summary>
internal static short[] commonGFX = new short[]{(GFX_MENU_BG),(GFX_MENU_CLOUD),(GFX_MENU_SUN),(GFX_CLOUD_REFLECT),(GFX_BUTTON_MENU),(GFX_BUTTON_TICK),(GFX_BUTTON_CROSS),(GFX_BUTTON_PLAY),(GFX_BUTTON_PAUSE),(GFX_BUTTON_LOOK),(GFX_BUTTON_REWIND)};
internal static short[] obj_gfxs;

/// <summary>
/// Animation sequence ids, grouped by object kind. Within a group each id is the group's first id
/// plus an ANIM_ offset. For example ANIMSEQ_TWONK_IDLE 25 plus ANIM_DROPPED 6 gives
/// ANIMSEQ_TWONK_DROPPED 31.
/// </summary>
internal const int ANIMSEQ_NONE                  = 0;

internal const int ANIMSEQ_FIREMAN_IDLE          = 1;
internal const int ANIMSEQ_FIREMAN_CELEBRATE     = 2;
internal const int ANIMSEQ_FIREMAN_FALL          = 3;
internal const int ANIMSEQ_FIREMAN_SLEEP         = 4;
internal const int ANIMSEQ_FIREMAN_WAKEUP        = 5;
internal const int ANIMSEQ_FIREMAN_TELEPORT      = 6;
internal const int ANIMSEQ_FIREMAN_THROW         = 7;
internal const int ANIMSEQ_FIREMAN_READY_THROW   = 8;
internal const int ANIMSEQ_FIREMAN_AIM_IDLE      = 9;
internal const int ANIMSEQ_FIREMAN_AIM_MOVE      = 10;
internal const int ANIMSEQ_FIREMAN_RETURN_TO_CARRY   = 11;
internal const int ANIMSEQ_FIREMAN_JUMP          = 12;
internal const int ANIMSEQ_FIREMAN_RUN           = 13;
internal const int ANIMSEQ_FIREMAN_RUN_TURN      = 14;
internal const int ANIMSEQ_FIREMAN_TURN_FIRE     = 15;
internal const int ANIMSEQ_FIREMAN_DIE_FALL      = 16;
internal const int ANIMSEQ_FIREMAN_DIE_BURNED    = 17;
internal const int ANIMSEQ_FIREMAN_DIE_DROWNED   = 18;
internal const int ANIMSEQ_FIREMAN_DIE_ELECTROCUTED = 19;
internal const int ANIMSEQ_FIREMAN_CLIMB         = 20;
internal const int ANIMSEQ_FIREMAN_PICKUP        = 21;
internal const int ANIMSEQ_FIREMAN_CARRY_IDLE     = 22;
internal const int ANIMSEQ_FIREMAN_CARRY_MOVE    = 23;
internal const int ANIMSEQ_FIREMAN_DROP          = 24;

internal const int ANIMSEQ_TWONK_IDLE            = 25;
internal const int ANIMSEQ_TWONK_SAVED_EXIT      = 26;
internal const int ANIMSEQ_TWONK_FALL            = 27;
internal const int ANIMSEQ_TWONK_PICKED_UP       = 28;
internal const int ANIMSEQ_TWONK_CARRIED_IDLE     = 29;
internal const int ANIMSEQ_TWONK_CARRIED_MOVE    = 30;
internal const int ANIMSEQ_TWONK_DROPPED         = 31;
internal const int ANIMSEQ_TWONK_READY_THROWN    = 32;
internal const int ANIMSEQ_TWONK_AIMED_IDLE      = 33;
internal const int ANIMSEQ_TWONK_AIMED_MOVE      = 34;
internal const int ANIMSEQ_TWONK_RETURN_TO_CARRIED   = 35;
internal const int ANIMSEQ_TWONK_THROWN          = 36;
internal const int ANIMSEQ_TWONK_WALK            = 37;
internal const int ANIMSEQ_TWONK_TURN_LEDGE      = 38;
internal const int ANIMSEQ_TWONK_TURN_FIRE       = 39;
internal const int ANIMSEQ_TWONK_DEATH_DROPPED   = 40;
internal const int ANIMSEQ_TWONK_DEATH_BURNED    = 41;
internal const int ANIMSEQ_TWONK_DEATH_DROWNED   = 42;
internal const int ANIMSEQ_TWONK_DEATH_ELECTROCUTED = 43;

internal const int ANIMSEQ_SCREEB_IDLE            = 44;
internal const int ANIMSEQ_SCREEB_SAVED_EXIT      = 45;
internal const int ANIMSEQ_SCREEB_FALL            = 46;
internal const int ANIMSEQ_SCREEB_PICKED_UP       = 47;
internal const int ANIMSEQ_SCREEB_CARRIED_IDLE     = 48;
internal const int ANIMSEQ_SCREEB_CARRIED_MOVE    = 49;
internal const int ANIMSEQ_SCREEB_DROPPED         = 50;
internal const int ANIMSEQ_SCREEB_READY_THROWN    = 51;
internal const int ANIMSEQ_SCREEB_AIMED_IDLE      = 52;
internal const int ANIMSEQ_SCREEB_AIMED_MOVE      = 53;
internal const int ANIMSEQ_SCREEB_RETURN_TO_CARRIED   = 54;
internal const int ANIMSEQ_SCREEB_THROWN          = 55;
internal const int ANIMSEQ_SCREEB_WALK            = 56;
internal const int ANIMSEQ_SCREEB_TURN_LEDGE      = 57;
internal const int ANIMSEQ_SCREEB_TURN_FIRE       = 58;
internal const int ANIMSEQ_SCREEB_DEATH_DROPPED   = 59;
internal const int ANIMSEQ_SCREEB_DEATH_BURNED    = 60;
internal const int ANIMSEQ_SCREEB_DEATH_DROWNED   = 61;
internal const int ANIMSEQ_SCREEB_DEATH_ELECTROCUTED = 62;
internal const int ANIMSEQ_SCREEB_RUN_OFF_EDGE    = 63;

internal const int ANIMSEQ_FUNZEE_IDLE            = 64;
internal const int ANIMSEQ_FUNZEE_SAVED_EXIT      = 65;
internal const int ANIMSEQ_FUNZEE_FALL            = 66;
internal const int ANIMSEQ_FUNZEE_PICKED_UP       = 67;
internal const int ANIMSEQ_FUNZEE_CARRIED_IDLE     = 68;
internal const int ANIMSEQ_FUNZEE_CARRIED_MOVE    = 69;
internal const int ANIMSEQ_FUNZEE_DROPPED         = 70;
internal const int ANIMSEQ_FUNZEE_READY_THROWN    = 71;
internal const int ANIMSEQ_FUNZEE_AIMED_IDLE      = 72;
internal const int ANIMSEQ_FUNZEE_AIMED_MOVE      = 73;
internal const int ANIMSEQ_FUNZEE_RETURN_TO_CARRIED   = 74;
internal const int ANIMSEQ_FUNZEE_THROWN          = 75;
internal const int ANIMSEQ_FUNZEE_WALK            = 76;
internal const int ANIMSEQ_FUNZEE_TURN_LEDGE      = 77;
internal const int ANIMSEQ_FUNZEE_TURN_FIRE       = 78;
internal const int ANIMSEQ_FUNZEE_DEATH_DROPPED   = 79;
internal const int ANIMSEQ_FUNZEE_DEATH_BURNED    = 80;
internal const int ANIMSEQ_FUNZEE_DEATH_DROWNED   = 81;
internal const int ANIMSEQ_FUNZEE_DEATH_ELECTROCUTED = 82;
internal const int ANIMSEQ_FUNZEE_CLIMB           = 83;
internal const int ANIMSEQ_FUNZEE_PICKUP          = 84;
internal const int ANIMSEQ_FUNZEE_CARRY_IDLE       = 85;
internal const int ANIMSEQ_FUNZEE_CARRY_MOVE      = 86;
internal const int ANIMSEQ_FUNZEE_DROP            = 87;

internal const int ANIMSEQ_FIREBABY_FALL          = 88;
internal const int ANIMSEQ_FIREBABY_RUN           = 89;

internal const int ANIMSEQ_COIN_IDLE              = 90;
internal const int ANIMSEQ_COIN_COLLECT           = 91;

internal const int ANIMSEQ_PACHINKO_IDLE             = 92;
internal const int ANIMSEQ_PACHINKO_USE              = 93;
internal const int ANIMSEQ_PACHINKO_FALL             = 94;
internal const int ANIMSEQ_PACHINKO_PICKED_UP           = 95;
internal const int ANIMSEQ_PACHINKO_CARRIED_IDLE          = 96;
internal const int ANIMSEQ_PACHINKO_CARRIED_MOVE       = 97;
internal const int ANIMSEQ_PACHINKO_DROPPED             = 98;
internal const int ANIMSEQ_PACHINKO_READY_THROWN        = 99;
internal const int ANIMSEQ_PACHINKO_AIMED_IDLE          = 100;
internal const int ANIMSEQ_PACHINKO_AIMED_MOVE       = 101;
internal const int ANIMSEQ_PACHINKO_RETURN_TO_CARRIED   = 102;
internal const int ANIMSEQ_PACHINKO_THROWN         = 103;

/// <summary>
/// The robot group starts at 108. Adding ANIM_PATROL 3 gives ANIMSEQ_ROBOT_PATROL 111, and adding
/// ANIM_TAKE_DAMAGE 8 gives ANIMSEQ_ROBOT_DAMAGED 116.
/// </summary>
internal const int ANIMSEQ_ROBOT_IDLE            = 108;
internal const int ANIMSEQ_ROBOT_DEATH           = 109;
internal const int ANIMSEQ_ROBOT_FALL            = 110;
internal const int ANIMSEQ_ROBOT_PATROL          = 111;
internal const int ANIMSEQ_ROBOT_SPOT_PLAYER     = 112;
internal const int ANIMSEQ_ROBOT_LOST_PLAYER     = 113;
internal const int ANIMSEQ_ROBOT_ADVANCE          = 114;
internal const int ANIMSEQ_ROBOT_ATTACK          = 115;
internal const int ANIMSEQ_ROBOT_DAMAGED         = 116;

internal const int ANIMSEQ_EXTINGUISHER_IDLE             = 117;
internal const int ANIMSEQ_EXTINGUISHER_USE_UP              = 118;
internal const int ANIMSEQ_EXTINGUISHER_FALL             = 119;
internal const int ANIMSEQ_EXTINGUISHER_PICKED_UP           = 120;
internal const int ANIMSEQ_EXTINGUISHER_CARRIED_IDLE        = 121;
internal const int ANIMSEQ_EXTINGUISHER_CARRIED_MOVE        = 122;
internal const int ANIMSEQ_EXTINGUISHER_DROPPED          = 123;
internal const int ANIMSEQ_EXTINGUISHER_READY_THROWN        = 124;
internal const int ANIMSEQ_EXTINGUISHER_AIMED_IDLE          = 125;
internal const int ANIMSEQ_EXTINGUISHER_AIMED_MOVE          = 126;
internal const int ANIMSEQ_EXTINGUISHER_RETURN_TO_CARRIED   = 127;
internal const int ANIMSEQ_EXTINGUISHER_THROWN           = 128;

internal const int ANIMSEQ_BOMB_IDLE             = 129;
internal const int ANIMSEQ_BOMB_EXPLODE          = 130;
internal const int ANIMSEQ_BOMB_FALL             = 131;
internal const int ANIMSEQ_BOMB_PICKED_UP           = 132;
internal const int ANIMSEQ_BOMB_CARRIED_IDLE        = 133;
internal const int ANIMSEQ_BOMB_CARRIED_MOVE     = 134;
internal const int ANIMSEQ_BOMB_DROPPED          = 135;
internal const int ANIMSEQ_BOMB_READY_THROWN        = 136;
internal const int ANIMSEQ_BOMB_AIMED_IDLE       = 137;
internal const int ANIMSEQ_BOMB_AIMED_MOVE       = 138;
internal const int ANIMSEQ_BOMB_RETURN_TO_CARRIED   = 139;
internal const int ANIMSEQ_BOMB_THROWN           = 140;
internal const int ANIMSEQ_BOMB_FIZZ             = 141;

internal const int ANIMSEQ_STICKYBOMB_IDLE             = 142;
internal const int ANIMSEQ_STICKYBOMB_EXPLODE          = 143;
internal const int ANIMSEQ_STICKYBOMB_FALL             = 144;
internal const int ANIMSEQ_STICKYBOMB_PICKED_UP        = 145;
internal const int ANIMSEQ_STICKYBOMB_CARRIED_IDLE     = 146;
internal const int ANIMSEQ_STICKYBOMB_CARRIED_MOVE     = 147;
internal const int ANIMSEQ_STICKYBOMB_DROPPED          = 148;
internal const int ANIMSEQ_STICKYBOMB_READY_THROWN     = 149;
internal const int ANIMSEQ_STICKYBOMB_AIMED_IDLE       = 150;
internal const int ANIMSEQ_STICKYBOMB_AIMED_MOVE       = 151;
internal const int ANIMSEQ_STICKYBOMB_RETURN_TO_CARRIED   = 152;
internal const int ANIMSEQ_STICKYBOMB_THROWN           = 153;
internal const int ANIMSEQ_STICKYBOMB_FIZZ             = 154;

internal const int ANIMSEQ_CHEMICALS_IDLE             = 155;
internal const int ANIMSEQ_CHEMICALS_EXPLODE          = 156;
internal const int ANIMSEQ_CHEMICALS_FALL             = 157;
internal const int ANIMSEQ_CHEMICALS_PICKED_UP        = 158;
internal const int ANIMSEQ_CHEMICALS_CARRIED_IDLE     = 159;
internal const int ANIMSEQ_CHEMICALS_CARRIED_MOVE     = 160;
internal const int ANIMSEQ_CHEMICALS_DROPPED          = 161;
internal const int ANIMSEQ_CHEMICALS_READY_THROWN     = 162;
internal const int ANIMSEQ_CHEMICALS_AIMED_IDLE       = 163;
internal const int ANIMSEQ_CHEMICALS_AIMED_MOVE       = 164;
internal const int ANIMSEQ_CHEMICALS_RETURN_TO_CARRIED   = 165;
internal const int ANIMSEQ_CHEMICALS_THROWN           = 166;

internal const int ANIMSEQ_DOORKEY_IDLE             = 167;
internal const int ANIMSEQ_DOORKEY_USE              = 168;
internal const int ANIMSEQ_DOORKEY_FALL             = 169;
internal const int ANIMSEQ_DOORKEY_PICKED_UP        = 170;
internal const int ANIMSEQ_DOORKEY_CARRIED_IDLE        = 171;
internal const int ANIMSEQ_DOORKEY_CARRIED_MOVE     = 172;
internal const int ANIMSEQ_DOORKEY_DROPPED          = 173;
internal const int ANIMSEQ_DOORKEY_READY_THROWN        = 174;
internal const int ANIMSEQ_DOORKEY_AIMED_IDLE       = 175;
internal const int ANIMSEQ_DOORKEY_AIMED_MOVE       = 176;
internal const int ANIMSEQ_DOORKEY_RETURN_TO_CARRIED   = 177;
internal const int ANIMSEQ_DOORKEY_THROWN           = 178;

internal const int ANIMSEQ_MINE_IDLE                = 179;
internal const int ANIMSEQ_MINE_EXPLODE             = 180;

internal const int ANIMSEQ_BOUNCY_MATT_IDLE         = 181;
internal const int ANIMSEQ_BOUNCY_MATT_BOUNCE       = 182;
internal const int ANIMSEQ_SAFETY_MATT_IDLE         = 183;
internal const int ANIMSEQ_SAFETY_MATT_BOUNCE       = 184;

internal const int ANIMSEQ_SWITCH_HOLD_IDLE         = 185;
internal const int ANIMSEQ_SWITCH_HOLD_DOWN         = 186;
internal const int ANIMSEQ_SWITCH_SINGLE_IDLE       = 187;
internal const int ANIMSEQ_SWITCH_SINGLE_DOWN       = 188;
internal const int ANIMSEQ_SWITCH_TIMED_IDLE        = 189;
internal const int ANIMSEQ_SWITCH_TIMED_DOWN        = 190;
internal const int ANIMSEQ_SWITCH_TOGGLE_IDLE       = 191;
internal const int ANIMSEQ_SWITCH_TOGGLE_DOWN       = 192;

internal const int ANIMSEQ_SHUTTER_HORI_CLOSED      = 193;
internal const int ANIMSEQ_SHUTTER_HORI_OPENING     = 194;
internal const int ANIMSEQ_SHUTTER_HORI_OPEN        = 195;
internal const int ANIMSEQ_SHUTTER_HORI_CLOSING     = 196;
internal const int ANIMSEQ_SHUTTER_HORI_JITTER      = 197;
internal const int ANIMSEQ_SHUTTER_HORI_R_CLOSED    = 198;
internal const int ANIMSEQ_SHUTTER_HORI_R_OPENING   = 199;
internal const int ANIMSEQ_SHUTTER_HORI_R_OPEN      = 200;
internal const int ANIMSEQ_SHUTTER_HORI_R_CLOSING   = 201;
internal const int ANIMSEQ_SHUTTER_HORI_R_JITTER    = 202;
internal const int ANIMSEQ_SHUTTER_VERT_CLOSED      = 203;
internal const int ANIMSEQ_SHUTTER_VERT_OPENING     = 204;
internal const int ANIMSEQ_SHUTTER_VERT_OPEN        = 205;
internal const int ANIMSEQ_SHUTTER_VERT_CLOSING     = 206;
internal const int ANIMSEQ_SHUTTER_VERT_JITTER      = 207;

internal const int ANIMSEQ_DOOR_CLOSED              = 208;
internal const int ANIMSEQ_DOOR_OPENS               = 209;
internal const int ANIMSEQ_TELEPORT_CLOSED          = 210;
internal const int ANIMSEQ_TELEPORT_OPENING         = 211;
internal const int ANIMSEQ_TELEPORT_OPEN            = 212;
internal const int ANIMSEQ_TELEPORT_CLOSING         = 213;

internal const int ANIMSEQ_FIRE_IDLE                = 214;
internal const int ANIMSEQ_FIRE_DIE                 = 215;
internal const int ANIMSEQ_FIRE_GLOAT               = 216;
internal const int ANIMSEQ_FIRE_BARK                = 217;
internal const int ANIMSEQ_FIRE_EAT                 = 218;

internal const int ANIMSEQ_EXIT_IDLE                = 219;
internal const int ANIMSEQ_EXIT_OPEN                = 220;

internal const int ANIMSEQ_MISC_EXPLOSION           = 221;
internal const int ANIMSEQ_MISC_EXPLOSION_SMALL     = 222;
internal const int ANIMSEQ_MISC_TRANSPORTER         = 223;
internal const int ANIMSEQ_MISC_SMOKE               = 224;
internal const int ANIMSEQ_MISC_SPARK               = 225;
internal const int ANIMSEQ_MISC_IMPACT              = 226;
internal const int ANIMSEQ_MISC_DEBRIS_GLASS        = 227;
internal const int ANIMSEQ_MISC_DEBRIS_WALL         = 228;
internal const int ANIMSEQ_ARROW_UP                = 229;
internal const int ANIMSEQ_ARROW_RIGHT             = 230;
internal const int ANIMSEQ_ARROW_DOWN              = 231;
internal const int ANIMSEQ_ARROW_LEFT              = 232;



/// <summary>
/// These are offsets within a group of ANIMSEQ_ ids, not sequence ids. Several names share a value
/// because they apply to different kinds of object; ANIM_USE and ANIM_SAVED_EXIT are both 1.
/// </summary>
internal const int ANIM_IDLE=0;// idle animation for fireman
internal const int ANIM_USE=1; // use item (extinguisher,key)
internal const int ANIM_FALL=2;// falling from heights
internal const int ANIM_SAVED_EXIT=1;// animation for all persons when saved
internal const int ANIM_PICKED_UP=3;  // animation for all carriable objects when drawn by firemand
internal const int ANIM_CARRIED_IDLE=4; // idle when being carried
internal const int ANIM_CARRIED_MOVE=5; // move when being carried
internal const int ANIM_DROPPED=6;  // drop an item
internal const int ANIM_READY_THROWN=7;
internal const int ANIM_AIMED_IDLE=8;
internal const int ANIM_AIMED_MOVE=9;
internal const int ANIM_RETURN_TO_CARRIED=10;
internal const int ANIM_THROWN=11;
internal const int ANIM_FIZZ=12;

//person specific
internal const int ANIM_JUMP=11;
/// <summary>
/// Person offsets continue past the carried ones. ANIM_WALK 12 on a victim gives its walk: 25 + 12
/// = 37, ANIMSEQ_TWONK_WALK. On the fireman the same 12 gives 13, ANIMSEQ_FIREMAN_RUN.
/// </summary>
internal const int ANIM_WALK=12;
internal const int ANIM_TURN_LEDGE=13;
internal const int ANIM_TURN_FIRE=14;
internal const int ANIM_DEATH_DROPPED=15;

internal const int ANIM_DEATH_BURNED=16;
internal const int ANIM_DEATH_DROWNED=17;
internal const int ANIM_DEATH_ELECTROCUTED=18;
/// <summary>
/// ANIM_RUN_OFF_EDGE and ANIM_CLIMB share 19. So 44 + 19 is ANIMSEQ_SCREEB_RUN_OFF_EDGE 63, and 64
/// + 19 is ANIMSEQ_FUNZEE_CLIMB 83.
/// </summary>
internal const int ANIM_RUN_OFF_EDGE=19;
internal const int ANIM_CLIMB=19;

internal const int ANIM_PICKUP=20;
internal const int ANIM_CARRY_IDLE=21;
internal const int ANIM_CARRY_MOVE=22;
internal const int ANIM_DROP=23;

/// <summary>
/// Fireman-only offsets laid over the shared low numbers. ANIMSEQ_FIREMAN_IDLE 1 plus ANIM_SLEEP 3
/// is ANIMSEQ_FIREMAN_SLEEP 4.
/// </summary>
internal const int ANIM_CELEBRATE=1;
internal const int ANIM_SLEEP=3;
internal const int ANIM_WAKEUP=4;
internal const int ANIM_TELEPORT=5;
internal const int ANIM_THROW=6;

internal const int ANIM_READY_THROW=7;
internal const int ANIM_AIM_IDLE=8;
internal const int ANIM_AIM_MOVE=9;
internal const int ANIM_RETURN_TO_CARRY=10;
/// <summary>
/// Robot offsets, counted from ANIMSEQ_ROBOT_IDLE.
/// </summary>
internal const int ANIM_PATROL=3;
internal const int ANIM_SPOT_PLAYER=4;
internal const int ANIM_LOST_PLAYER=5;
internal const int ANIM_ADVANCE=6;
internal const int ANIM_ATTACK=7;
internal const int ANIM_TAKE_DAMAGE=8;

/// <summary>
/// Gadget offsets, each counted from its group's idle or closed sequence. Shutters run closed 0,
/// opening 1, open 2, closing 3 and jitter 4. Fire runs idle 0, then put out, gloat, bark and eat.
/// </summary>
internal const int ANIM_BOUNCE=1;
internal const int ANIM_PRESSED=1;
internal const int ANIM_OPENING=1;
internal const int ANIM_OPEN=2;
internal const int ANIM_CLOSING=3;
internal const int ANIM_JITTER=4;
internal const int ANIM_PUT_OUT=1;
internal const int ANIM_GLOAT=2;
internal const int ANIM_BARK=3;
internal const int ANIM_EAT=4;

internal static int[] backColour = new int[]{
			0xffc3be,0xa4d7ff,
			0x3fb08f,0x6ea18e,
			0x75525b,0x371735,
			0xfe7789,0x460208
	};
internal const int MENU_AUTO_SCROLL= 12;
internal const int NUM_RLE_CHANNELS = 3;

/// <summary>
/// Two fixed-point position scales. Script coordinates carry 8 fraction bits and graphics
/// coordinates carry 7, so moving a value from one to the other needs a one-bit shift. The CARRY_
/// values below use the script scale; THROW_OFFSET uses the graphics scale.
/// </summary>
internal const int SCRIPTCOORDSHIFT = 8;
internal const int GFXCOORDSHIFT = 7;
/// <summary>
/// Tiles are 32 pixels square. TILE_SHIFT is log2 of TILE_SIZE, and TILE_MASK keeps the position
/// within a tile.
/// </summary>
internal const int TILE_SIZE = 32;
internal const int TILE_SHIFT = 5;
internal const int ICON_BUTTON_W = 72;
internal const int ICON_BUTTON_H = 42;
internal const int ICON_BUTTON_EDGE = 8;


internal const int TILE_MASK = TILE_SIZE - 1;

internal const int MINIMAP_SIZE = 8;
/// <summary>
/// Shifting a graphics coordinate right by 12 gives the tile index directly: 7 fraction bits plus 5
/// bits of tile size. For example pixel 100 is 12800 in graphics units, and 12800 &gt;&gt; 12 is 3,
/// the same as 100 / 32.
/// </summary>
internal const int COORD2TILE = TILE_SHIFT+GFXCOORDSHIFT ;
internal const int INACTIVE_BORDER = 76800;

internal const int MAX_MOVEMENT = 2048;

internal const int DEATH_DROP = 20224;  // drop at which obj dies from falling


//Beginning of Level states
internal const int MAP_MAX_X_SIZE = 56;//constant size of level XS
/// <summary>
/// Largest level map is 56 by 40 tiles; a background tile grid is 32 by 32.
/// </summary>
internal const int MAP_MAX_Y_SIZE = 40;// constant size of level YS
internal const int BGD_MAX_X_SIZE = 32;//constant size of the background tiles
internal const int BGD_MAX_Y_SIZE = 32; // constant size of background tiles
// object information
internal const int MAX_NUM_OBJS = 64;// constant max number of objects
/// <summary>
/// Draw bucket count. Two of the last slots have fixed roles: BUCKET_SMOKE at 21 and
/// BUCKET_DEATHDROP at 22.
/// </summary>
internal const int MAX_NUM_BUCKETS = 24; // constant max number of buckets

internal const int BUCKET_SMOKE = MAX_NUM_BUCKETS-3;
internal const int BUCKET_DEATHDROP= MAX_NUM_BUCKETS-2;
internal const int BUCKET_SHIFT = 2;
internal const int BUCKET_MASK = 3;
internal const int NUM_TILES = 208;//Constant number of tiles in a level

/// <summary>
/// Carry positions in script units, with 8 fraction bits. A carried victim sits 20 &lt;&lt; 8 =
/// 5120 up. An object sits 7 units lower, at 3328, with a 768 (3 &lt;&lt; 8) offset.
/// </summary>
internal const int CARRY_HEIGHT_DARWIN = 20<<SCRIPTCOORDSHIFT;
internal const int CARRY_OFFSET_DARWIN = 0;
internal const int CARRY_HEIGHT_OBJ = (CARRY_HEIGHT_DARWIN-(7<<SCRIPTCOORDSHIFT));
internal const int CARRY_OFFSET_OBJ = 3<<SCRIPTCOORDSHIFT;
internal const int CARRY_SNAP = (3<<SCRIPTCOORDSHIFT);

internal const int THROW_HEIGHT = 0;
/// <summary>
/// Unlike the carry values, this offset uses the graphics scale: 24 &lt;&lt; 7 = 3072.
/// </summary>
internal const int THROW_OFFSET = (24 << GFXCOORDSHIFT);

// object properties
internal const int OBJ_TYPE = 0;  // type of object
internal const int OBJ_SUBTYPE = 1;  // refines type of object
internal const int OBJ_STATE = 2;  // current state for state machine
internal const int OBJ_NEXT = 3;  // next state for state machine
internal const int OBJ_X = 4;  // world position
internal const int OBJ_Y = 5;
internal const int OBJ_DIR = 6;  // current direction
internal const int OBJ_SPEED = 7;  // current speed
internal const int OBJ_FRAME = 8;  // current animation frame
internal const int OBJ_FLAGS = 9;  // standard game flags
internal const int OBJ_COUNT = 10;  // general purpose counter
internal const int OBJ_MAX_Y = 11;  // Maximum height to fall
internal const int OBJ_BUCKETLIST = 12;  // linked list within draw bucket
internal const int OBJ_GROUP = 13;  // group to which object belongs
internal const int OBJ_TARGET = 14;  // general reference to another object
internal const int OBJ_MSG_SENT = 15;  // game messages sent by this object
internal const int OBJ_CARRY_LINK = 16;  // darwin carry link
internal const int OBJ_CARRY_TYPE = 17;  // type of thing being carried
  internal const int OBJ_SPEED_X = 18;	//speed in x direction
  internal const int OBJ_SPEED_Y = 19;	//speed in y direction
internal const int _OBJ_REGION = 20;  // internal - object currently on which region

internal const int OBJ_ROLLBACK_INDEX = 21;	//the rollback index at which the object was created
internal const int OBJ_ANIM1_SEQ = 22;	//index in animsequence 
internal const int OBJ_ANIM1_INDEX = 23;	//index in animsequence currently active
internal const int OBJ_ANIM1_GFX = 24;	//graphics to use in animation
internal const int OBJ_ANIM1_FRAME = 25;	//frame of graphic currently beig displayed
internal const int OBJ_ANIM1_XOFF = 26;	//additional draw offset for this anim in the x plane
internal const int OBJ_ANIM1_YOFF = 27;	//additional drqw offset for this anim in the y plane
internal const int OBJ_ANIM1_DUR = 28;	//duration of anim on this frame
internal const int OBJ_ANIM1_FLAGS = 29;		//additional flags relating to anim

internal const int OBJ_TIMER = 30;	//internal timer
/// <summary>
/// Each object is a row of 31 ints indexed by the OBJ_ constants above. A new field goes at 31, and
/// this count rises with it. The OBJ_ANIM1 block, 22 to 29, holds the current animation's state.
/// </summary>
internal const int NUM_OBJVARS = 31;
//object property attributes
internal const int OBJPROP_SIZE = 0;  // width and height
internal const int OBJPROP_HEIGHT = 1;  // vertical draw offset
internal const int OBJPROP_DRAW = 2;
internal const int OBJPROP_GFX = 3;
internal const int OBJPROP_MAP = 4;
internal const int OBJPROP_ANIM = 5;	//anim sequence number
internal const int OBJPROP_FLAGS = 6;
/// <summary>
/// Width of each obj_props row.
/// </summary>
internal const int NUM_OBJPROPS = 7;		//number of properties an object can have

// object flags
internal const int OBJFLAG_NONE = 0;
/// <summary>
/// Object flag bits, stored in OBJ_FLAGS. Bits 4, 19, 21, 22, 26 and 27 have no name here, and bit
/// 31 is never set by these constants.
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
internal const int OBJFLAG_FIXED = (1 << 12);
internal const int OBJFLAG_DONTFREEZE = (1 << 13);
internal const int OBJFLAG_SETTLE = (1 << 14);
internal const int OBJFLAG_HITWALL = (1 << 15);
internal const int OBJFLAG_ACTIVATED = (1 << 16);
internal const int OBJFLAG_ONLYLOCAL = (1 << 17);
internal const int OBJFLAG_RUN = (1 << 18);
internal const int OBJFLAG_MOVING = (1 << 20);
internal const int OBJFLAG_DONT_CATCH_ME = (1 << 23);
internal const int OBJFLAG_STILL_IN_RANGE = (1 << 24);
internal const int OBJFLAG_BOUNCED = (1 << 25);
internal const int OBJFLAG_KILL_BY_BOMB = (1 << 28);
internal const int OBJFLAG_CAN_FALL = (1 << 29);
internal const int OBJFLAG_DYING = (1 << 30);
// any standard efect
internal const int OBJFLAG_STD_EFFECT = (OBJFLAG_NOCOL | OBJFLAG_DONTFREEZE | OBJFLAG_ONLYLOCAL);
/// <summary>
/// Ready-made flag sets. Compared with the person set, the carriable set adds OBJFLAG_CAN_PICKUP
/// and drops OBJFLAG_DONTDEACT and OBJFLAG_KILL_BY_BOMB.
/// </summary>
internal const int OBJFLAG_STD_PERSON = (OBJFLAG_DONTDEACT | OBJFLAG_CAN_BREAK_GLASS | OBJFLAG_USE_ANIMS | OBJFLAG_SETTLE | OBJFLAG_KILL_BY_BOMB | OBJFLAG_CAN_FALL);
internal const int OBJFLAG_STD_CARRIABLE = (OBJFLAG_CAN_BREAK_GLASS | OBJFLAG_USE_ANIMS | OBJFLAG_CAN_PICKUP | OBJFLAG_SETTLE | OBJFLAG_CAN_FALL);

//general object types
internal const int OBJTYPE_NONE = 0;  // lowest value to have effect

/// <summary>
/// Object type ids run 0 to 36 and index obj_props rows. Several later names are aliases that reuse
/// these values rather than adding new ones.
/// </summary>
internal const int OBJTYPE_TRAJ_LINE = 1;  // trajectory line element
internal const int OBJTYPE_FIREBABY = 2;  // baby fire that walks around
// basic gadgets
internal const int OBJTYPE_SWITCH_HOLD = 3;  // switch that stays pressed
internal const int OBJTYPE_SWITCH_SINGLE = 4;  // switch that resets when released

// security timed switch that opens shutter
internal const int OBJTYPE_SWITCH_TIMED = 5;
internal const int OBJTYPE_SWITCH_TOGGLE = 6;  // switch that toggles between states

// timed events
internal const int OBJTYPE_SECURITY_SHUTTER_VERT = 7;  // vert sec shutter
internal const int OBJTYPE_SECURITY_SHUTTER_HORI = 8;  // left-hand horizontal sec shutter
internal const int OBJTYPE_SECURITY_SHUTTER_HORI_R = 9;  // right-hand horizontal security shutter
/// <summary>
/// Aliases only: LEFT and RIGHT name the same values as HORI and HORI_R.
/// </summary>
internal const int OBJTYPE_SECURITY_SHUTTER_HORI_LEFT = OBJTYPE_SECURITY_SHUTTER_HORI;
internal const int OBJTYPE_SECURITY_SHUTTER_HORI_RIGHT = OBJTYPE_SECURITY_SHUTTER_HORI_R;
// player + victims
internal const int OBJTYPE_FIREMAN = 10;  // firefighter play character
internal const int OBJTYPE_TWONK = 11;  // victim
internal const int OBJTYPE_SCREEB = 12;  // victim
internal const int OBJTYPE_FUNZEE = 13;  // victim
internal const int OBJTYPE_ROBOT = 14;  // security robot
// pickups
internal const int OBJTYPE_EXTINGUISHER = 15;  // fire extinguisher
internal const int OBJTYPE_BOMB = 16;  // regular bomb
internal const int OBJTYPE_BOMB_STICKY = 17;  // sticky bomb
internal const int OBJTYPE_CHEMICALS = 18;  // chemicals
internal const int OBJTYPE_DOOR_KEY = 19;  // key for access to security doors
internal const int OBJTYPE_PACHINKO = 20;  // pachinko device
internal const int OBJTYPE_COIN = 21;  // score bonus coin
// bombs
internal const int OBJTYPE_MINE = 22;  // pressure sensitive mine
// exits and other cool effects
internal const int OBJTYPE_BOUNCEY_MATTRESS = 23;  // normal mattress that bounces fall people
internal const int OBJTYPE_SAFETY_MATTRESS = 24;  // safety tarpaulin mattress
internal const int OBJTYPE_DOOR = 25;  // all other doors
internal const int OBJTYPE_TELEPORTER = 26;  // teleporting mechanism

// hazards
internal const int OBJTYPE_FIRE = 27;

internal const int OBJTYPE_EXIT = 28;  // floor exit

// hazards
internal const int OBJTYPE_HAZARD_WATER = 29;  // flood warning
internal const int OBJTYPE_HAZARD_FIRE = 30;  // fire wall warning

internal const int OBJTYPE_EFFECT_ZZ = 31;  // twonk zzzzzzz
internal const int OBJTYPE_EFFECT_TXT = 32;  // text pickup
internal const int OBJTYPE_EFFECT_LETTER = 33;  // text letter
internal const int OBJTYPE_EFFECT_DIGITS = 34;

internal const int OBJTYPE_ARROW = 35;
internal const int OBJTYPE_EXPLOSION = 36;

/// <summary>
/// Count of distinct type ids. None of the aliases below adds a new one.
/// </summary>
internal const int NUM_OBJTYPES = 37;

/// <summary>
/// Big and small fire share one type id, so the type alone cannot tell them apart.
/// </summary>
internal const int OBJTYPE_FIRE_BIG = OBJTYPE_FIRE;  // big fire - slow spread
internal const int OBJTYPE_FIRE_SMALL = OBJTYPE_FIRE;  // small fire - faster spread 

internal const int OBJTYPE_VICTIM = OBJTYPE_TWONK;
internal const int OBJTYPE_DARWIN = OBJTYPE_TWONK;
internal const int OBJTYPE_LIFT = OBJTYPE_TELEPORTER;

internal const int OBJTYPE_UNSTABLE = OBJTYPE_CHEMICALS;
internal const int OBJTYPE_STICKYBOMB = OBJTYPE_BOMB_STICKY;
internal const int VICTIM_TWONK = 0;
internal const int VICTIM_SCREEB = 0;
internal const int VICTIM_FUNZEE = 0;

// obj_pad_switches
internal const int PADTYPE_ONECLICK = 0;  // press triggers effect
internal const int PADTYPE_TIMED = 1;  // on for timer, trigger only
internal const int PADTYPE_TOGGLE = 2;  // press on, press off.
internal const int PADTYPE_HOLD = 3;  // hold pressure active only

// obj_pad_doors
internal const int DOORTYPE_KEY = 0;  // door key for opening
internal const int DOORTYPE_SWITCH = 1;  // switch for opening

// effect types
internal const int FX_SMOKE_SIMPLE = 0;  // simple smoke trail
internal const int FX_SMOKE_RANDOM = 1;  // random offset smoke trail
internal const int FX_SMOKE_MULTIPLE = 2;  // multiple smoke trails
internal const int FX_EXPLOSION = 3;

// particle types
internal const int PART_SPLASH = 0; // water splash from water hazard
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

// general states
internal const int STATE_INACTIVE = (1 << 5);
internal const int STATE_NORMAL = 0;
internal const int STATE_DEAD = 30;  // start of dead state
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

//since there is not timing with dead object s it does not matter if they are removed in the cycle they are processed, as long as it is done before the objects are drawn
internal const int STATE_DEAD_REMOVAL=STATE_DEAD+1;//not cycle timed and should never be seen
internal const int STATE_COMATOSE = 15;
internal const int STATE_AWAKE = 16;
internal const int STATE_DEBOUNCE_DROP = 17;
internal const int STATE_ACTIVE = 18;
internal const int STATE_TELEPORT_FROM = 19;
internal const int STATE_TELEPORT_TO = 20;


//special non graphics intruction ids
internal const int ANIMCMD_END=-1;
/// <summary>
/// All animation command ids are negative, from -1 to -13.
/// </summary>
internal const int ANIMCMD_HOLD=-2;
internal const int ANIMCMD_LOOP=-3;
internal const int ANIMCMD_JUMP=-4;
internal const int ANIMCMD_NEXT=-5;
internal const int ANIMCMD_LAST=-6;
internal const int ANIMCMD_REWIND=-7;
internal const int ANIMCMD_SET_STATE=-8;
internal const int ANIMCMD_PLAY_SOUND=-9;
internal const int ANIMCMD_SET_FLAG=-10;
internal const int ANIMCMD_CLEAR_FLAG=-11;
internal const int ANIMCMD_FOOTSTEP=-12;
internal const int ANIMCMD_PUTDOWN_SOUND=-13;
//animflags for individual frame_header
internal const int ANIMFLAG_NONE=0;
/// <summary>
/// Per-frame animation flag bits, one each, up to 128, so the full set fits in a byte.
/// </summary>
internal const int ANIMFLAG_XFLIP=1;//inverse current x orientation
internal const int ANIMFLAG_BEHIND=2;//draw behind other stuff
internal const int ANIMFLAG_FREEZE_MOVEMENT=4;//dont move object during this animation
internal const int ANIMFLAG_TRIGGER=8;	//generates visual effect on this frame--a random one
internal const int ANIMFLAG_DEATH_REMOVAL=16;	//The object should be removed after this aninmation
internal const int ANIMFLAG_SMOKE_TRAIL=32;//Object should leave a smoke trail as it moves
internal const int ANIMFLAG_EXPLOSION=64;
internal const int ANIMFLAG_INVISIBLE=128;//dont draw this animation frame



//SPT

////////////////////////////////////////////////////
// contains the internal values used to identify
// the script instructions "opcode"
///////////////////////////////////////////////////
internal const int SPT_END = 100;
/// <summary>
/// Script opcodes occupy 100 to 177, with some numbers skipped.
/// </summary>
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
internal const int SPT_CLRALERTMASK  = 127;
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
internal const int SPT_NUM_ROLLBACKS  = 168;
internal const int SPT_SETOBJTIMER=169;
internal const int SPT_TARGETS=170;
internal const int SPT_NUM_VICTIMS=171;
internal const int SPT_ADD_SCORE=172;
internal const int SPT_SET_GAME_TIME=173;
internal const int SPT_SCROLL_LIMIT=174;
internal const int SPT_SET_WEELINE=175;
internal const int SPT_DISABLE_REAPER=176;
internal const int SPT_ENABLE_REAPER=177;

/// <summary>
/// Event bits a script can wait on, one bit each, so several combine in one mask.
/// </summary>
internal const int EVENT_NEVER = (1 << 0);
internal const int EVENT_TIMER = (1 << 1);
internal const int EVENT_IDGROUPKILLED = (1 << 2);
internal const int EVENT_READOVERLAY = (1 << 3);
internal const int EVENT_VMARKER = (1 << 4);
internal const int EVENT_VMARKER_LOW = (1 << 5);
internal const int EVENT_CAMERAHALT = (1 << 6);
internal const int EVENT_WAITFOR = (1 << 7);
internal const int EVENT_KEYPRESS = (1 << 8);

//game mode states, normal/cutscene etc.
internal const int GMODE_RUNNING = 0;
internal const int GMODE_FLYBY = 1;
internal const int GMODE_OVERLAY = 2;
internal const int GMODE_WON = 3;
internal const int GMODE_FAILED = 4;
internal const int GMODE_USERQUIT = 5;

//camera modes
internal const int CAM_NORMAL = 0;
internal const int CAM_SLOW = 1;
internal const int CAM_FAST = 2;
internal const int CAM_CONSTANT = 3;
internal const int CAM_LOOKAROUND = 4;


//the directions
internal const int N = 0;// KEY_NUM8
/// <summary>
/// Directions on a 256-step circle, 32 steps per compass point, so N is 0 and a full turn wraps
/// back to it. Adding 128 gives the opposite direction: E 64 + 128 = W 192.
/// </summary>
internal const int NE = 32; //KEY_NUM9
internal const int E = 64;// KEY_NUM6
internal const int SE = 96; //KEY_NUM3
internal const int S = 128;//KEY_NUM2
internal const int SW = 160;//KEY_NUM1
internal const int W = 192;//KEY_NUM4
internal const int NW= 224;//KEY_NUM7

//vibration defs

internal const int VIBRATE_SHORT=300;
internal const int VIBRATE_LONG=800;

///////////////////////////////////////////////////////
// all levels
///////////////////////////////////////////////////////
internal const int TARGET_ROLLBACK_GOLD = 0;
/// <summary>
/// Medal targets for each measure. The bronze thresholds for rollbacks and time are 999999999.
/// </summary>
internal const int TARGET_ROLLBACK_SILVER = 3;
internal const int TARGET_ROLLBACK_BRONZE = 999999999;
internal const int TARGET_TIME_GOLD = 120;
internal const int TARGET_TIME_SILVER = 300;
internal const int TARGET_TIME_BRONZE = 999999999;
internal const int TARGET_POINTS_GOLD = 1000;
internal const int TARGET_POINTS_SILVER = 500;
internal const int TARGET_POINTS_BRONZE = 250;

internal const int DEFAULT_TIMELIMIT = 60;//seconds

////////////////////////////////////////////////////
// the "all" flags
////////////////////////////////////////////////////
internal const int TUT_ALL_FLAGS = 0;

/// <summary>
/// Tile property bits, one each. Bit 13 has no name, and the two obscure bits sit at 14 and 15.
/// </summary>
internal const int TILEPROP_SOLID=1;//impassable tile for the falling man object
internal const int TILEPROP_DUMMY=2;//impassable for water flood etc
internal const int TILEPROP_POLE=4;//pole that a person may slide down
internal const int TILEPROP_FLOOR=8;//normal floor that collisions are detected with
internal const int TILEPROP_CLIMABLE=16;
internal const int TILEPROP_WOOD=32;//wood tile that the water flood can break down or fire
internal const int TILEPROP_GLASS=64;
internal const int TILEPROP_ICE=128;
internal const int TILEPROP_SAFETY=256;//tiles safety mattress
internal const int TILEPROP_TRAMPOLINE=512;
internal const int TILEPROP_BOUNCER=1024;
internal const int TILEPROP_CRACKABLE=2048;
internal const int TILEPROP_NOTONMINIMAP=4096;
internal const int TILEPROP_OBSCURE1=1<<14;
internal const int TILEPROP_OBSCURE2=1<<15;

//platform states
internal const int PLATFORM_TYPE = 0;
/// <summary>
/// Each platform is a record of PLATFORM_DATA_SIZE ints in this order. There are up to 16
/// platforms.
/// </summary>
internal const int PLATFORM_X = 1;
internal const int PLATFORM_Y = 2;
internal const int PLATFORM_XS = 3;
internal const int PLATFORM_YS = 4;
internal const int PLATFORM_COUNT = 5;
internal const int PLATFORM_TIMER = 6;
internal const int PLATFORM_DATA_SIZE = 7;
internal const int MAX_NUM_PLATFORMS = 16;

//Beginning of Level states
internal const int LEV_MAP = 0;//1st graphics tile
/// <summary>
/// Level parameter slots. NUM_LEV_PARAMS is 14, one past LEV_TYPE at 13.
/// </summary>
internal const int LEV_PATHS = 1;//paths/collision Grid
internal const int LEV_TILESET = 2;//background tileset gfx id
internal const int LEV_SCRIPT = 3;//start of script stack
internal const int LEV_TXT_MSN = 4;//mission text id
internal const int LEV_MAP_XS = 5;//size of the map in x direction
internal const int LEV_MAP_YS = 6;//size of the map in y direction
internal const int LEV_MAX_XSCROLL = 7;//maximum x scroll position
internal const int LEV_MAX_YSCROLL = 8;//maximum y scroll position
internal const int LEV_DR = 9;
internal const int LEV_DG = 10;
internal const int LEV_DB = 11;
internal const int LEV_BESTSCORE = 12;
internal const int LEV_TYPE    = 13;
internal const int NUM_LEV_PARAMS = 14;//number of params+1

internal const int LEVTYPE_OBJECTIVE    = 0;
internal const int LEVTYPE_MISSION      = 1;
internal const int LEVTYPE_CUTSCENE     = 2;

//game flags
internal const int GFLAG_PAUSED = 0x1;
/// <summary>
/// Game flag bits, one each; 0x2000 has no name.
/// </summary>
internal const int GFLAG_DISABLE_PLAYER = 0x2;//player firemen cant move
internal const int GFLAG_DISABLE_EVERYTHING = 0x4;//all object updates are suspended leaving just drawing
internal const int GFLAG_PLAYER_SEEN = 0x8;//the player has been seen by an enemy
internal const int GFLAG_SHAKE_SCREEN = 0x10;//any explosions have triggered the camera to shake
internal const int GFLAG_DARWIN_EXITING = 0x20;//When the last darwin is about to exit
internal const int GFLAG_DISABLE_THROWING = 0x40;//prevent darwin from throwing anything
internal const int GFLAG_DISABLE_AIMING = 0x80;//prevent darwin from aiming anything
internal const int GFLAG_DISABLE_AIM_EXITING = 0x100;//prevent darwin aming exit
internal const int GFLAG_DISABLE_AIM_UPDOWN = 0x200;//prevent dude from aiming above level
internal const int GFLAG_DISABLE_ROLLBACK = 0x400;//prevent dude from using rollback
internal const int GFLAG_KILL_STENOGRAPHER = 0x800;//tutorial kill stenographer
internal const int GFLAG_REWIND_TUTORIAL = 0x1000;//rewind tutorial
internal const int GFLAG_CUTSCENE_MODE = 0x4000;//cut sceene mode active
/// <summary>
/// -0x8000 is 0xFFFF8000 as an int, so it sets bit 15 and every bit above it. ANDing a flag word
/// with it is non-zero if any of those bits is set.
/// </summary>
internal const int GFLAG_SCRIPT_ERROR = -0x8000;		//things went horribly wrong if this bit is set
// types of failure quit
internal const int QUITYPE_NONE = 0;
internal const int QUITYPE_DIED = 1;
internal const int QUITYPE_WON = 2;
internal const int QUITYPE_COMPLETE = 3;
internal const int QUITYPE_FIREMAN_DIED = 4;
internal const int QUITYPE_VICTIM_DIED = 5;


internal const int MAX_NUM_TASKS = 9;  // max concurrent tasks

/// <summary>
/// Task record layout, 12 ints: a condition count, a call target and a fragment. Then come three
/// conditions, each made of a group, a message and an all-or-any value.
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
internal const int NUM_TASKVARS = 12;

////////////////////////////
// task definitions
internal const int TASKDEF_JUMP = 0;
internal const int TASKDEF_CALL = 1;

internal const int TASKDEF_ANY = 0;
internal const int TASKDEF_ALL = 1;

// types of data sent by task checks
internal const int MSGTYPE_ANY = 0;
internal const int MSGTYPE_ALL = 1;

/////////////////////////////////////
// script messages
internal const int MSG_NONE = 0x00000000;

// player/character messages
internal const int MSG_DEATH = 0x00000001;  // character has died
// general object related messages
internal const int MSG_OBJ_PICKED_UP = 0x00000008;  // object has been picked up
internal const int MSG_OBJ_DROPPED = 0x00000010;  // object dropped by player character

// level/system messages
internal const int MSG_REGION0 = 0x00000100;  // region point reached
internal const int MSG_REGION1 = 0x00000200;  // region point reached
internal const int MSG_REGION2 = 0x00000400;  // region point reached
/// <summary>
/// Same two's complement value as GFLAG_SCRIPT_ERROR: bit 15 and every higher bit set.
/// </summary>
internal const int MSG_OUT_OF_TIME = -0x8000;

// script states
internal const int MSG_CONTROL_FOCUS = 0x00000002;

/// <summary>
/// These message bits fill the gaps left by the ones above: 2, 4, 0x20, 0x40 and 0x80, then 0x800
/// to 0x4000 for rollback and throw events.
/// </summary>
internal const int MSG_PICKUP_DARWIN = 0x00000004;
internal const int MSG_ENTER_AIM_MODE = 0x00000020;
internal const int MSG_DARWIN_EXIT = 0x00000040;
internal const int MSG_CONTROL_SPECIAL = 0x00000080;

internal const int MSG_ROLLBACK_OCCURS     = 0x00000800;//if rollback occurs
internal const int MSG_DARWIN_THROWN       = 0x00001000;//darwin was thrown
internal const int MSG_DARWIN_KILLED       = 0x00002000;//darwin was killed
internal const int MSG_OBJ_THROWN       = 0x00004000;//potential to rescue object has been thrown


/// <summary>
/// Path node flag bits. NODE_NORMAL is the empty set, and the five event bits combine into
/// NODE_ALL_EVENTS.
/// </summary>
internal const int NODE_NORMAL = 0;
internal const int NODE_EXITPATH = 1;
internal const int NODE_PINGPONG = 2;
internal const int NODE_MESSAGE = 4;
internal const int NODE_EVENT1 = 8;
internal const int NODE_EVENT2 = 16;
internal const int NODE_EVENT3 = 32;
internal const int NODE_EVENT4 = 64;
internal const int NODE_EVENT5 = 128;
internal const int NODE_ALL_EVENTS = NODE_EVENT1 | NODE_EVENT2 | NODE_EVENT3 | NODE_EVENT4 | NODE_EVENT5;

/// <summary>
/// Combines the message bit with the second event bit: 4 | 16 = 20.
/// </summary>
internal const int NODE_FLAG_REMAP = NODE_MESSAGE | NODE_EVENT2;

internal const int PARALLAX_SCALE = 384;

// track path definitions
internal const int MAX_NUM_PATHS = 16;
internal const int MAX_NUM_NODES = 24;
internal const int MAX_NUM_NETNODES = 50;

//constants for accessing a node on a path, which consists of 3 numbers
internal const int NODE_X = 0;
/// <summary>
/// Each path node is three numbers: x, y and flags. There are up to 24 nodes on each of 16 paths.
/// </summary>
internal const int NODE_Y = 1; 
internal const int NODE_FLAGS = 2; 
internal const int NUM_NODE_PARAMS = 3; 


internal const int SCROLL_BAR_COL = 0xffffff;
internal const int MAX_NUM_WORDWRAPS = 3;
internal const int MAX_CAM_SPEED = (32);
internal const int MAX_CAM_ACCEL = (4);
/// <summary>
/// (1 &lt;&lt; 7) &gt;&gt; 5 is 4.
/// </summary>
internal const int CAMSPEED = ((1 << GFXCOORDSHIFT) >> TILE_SHIFT);

internal const int SCRIPT_STACK_SIZE = 8;  // max nested script depth
internal const int SCRIPT_JUMPQUEUE_SIZE = 16;

// goals and victory conditions
internal const int MAX_NUM_GROUPS = 16;
/// <summary>
/// Goals and regions are capped at three each, matching the three message bits MSG_REGION0 to
/// MSG_REGION2.
/// </summary>
internal const int MAX_NUM_GOALS = 3;
internal const int MAX_NUM_REGIONS = 3;


// collision detection information
internal const int MAX_NUM_COL_LOOPS = 10;  // max loops before forced vert collide
internal const int SHAKE_VAL = 2;// +/- x,y offset for shaking view
internal const int BLAST_RANGE = 1000;  // blast effect initial range from explosion
internal const int BLAST_DAMAGE = 4000;  // blast physics initial range from explosion



// statistics screen
internal const int NUM_STAT_LINES = 7;

// random stamps
internal const int STAMP_ANIM_LENGTH = 8;

// overlay screens & captions

internal const int OVERLAY_PAUSETIME = 500;//how long until the overlay may be skipped
/// <summary>
/// Caption placement bits, one each, so a placement can combine with the panel or continue options.
/// </summary>
internal const int CAPTION_HIGH = 1;
internal const int CAPTION_MIDSCREEN = 2;
internal const int CAPTION_LOW = 4;
internal const int CAPTION_PANEL = 8;
internal const int CAPTION_CONTINUE = 16;
internal const int NUM_TEST_LEVELS = 16;//NB DEVELOPMENT ONLY

//system defs
internal const int GRAVITY = 128;
/// <summary>
/// A jump speed of -768 is exactly six times GRAVITY.
/// </summary>
internal const int JUMP_SPEED = -768;

//Character Defs
internal const int FIREMAN_WALK_SPEED = 1024;
/// <summary>
/// FIREMAN_WALK_SPEED 1024 is 8 steps of FIREMAN_WALK_ACCEL but only 4 of FIREMAN_WALK_DECEL.
/// </summary>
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

//aiming
internal const int MIN_THROW_ANGLE = 0;
internal const int MAX_THROW_ANGLE = 96;

//the key timings
internal const int QUIT_TIME = 83;

//Rollback Defs
internal const int MAX_NUM_ROLLBACKS = 5;//max number of rollbacks
/// <summary>
/// Five rollback buffers, each 2048 in size.
/// </summary>
internal const int SIZE_ROLLBACK_BUFFERS = 2048;//size of each rollback block

internal const int DONT_CATCH_TIME = 40; // cycles that must pass after any person is picked up before they can be caught again


//External Force defaults
internal const int MINI_SCROLL_SPEED = 2;
internal const int LOOK_SCROLL_SPEED = 4;

internal const int REPLACE_BLOCK = 0; //script command number of structure replace
internal const int CRUMBLE_TIME = 16;
internal const int BLOCK_FALL_TIME = 20;
internal const int RUNOFF_TIME_1 = 7;
internal const int RUNOFF_TIME_2 = 16;
internal const int COLLISION_BLOCK = 31;
internal const int PAD_RESET_TIME = 32;
internal const int DONT_CLIMB_TIME = 6;
internal const int BONUS_MINE_SCORE=500;
internal const int BONUS_COIN_SCORE=50;
internal const int BONUS_COIN_INCREMENT=10;
internal const int NUM_REWIND_TUTORIALS = 4;

/////////////////////////////////
// game projectile definitions
//////////////////////////////////

// calcualted throw trajectory handling
internal const int TRAJECTORY_MAX = 80;  // trajectory max points from throw
internal const int TRAJECTORY_EXTRA = 48;  // max cycles after landing to calculate trajectory
internal const int TRAJECTORY_SPEED = 64;  // cycle speed of plotting the trajectory

/// <summary>
/// Throw outcome codes. Values 2, 3 and 7 are not assigned.
/// </summary>
internal const int THROW_OK = 0;
internal const int THROW_LANDED = 1;
internal const int THROW_CAUGHT = 4;
internal const int THROW_ACTION_EVENT = 5;
internal const int THROW_STUCK_WALL = 6;
internal const int THROW_FELL_TOO_FAR = 8;
internal const int THROW_BURNED = 9;

internal const int FIREMAN_HEIGHT = 20;

//////////////////////////////////////////
// camera positioning & navigation
//////////////////////////////////////////
internal const int ANIM_NONE = 0;
/// <summary>
/// Camera movement curves. ANIM_REVERSE is a separate bit at 0x10, above every curve value.
/// ANIM_NONE shares 0 with ANIM_IDLE because these names form a separate numbering.
/// </summary>
internal const int ANIM_LINEAR = 1;
internal const int ANIM_ACCEL = 2;
internal const int ANIM_DECEL = 3;
internal const int ANIM_SMOOTH = 4;
internal const int ANIM_REVERSE = 0x10;

	/// <summary>
	/// Stores parent in the static p, where every static method can reach it.
	/// </summary>
	internal Game(GoGoRescue parent)
	{
		p = parent;
	}

/// <summary>
/// Startup step. The data tables must load before anything reads GFXDef, obj_props, levelprop or
/// the animation sequences.
/// </summary>
internal static void  InitApp()
{
		LoadDataArrays();		

		number_plays = 0;
	}



	//---------------------------------------------------
	/// <summary> Called to reset all the persistent data. From the menus or utility </summary>
	internal static void  SD_Reset()
	{
	}
	
	//---------------------------------------------------
	/// <summary> Encode any necessary data for saving </summary>
	internal static void  SD_EncodeData()
	{
	}
	
	//---------------------------------------------------
	/// <summary> Decode and ASSIGN any presaved persisted data </summary>
	internal static void  SD_DecodeData()
	{
	}
	
	
	
	/// <summary> Main code for checking for any cheats.</summary>
	internal static void  CheckCheats()
	{
	}

	
	/// <summary> Reset game state after a system interrupt</summary>
	internal static void AfterInterrupt()
	{
		

	}
	
	//---------------------------------------------------
	/// <summary> If unabe to return from interupt then display suspended status screen</summary>
	internal static void  DrawSuspendScreen()
	{
		// Clears the screen to colour 0, then draws the suspended message in the small font. The
		// text is top-centred at the canvas middle and wrapped to three quarters of the canvas
		// width.
		GoGoRescue.ClearScr(g, 0);
		
		GoGoRescue.hfont[SMLFONT].drawStringWrapped(g, BoxALApplication.dictionary(TXT_GAMESUSPENDED), GoGoRescue.canvas_midx, GoGoRescue.canvas_midy, GoGoRescue.canvas_width * 3 / 4, TOPCENTRE);
	}

	//---------------------------------------------------
	/// <summary> Fill in the preloads and colour buffers </summary>
	internal static void  PreLoadGfx()
	{

	}


	//---------------------------------------------------
	/// <summary> Clearn out the list for the next loading </summary>
	internal static void  ResetGFXlist()
	{
		// Clears every flag on every slot, LS_PERMANENT included, unlike ClearRequestedGFX. Images
		// in GoGoRescue.image stay in place but are no longer marked loaded.
		for (int i = 0; i < loadState.Length;i++)
		{
			loadState[i] = 0;
		}
	}
	
	//---------------------------------------------------
	/// <summary> Add the list of gfx to the loading queue</summary>
	internal static void  RequestListedGFX(short[] listGfx, int loadFlag)
	{
		// Adds LS_REQUIRED plus the given flag to each listed slot and clears nothing. Passing
		// LS_PERMANENT pins the slots, so ClearRequestedGFX and UnloadSurplusGFX skip them.
		// Duplicate entries are harmless because the flags are ORed.
		for(int i=0;i<listGfx.Length;i++)
		{
			loadState[listGfx[i]] |= LS_REQUIRED | loadFlag;
		}
	}

	/// <summary>
	/// Requests both the main graphic and the map graphic named in the object type's obj_props row.
	/// </summary>
	internal static void RequestObjectGFX(int type) {
		int gfx;
		gfx = obj_props[type][OBJPROP_GFX];
		// Slot 0 is GFX_PLACEHOLDER, so a zero column means no graphic. Only positive values are
		// requested.
		if (gfx > 0) {
			RequestGFX(gfx);
		}

		gfx = obj_props[type][OBJPROP_MAP];
		if (gfx > 0) {
			RequestGFX(gfx);
		}
	}

	/// <summary>
	/// Points slot gfx at asset img in GFXDef and marks the slot required.
	/// </summary>
	internal static void RequestMapGFX(int gfx, int img) {
		int j = gfx*3;

		// Only a real change forces a reload. The loaded flag is cleared and the old image
		// dropped, so LoadNextGFX rebuilds the slot from the new asset. Asking for the asset
		// already in place keeps the loaded image.
		if (GFXDef[j] != img) {
			GFXDef[j] = (short)img;
			loadState[gfx] &= ~LS_LOADED;
			GoGoRescue.image[gfx] = null;

		}
		// Set in both cases, so the slot survives UnloadSurplusGFX and, if its asset changed, is
		// counted by CountRequestedGFX.
		loadState[gfx] |= LS_REQUIRED;
	}

	/// <summary>
	/// Marks one slot and leaves its loaded bit alone, so a slot that is already loaded is not
	/// loaded again.
	/// </summary>
	internal static void RequestGFX(int gfx) {
		loadState[gfx] |= LS_REQUIRED;
	}
	
	//---------------------------------------------------
	/// <summary> Clear the requested flag on all non-permanent graphics</summary>
	internal static void  ClearRequestedGFX()
	{
		// Every non-permanent slot loses LS_REQUIRED but keeps LS_LOADED. A slot requested again
		// afterwards therefore still counts as loaded and is not rebuilt.
		GoGoRescue.debug("ClearRequestedGFX()");

		for (int i = 0; i < loadState.Length;i++)
		{
			if ((loadState[i] & LS_PERMANENT) == 0)
				loadState[i] &= ~LS_REQUIRED;
		}
	}

	/// <summary>
	/// Counts slots that are wanted but not yet loaded. While every load succeeds, this is the
	/// number of LoadNextGFX calls still needed.
	/// </summary>
	internal static int CountRequestedGFX() {
		int total = 0;
		for (int i = 0; i < loadState.Length;i++) {
			// Masking both bits and comparing to LS_REQUIRED alone selects slots that are required
			// and not loaded. A slot with both bits gives 3 and is skipped.
			if ((loadState[i] & (LS_REQUIRED | LS_LOADED)) == LS_REQUIRED) {

				total++;
			}
		}

		return total;
	}

	/// <summary>
	/// Loads at most one slot per call, the lowest pending index, so a caller can redraw the
	/// loading bar between calls. Returns false once nothing is pending.
	/// </summary>
	internal static bool LoadNextGFX() {
		for (int i = 0; i < loadState.Length;i++) {
			// Same pending test as CountRequestedGFX, so the two agree on what remains.
			if ((loadState[i] & (LS_REQUIRED | LS_LOADED)) == LS_REQUIRED) {
				LoadGFX(i);
				return true;
			}
		}

		return false;
	}
	
	/// <summary>
	/// Builds the image for slot i from its GFXDef entry. LS_LOADED is set only when every step
	/// succeeds.
	/// </summary>
	internal static void LoadGFX(int i) {
		int j = i*3;
		int gfx = GFXDef[j+0];
		int buffer = GFXDef[j+2];
		// The buffer value carries the TRANSLUCENT bit. It is read here, then removed, so only the
		// remaining bits reach createBoxImage.
		bool bTranslucent = ((buffer&Game.TRANSLUCENT)!=0);
		buffer &=~TRANSLUCENT;
		buffer &=~RTDEPACK;

		

		bool bLoaded = false;
		try {
			// createBoxImage receives the asset id from GFXDef, not the slot index, so two slots
			// can hold the same asset.
			GoGoRescue.image[i] = BoxImage.createBoxImage(gfx,buffer);
			if (bTranslucent) {
				// Translucent slots get their colours modulated before finalise, with 256 for the
				// first three arguments and 192 for the fourth.
				GoGoRescue.image[i].modColours(256,256,256,192);
			}
			GoGoRescue.image[i].finalise();
			bLoaded = true;
		} catch (System.Exception e) {
	
			// On failure the slot keeps LS_REQUIRED without LS_LOADED. LoadNextGFX picks the same
			// index again on its next call, and CountRequestedGFX still counts it.
			BoxALApplication.DebugOut(0, "LoadGFX(): " + e);
			GoGoRescue.image[i] = null;
		}

		// Only a fully built image is marked loaded; this method never sets the flag alongside a
		// null image.
		if (bLoaded) {
			loadState[i] |= LS_LOADED;
		}
		

	}

	/// <summary>
	/// Frees every slot that is neither required nor permanent. It must run after ClearRequestedGFX
	/// and the new requests; run earlier, it would free slots the next screen is about to ask for
	/// again.
	/// </summary>
	internal static void UnloadSurplusGFX() {
		for (int i=0;i<loadState.Length;i++) {
			// A slot counts as surplus when both LS_REQUIRED and LS_PERMANENT are clear, whatever
			// its LS_LOADED bit.
			if ((loadState[i] & (LS_REQUIRED | LS_PERMANENT)) == 0) {
				loadState[i] &= ~LS_LOADED;

				// Runs for every unmarked slot, including slots that were never loaded.
				BoxImage.disposePackedBuffer(i);
				GoGoRescue.image[i] = null;
			}
		}
		
		
	}

	internal static void SetGFXbuffers() {
		for (int i=0;i<loadState.Length;i++) {
			if ((loadState[i] & LS_LOADED)!=0) {
				int j = i*3;
				int buffer = GFXDef[j+2];
			}
		}
	}



	/// <summary>
	/// True while the loading bar should also show the level name. SetLoadInfo sets it.
	/// </summary>
	internal static bool bShowInfo;
	/// <summary>
	/// A positive district turns the level name on. Zero or negative turns it off and drops
	/// loadInfo.
	/// </summary>
	internal static void  SetLoadInfo(int dist, int lev)
	{
		
		if (dist > 0)
		{
			bShowInfo = true;
		}
		else
		{
			bShowInfo = false;
			loadInfo = null;
		}
	}


	/// <summary>
	/// Reset to null by SetLoadInfo when the level name is turned off.
	/// </summary>
	internal static ArrayList loadInfo;
	

	//---------------------------------------------------
	/// <summary> Draw the Loading bar</summary>
	/// <param name="bar">Set the value for the loading bar</param>
	internal static void  DrawLoadScreen(int bar)
	{
		// Backdrop first, so the bar draws on top of it.
		DrawStdBgd();
		
		DrawLoadBar(bar);
	}
	

	//---------------------------------------------------
	/// <summary> Draw the Loading bar</summary>
	/// <param name="bar">Set the value for the loading bar</param>
	internal static void  DrawLoadBar(int bar)
	{
		// The bar spans the middle half of the canvas, and bar runs 0 to 256 across it. For
		// example, on a 480-pixel canvas mx is 120 and width is 240, and bar 128 gives wx = 240 *
		// 128 >> 8 = 120, half the span.
		int mx=GoGoRescue.canvas_width >> 2;
		int width = GoGoRescue.canvas_width - (mx << 1);
		
		int wx = (width*bar) >> 8;
		
		// Two thirds of the way down the canvas.
		int y=GoGoRescue.canvas_height * 2 / 3;

		g.setColor(unchecked((int)0xffffc000));
		
		// Two bands, 16 high with 8 high below. Each band is one pixel wider than wx on either
		// side, so even bar 0 leaves a two-pixel stub.
		g.fillRect(mx-1,y,wx+2,16);

		g.setColor(unchecked((int)0xffc08000));

		g.fillRect(mx-1,y+16,wx+2,8);
		
		// The level name is drawn after the bar, over the backdrop.
		if (bShowInfo)
			Island.DrawLevelName();
	}

	//---------------------------------------------------

	internal static void  InitFonts____OLD()
	{
		// Builds the same four fonts as InitFonts in a single method. The only difference is the
		// first colour passed for MENUFONT_RED.
		GoGoRescue.hfont[SMLFONT] = new BoxFont(HF_FONT_SMALL, IMG_FONT_SMALL, 0xefe537, 0, true);
      GoGoRescue.hfont[SMLFONT].setCharSpacing(FONT_SML_CHARSPACE);
      GoGoRescue.hfont[SMLFONT].setLineSpacing(FONT_SML_LINESPACE);
      GoGoRescue.hfont[LRGFONT] = new BoxFont(HF_FONT_LARGE, IMG_FONT_LARGE, SCROLL_BAR_COL, 0, true);
      GoGoRescue.hfont[LRGFONT].setCharSpacing(FONT_GAME_CHARSPACE);
      GoGoRescue.hfont[MENUFONT] = new BoxFont(HF_FONT_OOGIE, IMG_FONT_OOGIE, SCROLL_BAR_COL, 0xa00000, true);
      GoGoRescue.hfont[MENUFONT].setCharSpacing(FONT_LRG_CHARSPACE);
      GoGoRescue.hfont[MENUFONT].setLineSpacing(FONT_LRG_LINESPACE);
      GoGoRescue.hfont[MENUFONT_RED] = new BoxFont(HF_FONT_OOGIE, IMG_FONT_OOGIE, 0xffff80, 0xa00000, true);
      GoGoRescue.hfont[MENUFONT_RED].setCharSpacing(FONT_LRG_CHARSPACE);
      GoGoRescue.hfont[MENUFONT_RED].setLineSpacing(FONT_LRG_LINESPACE);
	}

/// <summary>
/// Builds the four font slots through separate methods, so each can also be set up on its own.
/// </summary>
internal static void InitFonts() {
		InitFont1();
		InitFont2();
		InitFont3();
		InitFont4();
	}

	internal static void InitFont1() {
		// Small font, with the FONT_SML character and line spacing.
		GoGoRescue.hfont[SMLFONT] = new BoxFont(HF_FONT_SMALL, IMG_FONT_SMALL, 0xefe537, 0, true);
		GoGoRescue.hfont[SMLFONT].setCharSpacing(FONT_SML_CHARSPACE);
		GoGoRescue.hfont[SMLFONT].setLineSpacing(FONT_SML_LINESPACE);
	}
	internal static void InitFont2() {
		// Large font. Only character spacing is set, to FONT_GAME_CHARSPACE, which is 0.
		GoGoRescue.hfont[LRGFONT] = new BoxFont(HF_FONT_LARGE, IMG_FONT_LARGE, SCROLL_BAR_COL, 0, true);
		GoGoRescue.hfont[LRGFONT].setCharSpacing(FONT_GAME_CHARSPACE);
	}

	internal static void InitFont3() {
		// Menu font, with FONT_LRG spacing and the same second colour as MENUFONT_RED.
		GoGoRescue.hfont[MENUFONT] = new BoxFont(HF_FONT_OOGIE, IMG_FONT_OOGIE, SCROLL_BAR_COL, 0xa00000, true);
		GoGoRescue.hfont[MENUFONT].setCharSpacing(FONT_LRG_CHARSPACE);
		GoGoRescue.hfont[MENUFONT].setLineSpacing(FONT_LRG_LINESPACE);
	}
	internal static void InitFont4() {
		// Uses the same header and image assets as MENUFONT. It differs only in its first colour.
		GoGoRescue.hfont[MENUFONT_RED] = new BoxFont(HF_FONT_OOGIE, IMG_FONT_OOGIE, 0xfae476, 0xa00000, true);
		GoGoRescue.hfont[MENUFONT_RED].setCharSpacing(FONT_LRG_CHARSPACE);
		GoGoRescue.hfont[MENUFONT_RED].setLineSpacing(FONT_LRG_LINESPACE);
	}

	/// <summary>
	/// Paints the menu backdrop: the background tiled across the canvas, colour bands where it is
	/// shorter than the screen, then the sun and a scrolling row of clouds with reflections. With
	/// no background loaded it clears to one colour instead.
	/// </summary>
	internal static void  DrawStdBgd()
	{
			// Every later step depends on the background's size, so the whole backdrop hinges on
			// this image being loaded.
			if (GoGoRescue.image[GFX_MENU_BG]!=null) {


				Menus.SetGameWindow();
				
				int w = GoGoRescue.image[GFX_MENU_BG].getWidth();
				int h = GoGoRescue.image[GFX_MENU_BG].getHeight();
				

				if (h<GoGoRescue.canvas_height) {
					// Each band covers half the uncovered height, rounded up. For example a
					// 320-pixel canvas and a 272-pixel image give wdh = (321 - 272) >> 1 = 24: one
					// band above the image and one below.
					int wdh = ((GoGoRescue.canvas_height+1)-h)>>1;
					g.setColor(192,255,255);
					g.fillRect(0,0,GoGoRescue.canvas_width,wdh);
					g.setColor(16,64,176);
					g.fillRect(0,GoGoRescue.canvas_height-wdh,GoGoRescue.canvas_width,wdh);
				}

				// Each tile is drawn at canvas_midy with a vertical-middle anchor, so the image is
				// centred vertically and its top edge sits at canvas_midy - h / 2.
				for (int x = 0;x<GoGoRescue.canvas_width;x+=w) {
					BoxImage.drawimage(g, GoGoRescue.image[GFX_MENU_BG], x, GoGoRescue.canvas_midy ,HMIDLEFT);
				}
				
				// Clouds, reflections and sun are drawn only when the cloud image is loaded. The
				// sun has its own null check.
				if (GoGoRescue.image[GFX_MENU_CLOUD]!=null) {
					int ww = GoGoRescue.image[GFX_MENU_CLOUD].getWidth();
					int wh = GoGoRescue.image[GFX_MENU_CLOUD].getHeight();

					// The reflection row starts HORIZON pixels below the background's top edge,
					// and the cloud row sits directly above it. With canvas_midy 160 and h 272,
					// cy2 is 160 - 136 + 274 = 298.
					int cy2 = GoGoRescue.canvas_midy - (h>>1)+HORIZON;
					int cy1 = cy2-wh;

					if (GoGoRescue.image[GFX_MENU_SUN]!=null)
						BoxImage.drawimage(g, GoGoRescue.image[Game.GFX_MENU_SUN], 4, Game.sunY,Game.HMIDLEFT);
					
					bool bLoopReflect = false;

					// Clouds alternate plain and mirrored, so the pattern repeats every two cloud
					// widths. Wrapping cloudX into 0 to 2 * ww keeps the mirror phase intact. For
					// example, ww 100 and cloudX -30 become 170.
					if (cloudX<0) cloudX += (ww<<1);
					if (cloudX>=(ww<<1)) cloudX -= (ww<<1);

					// Starting at -cloudX shifts the row left by the scroll offset. The loop runs
					// until the right edge of the canvas is covered.
					for (int x = -cloudX;x<GoGoRescue.canvas_width;x+=ww) {

						// The first tile drawn is always plain, so the mirror phase follows from
						// cloudX alone.
						int reflect = bLoopReflect?(Game.HXFLIP):0;
						// Each cloud and its reflection share the same x and mirror flag, so the
						// reflection always matches the cloud above it.
						BoxImage.drawimage(g, GoGoRescue.image[Game.GFX_MENU_CLOUD], x, cy1,reflect);
						BoxImage.drawimage(g, GoGoRescue.image[Game.GFX_CLOUD_REFLECT], x, cy2, reflect);
						bLoopReflect = !bLoopReflect;
					}
				}
			
			}
			else
			{
				GoGoRescue.ClearScr(g, unchecked((int)0xff2de7fe));
			}
	
	}
	
	//---------------------------------------------------
	internal static void  LoadDataArrays()
	{
		// Reads the packed data table in a fixed order. Any exception ends reading without a
		// report. Arrays not yet reached keep their previous values, which are null at startup.
		BoxALApplication.DebugOut(0, "Loading Data Arrays");

		string table = "/tab.dat";

		try
		{
			// The streams live in static fields so ReadShort and ReadInt can share them without
			// parameters.
			_is = BoxALApplication.getResourceAsStream(table);
			dis = new DataInputStream(_is);
			
			// Nothing in the data names the tables, so this order must match the order they were
			// written in.
			sin = LoadArray_1d_shorts();
			GFXDef = LoadArray_1d_shorts();
			standardGFX = LoadArray_1d_shorts();
			obj_props = LoadArray_2d_ints();

			levelprop = LoadArray_2d_ints();
			GamePlay.animseq = LoadArray_2d_shorts();
			// Close is called here and again below, so the stream is closed on both paths. Any
			// exception from the second attempt, including a null stream, is swallowed.
			dis.Close();
			BoxALApplication.DebugOut(0, "Anim Sequences: " + GamePlay.animseq.Length);
		}
		catch (System.Exception)
		{
		}
		try
		{
			dis.Close();
		}
		catch (System.Exception)
		{
		}
		// With both fields cleared, later reads fail inside ReadShort and ReadInt, which then
		// return 0.
		dis = null;
		_is = null;

	}

	/// <summary>
	/// Current input for the Read helpers. It is set only while LoadDataArrays runs.
	/// </summary>
	internal static InputStream _is;
	internal static DataInputStream dis;
	
	//---------------------------------------------------
	internal static short  ReadShort()
	{
		
		try
		{
			// Values are little-endian, low byte first. Bytes 0x34, 0x12 give 0x1234. Bytes 0xFF,
			// 0xFF give 65535, which the cast turns into -1.
			int b1=dis.read();
			int b2=dis.read();
			return (short) (b1 + (b2 << 8));
		}
		
		catch (System.Exception)
		{
		}
		// Any read failure yields 0.
		return 0;
	}
	
	//---------------------------------------------------
	internal static int ReadInt()
    {

		try
		{
			int b1=dis.read();
			int b2=dis.read();
			int b3=dis.read();
			int b4=dis.read();
			// Four bytes, low byte first: bytes 1, 0, 1, 0 give 65537. A top byte of 128 or more
			// makes the result negative.
			return b1 + (b2 << 8) + (b3 << 16) + (b4 << 24);
		}

		catch (System.Exception)
		{
		}
        return 0;
	}

	//---------------------------------------------------
	internal static short[] LoadArray_1d_shorts()
	{
		// One-dimensional layout: a dimension count, the element count, one more short that is
		// read and dropped, then the elements.
		ReadShort();//dimension length which is 1 for this array
		// A negative count here makes the allocation throw; LoadDataArrays catches the exception.
		var larr = new short[(int)ReadShort()];
		ReadShort();
		for (int j = 0;j < larr.Length;j++)
		{
			larr[j] = ReadShort();
		}
		return larr;
	}
	
	//---------------------------------------------------
	internal static int[] LoadArray_1d_ints()
	{
		// Same layout as LoadArray_1d_shorts, but each element is a four-byte int.
		ReadShort();//dimension length which is 1 for this array
		var larr = new int[(int)ReadShort()];
		ReadShort();
		for (int j = 0;j < larr.Length;j++)
		{
			larr[j] = ReadInt();
		}
		return larr;
	}
	
	
	
	//---------------------------------------------------
	internal static short[][] LoadArray_2d_shorts()
	{
		// Two-dimensional layout: a row count, then for each row its length, one skipped short and
		// the row's values. Rows can differ in length, and the jagged array keeps each length.
		var larr = new short[(int)ReadShort()][];
		for (int i = 0;i < larr.Length;i++)
		{
			larr[i] = new short[(int)ReadShort()];
			ReadShort();
			for (int j = 0;j < larr[i].Length;j++)
			{
				larr[i][j] = ReadShort();
			}
		}
		return larr;
	}
	
	//---------------------------------------------------
	internal static int[][] LoadArray_2d_ints()
	{
		// Same row layout as LoadArray_2d_shorts, with four-byte elements. obj_props and levelprop
		// are read this way.
		var larr = new int[(int)ReadShort()][];
		for (int i = 0;i < larr.Length;i++)
		{
			larr[i] = new int[(int)ReadShort()];
			ReadShort();
			for (int j = 0;j < larr[i].Length;j++)
			{
				larr[i][j] = ReadInt();
			}
		}
		return larr;
	}

}
