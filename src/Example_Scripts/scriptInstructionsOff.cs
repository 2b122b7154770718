/*
 * Hides textBox when a Player-tagged collider enters this trigger.
 */
using System;
using UnityEngine;

[Serializable()]
public class scriptInstructionsOff : MonoBehaviour {

	public GameObject textBox;
		
	public virtual void OnTriggerEnter(Collider other) {		
		if (other.gameObject.tag == "Player"){
			textBox.gameObject.SetActive(false);
		}
	}
}
