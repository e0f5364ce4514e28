using UnityEngine;

public static class Vibration
{
	//Android
	public static AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
	/// <summary>
	/// Static fields initialise in text order, and each of these uses the one above it.
	/// </summary>
	public static AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
	public static AndroidJavaObject vibrator = currentActivity.Call<AndroidJavaObject>("getSystemService","vibrator");
	
	public static void Vibrate() {
		if (isAndroid ())
			vibrator.Call ("vibrate");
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
		return isAndroid ();
	}
	
	public static void Cancel() {
		if (isAndroid ())
			vibrator.Call ("cancel");
	}
	
	/// <summary>
	/// This always returns true, so every method goes to the Android vibrator and Handheld.Vibrate
	/// is never reached.
	/// </summary>
	private static bool isAndroid() {
		return true;
	}
}
