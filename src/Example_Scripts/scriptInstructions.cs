using System;
using UnityEngine;

[Serializable()]
public class scriptInstructions : MonoBehaviour {
	
	public GameObject textbox;
	
	public AudioClip hintSound;
	
	
	//to deactivate the textbox for initialization
	public virtual void Start () {
		textbox.gameObject.SetActive(false);
	}
	
	
	//to activate the textbox and sound it plays when the trigger collider is within 
	public virtual void OnTriggerEnter (Collider other) {
		// Each Player entry shows the hint again and replays the sound. Nothing here hides it on
		// exit.
		if (other.gameObject.tag == "Player"){
			textbox.gameObject.SetActive(true);
			AudioSource.PlayClipAtPoint(hintSound, (new Vector3(transform.position.x, transform.position.y, 0)));
			
		}
	}		
}
