/*
 * Keeps the player's respawn point: its start position, then each Checkpoint-tagged trigger it
 * enters, whose entry plays checkpointSound. Respawn is a coroutine. It hides the player, turns
 * off its collider and clears isAlive on scriptMoveDotC by name. It moves the player to the saved
 * point with z 0 and plays the death sound. After one second it shows the player again and sets
 * isAlive back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;

[Serializable()]
public class scriptDotCRespawn : MonoBehaviour {
	
	public float posX;
	public float posY;
		
	public AudioClip death;
	
	public AudioClip checkpointSound;
	
	public virtual void Start () {
		posX = (transform.position.x);
		posY = (transform.position.y);
	}
	
	public virtual IEnumerator Respawn () {
		this.gameObject.renderer.enabled = false;
		this.gameObject.collider.enabled = false;
		
		RuntimeServices.SetProperty(this.gameObject.GetComponent("scriptMoveDotC"), "isAlive", false);
	
		transform.position = new Vector3(posX, posY, 0);	
		audio.PlayOneShot(death);

		// WaitForSeconds counts scaled time, so a lowered Time.timeScale stretches this pause.
		yield return new WaitForSeconds(1);			
		this.gameObject.renderer.enabled = true;
		this.gameObject.collider.enabled = true;
		
		RuntimeServices.SetProperty (this.gameObject.GetComponent("scriptMoveDotC"), "isAlive", true);

	}
	
	public virtual void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Checkpoint"){
			posX = (other.transform.position.x);
			posY = (other.transform.position.y);
			audio.PlayOneShot(checkpointSound);
		}
	}
}
