/*
 * Do plays doorSound at the button's x and y with z 0, then destroys linkedDoor and the button;
 * scriptButton2 calls it by name.
 */
using System;
using UnityEngine;

[Serializable()]
public class scriptButton3 : MonoBehaviour {
	
	public GameObject linkedDoor;
	public AudioClip doorSound;
	public virtual void Do () {
		AudioSource.PlayClipAtPoint(doorSound, (new Vector3(transform.position.x, transform.position.y, 0)));
		Destroy (linkedDoor);
		Destroy (this.gameObject);
	}
}
