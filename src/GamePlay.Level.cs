/*
 * Runs one level of play: setLevel turns a level number and its flag bits into medal targets and
 * intro text, InitLevel and InitLevel2 reset state and build the level, and Tick advances one
 * frame of play, the rewind view, look-around scrolling and the level clock. Progress is kept in
 * level_score or level_time, and SetHUDTargets moves the HUD target to the next medal whenever
 * addScore or the clock reaches target_value. When a level ends, completeLevel picks the medal and
 * texts and saves any improvement, then updateCompletion and drawCompletion step completeState
 * from 2 to 6 through a slide-in, a bounce, a light sweep and a wait for the player. Every method
 * but the constructor is static, so all the state they share lives in static fields, and order
 * matters: setLevel before InitLevel, InitLevel before InitLevel2.
 */
using System;
using System.Collections;

public partial class GamePlay
{
	internal Random rand = new Random();

	/// <summary>
	/// Allocates the fixed-size tables and copies the screen metrics; code that indexes these
	/// tables must stay inside the sizes given here, for example obj has 64 rows of 31 ints.
	/// </summary>
	internal GamePlay(GoGoRescue parent)
	{
		platforms = RectangularArrays.ReturnRectangularIntArray(16, 7);
		bgdtiles = RectangularArrays.ReturnRectangularSbyteArray(32, 32);
		obj = RectangularArrays.ReturnRectangularIntArray(64, 31);
		messages = RectangularArrays.ReturnRectangularShortArray(16, 2);
		tasks = RectangularArrays.ReturnRectangularShortArray(9, 12);
		region = RectangularArrays.ReturnRectangularShortArray(3, 4);
		p = parent;
		ScreenManagement();
		// Each rnd entry is the low 8 bits of a random int cast to sbyte, so the values run from
		// -128 to 127, and rndi starts reading again at entry 0.
		for (int i = 0; i < 256; i++)
		{
			rnd[i] = (sbyte)rand.Next();
		}
		rndi = 0;
		scr_scrollx = 0;
		scr_scrolly = 0;
		last_scrollx = 0;
		last_scrolly = 0;
	}

	/// <summary>
	/// Copies the canvas metrics from GoGoRescue and derives the tile counts from them, so it must
	/// run before anything that reads num_x_tiles or num_y_tiles.
	/// </summary>
	internal static void ScreenManagement()
	{
		canvas_height = GoGoRescue.canvas_height;
		canvas_width = GoGoRescue.canvas_width;
		canvas_midx = GoGoRescue.canvas_midx;
		canvas_midy = GoGoRescue.canvas_midy;
		// Two extra tiles cover a view that shows part of a 32-pixel tile at each edge; a width of
		// 800 gives 800/32+2 = 27 columns.
		num_x_tiles = canvas_width / 32 + 2;
		num_y_tiles = canvas_height / 32 + 2;
		ov_x = 5;
		ov_y = canvas_midy;
		ov_yh = 5;
		ov_xs = canvas_width - 10;
		ov_ys = canvas_midy - 15;
	}

	internal static void SetGameWindow()
	{
		g.setClip(0, 0, canvas_width, canvas_height);
	}

	/// <summary>
	/// The low byte of level is the level number and every higher bit is a flag, so 0x200005 gives
	/// level_num 5 and level_flags 0x200000. Flag 0x200000 sets time targets in seconds and
	/// 0x100000 sets score targets; any other level is rated on rollbacks used, where 0 earns gold
	/// and up to 3 earns silver.
	/// </summary>
	internal static void setLevel(int level)
	{
		level_num = level & 0xFF;
		level_flags = level & -256;
		if ((level_flags & 0x200000) != 0)
		{
			// For timed levels completeLevel gives bronze to any time above target_silver without
			// reading target_bronze.
			target_gold = 120;
			target_silver = 300;
			target_bronze = 999999999;
		}
		else if ((level_flags & 0x100000) != 0)
		{
			target_gold = 1000;
			target_silver = 500;
			target_bronze = 250;
		}
		else
		{
			target_gold = 0;
			target_silver = 3;
			target_bronze = 999999999;
		}
		string introText;
		// District levels add the district name as a title; Island.district - 1 indexes
		// districtNames, so district 1 uses entry 0.
		if ((level_flags & 0x800000) != 0)
		{
			introText = BoxALApplication.dictionary(TXT_DISTRICT_INTRO);
			introTitle = GoGoRescue.hfont[3].getFromString(BoxALApplication.dictionary(Island.districtNames[Island.district - 1]));
		}
		else
		{
			introText = BoxALApplication.dictionary(TXT_LOOK_AROUND);
		}
		introStr = new ArrayList();
		// Wraps the intro to five eighths of the canvas width and adds the lines to introStr.
		Menus.textSplitLines(introText, canvas_width * 5 / 8, introStr, 0);
		trajline_max = 80;
		trajline_extra = 48;
	}

	/// <summary>
	/// The HUD is re-ranked only when the score crosses target_value; after gold, target_value is
	/// 99999999, so this test stops firing.
	/// </summary>
	internal static void addScore(int score)
	{
		level_score += score;
		if (level_score >= target_value)
		{
			SetHUDTargets();
		}
	}

	/// <summary>
	/// Score levels climb a ladder. With bronze 250, silver 500 and gold 1000, a score of 0 gives
	/// medal 2 and a target of 250. Reaching 250 gives medal 3, a target of 500 and a flash of 40
	/// frames. Medal 5 (gold reached) ends the climb. Medals only go up here, because a rank is
	/// taken only when it is above target_current.
	/// </summary>
	internal static void SetHUDTargets()
	{
		int medal;
		if ((level_flags & 0x100000) != 0)
		{
			medal = 2;
			if (level_score >= target_gold)
			{
				medal = 5;
			}
			else if (level_score >= target_silver)
			{
				medal = 4;
			}
			else if (level_score >= target_bronze)
			{
				medal = 3;
			}
			if (medal > target_current)
			{
				target_current = medal;
				if (target_current > 2)
				{
					target_flash = 40;
				}
				switch (medal)
				{
				case 2:
					target_value = target_bronze;
					break;
				case 3:
					target_value = target_silver;
					break;
				case 4:
					target_value = target_gold;
					break;
				case 5:
					target_value = 99999999;
					target_flash = 99999999;
					return;
				}
				// Pads to five digits by taking the last five characters, so 250 becomes "00250".
				string padded = "00000" + target_value;
				target_str = GoGoRescue.hfont[1].getFromString(padded.Substring(padded.Length - 5));
			}
		}
		// Timed levels rank down as time passes. With gold 120 and silver 300, the target shows
		// 2:00 up to second 120, then 5:00 (medal 3), and after second 300 medal 2 clears
		// target_str. Tick calls here once level_time reaches target_value.
		if ((level_flags & 0x200000) == 0)
		{
			return;
		}
		int timeMedal = 2;
		if (level_time <= target_gold)
		{
			timeMedal = 4;
		}
		else if (level_time <= target_silver)
		{
			timeMedal = 3;
		}
		if (timeMedal == target_current)
		{
			return;
		}
		target_current = timeMedal;
		// The flash is set when the rank falls to silver or to no medal, not when the first call
		// at level start sets gold.
		if (target_current != 4)
		{
			target_flash = 40;
		}
		switch (timeMedal)
		{
		default:
			return;
		case 2:
			target_value = 999999999;
			target_str = null;
			return;
		case 3:
			target_value = target_silver;
			target_str = setTimeStr(target_value);
			return;
		case 4:
			break;
		}
		target_value = target_gold;
		target_str = setTimeStr(target_value);
	}

	internal static sbyte[] setTimeStr(int time)
	{
		string str = setTimeString(time);
		return GoGoRescue.hfont[1].getFromString(str);
	}

	/// <summary>
	/// Whole seconds become minutes:seconds with two-digit seconds and unpadded minutes: 125 gives
	/// "2:05" and 600 gives "10:00".
	/// </summary>
	internal static string setTimeString(int time)
	{
		int minutes = time / 60;
		int seconds = time - minutes * 60;
		int tens = seconds / 10;
		seconds -= tens * 10;
		return minutes + ":" + tens + seconds;
	}

	/// <summary>
	/// Reads level_flags and level_num, so setLevel must run first. Resets every piece of per-level
	/// state before the script and object setup below.
	/// </summary>
	internal static void InitLevel()
	{
		GoGoRescue.debug("Init Level " + level_num);
		gamemode = 0;
		GoGoRescue.game_running = true;
		completeState = 0;
		quittype = 0;
		quittimer = 0;
		gameflags = 0;
		cycle = 0;
		lastmapref = -1;
		duration = 0;
		shake_count = 0;
		cameramode = 0;
		overlay_fail = false;
		dont_climb = false;
		num_victims = 0;
		killed_victims = 0;
		aim_speed = 0;
		showReaper = true;
		arrow_obj = -1;
		arrow_time = 0;
		disable_time = 0;
		minimap = false;
		bLookAround = false;
		duration = 0;
		stored_rollbacks = 0;
		rollbacks_used = 0;
		max_rollbacks = 5;
		rollbacklist = new ArrayList(5);
		tempString_init();
		level_score = 0;
		level_time = 0;
		// Countdown levels start at 60 seconds, and Tick subtracts from this value.
		if ((level_flags & 0x400000) != 0)
		{
			level_time = 60;
		}
		level_time_str = setTimeStr(level_time);
		// With target_current at 0, the SetHUDTargets call at the end always picks a starting
		// medal for score and time levels.
		target_current = 0;
		for (int i = 0; i < 3; i++)
		{
			region[i][0] = -1;
		}
		active = -1;
		camfocus2_x = (aimend_x = -1);
		active_dir = 0;
		BoxALApplication.DebugOut(0, "SetupScript()");
		// The order matters: the script is set up before the object lists are made, run once to
		// place objects, and only then are the objects preprocessed and the HUD targets set.
		SetupScript();
		scrollx_target = -1;
		scrolly_target = -1;
		BoxALApplication.DebugOut(0, "InitObjectLists()");
		InitObjectLists();
		BoxALApplication.DebugOut(0, "ProcessScript()");
		ProcessScript();
		BoxALApplication.DebugOut(0, "PreprocessObjects()");
		PreprocessObjects();
		SetHUDTargets();
	}

	internal static void InitLevel2()
	{
		// Puts the view on the player and applies it, then clears input held over from before the
		// level started.
		SetScrollToPlayer();
		Scroll();
		p.ResetKeys();
		gamemode = 0;
		BoxALApplication.DebugOut(0, "Init Level OK");
	}

	internal static void InitLevelTune()
	{
		// By default the tune is picked by district, offset from TUNE_TRAINING_CAMP. Flag bits
		// override this in a fixed order of priority: 0x40000, then 0x80000, 0x20000 and 0x10000.
		int tune = TUNE_TRAINING_CAMP + Island.district - 1;
		if ((level_flags & 0x40000) != 0)
		{
			tune = TUNE_DANGER_ROOM;
		}
		else if ((level_flags & 0x80000) != 0)
		{
			tune = TUNE_PANIC_ROOM;
		}
		else if ((level_flags & 0x20000) != 0)
		{
			tune = TUNE_BONUS_ROOM;
		}
		else if ((level_flags & 0x10000) != 0)
		{
			tune = TUNE_LESSON_ROOM;
		}
		GoGoRescue.PlayMusic(tune, true);
	}

	internal static void release()
	{
		// Stops looping sounds and drops the map arrays; callers then change game state, and a
		// restart must reload the map.
		StopAllLoopFX();
		maptiles = null;
		maptiles2 = null;
		mapinfo = null;
		tileprops = null;
		tempString_release();
	}

	internal static void RestartLevel()
	{
		// The map is read again before InitLevel, because release and play both change the map
		// data that InitLevel builds from.
		ReadMapArray();
		InitLevel();
		InitLevel2();
		GoGoRescue.RestartMusic();
		GoGoRescue.PlaySFX(SFX_REWIND);
		p.ResetKeys();
	}

	internal static void completeLevel()
	{
		GoGoRescue.game_running = false;
		p.SetSoftkeyTags(-1, -1, -1);
		GoGoRescue.clearAllButtons();
		Game.ClearRequestedGFX();
		Game.RequestListedGFX(Game.commonGFX, 0);
		Game.RequestGFX(GFX_LEVEL_END);
		Game.RequestGFX(GFX_LEVEL_LIGHTS);
		Game.RequestGFX(GFX_SMOKE);
		Game.UnloadSurplusGFX();
		// Loads every requested graphic before going on, so the end screen never draws a missing
		// image.
		do
		{
		}
		while (Game.LoadNextGFX());
		BoxALApplication.diskill();
		completeState = 2;
		completeX = -canvas_width;
		completeCount = 0;
		completeLights = 0;
		completeHiLite = -1;
		// Subtraction binds tighter than >>, so this centres the image: a 640 height with a
		// 600-pixel image gives a gap of 20.
		lc_gap_y = canvas_height - GoGoRescue.image[GFX_LEVEL_END].getHeight() >> 1;
		lc_gap_x = canvas_width - GoGoRescue.image[GFX_LEVEL_END].getWidth() >> 1;
		int medal = 0;
		int titleText = TXT_MISSION_COMPLETE;
		int resultText = TXT_ROLLBACKSUSED;
		int rewardText = 0;
		string resultValue = "" + rollbacks_used;
		int failText1 = 0;
		int failText2 = 0;
		int failText3 = 0;
		// Medals run 1 rosette, 2 bronze, 3 silver and 4 gold. Tutorial levels always earn the
		// rosette and a failed quit earns none. On a rollback-rated level, 2 rollbacks is above
		// gold's 0 but within silver's 3, so it earns medal 3.
		if ((level_flags & 0x10000) != 0)
		{
			medal = 1;
			titleText = TXT_TUTORIAL_COMPLETE;
			resultText = 0;
			rewardText = TXT_WON_ROSETTE;
		}
		else if (quittype == 1)
		{
			titleText = TXT_LEVEL_FAILED;
			resultText = 0;
		}
		else
		{
			if ((level_flags & 0x400000) != 0)
			{
				titleText = TXT_TIME_UP;
			}
			if ((level_flags & 0x80000) != 0)
			{
				titleText = TXT_LEVEND_PANIC_COMPLETE;
			}
			if ((level_flags & 0x100000) != 0)
			{
				resultText = TXT_POINTS_SCORED;
				resultValue = "" + level_score;
				if (level_score >= target_gold)
				{
					medal = 4;
					rewardText = TXT_WON_GOLD;
				}
				else if (level_score >= target_silver)
				{
					medal = 3;
					rewardText = TXT_WON_SILVER;
				}
				else if (level_score >= target_bronze)
				{
					medal = 2;
					rewardText = TXT_WON_BRONZE;
				}
				else
				{
					titleText = TXT_LEVEL_FAILED;
				}
			}
			else if ((level_flags & 0x200000) != 0)
			{
				resultText = TXT_TIME_TAKEN;
				resultValue = setTimeString(level_time);
				if (level_time <= target_gold)
				{
					medal = 4;
					rewardText = TXT_WON_GOLD;
				}
				else if (level_time <= target_silver)
				{
					medal = 3;
					rewardText = TXT_WON_SILVER;
				}
				else
				{
					medal = 2;
					rewardText = TXT_WON_BRONZE;
				}
			}
			else if (rollbacks_used <= target_gold)
			{
				medal = 4;
				rewardText = TXT_WON_GOLD;
			}
			else if (rollbacks_used <= target_silver)
			{
				medal = 3;
				rewardText = TXT_WON_SILVER;
			}
			else
			{
				medal = 2;
				rewardText = TXT_WON_BRONZE;
			}
		}
		bigMedal = 0;
		bNoImprove = false;
		completeMedal = 0;
		// Only a better medal than the stored one is saved and shown large; otherwise the earlier
		// best medal is shown small, with texts that depend on it.
		if (medal > GoGoRescue.level_state[level_num])
		{
			GoGoRescue.level_state[level_num] = medal;
			Island.new_reward = medal;
			GoGoRescue.SD_Save();
			bigMedal = bigMedals[medal];
			Game.RequestGFX(bigMedal);
			Game.LoadNextGFX();
		}
		else
		{
			rewardText = 0;
			bNoImprove = true;
			int previous = GoGoRescue.level_state[level_num];
			completeMedal = smallMedals[previous];
			if (completeMedal > 0)
			{
				Game.RequestGFX(completeMedal);
				Game.LoadNextGFX();
			}
			if (previous >= 1)
			{
				// previous runs from 1 to 4 and picks one of four consecutive texts starting at
				// TXT_LEVEND_ALREADYROSETTE.
				failText1 = TXT_LEVEND_ALREADYROSETTE + previous - 1;
				if ((level_flags & 0x40000) != 0)
				{
					if (previous == 2)
					{
						failText2 = TXT_LEVEND_DANGER_A;
						failText3 = TXT_LEVEND_DANGER_01;
					}
					else if (previous == 3)
					{
						failText2 = TXT_LEVEND_DANGER_B;
						failText3 = TXT_LEVEND_DANGER_01;
					}
					else
					{
						failText2 = TXT_LEVEND_DANGER;
						failText3 = TXT_LEVEND_DANGER_02;
					}
				}
				else if ((level_flags & 0x20000) != 0)
				{
					failText2 = TXT_LEVEND_BONUS;
					if (previous == 4)
					{
						failText3 = TXT_LEVEND_BONUS_02;
					}
					else if (Island.district == 5)
					{
						failText3 = TXT_LEVEND_BONUS_04;
					}
					else if ((level_flags & 0x200000) != 0)
					{
						failText3 = TXT_LEVEND_BONUS_03;
					}
					else
					{
						failText3 = TXT_LEVEND_BONUS_01;
					}
				}
				else if ((level_flags & 0x10000) != 0)
				{
					failText2 = TXT_LEVEND_LESSON;
				}
				else if ((level_flags & 0x80000) != 0)
				{
					failText2 = TXT_LEVEND_PANIC;
					failText3 = TXT_LEVEND_PANIC_01;
				}
				else
				{
					failText2 = TXT_LEVEND_PUZZLE;
					failText3 = ((previous != 4) ? TXT_LEVEND_PUZZLE_01 : TXT_LEVEND_PUZZLE_02);
				}
			}
			else
			{
				failText3 = TXT_LEVEND_FAILED_01;
			}
		}
		string title = BoxALApplication.dictionary(titleText);
		titleLen = title.Length;
		// One offset per title character plus one more. Each starts at -9999 until the light sweep
		// in updateCompletion gives it titleBounce values and finally 0.
		titleDrop = new int[titleLen + 1];
		for (int i = 0; i <= titleLen; i++)
		{
			titleDrop[i] = -9999;
		}
		completeStr1 = GoGoRescue.hfont[3].getFromString(title);
		titleWidth = GoGoRescue.hfont[3].getWidth(completeStr1);
		completeStr2 = null;
		if (resultText > 0)
		{
			completeStr2 = GoGoRescue.hfont[3].getFromString(BoxALApplication.dictionary(resultText) + "  " + resultValue);
		}
		completeStr3 = null;
		if (rewardText > 0)
		{
			completeStr3 = GoGoRescue.hfont[3].getFromString(BoxALApplication.dictionary(rewardText));
		}
		completeFail1 = null;
		completeFail2 = null;
		completeFail3 = null;
		if (failText1 > 0)
		{
			completeFail1 = GoGoRescue.hfont[0].getFromString(BoxALApplication.dictionary(failText1));
		}
		if (failText2 > 0)
		{
			completeFail2 = GoGoRescue.hfont[0].getFromString(BoxALApplication.dictionary(failText2));
		}
		if (failText3 > 0)
		{
			completeFail3 = new ArrayList();
			Menus.textSplitLines(BoxALApplication.dictionary(failText3), 500, completeFail3, 0);
		}
		// Runs the first animation step at once, so the first frame drawn already has the panel
		// partly slid in.
		updateCompletion();
	}

	/// <summary>
	/// completeState 2 slides the panel in, 3 plays the bounce table, 4 sweeps the lights and drops
	/// the title letters, 5 shows the result and the button, and 6 waits for the player.
	/// </summary>
	internal static void updateCompletion()
	{
		switch (completeState)
		{
		case 2:
			// Slides in over eight frames: count 1 gives -7/8 of the width and count 8 gives 0,
			// where the state moves on.
			completeX = -(8 - ++completeCount) * canvas_width / 8;
			if (completeCount == 8)
			{
				completeCount = 0;
				completeState++;
			}
			break;
		case 3:
			// The bounce table is read until an entry of 0, so it must end with 0.
			completeX = bounce[completeCount++];
			if (completeX == 0)
			{
				completeCount = 0;
				completeState++;
			}
			break;
		case 4:
		{
			completeLights++;
			// Character idx uses bounce step completeLights - 2*idx, so each letter starts two
			// frames after the one before it. With 5 lights, letters 2, 1 and 0 are at steps 1, 3
			// and 5, and letters past the end of titleBounce rest at 0.
			int lead = completeLights / 2;
			int step = completeLights & 1;
			for (int idx = lead; idx >= 0; idx--)
			{
				if (idx < titleLen)
				{
					if (step < titleBounceLen)
					{
						titleDrop[idx] = titleBounce[step];
					}
					else
					{
						titleDrop[idx] = 0;
					}
				}
				step += 2;
			}
			if (completeLights < titleLen * 2)
			{
				// Spreads the smoke across the title width, one puff per frame, from left to
				// right.
				int smokeX = completeLights * titleWidth / (titleLen * 2) + canvas_midx - titleWidth / 2;
				Effects.CreateSmokeRand(smokeX << 7, lc_gap_y + 72 << 7);
			}
			// Moves on once the last letter has finished bouncing and more than 33 lights are lit,
			// so both 32-light rows are full.
			if (completeLights > (titleLen + titleBounceLen) * 2 && completeLights > 33)
			{
				completeState++;
				completeCount = 0;
			}
			break;
		}
		case 5:
			completeCount++;
			// Holds the result line for 20 frames, or moves on at once when there is no result
			// line.
			if (completeCount > 20 || completeStr2 == null)
			{
				completeState++;
				GoGoRescue.showButton(0, canvas_width - 72 - 8, canvas_height - 42 - 8);
			}
			break;
		case 6:
		{
			completeCount++;
			bool proceed = (GoGoRescue.dbkeys & GKEY_SELECT) != 0;
			if (GoGoRescue.buttonClicked(0))
			{
				proceed = true;
			}
			if ((GoGoRescue.dbkeys & GKEY_DO_ACTION) != 0)
			{
				proceed = true;
			}
			if (proceed)
			{
				release();
				p.setGameState(GAMESTATE_ISLAND);
			}
			break;
		}
		default:
			completeCount++;
			break;
		}
		// The highlight steps through 50 positions: 0 to 31 mark the top and bottom rows, and 32
		// to 49 mark the 18 side lights.
		if (completeState >= 4)
		{
			if (++completeHiLite >= 50)
			{
				completeHiLite = 0;
			}
		}
		Effects.ProcessAll();
	}

	internal static void drawCompletion()
	{
		// Clears the screen behind the panel while it bounces or when the end image is smaller
		// than the canvas.
		if (completeState == 3 || lc_gap_y > 0 || lc_gap_x > 0)
		{
			g.setColor(ALPHA);
			g.fillRect(0, 0, canvas_width, canvas_height);
		}
		GoGoRescue.image[GFX_LEVEL_END].draw(g, completeX + lc_gap_x, lc_gap_y, 0);
		int y = 120;
		for (int i = 0; i < 32; i++)
		{
			if (i >= completeLights)
			{
				break;
			}
			// The top row lights from right to left and the bottom row from left to right; each
			// light alternates between two frames, and the highlighted one uses the frame 2
			// higher.
			int x1 = 80 + (32 - i) * 20;
			int frame1 = i & 1;
			if (i == completeHiLite)
			{
				frame1 += 2;
			}
			GoGoRescue.image[GFX_LEVEL_LIGHTS].draw(g, x1 + lc_gap_x, y + lc_gap_y, frame1, 0);
		}
		y = 480;
		for (int j = 0; j < 32; j++)
		{
			if (j >= completeLights)
			{
				break;
			}
			int x2 = 80 + j * 20;
			int frame2 = j + 18 & 1;
			if (j == completeHiLite)
			{
				frame2 += 2;
			}
			GoGoRescue.image[GFX_LEVEL_LIGHTS].draw(g, x2 + lc_gap_x, y + lc_gap_y, frame2, 0);
		}
		int sideX = 720;
		for (int k = 0; k < 18; k++)
		{
			if (k >= completeLights)
			{
				break;
			}
			y = 120 + (18 - k) * 20;
			int frame3 = k + 18 + 32 & 1;
			// The side lights share highlight indices 32 to 49 with one another; the right column
			// rises from bottom to top while the left falls from top to bottom.
			if (k == completeHiLite - 32)
			{
				frame3 += 2;
			}
			GoGoRescue.image[GFX_LEVEL_LIGHTS].draw(g, sideX + lc_gap_x, y + lc_gap_y, frame3, 0);
		}
		sideX = 80;
		for (int l = 0; l < 18; l++)
		{
			if (l >= completeLights)
			{
				break;
			}
			y = 120 + l * 20;
			int frame4 = l & 1;
			if (l == completeHiLite - 32)
			{
				frame4 += 2;
			}
			GoGoRescue.image[GFX_LEVEL_LIGHTS].draw(g, sideX + lc_gap_x, y + lc_gap_y, frame4, 0);
		}
		if (completeState >= 6 && bigMedal > 0)
		{
			GoGoRescue.image[bigMedal].draw(g, 0, 40, 0, 0);
		}
		// Each character is drawn offset by its titleDrop entry, set in updateCompletion.
		GoGoRescue.hfont[3].drawTextLine(g, completeStr1, canvas_midx, 28 + lc_gap_y, 17, titleDrop, 0, titleLen + 1);
		Effects.DrawAll(g, 0, 0);
		// The texts appear in stages: the result line from state 5, the medal and the other texts
		// from state 6.
		if (completeState < 5)
		{
			return;
		}
		if (completeStr2 != null)
		{
			GoGoRescue.hfont[3].drawTextLine(g, completeStr2, canvas_midx, 160 + lc_gap_y, 17, null, 0, 0);
		}
		if (completeState < 6)
		{
			return;
		}
		if (bNoImprove)
		{
			if (completeMedal > 0)
			{
				GoGoRescue.image[completeMedal].draw(g, canvas_midx, 346, 0, 0);
			}
			if (completeFail1 != null)
			{
				GoGoRescue.hfont[0].drawTextLine(g, completeFail1, canvas_midx, 240 + lc_gap_y, 17, null, 0, 0);
			}
			if (completeFail2 != null)
			{
				GoGoRescue.hfont[0].drawTextLine(g, completeFail2, canvas_midx, 276 + lc_gap_y, 17, null, 0, 0);
			}
			if (completeFail3 != null)
			{
				int count = completeFail3.Count;
				for (int m = 0; m < count; m++)
				{
					// The lines are stacked 36 pixels apart, ending 36 above LC_FAIL3_Y; with two
					// lines they sit 72 and 36 above it.
					GoGoRescue.hfont[0].drawTextLine(g, (sbyte[])completeFail3[m], canvas_midx, LC_FAIL3_Y - (count - m) * 36 + lc_gap_y, 17, null, 0, 0);
				}
			}
		}
		// The reward text blinks, hidden on one frame in four.
		if ((completeCount & 3) != 0 && completeStr3 != null)
		{
			GoGoRescue.hfont[3].drawTextLine(g, completeStr3, canvas_midx, 375 + lc_gap_y, 17, null, 0, 0);
		}
	}

	/// <summary>
	/// One frame of play. The end screen takes over entirely, then the quit countdown, then the
	/// rewind map, which blocks normal play while open. After these come the overlay, look-around,
	/// the script, shaking, the clock, object updates and the touch buttons.
	/// </summary>
	internal static void Tick()
	{
		GoGoRescue.refresh = true;
		if (completeState != 0)
		{
			updateCompletion();
			return;
		}
		// When quittimer runs out, district levels (flag 0x800000) return straight to GAMESTATE_ISLAND
		// without an end screen. All other levels show the completion screen.
		if (quittimer > 0 && --quittimer <= 0)
		{
			if ((level_flags & 0x800000) != 0)
			{
				release();
				p.setGameState(GAMESTATE_ISLAND);
			}
			else
			{
				completeLevel();
			}
			return;
		}
		if (gamemode != 2 || minimap)
		{
			// The frame counter stops while an overlay is up, unless the map is open.
			cycle++;
		}
		// Rewinding needs a stored rollback and is blocked on district levels and while gameflags
		// bit 0x400 is set, unless the rewind cheat is on.
		bool canRewind = stored_rollbacks > 0 && (level_flags & 0x800000) == 0 && ((gameflags & 0x400) == 0 || GoGoRescue.bRewindCheat);
		bool openMap = false;
		if (!minimap)
		{
			if (GoGoRescue.buttonClicked(5))
			{
				openMap = true;
			}
			if ((GoGoRescue.dbkeys & GKEY_CLEAR) != 0)
			{
				openMap = true;
			}
		}
		if (openMap)
		{
			minimap = true;
			GoGoRescue.dbkeys = 0;
			mini_rollback = 0;
			mini_frame = 0;
			mini_cycle = 0;
			mini_tutor = 0;
			rb_num = stored_rollbacks;
			if (rb_num > max_rollbacks)
			{
				rb_num = max_rollbacks;
			}
			if (rb_num > 0)
			{
				rb_gap = 4;
				rb_bw = GoGoRescue.image[GFX_RB_BARS].getElementWidth() + rb_gap;
				rb_bh = GoGoRescue.image[GFX_RB_BARS].getElementHeight();
				rb_y = (canvas_height >> 1) + rb_bh;
				// rb_w is half the width of a bar row that holds max_rollbacks + 1 bars.
				rb_w = rb_bw * (max_rollbacks + 1) - rb_gap >> 1;
			}
			if ((gameflags & 0x1000) != 0)
			{
				mini_tutor = 1;
				Menus.initCaption(TXT_TUTOR_REWIND_1, 10);
			}
			GoGoRescue.clearAllButtons();
			if (mini_tutor > 0)
			{
				GoGoRescue.clearButton(0);
				GoGoRescue.showButton(0, canvas_midx - 36, Menus.cap_h + Menus.cap_y);
			}
			else if (canRewind)
			{
				GoGoRescue.clearButton(0);
				GoGoRescue.showButton(0, canvas_midx - 36, rb_y + (rb_bh + 8) * 2);
				GoGoRescue.showButton(5, canvas_midx - 72 - 4, rb_y + (rb_bh >> 1) + 8);
				GoGoRescue.showButton(6, canvas_midx + 4, rb_y + (rb_bh >> 1) + 8);
			}
			// Saves the current state first, so rollback 0 can restore the present; mini_duration
			// is kept for the seconds shown.
			rollbackNow = SaveRollback();
			mini_duration = duration;
			string whenText = BoxALApplication.dictionary(TXT_REWIND_NOW);
			mini_when = GoGoRescue.hfont[0].getFromString(whenText);
		}
		if (minimap)
		{
			bool confirm = false;
			bool cancel = false;
			bool nextTutor = false;
			bool olderRollback = false;
			bool newerRollback = false;
			if (GoGoRescue.buttonClicked(1))
			{
				cancel = true;
			}
			// Select or Space act as the tick, so the view can be left from the keyboard too.
			if (GoGoRescue.buttonClicked(0) || (GoGoRescue.dbkeys & (GKEY_SELECT | GKEY_DO_ACTION)) != 0)
			{
				if (mini_tutor > 0)
				{
					nextTutor = true;
				}
				else
				{
					confirm = true;
				}
			}
			if (GoGoRescue.buttonClicked(6))
			{
				newerRollback = true;
			}
			if (GoGoRescue.buttonClicked(5))
			{
				olderRollback = true;
			}
			if ((GoGoRescue.dbkeys & GKEY_RIGHT) != 0)
			{
				newerRollback = true;
			}
			if ((GoGoRescue.dbkeys & GKEY_LEFT) != 0)
			{
				olderRollback = true;
			}
			// Confirm and cancel are ignored while tutorial captions are showing.
			if (mini_tutor == 0 && (confirm || cancel))
			{
				GoGoRescue.dbkeys = 0;
				minimap = false;
				p.ResetKeys();
				if (cancel)
				{
					mini_rollback = 0;
					// Cancelling restores the snapshot taken when the map opened.
					GetProgress(mini_rollback);
				}
				if (mini_rollback > 0)
				{
					FixRollbackLevel(mini_rollback);
					SendMessage(active, 2048);
					// justRewound counts down over the next two play frames in which input is
					// accepted.
					justRewound = 2;
					GoGoRescue.RestartMusic();
					GoGoRescue.PlaySFX(SFX_REWIND);
				}
				if (gamemode == 2)
				{
					gamemode = oldgamemode;
					spt_event |= 8;
				}
				SetTouchButtons();
			}
			else
			{
				if (nextTutor && mini_tutor > 0)
				{
					mini_tutor++;
					if (mini_tutor > 4)
					{
						mini_tutor = 0;
						Menus.resetCaption();
						// -4097 clears exactly bit 0x1000, so the rewind tutorial shows only once.
						gameflags &= -4097;
						GoGoRescue.clearButton(0);
						GoGoRescue.showButton(0, canvas_midx - 36, rb_y + (rb_bh + 8) * 2);
						GoGoRescue.showButton(5, canvas_midx - 72 - 4, rb_y + (rb_bh >> 1) + 8);
						GoGoRescue.showButton(6, canvas_midx + 4, rb_y + (rb_bh >> 1) + 8);
					}
					else
					{
						Menus.initCaption(TXT_TUTOR_REWIND_1 + mini_tutor - 1, 10);
						GoGoRescue.clearButton(0);
						GoGoRescue.showButton(0, canvas_midx - 36, Menus.cap_h + Menus.cap_y);
					}
				}
				// Older steps back and newer steps forward through the rollbacks, with
				// wrap-around. With 3 stored and a max of 5, older goes 0, 1, 2, 3, then back to
				// 0.
				if (canRewind && max_rollbacks > 0)
				{
					int previousRollback = mini_rollback;
					if (olderRollback)
					{
						mini_rollback++;
						if (mini_rollback > max_rollbacks || mini_rollback > stored_rollbacks)
						{
							mini_rollback = 0;
						}
					}
					if (newerRollback)
					{
						mini_rollback--;
						if (mini_rollback < 0)
						{
							mini_rollback = stored_rollbacks;
							if (mini_rollback > max_rollbacks)
							{
								mini_rollback = max_rollbacks;
							}
						}
					}
					if (previousRollback != mini_rollback)
					{
						GetProgress(mini_rollback);
						SortObjects();
						string whenText;
						if (mini_rollback == 0)
						{
							whenText = BoxALApplication.dictionary(TXT_REWIND_NOW);
						}
						else
						{
							// GetProgress has already rolled duration back, so with 95 when the
							// map opened and 80 now, the text reads "-15" and the seconds word.
							whenText = "-" + (mini_duration - duration) + BoxALApplication.dictionary(TXT_REWIND_SECONDS);
						}
						mini_when = GoGoRescue.hfont[0].getFromString(whenText);
					}
				}
			}
			return;
		}
		gameLSK = -1;
		gameRSK = 9;
		if (gamemode == 2)
		{
			bool dismiss = false;
			// A key or tap is ignored for 500 ms after the overlay opens, so input carried over
			// from play does not dismiss it at once.
			if (BoxALApplication.timeInMillis() - overlay_time >= 500)
			{
				if ((GoGoRescue.dbkeys & GKEY_SELECT) != 0)
				{
					dismiss = true;
				}
				if (GoGoRescue.buttonClicked(0))
				{
					dismiss = true;
				}
				if (GoGoRescue.pointTapped(0, 0, canvas_width, canvas_height))
				{
					dismiss = true;
				}
				if ((GoGoRescue.dbkeys & GKEY_DO_ACTION) != 0)
				{
					dismiss = true;
				}
			}
			if (dismiss)
			{
				Menus.resetCaption();
				GoGoRescue.clearButton(0);
				gamemode = oldgamemode;
				spt_event |= 8;
				return;
			}
			gameLSK = 4;
		}
		if (!bLookAround && GoGoRescue.buttonClicked(4))
		{
			bLookAround = true;
			cameramode = 4;
			GoGoRescue.dbkeys = 0;
		}
		if (bLookAround)
		{
			if (GoGoRescue.buttonClicked(4))
			{
				bLookAround = false;
				cameramode = 0;
				GoGoRescue.dbkeys = 0;
			}
			else
			{
				scrollDirs = 0;
				int dirs = GoGoRescue.keys;
				int elementHeight = GoGoRescue.image[GFX_ARROWS].getElementHeight();
				// Holding a finger still within one arrow height of an edge scrolls in that
				// direction; dragging instead moves the view by the drag.
				if (GoGoRescue.bPtrTouching && GoGoRescue.movedX == 0 && GoGoRescue.movedY == 0)
				{
					if (BoxALApplication.pointerX <= elementHeight)
					{
						dirs |= GKEY_LEFT;
					}
					if (BoxALApplication.pointerX >= canvas_width - elementHeight)
					{
						dirs |= GKEY_RIGHT;
					}
					if (BoxALApplication.pointerY <= elementHeight)
					{
						dirs |= GKEY_UP;
					}
					if (BoxALApplication.pointerY >= canvas_height - elementHeight)
					{
						dirs |= GKEY_DOWN;
					}
				}
				// Each direction is checked only while the view is short of that limit, and
				// scrollDirs records which ways can still move.
				if (scrolly > scroll_miny)
				{
					scrollDirs |= 4;
					if ((dirs & GKEY_DIR_UP) != 0)
					{
						scrolly -= 4;
					}
					if (GoGoRescue.movedY > 0)
					{
						scrolly -= GoGoRescue.movedY;
						GoGoRescue.movedY = 0;
					}
				}
				if (scrolly < scroll_maxy)
				{
					scrollDirs |= 8;
					if ((dirs & GKEY_DIR_DOWN) != 0)
					{
						scrolly += 4;
					}
					if (GoGoRescue.movedY < 0)
					{
						scrolly -= GoGoRescue.movedY;
						GoGoRescue.movedY = 0;
					}
				}
				if (scrollx > scroll_minx)
				{
					scrollDirs |= 1;
					if ((dirs & GKEY_DIR_LEFT) != 0)
					{
						scrollx -= 4;
					}
					if (GoGoRescue.movedX > 0)
					{
						scrollx -= GoGoRescue.movedX;
						GoGoRescue.movedX = 0;
					}
				}
				if (scrollx < scroll_maxx)
				{
					scrollDirs |= 2;
					if ((dirs & GKEY_DIR_RIGHT) != 0)
					{
						scrollx += 4;
					}
					if (GoGoRescue.movedX < 0)
					{
						scrollx -= GoGoRescue.movedX;
						GoGoRescue.movedX = 0;
					}
				}
				// Clears all input so the player's characters receive none while looking around.
				GoGoRescue.keys = 0;
				GoGoRescue.dbkeys = 0;
			}
		}
		CountGroups();
		ProcessScript();
		shake_x = 0;
		shake_y = 0;
		if (shake_count > 0)
		{
			// The shake alternates axes with falling size: from 4 it gives x 3, y 2, x 1 and y 0.
			if (--shake_count % 2 == 0)
			{
				shake_y = shake_count;
			}
			else
			{
				shake_x = shake_count;
			}
		}
		if ((gameflags & 0x10) != 0)
		{
			if ((cycle & 1) == 0)
			{
				shake_y = 2;
			}
			else
			{
				shake_x = 2;
			}
			GoGoRescue.vibrate(100);
		}
		if (gamemode == 0)
		{
			// Twenty frames make one second; the clock stops while gameflags bit 0x20 is set or a
			// quit is pending.
			if ((gameflags & 0x20) == 0 && quittimer == 0 && ++level_time_ticks >= 20)
			{
				level_time_ticks = 0;
				duration++;
				if ((level_flags & 0x400000) != 0)
				{
					level_time--;
					if (level_time == 0)
					{
						LeaveGame(3, false);
					}
				}
				else
				{
					level_time++;
					if ((level_flags & 0x200000) != 0 && level_time >= target_value)
					{
						SetHUDTargets();
					}
				}
				level_time_str = setTimeStr(level_time);
			}
			// While disable_time runs down, objects, effects and platforms are frozen and fireman
			// cycling is ignored.
			if (disable_time > 0)
			{
				disable_time--;
			}
			else
			{
				if ((GoGoRescue.dbkeys & GKEY_0) != 0)
				{
					CycleFiremen();
				}
				if ((GoGoRescue.dbkeys & GKEY_TAB) != 0)
				{
					CycleFiremen();
				}
				if (justRewound > 0)
				{
					justRewound--;
				}
				Effects.ProcessAll();
				// Platform counts are zeroed before objects update, and collisions are checked
				// after objects and platforms have moved.
				ZeroPlatformCounts();
				UpdateObjects();
				UpdatePlatforms();
				ObjObjCollision();
			}
		}
		Scroll();
		if (bLookAround)
		{
			gameLSK = 4;
			gameRSK = -1;
		}
		if ((GoGoRescue.dbkeys & GKEY_ESCAPE) != 0)
		{
			p.setGameState(GAMESTATE_GAMEPAUSED);
		}
		if (GoGoRescue.buttonClicked(3))
		{
			p.setGameState(GAMESTATE_GAMEPAUSED);
		}
		// District levels can be left straight for the island with button 6, skipping the end
		// screen.
		if ((level_flags & 0x800000) != 0 && GoGoRescue.buttonClicked(6))
		{
			release();
			p.setGameState(GAMESTATE_ISLAND);
		}
		// The rewind button is only shown while the game is in GAMESTATE_GAME.
		if (canRewind && max_rollbacks > 0 && GoGoRescue.game_state == GAMESTATE_GAME)
		{
			GoGoRescue.showButton(5, canvas_width - 160, canvas_height - 42 - 8);
		}
		else
		{
			GoGoRescue.clearButton(5);
		}
	}
}
