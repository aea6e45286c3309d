/*
 * Lazily creates one persistent GameObject that wraps the Tune SDK. Init configures the SDK once,
 * and TrackAppLaunch sets the user id and measures a session. When the app is unpaused, a session
 * is measured only if no launch was tracked yet.
 */
using UnityEngine;
using TuneSDK;
using com.elroria.ggLog;

public class TuneService : MonoBehaviour 
{
	private bool _initizalized = false;
	private bool _launchSent = false;
	private static TuneService _instance = null;

	public TuneService ()
	{
	
	}

	public void Init()
	{
		if(!_initizalized)
		{
			Tune.Init("TUNE_ADVERTISER_ID", "TUNE_CONVERSION_KEY");

			Tune.SetPackageName("com.elroria.sunnysmash");
			_initizalized = true;
		}
	}

	public static TuneService GetInstance()
	{
		if(_instance == null)
		{
			GameObject service = new GameObject();
			service.name = "TuneService";
			_instance = service.AddComponent<TuneService>();
			// DontDestroyOnLoad keeps the object across scene loads, so the static reference keeps
			// pointing at a live component.
			DontDestroyOnLoad(service);
		}

		return _instance;
	}
	
	/// <summary>
	/// Tracks only app started.
	/// </summary>
	public void TrackAppLaunch(string gnip)
	{
		Tune.SetUserId(gnip); 
		Tune.MeasureSession(); 
		// Setting this flag stops OnApplicationPause from measuring sessions after a launch has
		// been tracked.
		_launchSent = true; 
		GGLog.Log("TUNE track app lauch with gnip " + gnip , LogMessageType.BI);
	}
	
	private void OnApplicationPause(bool pauseStatus)
	{
		if (!pauseStatus)
		{
			if (!_launchSent) //deferred app launch sending
			{
				Tune.MeasureSession();
			}	
		}
	}

}
