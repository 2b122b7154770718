/*
 * A Player-tagged collider entering this trigger plays doorSound at the button's x and y with z
 * set to 0, then destroys linkedDoor and the button itself.
 */
using System;
using UnityEngine;

[Serializable()]
public class scriptButton : MonoBehaviour {

	public GameObject linkedDoor;
	
	public AudioClip doorSound;
	
	public virtual void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "Player"){
			AudioSource.PlayClipAtPoint(doorSound, (new Vector3(transform.position.x, transform.position.y, 0)));
			Destroy (linkedDoor);
			Destroy (this.gameObject);
		}
	}//OnTriggerEnter

}
