/*
 * Destroys this object as soon as a Player-tagged collider enters its trigger.
 */
using System;
using UnityEngine;

[Serializable()]
public class scriptDisappear : MonoBehaviour {
	
	public virtual void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "Player"){			
			Destroy (this.gameObject);
		}
	}	
}
