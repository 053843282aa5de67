using UnityEngine;

namespace CoreX
{
	/// <summary>
	/// The framework's entry point. The game calls Init once at its start; before that, Ads and Play
	/// answer too, with nothing cached, shown or signed in.
	/// </summary>
	public static class CxApi
	{
		public static CoreSettings Settings = null;
		public static SfAd Ads = new SfAd();
		public static Play Play = new Play(null);
		public static Analytics Analytics = new Analytics();

		private static bool _initDone = false;
		private static bool _updateSession = false;

		/// <summary>
		/// Counts the boot, and compares the appVersion stored at the last boot with the settings'
		/// one: a change is an update session, never on the first boot.
		/// </summary>
		public static void Init(CoreSettings settings, IPlayService playService)
		{
			Settings = settings;
			PlayerPrefs.SetInt("cx.bootCount", GetBootCount() + 1);
			string lastVersion = PlayerPrefs.GetString("cx.appVersion", settings.appVersion);
			_updateSession = lastVersion != settings.appVersion;
			PlayerPrefs.SetString("cx.appVersion", settings.appVersion);
			Play = new Play(playService);
			_initDone = true;
		}

		public static bool IsInitDone()
		{
			return _initDone;
		}

		public static int GetBootCount()
		{
			return PlayerPrefs.GetInt("cx.bootCount", 0);
		}

		public static bool IsFirstSession()
		{
			return GetBootCount() == 1;
		}

		public static bool IsUpdateSession()
		{
			return _updateSession;
		}

		public static void QuitApp()
		{
			Application.Quit();
		}
	}
}
