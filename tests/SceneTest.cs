// Plays Unity's part for the tests: each test starts from a clean engine state in the scene "menu",
// with objects made as a scene makes them.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest {
	protected SceneTest() {
		// Every static engine value is reset, so each test starts alike whatever ran before it.
		PlayerPrefs.DeleteAll();
		Time.time = Time.timeSinceLevelLoad = 0;
		Time.deltaTime = 0.02f;
		Time.timeScale = 1;
		Input.axes.Clear();
		Input.buttonsDown.Clear();
		Input.buttonsUp.Clear();
		Input.keysDown.Clear();
		Input.keysUp.Clear();
		GUI.drawn.Clear();
		GUI.click = null;
		AudioSource.played.Clear();
		Gizmos.rays.Clear();
		MonoBehaviour.coroutines.Clear();
		Camera.main = Camera.current = null;
		// The order gives the build indices: index 2 is "1", for example.
		Application.levels = new[] { "menu", "0", "1", "2", "3", "4", "5", "11", "12", "13" };
		Application.LoadLevel("menu");
	}

	protected static GameObject Make(string tag = "Untagged", float x = 0, float y = 0) {
		var gameObject = new GameObject(tag);
		// The tag doubles as the name, so tests find objects by either.
		gameObject.tag = tag;
		gameObject.transform.position = new Vector3(x, y, 0);
		return gameObject;
	}

	// the player as the levels hold him: his CharacterController is his collider
	protected static GameObject Player(float x = 0, float y = 0) {
		var player = Make("Player", x, y);
		player.AddComponent<CharacterController>();
		player.AddComponent<Renderer>();
		player.AddComponent<AudioSource>().clip = new AudioClip();
		player.AddComponent<scriptMoveDotC>();
		player.AddComponent<scriptDotCRespawn>().death = new AudioClip();
		return player;
	}

	protected static bool Drawn(string text) {
		return GUI.drawn.Exists(d => d.text == text);
	}
}
