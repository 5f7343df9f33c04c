/*
	Description:
      Static class that stores the config attributes
 */
using UnityEngine;

public static class AppConfig {
    public static string APPKEY = "YOUR_STORE_LICENSE_PUBLIC_KEY";
    public static int MATCHESLOSTTOSHOWPOPUP = 3;
    public static int MATCHESLOSTTOSHOWPOPUPSECONDTIME = 10;
    public static string UNITYGAMEIDGPLAY = "YOUR_UNITY_ADS_GAME_ID";
    public static string PackageName = "com.dallatec.candyfruit.jellygarden";
    /// <summary>
    /// At 60 hours, the gift becomes available once every two and a half days.
    /// </summary>
    public static int HoursToFreeGift = 60; //How often can the current gift be picked up
}
