/*
 * When a Button-tagged collider enters this trigger, this calls Do by name on that object's
 * scriptButton3 component, which opens its door.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable()]
public class scriptButton2 : MonoBehaviour {
	public virtual void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "Button" ) {
			UnityRuntimeServices.Invoke(other.gameObject.GetComponent("scriptButton3"), "Do", new object[]{}, typeof (MonoBehaviour));
		}
	}
}
