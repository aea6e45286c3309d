// Stand-in for UnityEngine (Unity engine): Application, RuntimePlatform, NetworkReachability and SystemInfo of the machine running the game.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		static string s_persistentDataPath;

		// The folder named by the GAME_PERSISTENT_DATA_PATH setting, else a folder under the temp folder.
		public static string persistentDataPath
		{
			get
			{
				if (s_persistentDataPath == null)
				{
					string path = Environment.GetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH");
					if (string.IsNullOrEmpty(path))
						path = Path.Combine(Path.GetTempPath(), "Game");
					Directory.CreateDirectory(path);
					s_persistentDataPath = path;
				}
				return s_persistentDataPath;
			}
		}

		public static RuntimePlatform platform
		{
			get { return RuntimePlatform.LinuxPlayer; }
		}

		public static string version
		{
			get { return typeof(Application).Assembly.GetName().Version.ToString(); }
		}

		// Frames per second asked for (the host runs its own 30 a second).
		public static int targetFrameRate { get; set; } = -1;

		// Set by Quit; the player loop stops when it sees it.
		internal static bool s_quitRequested;

		public static void Quit()
		{
			s_quitRequested = true;
		}

		public static SystemLanguage systemLanguage
		{
			get
			{
				return System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en"
					? SystemLanguage.English : SystemLanguage.Unknown;
			}
		}

		// The game server runs on this machine: always reachable through the local network.
		public static NetworkReachability internetReachability
		{
			get { return NetworkReachability.ReachableViaLocalAreaNetwork; }
		}

		// No browser or store here: the request is logged.
		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL: " + url);
		}
	}

	public enum RuntimePlatform
	{
		LinuxPlayer = 13,
		IPhonePlayer = 8,
		Android = 11
	}

	public enum NetworkReachability
	{
		NotReachable = 0,
		ReachableViaCarrierDataNetwork = 1,
		ReachableViaLocalAreaNetwork = 2
	}

	public enum SystemLanguage
	{
		English = 10,
		Unknown = 43
	}

	public static class SystemInfo
	{
		public static string deviceModel
		{
			get { return Environment.OSVersion.Platform.ToString(); }
		}

		public static string deviceName
		{
			get { return Environment.MachineName; }
		}

		// A generated id kept in PlayerPrefs, so the same machine keeps the same id.
		public static string deviceUniqueIdentifier
		{
			get
			{
				const string key = "UnityEngine.SystemInfo.deviceUniqueIdentifier";
				if (!PlayerPrefs.HasKey(key))
				{
					PlayerPrefs.SetString(key, Guid.NewGuid().ToString("N"));
					PlayerPrefs.Save();
				}
				return PlayerPrefs.GetString(key);
			}
		}

		public static string operatingSystem
		{
			get { return Environment.OSVersion.VersionString; }
		}

		// Megabytes of memory available to the process.
		public static int systemMemorySize
		{
			get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); }
		}
	}
}
