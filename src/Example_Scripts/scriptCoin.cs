/*
 * When a Coin-tagged collider enters, the coin moves to the slot posX, posY kept by scriptCoinMove
 * on allCoins and becomes solid, and the pickup sound plays.
 */
using System;
using UnityEngine;

[Serializable()]
public class scriptCoin : MonoBehaviour {

	public GameObject allCoins;
	
	public AudioClip coinSound;
		
	
	public virtual void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Coin"){
			
			var coinPosition = other.transform.position; coinPosition.x = allCoins.GetComponent<scriptCoinMove>().posX; other.transform.position = coinPosition;
			
			coinPosition = other.transform.position; coinPosition.y = allCoins.GetComponent<scriptCoinMove>().posY; other.transform.position = coinPosition;
			
			other.gameObject.collider.isTrigger = false;						
			audio.PlayOneShot(coinSound);			
			// The slot advances only after this coin is placed, so the next coin lands one unit
			// further along x.
			allCoins.GetComponent<scriptCoinMove>().ChangePos();			
		}
	}
}
