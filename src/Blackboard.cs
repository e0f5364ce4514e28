/*
 * Process-wide static counters and flags shared between scripts. SaveManager loads coins,
 * shipModel and asteroidsDestroyed from PlayerPrefs on Awake, and other fields stay 0 until set.
 * ShipType and SaveManager read shipModel every frame.
 */
using UnityEngine;

public static class Blackboard
{
    public static int coins;
    public static int asteroidsDestroyed;
    /// <summary>
    /// Selects the ship sprite: 0 and 1 both mean the first ship, 2 to 4 the other ships, and 5 to
    /// 10 the cosmetic variants.
    /// </summary>
    public static int shipModel;
    public static int ship2Bought;
    public static int ship3Bought;
    public static int ship4Bought;
    public static int zone2Bought;
    public static int ship2Available;
    public static int ship3Available;
    public static int ship4Available;
    public static int zone2Available;

    public static int ship1_01Bought;
    public static int ship1_02Bought;
    public static int ship1_03Bought;
    public static int ship1_04Bought;
    public static int ship1_01Available;
    public static int ship1_02Available;
    public static int ship1_03Available;
    public static int ship1_04Available;

}
