/*
 * When the Camera pref is 1, each frame sets the main camera's rotation to 15 degrees about y and
 * moves it a further 5 units toward negative x.
 */
using System;
using UnityEngine;

[Serializable()]
public class scriptCamRotation : MonoBehaviour {
	
	public int camstate;	
	
	public virtual void Update () {
		if(PlayerPrefs.GetInt("Camera") == 1){
			Camera.main.transform.rotation = Quaternion.Euler(0,15,0);
			var camPosition = Camera.main.transform.position; camPosition.x = camPosition.x - 5; Camera.main.transform.position = camPosition;			
		}
	}
}
