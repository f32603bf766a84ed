using System;
using static GoGoRescue;

/// <summary>
/// Particles in world units (128 per pixel, 4096 per tile): impact flashes, debris, explosions and
/// smoke puffs. The pool is fixed. Each new particle takes the slot after the last one, which holds
/// the oldest, so a busy smoke trail recycles old puffs and never grows the pool.
/// </summary>
public class Effects
{
	internal const int MAX_PARTS = 128;
	internal const int PART_SMOKE = 8;
	internal const int GRAVITY = 64;

	/// <summary>
	/// Per type: 0 impact, 1/2 glass big/small, 3/4 concrete, 5/6 wood big/small (6 is also crumble
	/// dust), 7 explosion (PART_EXPL), 8 smoke. GFX slot, frames (the IMG_*_total_elements counts),
	/// ticks per frame and lifetime in ticks. Types 1-6 fall under gravity.
	/// </summary>
	internal static readonly int[] partGFX = { GFX_IMPACT, GFX_DEBRIS_GLASS, GFX_DEBRIS_GLASS_SMALL, GFX_DEBRIS_CONCRETE, GFX_DEBRIS_CONCRETE, GFX_DEBRIS_WOOD, GFX_DEBRIS_WOOD_SMALL, GFX_EXPLOSION, GFX_SMOKE };
	internal static readonly int[] partFrames = { IMG_IMPACT_total_elements, IMG_GLASS_total_elements, IMG_GLASS_SMALL_total_elements, IMG_CONCRETE_total_elements, IMG_CONCRETE_total_elements, IMG_WOOD_total_elements, IMG_WOOD_SMALL_total_elements, IMG_EXPLOSION_total_elements, IMG_SMOKE_SPHERE_total_elements };
	internal static readonly int[] partRate = { 2, 2, 2, 3, 2, 3, 2, 2, 2 };
	internal static readonly int[] partLife = { 4, 24, 16, 24, 16, 24, 12, 14, 20 };

	internal static Random rand = new Random();

	/// <summary>
	/// part[n]: 0 type, 1 x, 2 y, 3 dx, 4 dy, 5 ticks left (0 = free), 6 age.
	/// </summary>
	internal static int[][] part;
	internal static int nextPart;

	internal Effects(GoGoRescue parent)
	{
		part = RectangularArrays.ReturnRectangularIntArray(MAX_PARTS, 7);
		nextPart = 0;
	}

	/// <summary>
	/// 0..n-1.
	/// </summary>
	internal static int randRange(int n)
	{
		return rand.Next(n);
	}

	private static void NewPart(int type, int x, int y, int dx, int dy)
	{
		int[] pt = part[nextPart];
		nextPart = (nextPart + 1) % MAX_PARTS;
		pt[0] = type;
		pt[1] = x;
		pt[2] = y;
		pt[3] = dx;
		pt[4] = dy;
		pt[5] = partLife[type];
		pt[6] = 0;
	}

	/// <summary>
	/// Debris is thrown away from (srcX, srcY) with an upward kick; a source of 0,0 means none, so
	/// the piece just drops with a little sideways drift. Impacts and explosions stay in place.
	/// </summary>
	internal static void CreateEffect(int type, int x, int y, int srcX, int srcY)
	{
		int dx = 0;
		int dy = 0;
		if (type >= 1 && type <= 6)
		{
			if (srcX == 0 && srcY == 0)
			{
				dx = randRange(128) - 64;
			}
			else
			{
				dx = Math.Sign(x - srcX) * (64 + randRange(384));
				dy = Math.Sign(y - srcY) * randRange(256) - 384;
			}
		}
		NewPart(type, x, y, dx, dy);
	}

	/// <summary>
	/// A puff at the exact point, rising straight up.
	/// </summary>
	internal static void CreateSmoke(int x, int y)
	{
		NewPart(PART_SMOKE, x, y, 0, -64);
	}

	/// <summary>
	/// A puff up to 4 px off the point, drifting sideways as it rises.
	/// </summary>
	internal static void CreateSmokeRand(int x, int y)
	{
		NewPart(PART_SMOKE, x + randRange(1024) - 512, y + randRange(1024) - 512, randRange(64) - 32, -64 - randRange(64));
	}

	internal static void ProcessAll()
	{
		for (int i = 0; i < MAX_PARTS; i++)
		{
			int[] pt = part[i];
			if (pt[5] == 0)
				continue;
			pt[1] += pt[3];
			pt[2] += pt[4];
			if (pt[0] >= 1 && pt[0] <= 6)
				pt[4] += GRAVITY;
			pt[5]--;
			pt[6]++;
		}
	}

	/// <summary>
	/// Draws at ((x >> 7) - xoff, (y >> 7) - yoff). A particle whose graphic is not loaded (for
	/// example debris left over when the end screen unloads the level's graphics) is skipped.
	/// </summary>
	internal static void DrawAll(Graphics g, int xoff, int yoff)
	{
		for (int i = 0; i < MAX_PARTS; i++)
		{
			int[] pt = part[i];
			if (pt[5] == 0)
				continue;
			int t = pt[0];
			BoxImage img = GoGoRescue.image[partGFX[t]];
			if (img != null)
				img.draw(g, (pt[1] >> 7) - xoff, (pt[2] >> 7) - yoff, pt[6] / partRate[t] % partFrames[t], 0);
		}
	}
}
