/*
 * Checks the smaller scripts one call at a time: the music player, sprite sheet animation, the FPS
 * counter, the pseudo-3D camera pref and the editor grid gizmos. Inputs are set through the static
 * fakes that SceneTest resets, such as Time, PlayerPrefs, Camera.current and GUI, and results are
 * read back from them or from Console.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ToolTests : SceneTest {
	[Fact]
	public void TheMusicPlayerPlaysAtStart() {
		var music = Make("Music").AddComponent<AudioSource>();
		music.clip = new AudioClip();
		music.gameObject.AddComponent<scriptMusicPlayer>().Start();
		Assert.True(music.isPlaying);
		Assert.Equal(new[] { music.clip }, AudioSource.played);
	}

	[Fact]
	public void SpriteAnimationShowsTheFrameOfTheSheetForTheTime() {
		var sprite = Make("Sprite").AddComponent<actionAnimation>();
		sprite.gameObject.AddComponent<Renderer>();
		// At time 0.55 the expected scale is one cell of a sheet four cells wide and two high, and
		// the offset picks its second column at y 0.
		Time.time = 0.55f;
		sprite.aniSprite(4, 2, 0, 0, 8, 10);
		Assert.Equal(new Vector2(0.25f, 0.5f), sprite.renderer.material.mainTextureScale);
		Assert.Equal(new Vector2(0.25f, 0), sprite.renderer.material.mainTextureOffset);
	}

	[Fact]
	public void TheFpsCounterShowsTheAverageOfTheCurrentInterval() {
		var fps = Make("FPS").AddComponent<FPS_Counter>();
		var text = fps.gameObject.AddComponent<GUIText>();
		fps.Start();
		Assert.Equal(Color.blue, text.material.color);
		// 37.5 is the mean of 1/0.02 = 50 and 1/0.04 = 25, and 10.0 is 1/0.1 alone, so the 0.5 s
		// frame closes the first interval and the next one starts afresh.
		Time.deltaTime = 0.02f;
		fps.Update();
		Time.deltaTime = 0.04f;
		fps.Update();
		fps.OnGUI();
		Time.deltaTime = 0.5f;
		fps.Update();
		Time.deltaTime = 0.1f;
		fps.Update();
		fps.OnGUI();
		Assert.Equal(new[] { "37.5", "10.0" }, GUI.drawn.ConvertAll(d => d.text).ToArray());
	}

	[Fact]
	public void TheFpsCounterWithoutAGUITextSaysSoAndTurnsOff() {
		// Console output is captured, then restored before the asserts run, so a failed assertion
		// still leaves the console pointing back at its real writer.
		var output = new StringWriter();
		var console = Console.Out;
		Console.SetOut(output);
		var fps = Make("FPS").AddComponent<FPS_Counter>();
		fps.Start();
		Console.SetOut(console);
		Assert.False(fps.enabled);
		Assert.Contains("needs a GUIText", output.ToString());
	}

	[Fact]
	public void ThePseudo3DCameraTurnsAndMovesTheMainCameraEachUpdate() {
		Camera.main = Make("MainCamera", 0, 1).AddComponent<Camera>();
		var rotation = Make().AddComponent<scriptCamRotation>();
		// Without the Camera pref the update leaves the camera where it is; with the pref set, two
		// updates take x from 0 to -10 and turn the camera 15 degrees about y.
		rotation.Update();
		Assert.Equal(new Vector3(0, 1, 0), Camera.main.transform.position);
		PlayerPrefs.SetInt("Camera", 1);
		rotation.Update();
		rotation.Update();
		Assert.Equal(new Vector3(-10, 1, 0), Camera.main.transform.position);
		Assert.Equal(15, Camera.main.transform.rotation.eulerAngles.y);
	}

	[Fact]
	public void TheEditorGridDrawsThePlaneTheCameraLooksAlong() {
		var camera = Make("SceneCamera").AddComponent<Camera>();
		camera.transform.position = new Vector3(0.3f, 0.1f, -10);
		camera.orthographic = true;
		camera.orthographicSize = 1;
		// An orthographic size of 1 shows 2 units of height, and the square 100 by 100 pixel view
		// makes the width 2 as well.
		camera.pixelWidth = camera.pixelHeight = 100;
		Camera.current = camera;
		var grid = Make().AddComponent<ProGrids>();
		grid.gridLineColor_XY = Color.blue;
		grid.OnDrawGizmos();
		Assert.True(grid.drawGrid_XY);
		var rays = Gizmos.rays;
		// Four rays come first, then eleven lines in each direction: five steps on either side of
		// the snapped centre, plus the centre line.
		Assert.Equal(4 + 11 + 11, rays.Count);
		Assert.Equal((new Vector3(-100, -100, 0), new Vector3(200, 200, 0), new Color(.5f, .5f, 0, .5f)), rays[0]);
		// around the snapped centre (0.25, 0, 0), five steps of 0.25 each way across the visible 2 x 2
		Assert.Equal((new Vector3(-1, -1.25f, 0), new Vector3(0, 2.5f, 0), Color.blue), rays[4]);
		Assert.Equal((new Vector3(1.5f, -1.25f, 0), new Vector3(0, 2.5f, 0), Color.blue), rays[14]);
		Assert.Equal((new Vector3(-1, 1.25f, 0), new Vector3(2.5f, 0, 0), Color.blue), rays[25]);

		// Turning the camera 90 degrees about x makes it look along y, so the grid switches from
		// the XY plane to the XZ plane.
		camera.transform.rotation = Quaternion.Euler(90, 0, 0);
		grid.OnDrawGizmos();
		Assert.True(grid.drawGrid_XZ && !grid.drawGrid_XY);
	}
}
