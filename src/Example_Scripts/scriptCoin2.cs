/*
 * While a Coin-tagged collider stays in this trigger, the coin is destroyed, coinSound plays and
 * CoinDestroyer's scriptCoinRemove shrinks one step.
 */
using System;
using UnityEngine;

[Serializable()]
public class scriptCoin2 : MonoBehaviour {
	
	public GameObject CoinDestroyer;
	
	public AudioClip coinSound;
	
	public virtual void OnTriggerStay(Collider other){
		if(other.gameObject.tag == "Coin"){
			Destroy(other.gameObject);
			audio.PlayOneShot(coinSound);			
			CoinDestroyer.gameObject.GetComponent<scriptCoinRemove>().ChangePos();
		}
	}
}
