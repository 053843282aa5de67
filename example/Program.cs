// The host's part, as the Unity player would do it: builds the game's scene in code, as a scene file
// would hold it, runs its frames on the stand-in and prints what the scene shows once a second.
using System;
using CoreX;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

class Program
{
	static void Main()
	{
		new GameObject("Player");

		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<Rigidbody>();
		camera.AddComponent<cameravelocity>();

		GameObject gameOverText = new GameObject("GameOverText");
		gameOverText.SetActive(false);
		GameObject overlay = new GameObject("Flash");
		overlay.AddComponent<GUITexture>();
		overlay.AddComponent<flasher>().gameOverText = gameOverText;

		new GameObject("Loader").AddComponent<loader>();
		new GameObject("Music").AddComponent<musicmanager>();

		// The CoreX start: the ad network and its placements, then CxApi's init.
		SfLibAdPlacementManager.addAdIntegration("standin", new StandInAdNetwork("standin"));
		SfLibAdPlacementManager.addAdPlacement("interstitial=standin");
		SfLibAdPlacementManager.addAdPlacement("rewardedvideo=standin");
		SfLibAdPlacementManager.addAdPlacement("moregames=standin");
		CoreSettings settings = new CoreSettings();
		settings.appVersion = "1.0";
		settings.currentBuildProfile = new BuildProfile();
		CxApi.Init(settings, new GooglePlayServicesProvider());
		Console.WriteLine("boot " + SimpleAPI.GetBootCount() + ", first session: " + CxApi.IsFirstSession() + ", update session: " + CxApi.IsUpdateSession());

		GameObject countdownText = new GameObject("CountdownText");
		countdownText.AddComponent<Text>();
		TimeCountdownCheck countdown = new GameObject("Countdown").AddComponent<TimeCountdownCheck>();
		countdown.timeCountdown = 90;
		countdown.bindTimeString = countdownText;
		new GameObject("Ads").AddComponent<EasyAd>().actionAtStart = EasyAd.AdAction.CacheAd;
		EasyTrackEvent track = new GameObject("Tracking").AddComponent<EasyTrackEvent>();
		track.actionAtStart = EasyTrackEvent.EventAction.TrackLevel;
		track.level = 1;
		new GameObject("World 1").AddComponent<SfLevelGroupConfig>().nrOfLevels = 3;
		new GameObject("Sparrow").AddComponent<Sparrow>();

		while (!Engine.HasQuit)
		{
			float before = Time.time;
			Engine.Frame();
			int second = (int)Time.time;
			if (second == (int)before) continue;
			Console.WriteLine(second + "s: " + Shows());

			if (second == 3)
			{
				// What the game's other objects would send.
				camera.SendMessage("receiveSpeed", 20f);
				overlay.SendMessage("gameOverFlash");
				SimpleAPI.ShowAd();
			}
			if (second == 6)
			{
				// To the menu: a scene with no Player, where the overlay fades only to 0.25.
				SceneManager.LoadScene("Menu");
				overlay = new GameObject("Flash");
				overlay.AddComponent<GUITexture>();
				overlay.AddComponent<flasher>();
				Console.WriteLine("menu scene loaded; music kept: " + (GameObject.Find("Music") != null));
			}
			if (second == 8)
			{
				SimpleAPI.QuitGame();
			}
		}
	}

	static string Shows()
	{
		string line = "";
		GameObject camera = GameObject.Find("Main Camera");
		if (camera != null) line += "camera x " + camera.GetComponent<Rigidbody>().velocity.x + ", ";
		GUITexture flash = GameObject.Find("Flash").GetComponent<GUITexture>();
		line += "overlay alpha " + flash.color.a.ToString("0.00") + (flash.enabled ? " shown, " : " hidden, ");
		if (GameObject.Find("GameOverText") != null) line += "GAME OVER, ";
		GameObject countdown = GameObject.Find("CountdownText");
		if (countdown != null) line += "countdown " + countdown.GetComponent<Text>().text + ", ";
		return line + "volume " + AudioListener.volume + ", boot " + SimpleAPI.GetBootCount();
	}
}
