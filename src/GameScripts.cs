/*
 * Unity behaviours for a platformer that moves in the XY plane. They share state only through
 * PlayerPrefs keys ("Levels", "GameTime", "Camera") and object tags ("Player", "Portal"). The menu
 * reads those keys to unlock level buttons and to show total play time. The pause controller adds
 * each level's elapsed time to "GameTime" before it restarts or leaves. The player mover reads
 * "Camera" to pick a tilted view. Portals, moving blocks, text labels and traps act on their own
 * through triggers or per-frame updates.
 */
using UnityEngine;

[System.Serializable]
public class scriptMainMenu : MonoBehaviour {
	/// <summary>
	/// Selects the screen OnGUI draws: 0 is the main menu, 1 is options, 2 is level select. Buttons
	/// switch it, and the new screen appears on the next GUI pass.
	/// </summary>
	public int state;
	public GUISkin skins;
	public float levelTime;
	public bool cam;
	public void Start () {
		// Writes zero for any missing key, so a first run starts with no levels unlocked, no
		// recorded time and the flat camera.
		if(!PlayerPrefs.HasKey("Levels"))
			PlayerPrefs.SetInt("Levels", 0);
		if(!PlayerPrefs.HasKey("GameTime"))
			PlayerPrefs.SetFloat("GameTime", 0);
		if(!PlayerPrefs.HasKey("Camera"))
			PlayerPrefs.SetInt("Camera", 0);
	}
	public void OnGUI () {
		GUI.skin = skins;
		if(state == 0) {
			// Each button's left edge sits at the horizontal centre, and the buttons are stacked
			// 40 pixels apart upward from the bottom.
			if(GUI.Button(new Rect(Screen.width/2, Screen.height-170, 300, 35), "START NEW GAME")) {
				Application.LoadLevel("0");			
			}
			if(GUI.Button(new Rect(Screen.width/2, Screen.height-130, 300, 35), "SELECT LEVEL")) 
				state = 2;		
			if(GUI.Button(new Rect(Screen.width/2, Screen.height-90, 300, 35), "OPTIONS")) 
				state = 1;	
			GUI.Label(new Rect(10, Screen.height-50, 300, 35), "CREATED BY: NORTH STAR");
			GUI.Label(new Rect(10, Screen.height-25, 300, 35), "MUSIC BY: JOHN DOE");
			levelTime = PlayerPrefs.GetFloat("GameTime");
			// For example, 125.37 seconds gives minutes 2, seconds 5 and tenths floor(1253.7 % 10)
			// = 3, shown as "02:05.3".
			var minutes = Mathf.Floor(levelTime/60);
			var seconds = Mathf.Floor(levelTime%60);
			var fraction = Mathf.Floor(((levelTime*10)%10));
			GUI.Label(new Rect(Screen.width-190, 20, 350, 35), "TOTAL TIME : " + string.Format ("{0:00}:{1:00}.{2:0}", minutes, seconds, fraction));
			// A stored "Levels" above six unlocks the camera option and the challenge buttons.
			if(PlayerPrefs.GetInt("Levels")>6)
				GUI.Label(new Rect(470, 250, 400, 35), "PSEUDO 3D MODE ENABLED");
		}
		if(state == 1) {
			GUI.Label(new Rect(20, Screen.height-160, 90, 35), "OPTIONS:");
			if(GUI.Button(new Rect(100, Screen.height-120, 330, 35), "DELETE SAVE DATA")) {
				PlayerPrefs.SetInt("Levels", 0);
				PlayerPrefs.SetFloat("GameTime", 0);
				PlayerPrefs.SetFloat("Camera", 0);
			}
			if(PlayerPrefs.GetInt("Levels")>6) {
				// cam is reloaded from the stored value on every GUI pass. The toggle's result is
				// then written back and saved at once, so one click persists.
				if(PlayerPrefs.GetInt("Camera") == 0)
					cam = false;
				if(PlayerPrefs.GetInt("Camera") == 1)
					cam = true;
				cam = GUI.Toggle(new Rect(90, Screen.height-60, 300, 35), cam, "PSEUDO 3D MODE");
				if(cam == false) {
					PlayerPrefs.SetInt("Camera", 0);
					GUI.Label(new Rect(400, Screen.height-60, 100, 35), "OFF");
					PlayerPrefs.Save();
				}				
				if(cam == true) {
					PlayerPrefs.SetInt("Camera", 1);
					GUI.Label(new Rect(400, Screen.height-60, 100, 35), "ON");
					PlayerPrefs.Save();
				}
			}
			if(GUI.Button(new Rect(Screen.width-150, Screen.height-50, 100, 35), "BACK"))
				state = 0;
		}
		if(state == 2) {
			GUI.Label(new Rect(20, Screen.height-160, 90, 35), "LEVELS:");
			if(GUI.Button(new Rect(100, Screen.height-160, 160, 35), "TUTORIAL"))
				Application.LoadLevel("0");		
			// Each level appears only when "Levels" exceeds its threshold. With Levels = 3,
			// TUTORIAL, LOCKS and OBSTACLES show but PORTAL does not.
			if(PlayerPrefs.GetInt("Levels")>0)			
			if(GUI.Button(new Rect(100, Screen.height-120, 110, 35), "LOCKS"))
				Application.LoadLevel("1");
			if(PlayerPrefs.GetInt("Levels")>2)
			if(GUI.Button(new Rect(100, Screen.height-80, 200, 35), "OBSTACLES"))
				Application.LoadLevel("2");
			if(PlayerPrefs.GetInt("Levels")>3)
			if(GUI.Button(new Rect(300, Screen.height-160, 140, 35), "PORTAL"))
				Application.LoadLevel("3");
			if(PlayerPrefs.GetInt("Levels")>4)
			if(GUI.Button(new Rect(300, Screen.height-120, 190, 35), "THE BRIDGE"))
				Application.LoadLevel("4");
			if(PlayerPrefs.GetInt("Levels")>5)
			if(GUI.Button(new Rect(300, Screen.height-80, 140, 35), "FINALE"))
				Application.LoadLevel("5");
			GUI.Label(new Rect(Screen.width/2+50, Screen.height-160, 110, 35), "CHALLENGES:");
			if(PlayerPrefs.GetInt("Levels")>6) {
				// Challenges load the scenes named "11" to "13".
				if(GUI.Button(new Rect(Screen.width/2+190, Screen.height-160, 35, 35), "1"))
					Application.LoadLevel("11");
				if(GUI.Button(new Rect(Screen.width/2+190, Screen.height-120, 35, 35), "2"))
					Application.LoadLevel("12");
				if(GUI.Button(new Rect(Screen.width/2+190, Screen.height-80, 35, 35), "3"))
					Application.LoadLevel("13");
			}
			if(GUI.Button(new Rect(Screen.width-150, Screen.height-50, 100, 35), "BACK"))
				state = 0;
		}
	}
}

[System.Serializable]
public class scriptMoveDotC : MonoBehaviour {
	/// <summary>
	/// runJump is the upward speed set by a jump. fallSpeed is taken off once when the jump is
	/// released mid-air, and afterHitAbove is the downward speed after a ceiling hit.
	/// </summary>
	private float runJump = 72;
	private float gravity = 160f;
	private float fallSpeed = 16;
	private float runSpeed = 18;
	private float afterHitAbove = 2f;
	public bool isAlive = true;
	public AudioClip jumpSound;
	public int camstate;
	private bool jumpEnabled;
	private Vector3 velocity = Vector3.zero;
	public void Start () {
		Time.timeScale = 1;
		// Pseudo 3D mode moves the main camera 5 units left and turns it 15 degrees about Y.
		if(PlayerPrefs.GetInt("Camera") == 1) {
			Vector3 camPosition = Camera.main.transform.position;
			camPosition.x = camPosition.x - 5;
			Camera.main.transform.position = camPosition;
			Camera.main.transform.rotation = Quaternion.Euler(0, 15, 0);
		}
	}
	public void Update () {
		CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController));
		// Pins z to zero, so collisions can never push the player out of the play plane.
		if(transform.position.z > 0 || transform.position.z < 0) {
			Vector3 position = transform.position;
			position.z = 0;
			transform.position = position;
		}
		if(controller.isGrounded) {
			// Velocity is rebuilt from input only while alive, so a dead player keeps the old
			// value. Move below is skipped in that case.
			if(isAlive) {	
				var horizontal = Input.GetAxisRaw ("Horizontal");
				velocity = transform.TransformDirection(new Vector3(horizontal, 0, 0));
			}
			// Both signs scale the same way: input -1 becomes -18, and zero stays zero.
			if(velocity.x < 0) {
				velocity *= runSpeed;
			}
			if(velocity.x > 0) {
				velocity *= runSpeed;
			}
			// A jump replaces the vertical speed with 72. Gravity is still applied later in the
			// same frame.
			if(Input.GetButtonDown ("Jump")||Input.GetKeyDown(KeyCode.UpArrow)) {
				velocity.y = runJump;
				audio.Play();
			}
		}
		if(!controller.isGrounded) {	
			// Setting the flag just before the test means the air multiplier always applies. Air
			// speed is input × 27, which is 1.5 times ground speed.
			jumpEnabled = true;					
			velocity.x = Input.GetAxisRaw("Horizontal");
			// Letting go of jump while airborne cuts 16 from vertical speed. This does not happen
			// if the ceiling is the only contact.
			if((Input.GetButtonUp ("Jump")||Input.GetKeyUp(KeyCode.UpArrow))&&(controller.collisionFlags != CollisionFlags.Above)) {
				velocity.y = velocity.y - fallSpeed;
			}
			if(jumpEnabled)
				velocity.x = velocity.x*(runSpeed*1.5f);
		}
		// The exact comparison matches only when the ceiling is the sole contact. Vertical speed
		// becomes -2, so the player drops away at once.
		if(controller.collisionFlags == CollisionFlags.Above) {
			velocity.y = 0;
			velocity.y = velocity.y - afterHitAbove;
		}
		if(isAlive) {
			// Gravity is integrated each frame. At 60 fps it takes about 2.67 off per frame, so a
			// 72 jump peaks after roughly 27 frames.
			velocity.y = velocity.y - gravity*Time.deltaTime;
			controller.Move(velocity*Time.deltaTime);
		}
	}
}

[System.Serializable]
public class scriptMovingBlocks : MonoBehaviour {
	public float speed;
	public int state;
	public int direction;
	public float limitLeft;
	public float limitRight;
	/// <summary>
	/// state 0 moves right and state 1 moves left. It flips only at a limit, so between the limits
	/// the block keeps its last direction.
	/// </summary>
	public void FixedUpdate () {
		if(transform.position.x <= limitLeft)
			state = 0;
		if(transform.position.x >= limitRight)
			state = 1;
		if(state == 0)
			transform.Translate(speed*Time.deltaTime, 0, 0);
		if(state == 1)
			transform.Translate(-(speed*Time.deltaTime), 0, 0);
	}
}

[System.Serializable]
public class scriptMusicPlayer : MonoBehaviour {
	public AudioClip music;
	public void Start () {
		// Starts the AudioSource on this object when the scene begins.
		audio.Play();
	}
}

[System.Serializable]
public class scriptPause : MonoBehaviour {
	/// <summary>
	/// 0 means running and 1 means paused. Only the P key enters the paused state.
	/// </summary>
	public int state;
	public GameObject pausemenu;
	public GUISkin pauseGUI;
	public GameObject musicPlayer;
	private float totalTime;
	private float levelTime;
	public void Start () {
		state = 0;
		pausemenu.SetActive(false);
	}
	public void Update () {
		if(Input.GetKeyDown(KeyCode.P)&&state == 0) {
			state = 1;
			musicPlayer.audio.Pause();			
		}
		if(state == 1) {
			// Time stays frozen every frame while paused. Update still runs because it is called
			// per frame, which lets C, R and Q be read.
			Time.timeScale = 0;
			pausemenu.SetActive(true);
			if(Input.GetKeyDown(KeyCode.C)) {
				Time.timeScale = 1;
				state = 0;
				pausemenu.SetActive(false);
				musicPlayer.audio.Play();
			}
			if(Input.GetKeyDown(KeyCode.R)) {
				Time.timeScale = 1;
				state = 0;				
				// Adds this level's time to the stored total before reloading. For example, a
				// stored 100 plus 35.5 saves 135.5.
				totalTime = PlayerPrefs.GetFloat("GameTime");
				levelTime = Time.timeSinceLevelLoad;
				totalTime = totalTime + levelTime;
				PlayerPrefs.SetFloat("GameTime", totalTime);
				PlayerPrefs.Save();
				Application.LoadLevel(Application.loadedLevel);
			}
			if(Input.GetKeyDown(KeyCode.Q)) {
				Time.timeScale = 1;
				totalTime = PlayerPrefs.GetFloat("GameTime");
				levelTime = Time.timeSinceLevelLoad;
				totalTime = totalTime + levelTime;
				PlayerPrefs.SetFloat("GameTime", totalTime);
				PlayerPrefs.Save();
				Application.LoadLevel("menu");
				musicPlayer.audio.Stop();
			}
		}
	} 
	/// <summary>
	/// The on-screen buttons repeat the C, R and Q key actions, so either input gives the same
	/// result.
	/// </summary>
	public void OnGUI() {
		if(state == 1) {
			GUI.skin = pauseGUI;
			GUI.Label(new Rect(Screen.width/2-40, Screen.height/2-150, 150, 35), "PAUSE");
			if(GUI.Button(new Rect(Screen.width/2-170, Screen.height-300, 200, 40), "[C]ONTINUE")) {
				Time.timeScale = 1;
				state = 0;
				pausemenu.SetActive(false);
				musicPlayer.audio.Play();
			}
			if(GUI.Button(new Rect(Screen.width/2-170, Screen.height-250, 200, 40), "[R]ESTART")) {
				Time.timeScale = 1;
				state = 0;
				totalTime = PlayerPrefs.GetFloat("GameTime");
				levelTime = Time.timeSinceLevelLoad;
				totalTime = totalTime + levelTime;
				PlayerPrefs.SetFloat("GameTime", totalTime);
				PlayerPrefs.Save();
				Application.LoadLevel(Application.loadedLevel);
			}
			if(GUI.Button(new Rect(Screen.width/2-170, Screen.height-200, 250, 40), "[Q]UIT TO MENU")) {
				Time.timeScale = 1;
				totalTime = PlayerPrefs.GetFloat("GameTime");
				levelTime = Time.timeSinceLevelLoad;
				totalTime = totalTime + levelTime;
				PlayerPrefs.SetFloat("GameTime", totalTime);
				PlayerPrefs.Save();
				musicPlayer.audio.Stop();
				Application.LoadLevel("menu");
			}
		}
	}
}

[System.Serializable]
public class scriptPortalSound : MonoBehaviour {
	public AudioClip portalSound;
	public void OnTriggerEnter(Collider other) {
		// Plays the clip at 70% volume when this object enters a "Portal"-tagged trigger.
		if (other.gameObject.tag == "Portal")
			audio.PlayOneShot(portalSound, 0.7F);
	}
}

[System.Serializable]
public class scriptPortals : MonoBehaviour {
	public GameObject goalPortal;
	public Material portalColor;
	/// <summary>
	/// Holds zero until a portal of the pair is first used. After that, both portals show
	/// portalColor.
	/// </summary>
	public int firstIn;
	public void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag == "Player") {
			// The exit side follows horizontal input: moving right lands 1.5 units right of the
			// goal, and moving left lands 1.5 units left. With no input the player is not moved.
			if(Input.GetAxis("Horizontal") > 0)
				other.transform.position = new Vector3(goalPortal.transform.position.x+1.5f, goalPortal.transform.position.y, 0);
			if(Input.GetAxis("Horizontal") < 0)
				other.transform.position = new Vector3(goalPortal.transform.position.x-1.5f, goalPortal.transform.position.y, 0);
			if(firstIn == 0) {
				firstIn = 1;
				foreach (Transform portalPart in transform)
				portalPart.renderer.material = portalColor;
				((scriptPortals)goalPortal.GetComponent(typeof(scriptPortals))).firstIn = 1;
				foreach (Transform goalPart in goalPortal.transform)
				goalPart.renderer.material = portalColor;

			} 
		}
	}
}

[System.Serializable]
public class scriptPortals1 : MonoBehaviour {
	public GameObject goalPortal;
	/// <summary>
	/// Does the same input-directed teleport as scriptPortals, without recoloring.
	/// </summary>
	public void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag == "Player") {
			if(Input.GetAxis("Horizontal") > 0)
				other.transform.position = new Vector3(goalPortal.transform.position.x+1.5f, goalPortal.transform.position.y, 0);
			if(Input.GetAxis("Horizontal") < 0)
				other.transform.position = new Vector3(goalPortal.transform.position.x-1.5f, goalPortal.transform.position.y, 0);
		}
	}
}

[System.Serializable]
public class scriptTextBox : MonoBehaviour {
	public string text;
	public float posx;
	public float posy;
	public float width;
	public float height;
	public GUISkin skins;
	/// <summary>
	/// Draws the text at a fixed pixel rectangle on every GUI pass.
	/// </summary>
	public void OnGUI () {
		GUI.skin = skins;
		GUI.Label(new Rect(posx, posy, width, height), text);
	}
}

[System.Serializable]
public class scriptTraps : MonoBehaviour {
	public void OnTriggerEnter(Collider other) {
		// The respawn coroutine runs on this trap's behaviour, so it stops if the trap is disabled
		// or destroyed.
		if(other.gameObject.tag == "Player")
			StartCoroutine(((scriptDotCRespawn)other.gameObject.GetComponent("scriptDotCRespawn")).Respawn());
	}
}
