/*
 * Reports an app-install launch to a tracking service fetched from Modularity, at most once per
 * device, using a saved preference flag to skip later calls. Awake registers the first instance as
 * the static Instance. Any later instance logs an error and leaves the reference unchanged.
 */
using com.elroria.puzzlerone.common.preferences;
using Core;
using Core.Nanigans;
using com.elroria.ggLog;
using UnityEngine;

public class NanigansManager : MonoBehaviour
{
    private const string PrefAppInstallTracked = "nanigans_appinstall_tracked";
    private static NanigansManager _instance = null;

    public static NanigansManager Instance
    {
        get { return _instance; }
    }

    void Awake()
    {
        if (_instance != null)
        {
            Debug.LogError("There can only be one instance of NanigansManager in the scene!");
            return;
        }
        _instance = this;
    }

    public void TrackAppLaunch(string gnip)
    {
        if (Preferences.HasKey(PrefAppInstallTracked))
        {
            Log("Nanigans App Launch has already been tracked for this device");
            return;
        }

        // The flag is saved before the service is touched, so if Init or a tracking call throws,
        // later calls still see the key and return early.
        Preferences.SetInt(PrefAppInstallTracked, 1);
        Preferences.Save();

        INanigansService service = Modularity.GetService<INanigansService>();
        service.Init();

        Log("Tracking AppLaunch with GNIP: " + gnip);
        service.SetUserId(gnip);
        service.TrackAppLaunch(string.Empty);
    }

    private void Log(string message)
    {
        GGLog.Log("NanigansMananger: " + message, LogMessageType.BI);
    }
}
