/*
 * Static slot rules that turn a player level into line counts, bet limits, bet steps and rewards.
 */
using UnityEngine;
using System;

public class GameData
{
	public const					int BONUS_HOURS = 3;
	public const					int WHEEL_HOURS = 24;
	public const int FIRST_PAY_TIMER_MINUTES = 2160;

	private static int[]			m_bet_steps = new int[] { 0, 1, 5, 10, 20, 50, 100 };
	private static int[]			m_max_lines = new int[] {0,3,3,3,3};

	public static int[] 			ach_levels = new int[] {6000,10000,16000,25000,47000,64000,88000,
														100000,150000,200000,250000,300000,500000,700000,900000,1000000,1250000,1500000,1750000,2000000,2250000,2500000,2750000,
														3000000,3250000,3500000,3750000,4000000,4250000,4500000,4750000,5000000,5250000,5500000,5750000,
														6000000,6250000,6500000,6750000,7000000,7250000,7500000,7750000,8000000,8250000,8500000,8750000,9000000,9250000,9500000
														,9750000,10000000,11250000,11500000,11750000,12000000,12250000,12500000,12750000,13000000,2000000000,2000000000,2000000000};

	/// <summary>
	/// Levels below 3 read the table, where level 0 gives 0 and levels 1 and 2 give 3; every higher
	/// level gives 3.
	/// </summary>
	public static int				max_lines(int level)
	{
		int _max = 3;
		if (level < 3)
		{
			_max = m_max_lines [level];
		}
        return _max;
	}

	public static float				max_bet(int level)
	{
		return 100 * level;
	}

	/// <summary>
	/// For example, level 5 gives 3 lines × 500 = 1500.
	/// </summary>
	public static float				levelup_bonus(int level)
	{
		return max_lines(level) * max_bet(level);
	}
	
	public static float				min_bet(int level)
	{
		return level;
	}

	public static float				revard_for_levelup(int level)
	{
		return 250 * (level);
	}

	public static int				num_of_bets_for_levelup(int level)
	{
		return Mathf.RoundToInt(max_bet(level) * max_lines(level));
	}

	/// <summary>
	/// num is clamped to 6 and then multiplied by its step, so num 3 gives 10 × 3 = 30 and num 9
	/// gives 100 × 6 = 600.
	/// </summary>
	public static float				bet_by_num_and_levelup(int num, int level)
	{
		if (num > 6)
			num = 6;
		return m_bet_steps[num] * num;
	}

	/// <summary>
	/// Level 2 with bet 10: step 10/2 = 5 is at index 2, so the result is 2 × 10 = 20. The top step
	/// or a bet at the maximum wraps to level × 1, and a step not in the table returns the maximum
	/// bet.
	/// </summary>
	public static float				next_bet(float bet, int level)
	{
		int step_index = Mathf.RoundToInt(bet / min_bet(level));
		int index = Array.IndexOf(m_bet_steps, step_index);
		if (index == 6 || bet >= max_bet(level))
			index = 0;

        if (index == -1)
            return max_bet(level);

		return min_bet(level) * m_bet_steps[index + 1];
	}

	public static int				museum_bonus()
	{
		return 500;
	}
}
