/*
 * Ends a level when the Player enters this trigger. It stops the music, raises the saved highest
 * level and adds this level's time to the GameTime total in PlayerPrefs. Then it freezes time and
 * shows the black screen while the end music plays. While state is 1, Update reads the N, R and Q
 * keys. OnGUI shows the time and buttons that do the same things: load nextLevel, reload this
 * level, or go to "menu".
 */
using System;
using UnityEngine;

[Serializable()]
public class scriptLevelEnd : MonoBehaviour {	
	
	public int nextLevel;		
	public GameObject blackScreen;		
	public GUISkin skins;
		
	public int state = 0; // 0 for not touched, 1 for touched
	
	public AudioClip endmusic;
	
	public GameObject musicPlayer;

	
	public virtual void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Player"){
			
			musicPlayer.audio.Stop();			
			
			// Levels only ever rises, so finishing an earlier level again keeps the higher unlock.
			if(PlayerPrefs.GetInt("Levels") < nextLevel){ PlayerPrefs.SetInt("Levels", nextLevel); }
			
			var totalTime = PlayerPrefs.GetFloat("GameTime");
			var levelTime = Time.timeSinceLevelLoad;
			// The time added is the scene's time at the moment of touching the goal.
			totalTime = totalTime + levelTime;
			
			PlayerPrefs.SetFloat("GameTime", totalTime);			
			PlayerPrefs.Save();			
			
			state = 1;
			
			// Time scale 0 pauses the game; each exit path sets it back to 1 before loading, since
			// the value carries into the next scene.
			Time.timeScale = 0;
			blackScreen.SetActive(true);

			audio.PlayOneShot(endmusic);			
		}
	}
	
		
	public virtual void Update () {
			if(state == 1){
				// The level named "13" offers no next level; R and Q still work there.
				if(Application.loadedLevelName != "13" && Input.GetKeyDown(KeyCode.N)){			
					Time.timeScale = 1;
					state = 0;
					blackScreen.SetActive(false);						
					Application.LoadLevel(nextLevel);
				}
			
				if(Input.GetKeyDown(KeyCode.R)){
					Time.timeScale = 1;
					state = 0;					
					Application.LoadLevel(Application.loadedLevel);
				}
				
				if(Input.GetKeyDown(KeyCode.Q)){
					Time.timeScale = 1;					
					Application.LoadLevel("menu");
				}
			}
	}//Update
	
	public virtual void OnGUI () {
		if (state == 1){
			GUI.skin = skins;
			
			GUI.Label(new Rect(Screen.width/2 - 140, Screen.height/2 - 150, 300, 35), "LEVEL COMPLETE");
									
			// For example, 75.36 s gives minutes 1, seconds 15 and decimals 3, so the label reads
			// 01:15.3.
			float time = Time.timeSinceLevelLoad;
						
			var minutes = Mathf.Floor(time / 60);
			var seconds = Mathf.Floor(time % 60);
			var decimals = Mathf.Floor(time * 10 % 10);

	  		GUI.Label(new Rect(Screen.width/2 - 140, Screen.height-350, 350, 35), "YOUR TIME : " + string.Format("{0:00}:{1:00}.{2:0}", minutes, seconds, decimals));
											
			// Each button repeats the matching key action in Update.
			if(Application.loadedLevelName != "13" && GUI.Button(new Rect(Screen.width/2 - 170, Screen.height-280, 240, 40), "[N]EXT LEVEL")){									
					Time.timeScale = 1;
					state = 0;
					blackScreen.SetActive(false);						
					Application.LoadLevel(nextLevel);
			}
			
			if(GUI.Button(new Rect(Screen.width/2 - 170, Screen.height-230, 260, 40), "[R]EPLAY LEVEL")){									
					Time.timeScale = 1;
					state = 0;
					Application.LoadLevel(Application.loadedLevel);
			}
			
			if(GUI.Button(new Rect(Screen.width/2 - 170, Screen.height-180, 250, 40), "[Q]UIT TO MENU")){									
					Time.timeScale = 1;					
					Application.LoadLevel("menu");
			}									
		}//Level Complete Screen
	}//OnGUI
}
