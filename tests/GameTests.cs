/*
 * Tests of the game scripts: camera velocity, the loader's frame rate, the GUITexture overlay
 * driven by flasher, and musicmanager's volume and survival across a scene load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests : Fresh
{
	[Fact]
	public void CameraSetsItsXVelocityEachFrameUntilASpeedIsReceived()
	{
		cameravelocity camera = Add<cameravelocity>("Main Camera");
		Rigidbody body = camera.gameObject.AddComponent<Rigidbody>();
		body.velocity = new Vector3(3, -2, 1);
		Engine.Frame();
		// One frame sets x to 12 and keeps y and z.
		Assert.Equal(new Vector3(12, -2, 1), body.velocity);

		// After receiveSpeed, each frame sets x to the received 20.
		camera.gameObject.SendMessage("receiveSpeed", 20f);
		Engine.Frame();
		Assert.Equal(20, body.velocity.x);
	}

	[Fact]
	public void LoaderCapsTheFrameRateAt60()
	{
		Add<loader>("Loader");
		Frames(2);
		Assert.Equal(60, Application.targetFrameRate);
		// At the capped rate of 60, each frame lasts 1/60 s.
		Assert.Equal(1f / 60, Time.deltaTime);
	}

	static GUITexture Overlay(out GameObject gameOverText)
	{
		gameOverText = new GameObject("GameOverText");
		gameOverText.SetActive(false);
		GUITexture overlay = new GameObject("Flash").AddComponent<GUITexture>();
		overlay.gameObject.AddComponent<flasher>().gameOverText = gameOverText;
		return overlay;
	}

	[Fact]
	public void OverlayFadesOutInASecondAndStopsAt035AfterGameOver()
	{
		// With a Player object and a loader present, the overlay fades out completely instead of
		// stopping partway.
		new GameObject("Player");
		Add<loader>("Loader");
		GameObject gameOverText;
		GUITexture overlay = Overlay(out gameOverText);
		Engine.Frame();
		Assert.InRange(overlay.color.a, 0.48f, 0.5f);
		Frames(50);
		Assert.True(overlay.enabled);
		Frames(10);
		// The overlay starts near 0.5 alpha and is disabled between frames 51 and 61, which is
		// about one second at 60 frames a second.
		Assert.False(overlay.enabled);

		// gameOverFlash shows the game-over text and resets alpha to 0.5, and the fade then stops
		// near 0.35 with the overlay kept enabled.
		overlay.gameObject.SendMessage("gameOverFlash");
		Assert.True(gameOverText.activeSelf);
		Assert.Equal(0.5f, overlay.color.a);
		Frames(120);
		Assert.InRange(overlay.color.a, 0.34f, 0.35f);
		Assert.True(overlay.enabled);
	}

	[Fact]
	public void OverlayInAMenuFadesOnlyTo025AndStays()
	{
		GameObject gameOverText;
		GUITexture overlay = Overlay(out gameOverText);
		// Without the Player or loader, alpha settles at 0.25 and the overlay stays enabled.
		Frames(120);
		Assert.InRange(overlay.color.a, 0.24f, 0.25f);
		Assert.True(overlay.enabled);
	}

	[Fact]
	public void MusicVolumeFollowsSoundEnabledAndTheObjectOutlivesASceneLoad()
	{
		GameObject music = Add<musicmanager>("Music").gameObject;
		GameObject other = new GameObject("Other");
		Engine.Frame();
		Assert.Equal(1, AudioListener.volume);
		SceneManager.LoadScene("Menu");
		Assert.Same(music, GameObject.Find("Music"));
		// The scene load destroyed the other object, so Unity's bool conversion on it gives false.
		Assert.False(other);

		// With SoundEnabled stored as 0, a new musicmanager mutes the listener on its first frame.
		PlayerPrefs.SetInt("SoundEnabled", 0);
		Add<musicmanager>("Music");
		Engine.Frame();
		Assert.Equal(0, AudioListener.volume);
	}
}
