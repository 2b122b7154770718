/*
 * Moves an enemy at speed units per second along x or y. Touching any collider that is neither
 * Player nor PlayerCube turns it around. Touching Player calls Respawn by name on the player's
 * scriptDotCRespawn.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable()]
public class scriptEnemyMove : MonoBehaviour {
	public float speed;
	
	public int state;	//0 for normal, 1 for reverse
	
	public int direction;	//0 for horizontal, 1 for vertical
	
	/// <summary>
	/// direction or state values other than 0 or 1 leave the enemy standing still.
	/// </summary>
	public virtual void FixedUpdate(){
		if(direction == 0){
			if(state == 0){ transform.Translate(speed*Time.deltaTime,0,0); }
			if(state == 1){ transform.Translate(-speed*Time.deltaTime,0,0); }
		}
		
		if(direction == 1){
			if(state == 0){ transform.Translate(0,speed*Time.deltaTime,0); }
			if(state == 1){ transform.Translate(0,-speed*Time.deltaTime,0); }
		}
	}//FixedUpdate
	

	public virtual void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "Player"){
			UnityRuntimeServices.Invoke((other.gameObject.GetComponent("scriptDotCRespawn")), "Respawn", new object[]{}, typeof (MonoBehaviour));
		}
		
		else if(other.gameObject.tag == "PlayerCube")
		{//PlayerCube
			// Both branches leave state as it was, so PlayerCube never turns the enemy around.
			if(state == 0){ state = 0; }else{ state = 1; }
		}
		
		else 
		{
			// Toggle between 0 and 1 to reverse along the same axis.
			if(state == 0){ state = 1; }else{ state = 0; }
		}
	}
}
