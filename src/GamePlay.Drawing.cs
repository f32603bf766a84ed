/*
 * Renders one frame of play and runs the fixed pool of game objects that the frame draws. Draw
 * either shows the completion screen or builds the frame in layers: tiles, depth-sorted objects,
 * touch icons, the look-around overlay, the HUD, captions and a letterbox intro border.
 * SortObjects has to run before DisplayObjects because it rebuilds the per-layer chains stored in
 * obj field 12. Objects sit in an obj table threaded into singly linked active, inactive, sleeper
 * and free lists through field 3; the add, remove, sleep and activity-check methods unlink a slot
 * from one list before pushing it onto another. Scroll eases the camera toward the active object,
 * and PreprocessObjects links shutters, teleporters and their partners by shared id.
 */
using System;
using System.Drawing;
using Microsoft.DirectX;
using Microsoft.DirectX.DirectSound;
using Microsoft.DirectX.Direct3D;

public partial class GamePlay {

    internal static void Draw() {
        // A nonzero completeState replaces the whole frame with the completion display, so no
        // tiles, objects or HUD are drawn.
        if (completeState != 0) {
            drawCompletion();
            return;
        }
        // SortObjects must run first, since DisplayObjects walks the layer chains it builds.
        SortObjects();
        DisplayTiles();
        DisplayObjects();

        //paint touch keys
        if(BoxALApplication.bEnableTouch)
            DisplayTouchIcons();

        // Element 0 goes at the screen centre and elements 1 to 4 are inset from the four corners
        // by twice the element height; for example, a height of 16 gives ax = 32, so the corners
        // land at (32,32), (w-32,32), (32,h-32) and (w-32,h-32).
        if (bLookAround) {
            int ax = GoGoRescue.image[GFX_LOOK_AROUND].getElementHeight();
            ax *= 2;
            GoGoRescue.image[GFX_LOOK_AROUND].draw(g, canvas_midx, canvas_midy, 0, 0);
            GoGoRescue.image[GFX_LOOK_AROUND].draw(g, ax, ax, 1, 0);
            GoGoRescue.image[GFX_LOOK_AROUND].draw(g, canvas_width - ax, ax, 2, 0);
            GoGoRescue.image[GFX_LOOK_AROUND].draw(g, ax, canvas_height - ax, 3, 0);
            GoGoRescue.image[GFX_LOOK_AROUND].draw(g, canvas_width - ax, canvas_height - ax, 4, 0);
            DisplayScrollArrows();
            int dy = GoGoRescue.hfont[0].getHeight();
            int cy = 0;
            // Each introStr entry is stored as an sbyte array and drawn one font height below the
            // previous one, starting at the top of the canvas.
            for (int line = 0; line < introStr.Count; line++) {
                GoGoRescue.hfont[0].drawTextLine(g, (sbyte[])introStr[line], canvas_midx, cy, 17, null, 0, 0);
                cy += dy;
            }
        }
        DisplayHUD();
        // Bit 0 of gameflags suppresses the target arrow, the captions and the rewind overlay
        // together.
        if ((gameflags & 1) == 0) {
            // arrow_time drops by one per drawn frame; fields 4 and 5 are shifted right by 7 to
            // get pixels, and adding (arrow_time & 7) bobs the arrow 0 to 7 pixels on an 8-frame
            // cycle.
            if (arrow_time > 0) {
                arrow_time--;
                int ax = (obj[arrow_obj][4] >> 7) - scrollx;
                int ay = (obj[arrow_obj][5] >> 7) - scrolly + ((arrow_time & 7));
                GoGoRescue.image[GFX_ARROWS].drawimage(g, ax, ay, 0, 0);
            }
            // Together with the next test, the caption shows whenever gamemode is 2, and otherwise
            // only while spt_caption is not -1.
            if (gamemode != 2 && spt_caption != -1) {
                Menus.displayCaption();
            }
            if (gamemode == 2) {
                Menus.displayCaption();
            }
            if (minimap) {
                DrawRewindOverlay();
            }
        }
        // Level flag 0x800000 draws a letterbox: bars 64 pixels high at the top and bottom, edged
        // with border tiles. The loop uses <=, so the last tile may run past the right edge.
        if ((level_flags & 8388608) != 0) {
            int dy = 64;
            g.setColor(ALPHA);
            g.fillRect(0, 0, canvas_width, dy);
            g.fillRect(0, (canvas_height - dy), canvas_width, dy);
            int x = 0;
            int ax = GoGoRescue.image[GFX_INTRO_BORDER].getWidth();
            for (x = 0; x <= canvas_width; x += ax) {
                GoGoRescue.image[GFX_INTRO_BORDER].drawimage(g, x, dy, 0, 32);
                GoGoRescue.image[GFX_INTRO_BORDER].drawimage(g, x, (canvas_height - (dy)), 0, 1024);
            }
            // ripplePos counts down 11..0 and wraps, giving the 12 ripple phases passed to the
            // title's drawTextLine call.
            if ((ripplePos = (ripplePos - 1)) < 0) {
                ripplePos = 11;
            }
            GoGoRescue.hfont[0].drawTextLine(g, (sbyte[])introStr[0], canvas_midx, 0, 17, null, 0, 0);
            GoGoRescue.hfont[3].drawTextLine(g, introTitle, canvas_midx, (dy >> 1), 1, introRipple, ripplePos, 12);
        }
    }

    internal static void DisplaySmallCaption(String str, int x, int y) {
        // SetGameWindow is called before the text is drawn, so the caption is drawn after whatever
        // that call sets up.
        SetGameWindow();
        GoGoRescue.hfont[0].drawString(g, str, x, y, 0);
    }

    internal static void SortObjects() {
        // Builds 24 layer chains: bucket_sort holds each chain's head (-1 when empty) and obj
        // field 12 links to the next object. Each object is pushed onto the front, so a chain
        // lists objects in reverse active-list order. The computed layer must stay within 0..23.
        int x = 0;
        for (; x < 24; x++) {
            bucket_sort[x] = -1;
        }
        x = actlist;
        while (x != -1) {
            int a;
            // Flag 16 in field 29 puts the object on layer 22. A field 2 value of 8 uses the layer
            // of the object whose slot is in field 16, one layer lower when bit 2 of field 29 is
            // set and one higher otherwise; for example, a referenced layer of 10 gives 9 or 11.
            if ((obj[x][29] & 16) != 0) {
                //particle
                a = 22;
            } else if (obj[x][2] == 8) {
                //grunt
                int _ref = obj[x][16];
                a = Game.obj_props[obj[_ref][0]][2];
                if ((obj[x][29] & 2) != 0) {
                    a--;
                } else {
                    a++;
                }
            } else {
                a = Game.obj_props[obj[x][0]][2];
            }
            obj[x][12] = bucket_sort[a];
            // The head is stored as an sbyte, so slot indexes must stay below 128; the 64 slots
            // set up by InitObjectLists fit.
            bucket_sort[a] = (sbyte)x;
            x = obj[x][3];
        }
    }

    internal static void DisplayTiles() {
        int x, y;
        // Tiles are 32 pixels wide, so scrollx & 31 is the sub-tile offset and scrollx >> 5 the
        // first column. For example, scrollx 70 gives x_pos -6 and x_start 2. The shake offsets
        // move the whole grid.
        int x_pos = -(scrollx & 31) + shake_x;
        int y_pos = -(scrolly & 31) + shake_y;
        int x_start = scrollx >> 5;
        int y_tile = scrolly >> 5;
        for (y = y_pos; y < canvas_height; y += 32) {
            int by;
            // For districts up to 5, the background row is offset by bgd_y_offset and clamped to
            // the first and last rows, so the top and bottom rows repeat. Other districts wrap
            // vertically instead.
            if (map_district <= 5) {
                by = y_tile - bgd_y_offset;
                if (by < 0) {
                    by = 0;
                } else if (by >= bgd_y_size) {
                    by = (bgd_y_size - 1);
                }
            } else {
                by = ((y_tile + bgd_y_size) % bgd_y_size);
            }
            int x_tile = x_start;
            for (x = x_pos; x < canvas_width; x += 32) {
                // Adding bgd_x_size before the modulo keeps the column non-negative for x_tile
                // values down to -bgd_x_size.
                int bx = ((x_tile + bgd_x_size) % bgd_x_size);
                int maptile = 0;
                int maptile2 = 0;
                bool bIsPseudoWall = false;
                bool bIsPseudoCeiling = false;
                // Cells outside the map keep both layers at 0 and no pseudo flags, so only the
                // background is drawn there.
                if (x_tile >= 0 && x_tile < map_x_size && y_tile >= 0 && y_tile < map_y_dispsize) {
                    maptile = maptiles[x_tile][y_tile];
                    maptile2 = maptiles2[x_tile][y_tile];
                    short flags = tileprops[x_tile][y_tile];
                    // flags is a short, so bit 0x8000 makes it negative, but sign extension keeps
                    // bit 15 set in the int test.
                    bIsPseudoWall = ((flags & 0x4000) != 0);
                    bIsPseudoCeiling = ((flags & 0x8000) != 0);
                }
                // A pseudo wall or pseudo ceiling hides the background; a pseudo ceiling also
                // hides the first map layer, while the second layer is drawn in every case.
                if (!bIsPseudoWall && !bIsPseudoCeiling) {
                    GoGoRescue.image[GFX_BACKGROUND].drawimage(g, x, y, bgdtiles[bx][by], 0);
                }
                if (maptile != 0 && !bIsPseudoCeiling) {
                    DrawTile(g, maptile, x, y, 0);
                }
                if (maptile2 != 0) {
                    DrawTile(g, maptile2, x, y, 0);
                }
                x_tile++;
            }
            y_tile++;
        }
    }

    internal static void DrawTile(Graphics gr, int num, int x, int y, int flags) {
        // Tile numbers choose an image set and frame: 1-20 give blocks 0-19, 21-25 give floors
        // num-22, 26-28 give ladders 0-2, and 29-127 give generic num-32. Tiles 0 and 31, and
        // anything above 127, draw nothing.
        if (num == 0) {
            return;
        }
        if (num == 31) {
            return;
        }
        int gfx;
        if (num <= 20) {
            gfx = GFX_BLOCKS;
            num--;
        } else if (num <= 25) {
            gfx = GFX_FLOORS;
            num -= 22;
        } else if (num <= 28) {
            gfx = GFX_LADDERS;
            num -= 26;
        } else if (num <= 127) {
            gfx = GFX_GENERIC;
            num -= 32;
        } else {
            return;
        }
        // Offsets that go negative wrap to the top of a 256-frame range; for example, tile 21
        // gives -1, which becomes floor frame 255, and tile 29 gives -3, which becomes generic
        // frame 253.
        if (num < 0) {
            num += 256;
        }
        GoGoRescue.image[gfx].drawimage(gr, x, y, num, flags);
    }

    internal static void DisplayHUD() {
        // target_flash counts down to 0, and while it runs, bit 1 makes the medal blink at two
        // frames on and two frames off.
        if (target_flash > 0) {
            target_flash--;
        }
        int fnt = 3;
        int y = 0;
        if ((level_flags & 0x100000) != 0) {
            // target score
            String sWork = "00000" + level_score;
            // The score is left-padded to five digits by keeping the last five characters; for
            // example, 42 gives "0000042" and then "00042". A score of 123456 shows as "23456".
            sWork = sWork.Substring(sWork.Length - 5);
            sbyte[] sTmp = GoGoRescue.hfont[fnt].getFromString(sWork);
            GoGoRescue.hfont[fnt].drawTextLine(g, sTmp, 2, y, 20, null, 0, 0);
            // Once target_flash reaches 0, the medal is drawn on every frame.
            if ((target_flash & 2) == 0) {
                DrawMedal();
            }
        }
        if ((level_flags & 0x400000) != 0) {
            // countdown timer
            if (level_time < 10 && level_time_ticks >= 10) {
            } else {
                GoGoRescue.hfont[fnt].drawTextLine(g, level_time_str, canvas_midx, canvas_height, 33, null, 0, 0);
            }
        } else if ((level_flags & 0x200000) != 0) {
            // count up timer
            GoGoRescue.hfont[fnt].drawTextLine(g, level_time_str, 2, y, 20, null, 0, 0);
            if ((target_flash & 2) == 0) {
                DrawMedal();
            }
        }
        if (killed_victims > 0) {
            if (!minimap) {
                // The reaper icon needs at least one killed victim, the minimap off, letterbox
                // flag 0x800000 clear and showReaper set; its frame steps through 0..3, changing
                // every two cycles.
                if ((level_flags & 0x800000) == 0 && showReaper) {
                    GoGoRescue.image[GFX_RB_DEATH].draw(g, (canvas_width - 80), 80, ((cycle >> 1) & 3), 0);
                }
            }
        }
        DisplayMessage();
    }

    internal static void DrawMedal() {
        // target_current 3 selects silver and 4 selects gold; every other value, including 0 to 2,
        // leaves bronze.
        int gfx;
        int midx = 32;
        gfx = GFX_MEDAL_BRONZE;
        if (target_current == 3) {
            gfx = GFX_MEDAL_SILVER;
        }
        if (target_current == 4) {
            gfx = GFX_MEDAL_GOLD;
        }
        GoGoRescue.image[gfx].draw(g, (canvas_width - midx), midx, 0, 0);
        // optional value after medal
        if (target_str != null) {
            // The optional target_str is drawn with its anchor at one medal width left of the
            // medal centre, at the top of the screen.
            GoGoRescue.hfont[3].drawTextLine(g, target_str, (canvas_width - (midx * 2)), 0, 24, null, 0, 0);
        }
    }

    internal static void DisplayScrollArrows() {
        // The table bobs the arrows by -2..2 pixels over 8 cycles; for example, cycle 10 gives
        // index 2 and moves every arrow 2 pixels further from its edge.
        int[] arrow_sine = new int[]{0, 1, 2, 1, 0, -1, -2, -1};
        int ax = (GoGoRescue.image[GFX_ARROWS].getElementHeight() / 2);
        int bx = (canvas_width / 3);
        int cx = (canvas_height / 3);
        int dx = arrow_sine[cycle & 7];
        // scrollDirs bit 4 draws arrows near the top edge, bit 8 near the bottom, bit 1 near the
        // left and bit 2 near the right. Each pair sits at the thirds of that edge.
        if ((scrollDirs & 4) != 0) {
            GoGoRescue.image[GFX_ARROWS].draw(g, bx, (ax + dx), 0, 0);
            GoGoRescue.image[GFX_ARROWS].draw(g, (bx * 2), (ax + dx), 0, 0);
        }
        if ((scrollDirs & 8) != 0) {
            GoGoRescue.image[GFX_ARROWS].draw(g, bx, (canvas_height - (ax + dx)), 1, 0);
            GoGoRescue.image[GFX_ARROWS].draw(g, (bx * 2), (canvas_height - (ax + dx)), 1, 0);
        }
        if ((scrollDirs & 1) != 0) {
            GoGoRescue.image[GFX_ARROWS].draw(g, (ax + dx), cx, 2, 0);
            GoGoRescue.image[GFX_ARROWS].draw(g, (ax + dx), (cx * 2), 2, 0);
        }
        if ((scrollDirs & 2) != 0) {
            GoGoRescue.image[GFX_ARROWS].draw(g, (canvas_width - (ax + dx)), cx, 3, 0);
            GoGoRescue.image[GFX_ARROWS].draw(g, (canvas_width - (ax + dx)), (cx * 2), 3, 0);
        }
    }

    internal static void Scroll() {
        // Computes a camera target centre, converts it to a top-left scroll position and eases
        // toward it. With padMode nonzero only the clamping and the event flag run; with no active
        // object, the target is the map centre.
        int ax, ay, bx, by;
        int x = scrollx;
        int y = scrolly;
        // cy is the largest step per frame, 64 pixels, halved to 32 while aiming.
        int cy = 64;
        ax = map_x_maxpix >> 1;
        ay = map_y_maxpix >> 1;
        if (padMode == 0) {
            if (active != -1) {
                // scroll towards player position, plus offset
                ax = (obj[active][4] >> 7) + (active_dir * (canvas_width >> 3));
                ay = (obj[active][5] >> 7) - 32;
                bx = 0;
                by = 0;
                if (camfocus2_x != -1) {
                    // also scroll towards final target
                    //  across half the distance, scaling to screen
                    int sx = camfocus2_x >> 7;
                    int sy = (camfocus2_y >> 7) - 32;
                    // The gap between the player view and the second focus is clamped to one
                    // screen in each direction, and the camera aims at the player view less half
                    // that gap. For example, if the focus is 1000 pixels to the right on a 320-wide
                    // canvas, the gap is clamped to -320 and the camera aims 160 pixels to the
                    // right of the player.
                    bx = ax - sx;
                    by = ay - sy;
                    if (bx > canvas_width) {
                        bx = canvas_width;
                    }
                    if (bx < -canvas_width) {
                        bx = -canvas_width;
                    }
                    if (by > canvas_height) {
                        by = canvas_height;
                    }
                    if (by < -canvas_height) {
                        by = -canvas_height;
                    }
                    ax = (ax - (bx >> 1));
                    ay = (ay - (by >> 1));
                } else if (aimend_x != -1) {
                    // also scroll towards aiming target
                    cy >>= 1;
                    //  across half the distance, scaling to screen
                    int sx = aimend_x >> 7;
                    int sy = (aimend_y >> 7) - 32;
                    // The aim gap is clamped to one screen in each direction, and the camera moves
                    // half of it toward the aim point; for example, an aim point 100 pixels right
                    // shifts the target 50 pixels right.
                    bx = sx - ax;
                    by = sy - ay;
                    if (bx > canvas_width) {
                        bx = canvas_width;
                    }
                    if (bx < -canvas_width) {
                        bx = -canvas_width;
                    }
                    if (by > canvas_height) {
                        by = canvas_height;
                    }
                    if (by < -canvas_height) {
                        by = -canvas_height;
                    }
                    ax += bx >> 1;
                    ay += by >> 1;
                }
                // bNoTargetScroll is cleared whenever there is an active object.
                bNoTargetScroll = false;
            }
            ax -= canvas_midx;
            ay -= canvas_midy;
            // Look-around mode leaves scroll where it is, apart from the clamping.
            if (!bLookAround) {
                bx = ax - scrollx;
                by = ay - scrolly;
                // Each step is 1 plus a quarter of the remaining gap, capped at cy and also at
                // last frame's speed plus cx (cy/4). For example, a 200-pixel gap with cy 64 and
                // last speed 10 gives min(51, 26) = 26, then 42 on the next frame.
                int cx = cy >> 2;
                int ax1;
                int ay1;
                if (bx > 0) {
                    // Only previous speed in the same direction counts, so after a reversal the
                    // step starts from cx.
                    ax1 = camspeed_x > 0 ? camspeed_x : 0;
                    ax1 += cx;
                    ay1 = (1 + (bx >> 2));
                    if (ay1 > cy) {
                        ay1 = cy;
                    }
                    bx = ay1;
                    if (bx > ax1) {
                        bx = ax1;
                    }
                } else if (bx < 0) {
                    ax1 = camspeed_x < 0 ? camspeed_x : 0;
                    ax1 -= cx;
                    // For negative gaps, >> 2 rounds toward minus infinity, so -1 gives a step of
                    // -2.
                    ay1 = (-1 + (bx >> 2));
                    if (ay1 < -cy) {
                        ay1 = -cy;
                    }
                    bx = ay1;
                    if (bx < ax1) {
                        bx = ax1;
                    }
                }
                if (by > 0) {
                    ax1 = camspeed_y > 0 ? camspeed_y : 0;
                    ax1 += cx;
                    ay1 = (1 + (by >> 2));
                    if (ay1 > cy) {
                        ay1 = cy;
                    }
                    by = ay1;
                    if (by > ax1) {
                        by = ax1;
                    }
                } else if (by < 0) {
                    ax1 = camspeed_y < 0 ? camspeed_y : 0;
                    ax1 -= cx;
                    ay1 = (-1 + (by >> 2));
                    if (ay1 < -cy) {
                        ay1 = -cy;
                    }
                    by = ay1;
                    if (by < ax1) {
                        by = ax1;
                    }
                }
                scrollx += bx;
                scrolly += by;
                // The step is stored before clamping, so the next frame's acceleration limit uses
                // it even when a scroll limit cut the move short.
                camspeed_x = bx;
                camspeed_y = by;
            }
        }
        // Clamping applies in every mode, including padMode nonzero and look-around.
        if (scrollx < scroll_minx) {
            scrollx = scroll_minx;
        }
        if (scrollx > scroll_maxx) {
            scrollx = scroll_maxx;
        }
        if (scrolly < scroll_miny) {
            scrolly = scroll_miny;
        }
        if (scrolly > scroll_maxy) {
            scrolly = scroll_maxy;
        }
        // Spt_event bit 0x40 is set when the clamped position equals the one at entry, and cleared
        // otherwise.
        if (x == scrollx && y == scrolly) {
            spt_event |= 0x40;
        } else {
            spt_event &= ~0x40;
        }
    }

    internal static void SetScrollToPlayer() {
        // Snaps the camera to the same base target Scroll uses, without focus or aim offsets. Bit
        // 32 of field 9 sets active_dir to -1, otherwise 1. This method does not clamp; Scroll
        // does.
        if (active != -1) {
            active_dir = ((obj[active][9] & 32) != 0) ? -1 : 1;
            int ax = (obj[active][4] >> 7) + (active_dir * (canvas_width >> 3));
            int ay = (obj[active][5] >> 7) - 32;
            scrollx = ax - canvas_midx;
            scrolly = ay - canvas_midy;
        }
        // Zeroing the speeds makes the next Scroll accelerate from rest.
        camspeed_x = 0;
        camspeed_y = 0;
    }

    // # =========== Object Managment

    internal static void InitObjectLists() {
        // All lists except the free list start empty; the 64 slots are chained 0 to 63 through
        // field 3, with -1 ending the chain, and their types are cleared.
        actlist = -1;
        inactlist = -1;
        notusedlist = 0;
        sleeperlist = -1;
        for (int x = 0; x < 64; x++) {
            obj[x][3] = (x + 1);
            obj[x][0] = 0;
        }
        obj[63][3] = -1;
        // The free list starts at slot 0, so AddObject hands back slot 0 here and makes it the
        // only active object.
        trajectory_line = AddObject(1, 0, 0);
        obj[trajectory_line][2] = 0;
    }

    internal static void AddGrunt(int a, int txt) {
        int _ref;
        // A negative result from tempString_allocate means no string slot is free, and no object
        // is added.
        int x = tempString_allocate();
        if (x >= 0) {
            tempString[x] = GoGoRescue.hfont[0].getFromString(BoxALApplication.dictionary(txt));
            // The type 32 object spawns 1024 units (8 pixels) left of the source and
            // CARRY_HEIGHT_DARWIN above it, with the string slot index in field 8.
            _ref = AddObject(32, obj[a][4] - 1024, obj[a][5] - CARRY_HEIGHT_DARWIN);
            obj[_ref][8] = x;
        }
    }

    internal static void AddScreamLetter(int a, int letter) {
        // The type 33 object appears 2560 units (20 pixels) above the source, with the letter code
        // in field 8.
        int _ref = AddObject(33, obj[a][4], obj[a][5] - 2560);
        obj[_ref][8] = letter;
    }

    internal static short AddObject(int type, int x, int y) {
        int x2;
        int _ref = -1;
        GoGoRescue.debug("AddObject( " + type + " )");
        // The free-list head is popped and pushed onto the front of the active list.
        if (notusedlist != -1) {
            _ref = notusedlist;
            notusedlist = obj[_ref][3];
            obj[_ref][3] = actlist;
            actlist = _ref;
        } else {
            // With no free slot, the first active object with flag 0x20000 in field 9 is reused
            // and stays where it is in the active list.
            x2 = actlist;
            while (x2 != -1) {
                if ((obj[x2][9] & 0x20000) != 0) {
                    _ref = x2;
                    break;
                }
                x2 = obj[x2][3];
            }
            if (_ref == -1) {
                BoxALApplication.DebugOut(0, "Run out of objects");
                // If no such object exists, slot 1 is overwritten in place, keeping its current
                // list link.
                _ref = 1;
            }
        }
        int temp;
        // All 31 fields are zeroed except the link in field 3, which keeps the slot's list
        // position intact.
        temp = obj[_ref][3];
        for (x2 = 0; x2 < 31; x2++) {
            obj[_ref][x2] = 0; // erasing everything is safer
        }
        obj[_ref][3] = temp;
        obj[_ref][0] = type;    // type is an obvious value
        obj[_ref][4] = x;
        obj[_ref][5] = y;
        // Field 11 starts as a copy of the spawn y.
        obj[_ref][11] = y;
        obj[_ref][9] = Game.obj_props[type][6];
        // Field 14 = -1 marks the object as unlinked; PreprocessObjects skips teleporters whose
        // field 14 is already set.
        obj[_ref][14] = -1;
        if ((Game.obj_props[type][6] & 256) != 0) {
            // object uses own animation
            Anim_Start(_ref, Game.obj_props[type][5]);
        }
        // The first type 10 object created while active is -1 becomes the active object.
        if (type == 10 && active == -1) {
            active = _ref;
        }
        return (short)_ref;
    }

    internal static void RemoveObject(int _ref) {
        int x;
        // Field 2 is set to 32 before unlinking. The slot is expected to be on the active list,
        // and it is unlinked by searching for its predecessor there.
        obj[_ref][2] = 32;
        if (_ref == actlist) {
            actlist = obj[_ref][3];
        } else {
            x = actlist;
            while (x != -1) {
                if (obj[x][3] == _ref) {
                    obj[x][3] = obj[_ref][3];
                    break;
                }
                x = obj[x][3];
            }
        }
        // Field 13 is the group: group 0 goes straight back to the free list, and any other group
        // is put to sleep.
        if (obj[_ref][13] == 0) {
            obj[_ref][3] = notusedlist;
            notusedlist = _ref;
        } else {
            PutToSleep(_ref);
        }
    }

    internal static void PutToSleep(int _ref) {
        // The slot is pushed onto the sleeper list and sent message 1. If no active or inactive
        // object still shares its group, every sleeper of that group is freed, including this one.
        int temp = obj[_ref][13];
        obj[_ref][3] = sleeperlist;
        sleeperlist = _ref;
        SendMessage(_ref, 1);
        int x;
        x = actlist;
        while (x != -1) {
            if (obj[x][13] == temp) {
                // group is active
                return;
            }
            x = obj[x][3];
        }
        x = inactlist;
        while (x != -1) {
            if (obj[x][13] == temp) {
                // group is inactive
                return;
            }
            x = obj[x][3];
        }
        // if we reach this point, the sleeping objects of this
        //  group are no longer needed
        RemoveSleepers(temp);
    }

    internal static void RemoveSleepers(int grp) {
        int x, next, otherlist;
        for (x = sleeperlist; x != -1; x = next) {
            // next is read before the slot's link is overwritten by the push onto the free list.
            next = obj[x][3];
            if (obj[x][13] == grp) {
                // remove this one
                if (x == sleeperlist) {
                    sleeperlist = obj[x][3];
                } else {
                    // The predecessor is found by searching from the sleeper head, because the
                    // loop does not track it.
                    otherlist = sleeperlist;
                    while (otherlist != -1) {
                        if (obj[otherlist][3] == x) {
                            obj[otherlist][3] = obj[x][3];
                            break;
                        }
                        otherlist = obj[otherlist][3];
                    }
                }
                obj[x][3] = notusedlist;
                notusedlist = x;
            }
        }
    }

    internal static void CheckNonActiveObjects() {
        //active list is further than a screen away
        int x, next;
        // Two passes use a window around the screen centre in fixed-point units, from -76800 (600
        // pixels) up to INACTIVE_BORDER on each axis. Inactive objects inside the window move to
        // the active list; active objects outside it leave it.
        int last = inactlist;
        int xdist, ydist;
        int scrollcentrex = scrollx + canvas_midx;
        int scrollcentrey = scrolly + canvas_midy;
        x = inactlist;
        last = inactlist;
        while (x != -1) {
            next = obj[x][3];
            //Calculate distance to scroll centre of screen
            xdist = obj[x][4] - (scrollcentrex << 7);
            ydist = obj[x][5] - (scrollcentrey << 7);
            if (xdist > -76800 && xdist < INACTIVE_BORDER && ydist > -76800 && ydist < INACTIVE_BORDER) {
                // When the head is removed, last becomes the new head, which is also the next node
                // visited.
                if (x == inactlist) {
                    inactlist = obj[x][3];
                    last = inactlist;
                } else {
                    obj[last][3] = obj[x][3];
                }
                // Objects just brought in sit at the front of the active list and are checked
                // again in pass 2, where they stay because they are inside the window.
                obj[x][3] = actlist;
                actlist = x;
            } else {
                last = x;
            }
            x = next;
        }
        last = actlist;
        x = actlist;
        while (x != -1) {
            next = obj[x][3];
            xdist = obj[x][4] - (scrollcentrex << 7);
            ydist = obj[x][5] - (scrollcentrey << 7);
            // Flag 2 in field 9 keeps an object active however far away it is.
            if ((obj[x][9] & 2) == 0) {
                if (xdist <= -76800 || xdist >= INACTIVE_BORDER || ydist <= -76800 || ydist >= INACTIVE_BORDER) {
                    if (x == actlist) {
                        actlist = obj[x][3];
                        last = actlist;
                    } else {
                        obj[last][3] = obj[x][3];
                    }
                    // Objects with flag 0x20000 are freed when they leave the window instead of
                    // being kept on the inactive list.
                    if ((obj[x][9] & 0x20000) != 0) {
                        obj[x][3] = notusedlist;
                        notusedlist = x;
                    } else {
                        obj[x][3] = inactlist;
                        inactlist = x;
                    }
                    x = next;
                    continue;
                }
            }
            last = x;
            x = next;
        }
    }

    internal static void CheckNonActiveObjectKills() {
        int x, otherlist, next;
        // Inactive objects with flag 1 in field 9 are unlinked, then freed if they are in group 0,
        // or put to sleep otherwise.
        for (x = inactlist; x != -1; x = next) {
            next = obj[x][3];
            if ((obj[x][9] & 0x1) != 0) {
                //object must be killed
                if (x == inactlist) {
                    inactlist = obj[x][3];
                } else {
                    otherlist = inactlist;
                    while (otherlist != -1) {
                        if (obj[otherlist][3] == x) {
                            obj[otherlist][3] = obj[x][3];
                            break;
                        }
                        otherlist = obj[otherlist][3];
                    }
                }
                if (obj[x][13] == 0) {
                    obj[x][3] = notusedlist;
                    notusedlist = x;
                } else {
                    PutToSleep(x);
                }
            }
        }
    }

    internal static void PreprocessObjects() {
        int x, y;
        // optid numbers each linked group in order; the count it ends on becomes mini_max_frame.
        int optid = 0;
        int v1, id, linked, ux, uy;
        short curprop;
        for (x = actlist; x != -1; x = obj[x][3]) {
            int type = obj[x][0];
            bool shutter_used = false;
            // preload any object graphics
            Game.RequestObjectGFX(type);
            // Types 7 to 9 link with every other active object whose field 1 is the id or its
            // negative. Both point at each other through field 14 and share optid in field 8; with
            // several matches, the shutter keeps the last one.
            switch (type) {
            case 9:
            case 8:
            case 7:
                // shutter: link it with its switches
                id = obj[x][1];
                BoxALApplication.DebugOut(0, "Searching for Shutter ID: " + id);
                for (y = actlist; y != -1; y = obj[y][3]) {
                    v1 = obj[y][1];
                    if (x != y && (v1 == id || v1 == -id)) {
                        BoxALApplication.DebugOut(0, "Linked: " + x + " + " + y + " (" + optid + ")");
                        obj[x][14] = y;
                        obj[y][14] = x;
                        obj[x][8] = optid;
                        obj[y][8] = optid;
                        shutter_used = true;
                    }
                }
                if (shutter_used) {
                    optid++;
                } else {
                    BoxALApplication.DebugOut(0, "---------------------------------------");
                    BoxALApplication.DebugOut(0, "!! WARNING !! - Shutter has no switches");
                    BoxALApplication.DebugOut(0, "---------------------------------------");
                }
                break;

            case 26:
                // teleporter: chain all teleporters with the same id
                if (obj[x][14] != -1) {
                    break;
                }
                id = obj[x][1];
                linked = x;
                BoxALApplication.DebugOut(0, "Searching for Teleporter ID: " + id);
                // Later matches are chained so that each points to the previous one, and the first
                // points to the last, forming a ring. For example, A, B and C with id 5 give B→A,
                // C→B and A→C; a lone teleporter points to itself.
                for (y = obj[x][3]; y != -1; y = obj[y][3]) {
                    v1 = obj[y][1];
                    if (v1 == id || v1 == -id) {
                        BoxALApplication.DebugOut(0, "Linked: " + y + " to " + linked);
                        obj[y][14] = linked;
                        obj[y][8] = optid;
                        linked = y;
                    }
                }
                BoxALApplication.DebugOut(0, "Linked: " + x + " to " + linked);
                obj[x][14] = linked;
                obj[x][8] = optid;
                optid++;
                if (x == linked) {
                    BoxALApplication.DebugOut(0, "--------------------------------------");
                    BoxALApplication.DebugOut(0, "!! WARNING !! - Teleport has no target");
                    BoxALApplication.DebugOut(0, "--------------------------------------");
                }
                break;

            default:
                break;
            }
        }
        mini_max_frame = optid;
        if (optid > 0) {
            // make sure the rewind gfx is loaded
            Game.RequestGFX(GFX_SWITCH_LETTERS);
        }
        x = actlist;
        while (x != -1) {
            switch (obj[x][0]) {
            case 25:
            case 9:
            case 8:
            case 7:
                if (obj[x][0] == 25) {
                    // The mask clears bits 8-11 (and everything above bit 23), then sets 0x600,
                    // placing x 12 pixels into its 32-pixel tile while keeping the low 8 bits. For
                    // example, 0x3A80 becomes 0x3680. The object is then raised 4 pixels and
                    // settled.
                    obj[x][4] = ((obj[x][4] & 0xFFF0FF) + 0x600);
                    obj[x][5] -= 512;
                    SettleObj(x);
                }
                // A negative id gets flags 65540 in field 9 and animation 2; a positive id gets
                // SetDoorCollision with 4097.
                if (obj[x][1] < 0) {
                    // singlely triggered door
                    obj[x][9] |= 65540;
                    SetAnimation(x, 2);
                } else {
                    // double triggered door uses standing animation
                    //  this may well be changed by the trigger object
                    SetDoorCollision(x, 4097);
                }
                break;

            case 24:
            case 23:
                SettleObj(x);
                // ux is the tile column 16 pixels left of the object, and uy is the row below it.
                // For example, x = 12800 (100 pixels) gives column 2, so columns 2 and 3 are
                // marked.
                ux = (obj[x][4] - 2048) >> 12;
                uy = (obj[x][5] >> 12) + 1;
                curprop = (obj[x][0] == 23) ? (short)1024 : (short)256;
                tileprops[ux][uy] = (short)(tileprops[ux][uy] | curprop);
                tileprops[ux + 1][uy] = (short)(tileprops[ux + 1][uy] | curprop);
                // mapinfo stores 0x80 combined with the slot index, which fits in the low 7 bits.
                mapinfo[ux][uy] = (sbyte)(0x80 | x);
                mapinfo[ux + 1][uy] = (sbyte)(0x80 | x);
                break;

            default:
                break;
            }
            x = obj[x][3];
        }
        // Objects with flag 0x4000 are settled only after the door and platform passes above have
        // run.
        for (x = actlist; x != -1; x = obj[x][3]) {
            if ((obj[x][9] & 0x4000) != 0) {
                SettleObj(x);
            }
        }
    }
}
