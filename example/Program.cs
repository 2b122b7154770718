// The start: plays Unity's part for one short run. It loads the scene "menu" and starts a new game, plays
// a small level "0" made from the game's scripts with their fields set as a scene would, and goes back
// to the menu. It prints what the scripts do; sounds, materials and skins are blank placeholders.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Program {
	static List<GameObject> objects = new List<GameObject>();
	static List<MonoBehaviour> scripts = new List<MonoBehaviour>();
	static HashSet<GameObject> touching = new HashSet<GameObject>();
	static GameObject player;
	// what the host presses, by frame: run right all the time, a jump, P then C, Q, and two menu buttons
	static Dictionary<int, string> presses = new Dictionary<int, string> {
		{ 1, "START NEW GAME" }, { 75, "Jump" }, { 125, "P" }, { 135, "C" }, { 185, "Q" }, { 190, "SELECT LEVEL" }
	};

	public static void Main() {
		Application.levels = new[] { "menu", "0", "1", "2", "3", "4", "5", "11", "12", "13" };
		Application.LoadLevel("menu");
		string scene = null, drawn = "", saved = "";
		bool shown = true, timeRuns = true;
		int sounds = 0;
		for(int frame = 0; frame <= 191; frame++) {
			if(scene != Application.loadedLevelName) {
				scene = Application.loadedLevelName;
				Load(scene);
				Console.WriteLine("scene " + scene);
			}
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			Press(frame);
			Send("FixedUpdate");
			Send("Update");
			MonoBehaviour.ResumeCoroutines();
			if(player) {
				Ground();
				Touch();
			}
			GUI.drawn.Clear();
			Send("OnGUI");

			var texts = string.Join(" | ", GUI.drawn.ConvertAll(d => d.text));
			if(texts != drawn)
				Console.WriteLine("  shows: " + (drawn = texts));
			for(; sounds < AudioSource.played.Count; sounds++)
				Console.WriteLine("  sound: " + AudioSource.played[sounds].name);
			if(player && (frame % 25 == 0 || shown != player.renderer.enabled))
				Console.WriteLine("  player " + ((shown = player.renderer.enabled) ? "at " : "hidden at ") + player.transform.position);
			if(timeRuns != (Time.timeScale > 0))
				Console.WriteLine((timeRuns = Time.timeScale > 0) ? "  time runs" : "  time stops");
			var prefs = "Levels " + PlayerPrefs.GetInt("Levels") + ", GameTime " + PlayerPrefs.GetFloat("GameTime").ToString("0.00");
			if(prefs != saved)
				Console.WriteLine("  saved: " + (saved = prefs));
		}
	}

	// makes the objects of a scene, then calls Start once on each script
	static void Load(string scene) {
		objects.Clear();
		scripts.Clear();
		touching.Clear();
		player = null;
		Time.timeSinceLevelLoad = 0;
		if(scene == "menu")
			Add<scriptMainMenu>(Make("menu", 0)).skins = new GUISkin();
		if(scene == "0") {
			var music = Make("music", 0);
			music.AddComponent<AudioSource>().clip = Clip("music");
			Add<scriptMusicPlayer>(music).music = music.audio.clip;

			player = Make("Player", 0);
			player.AddComponent<CharacterController>().isGrounded = true;
			player.AddComponent<AudioSource>().clip = Clip("jump");
			player.AddComponent<Renderer>();
			Add<scriptMoveDotC>(player).jumpSound = player.audio.clip;
			var respawn = Add<scriptDotCRespawn>(player);
			respawn.death = Clip("death");
			respawn.checkpointSound = Clip("checkpoint");

			Make("Checkpoint", 4).AddComponent<Collider>().isTrigger = true;
			var trap = Make("trap", 8);
			trap.AddComponent<Collider>().isTrigger = true;
			Add<scriptTraps>(trap);

			var end = Make("level end", 40);
			end.AddComponent<Collider>().isTrigger = true;
			end.AddComponent<AudioSource>();
			var levelEnd = Add<scriptLevelEnd>(end);
			levelEnd.nextLevel = 2;
			levelEnd.blackScreen = Make("black screen", 0);
			levelEnd.blackScreen.SetActive(false);
			levelEnd.skins = new GUISkin();
			levelEnd.endmusic = Clip("end music");
			levelEnd.musicPlayer = music;

			var pause = Add<scriptPause>(Make("pause", 0));
			pause.pausemenu = Make("pause menu", 0);
			pause.pauseGUI = new GUISkin();
			pause.musicPlayer = music;
		}
		Send("Start");
	}

	static GameObject Make(string tag, float x) {
		var gameObject = new GameObject(tag);
		gameObject.tag = tag;
		gameObject.transform.position = new Vector3(x, 0, 0);
		objects.Add(gameObject);
		return gameObject;
	}

	static T Add<T>(GameObject gameObject) where T : MonoBehaviour, new() {
		T script = gameObject.AddComponent<T>();
		scripts.Add(script);
		return script;
	}

	static AudioClip Clip(string name) {
		return new AudioClip { name = name };
	}

	// sets Input for this frame: a key, the Jump button or a click on the control of that text
	static void Press(int frame) {
		Input.axes["Horizontal"] = 1;
		Input.buttonsDown.Clear();
		Input.keysDown.Clear();
		string press;
		if(!presses.TryGetValue(frame, out press))
			return;
		Console.WriteLine("press " + press);
		KeyCode key;
		if(press == "Jump")
			Input.buttonsDown.Add(press);
		else if(Enum.TryParse(press, out key))
			Input.keysDown.Add(key);
		else
			GUI.click = press;
	}

	// calls a message on each enabled script of an active object, or only on those of one object
	static void Send(string message, Collider other = null, GameObject to = null) {
		foreach(var script in scripts.ToArray()) {
			var method = script.GetType().GetMethod(message);
			if(method != null && script.enabled && script.gameObject && script.gameObject.activeSelf && (to == null || to == script.gameObject))
				method.Invoke(script, other == null ? null : new object[] { other });
		}
	}

	// the floor is at y = 0
	static void Ground() {
		var position = player.transform.position;
		var controller = player.GetComponent<CharacterController>();
		controller.isGrounded = position.y <= 0;
		if(controller.isGrounded)
			player.transform.position = new Vector3(position.x, 0, 0);
	}

	// hands OnTriggerEnter to both the player and an object when he comes within a unit of it
	static void Touch() {
		foreach(var other in objects.ToArray()) {
			if(other == player || !other || !other.collider)
				continue;
			float dx = other.transform.position.x - player.transform.position.x, dy = other.transform.position.y - player.transform.position.y;
			if(!player.collider.enabled || dx * dx + dy * dy >= 1)
				touching.Remove(other);
			else if(touching.Add(other)) {
				Send("OnTriggerEnter", other.collider, player);
				Send("OnTriggerEnter", player.collider, other);
			}
		}
	}
}
