/*
 * Tests the pause menu and the level end trigger against a music object that is already playing.
 * The tests check Time.timeScale, which scene is loaded, the saved Levels and GameTime, and the
 * texts drawn. Keys go straight into Input.keysDown before Update, and clicks go through GUI.click
 * before OnGUI.
 */
using UnityEngine;
using Xunit;

public class PauseAndEndTests : SceneTest {
	GameObject music = Make("Music");

	public PauseAndEndTests() {
		// Playing here marks the music as playing and puts its clip first in AudioSource.played,
		// ahead of the end music.
		music.AddComponent<AudioSource>().Play();
	}

	scriptPause Pause() {
		var pause = Make("Pause").AddComponent<scriptPause>();
		pause.pausemenu = Make("PauseMenu");
		pause.musicPlayer = music;
		pause.Start();
		return pause;
	}

	scriptLevelEnd LevelEnd() {
		var end = Make("LevelEnd").AddComponent<scriptLevelEnd>();
		end.gameObject.AddComponent<AudioSource>();
		end.nextLevel = 2;
		end.blackScreen = Make("BlackScreen");
		end.blackScreen.SetActive(false);
		end.endmusic = new AudioClip();
		end.musicPlayer = music;
		return end;
	}

	static string[] Texts() {
		return GUI.drawn.ConvertAll(d => d.text).ToArray();
	}

	[Fact]
	public void PPausesAndCContinues() {
		var pause = Pause();
		Assert.False(pause.pausemenu.activeSelf);
		Input.keysDown.Add(KeyCode.P);
		pause.Update();
		// P stops time by setting the scale to 0, shows the pause menu and stops the music.
		Assert.Equal(0, Time.timeScale);
		Assert.True(pause.pausemenu.activeSelf);
		Assert.False(music.audio.isPlaying);
		pause.OnGUI();
		Assert.Equal(new[] { "PAUSE", "[C]ONTINUE", "[R]ESTART", "[Q]UIT TO MENU" }, Texts());
		// P is cleared first so that the next Update sees only C.
		Input.keysDown.Clear();
		Input.keysDown.Add(KeyCode.C);
		pause.Update();
		Assert.Equal(1, Time.timeScale);
		Assert.False(pause.pausemenu.activeSelf);
		Assert.True(music.audio.isPlaying);
	}

	[Fact]
	public void RestartAndQuitAddTheLevelsTimeToGameTime() {
		Application.LoadLevel("2");
		PlayerPrefs.SetFloat("GameTime", 10);
		Time.timeSinceLevelLoad = 5;
		var pause = Pause();
		pause.state = 1;
		Input.keysDown.Add(KeyCode.R);
		pause.Update();
		// Restart adds the level's 5 seconds to the saved 10, giving 15, and leaves state 0 with
		// time running.
		Assert.Equal((15f, 0, 1f), (PlayerPrefs.GetFloat("GameTime"), pause.state, Time.timeScale));

		Time.timeSinceLevelLoad = 2;
		pause.state = 1;
		GUI.click = "[Q]UIT TO MENU";
		pause.OnGUI();
		// Quit adds 2 more, so 15 + 2 = 17, and loads the menu with the music stopped.
		Assert.Equal(17, PlayerPrefs.GetFloat("GameTime"));
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.False(music.audio.isPlaying);
	}

	[Fact]
	public void TheLevelEndSavesTheProgressAndOffersTheNextLevel() {
		Application.LoadLevel("0");
		PlayerPrefs.SetFloat("GameTime", 10);
		Time.timeSinceLevelLoad = 65.25f;
		var end = LevelEnd();
		end.OnTriggerEnter(Player().collider);
		Assert.False(music.audio.isPlaying);
		// Levels takes nextLevel 2, GameTime becomes 10 + 65.25 = 75.25, and time stops for the
		// end screen.
		Assert.Equal((2, 75.25f, 0f), (PlayerPrefs.GetInt("Levels"), PlayerPrefs.GetFloat("GameTime"), Time.timeScale));
		Assert.True(end.blackScreen.activeSelf);
		Assert.Equal(new[] { music.audio.clip, end.endmusic }, AudioSource.played);
		end.OnGUI();
		// 65.25 seconds read as 01:05.2.
		Assert.Equal(new[] { "LEVEL COMPLETE", "YOUR TIME : 01:05.2", "[N]EXT LEVEL", "[R]EPLAY LEVEL", "[Q]UIT TO MENU" }, Texts());
		Input.keysDown.Add(KeyCode.N);
		end.Update();
		Assert.Equal(("1", 1f), (Application.loadedLevelName, Time.timeScale));
		Assert.False(end.blackScreen.activeSelf);
	}

	[Fact]
	public void LevelsNeverFallAndTheLastChallengeHasNoNextLevel() {
		PlayerPrefs.SetInt("Levels", 7);
		Application.LoadLevel("13");
		var end = LevelEnd();
		end.OnTriggerEnter(Player().collider);
		// With 7 already saved, nextLevel 2 does not lower Levels.
		Assert.Equal(7, PlayerPrefs.GetInt("Levels"));
		end.OnGUI();
		// On scene 13 no next-level button is drawn, and N leaves the scene unchanged.
		Assert.False(Drawn("[N]EXT LEVEL"));
		Input.keysDown.Add(KeyCode.N);
		end.Update();
		Assert.Equal("13", Application.loadedLevelName);
		Input.keysDown.Add(KeyCode.Q);
		end.Update();
		Assert.Equal("menu", Application.loadedLevelName);
	}
}
