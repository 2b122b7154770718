/*
 * Tests the main menu script by calling its OnGUI once per simulated click and reading which
 * control texts were drawn. PlayerPrefs serves as the saved state that decides what the menu
 * offers.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest {
	/// <summary>
	/// xUnit builds a new test class instance for each test, so every test gets its own menu
	/// object.
	/// </summary>
	scriptMainMenu menu = Make().AddComponent<scriptMainMenu>();

	// one OnGUI call, with the host's click on the control of that text
	void Click(string text) {
		// GUI consumes the click on the first control whose text matches, so a null click matches
		// nothing and just draws the screen.
		GUI.click = text;
		GUI.drawn.Clear();
		menu.OnGUI();
	}

	[Fact]
	public void MainMenuSavesDefaultsAndOffersTheGame() {
		PlayerPrefs.SetFloat("GameTime", 75.25f);
		menu.Start();
		Assert.True(PlayerPrefs.HasKey("Levels") && PlayerPrefs.HasKey("Camera"));
		Click(null);
		// 75.25 seconds appear as minutes and seconds with one decimal: 01:15.2.
		Assert.True(Drawn("TOTAL TIME : 01:15.2"));
		Assert.True(Drawn("CREATED BY: NORTH STAR") && Drawn("MUSIC BY: JOHN DOE"));
		Assert.False(Drawn("PSEUDO 3D MODE ENABLED"));
		PlayerPrefs.SetInt("Levels", 7);
		Click("SELECT LEVEL");
		Assert.True(Drawn("PSEUDO 3D MODE ENABLED"));
		Assert.Equal(2, menu.state);
		menu.state = 0;
		Click("OPTIONS");
		Assert.Equal(1, menu.state);
		menu.state = 0;
		Click("START NEW GAME");
		Assert.Equal("0", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectLoadsEachLevel() {
		PlayerPrefs.SetInt("Levels", 7);
		menu.state = 2;
		var levels = new[] { ("TUTORIAL", "0"), ("LOCKS", "1"), ("OBSTACLES", "2"), ("PORTAL", "3"), ("THE BRIDGE", "4"), ("FINALE", "5"), ("1", "11"), ("2", "12"), ("3", "13") };
		foreach(var (button, level) in levels) {
			Click(button);
			Assert.Equal(level, Application.loadedLevelName);
		}
		Click("BACK");
		Assert.Equal(0, menu.state);
	}

	[Fact]
	public void LevelsUnlockJustPastTheirThresholdsAndThePseudo3DToggleAfterTheLast() {
		// A level button is drawn only once Levels is greater than its number here; for example,
		// OBSTACLES needs Levels 3. The pseudo 3D toggle needs more than 6.
		var thresholds = new[] { ("LOCKS", 0), ("OBSTACLES", 2), ("PORTAL", 3), ("THE BRIDGE", 4), ("FINALE", 5), ("1", 6), ("2", 6), ("3", 6) };
		for(int levels = 0; levels <= 7; levels++) {
			PlayerPrefs.SetInt("Levels", levels);
			menu.state = 2;
			Click(null);
			Assert.True(Drawn("TUTORIAL"));
			foreach(var (button, threshold) in thresholds)
				Assert.Equal(levels > threshold, Drawn(button));
			menu.state = 1;
			Click(null);
			Assert.Equal(levels > 6, Drawn("PSEUDO 3D MODE"));
		}
	}

	[Fact]
	public void OptionsToggleThePseudo3DModeAndDeleteTheSave() {
		PlayerPrefs.SetInt("Levels", 7);
		PlayerPrefs.SetFloat("GameTime", 30);
		PlayerPrefs.SetInt("Camera", 0);
		menu.state = 1;
		// Each click flips Camera between 0 and 1, and the toggle's label shows ON or OFF to
		// match.
		Click("PSEUDO 3D MODE");
		Assert.Equal(1, PlayerPrefs.GetInt("Camera"));
		Assert.True(Drawn("ON"));
		Click("PSEUDO 3D MODE");
		Assert.Equal(0, PlayerPrefs.GetInt("Camera"));
		Assert.True(Drawn("OFF"));
		PlayerPrefs.SetInt("Camera", 1);
		Click("DELETE SAVE DATA");
		// Deleting the save data leaves all three keys reading 0.
		Assert.Equal((0, 0f, 0), (PlayerPrefs.GetInt("Levels"), PlayerPrefs.GetFloat("GameTime"), PlayerPrefs.GetInt("Camera")));
		Click("BACK");
		Assert.Equal(0, menu.state);
	}
}
