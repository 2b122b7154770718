using System;
using UnityEngine;

[Serializable()]
public class scriptCamRotation : MonoBehaviour {
	
	public int camstate;	
	
	public virtual void Update () {
		if(PlayerPrefs.GetInt("Camera") == 1){
			Camera.main.transform.rotation = Quaternion.Euler(0,15,0);
			var tempPosX = Camera.main.transform.position.x - 5;
			var tempVar2 = Camera.main.transform.position; float newX; tempVar2.x = newX = tempPosX; Camera.main.transform.position = tempVar2;			
		}
	}
}
