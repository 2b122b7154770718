using System;
using UnityEngine;

[Serializable()]
public class scriptCoin : MonoBehaviour {

	public GameObject allCoins;
	
	public AudioClip coinSound;
		
	
	public virtual void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Coin"){
			
			var tempPos = allCoins.GetComponent<scriptCoinMove>().posX;
			var tempPos2 = other.transform.position; tempPos2.x = tempPos; other.transform.position = tempPos2;
			
			var tempPos3 = allCoins.GetComponent<scriptCoinMove>().posY;
			var tempPos4 = other.transform.position; tempPos4.y = tempPos3; other.transform.position = tempPos4;
			
			other.gameObject.collider.isTrigger = false;						
			audio.PlayOneShot(coinSound);			
			allCoins.GetComponent<scriptCoinMove>().ChangePos();			
		}
	}
}
