using UnityEngine;

public static class Vibration
{
	//Android
	public static AndroidJavaClass unityPlayer = isAndroid () ? new AndroidJavaClass ("com.unity3d.player.UnityPlayer") : null;
	/// <summary>
	/// Static fields initialise in text order, and each of these uses the one above it.
	/// </summary>
	public static AndroidJavaObject currentActivity = unityPlayer?.GetStatic<AndroidJavaObject>("currentActivity");
	public static AndroidJavaObject vibrator = currentActivity?.Call<AndroidJavaObject>("getSystemService","vibrator");
	
	public static void Vibrate() {
		// Android's vibrator needs a length; this is the game's usual 50 ms buzz.
		if (isAndroid ())
			vibrator.Call ("vibrate", 50L);
		else
			Handheld.Vibrate ();
	}

	public static void VibrateL(long milliseconds) {
		if (isAndroid ())
			vibrator.Call ("vibrate", milliseconds);
		else
			Handheld.Vibrate ();
	}

	/// <summary>
	/// repeat is the index in pattern to loop from; -1 plays the pattern once.
	/// </summary>
	public static void VibrateP(long[] pattern, int repeat) {
		if (isAndroid ())
			vibrator.Call ("vibrate", pattern, repeat);
		else
			Handheld.Vibrate ();
	}

	public static bool HasVibrator() {
		return isAndroid () && vibrator.Call<bool> ("hasVibrator");
	}
	
	public static void Cancel() {
		if (isAndroid ())
			vibrator.Call ("cancel");
	}
	
	/// <summary>
	/// True in an Android build; elsewhere the vibrate calls fall back to Handheld.Vibrate.
	/// </summary>
	private static bool isAndroid() {
#if UNITY_ANDROID && !UNITY_EDITOR
		return true;
#else
		return false;
#endif
	}
}
