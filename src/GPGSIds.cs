/*
 * String constants for three achievements and one leaderboard, grouped so every caller uses one
 * shared id per entry.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public static class GPGSIds
{
    public const string achievement_out_of_my_way = "YOUR_ACHIEVEMENT_OUT_OF_MY_WAY_ID";
    public const string achievement_breaker = "YOUR_ACHIEVEMENT_BREAKER_ID";

    public const string leaderboard_top_pilots = "YOUR_LEADERBOARD_TOP_PILOTS_ID";

    public const string achievement_i_make_my_own_path = "YOUR_ACHIEVEMENT_I_MAKE_MY_OWN_PATH_ID";
}
