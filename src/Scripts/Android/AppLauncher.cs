/*
 * Starts the Android app with the given package id, or opens its store page when starting it
 * throws.
 */
using UnityEngine;

public class AppLauncher
{
    public static bool OpenOrInstallApp(string bundleId)
    {
        var clazz = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        var activity = clazz.GetStatic<AndroidJavaObject>("currentActivity");
        var pm = activity.Call<AndroidJavaObject>("getPackageManager");
        AndroidJavaObject launchIntent = null;
        try
        {
            launchIntent = pm.Call<AndroidJavaObject>("getLaunchIntentForPackage", bundleId);
            activity.Call("startActivity", launchIntent);
        }
        catch (System.Exception)
        {
            Application.OpenURL("market://details?id=" + bundleId);
        }

        // The result reports whether a launch intent was obtained, not whether the app actually
        // started.
        return launchIntent != null;
    }
}
