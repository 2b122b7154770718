/*
 * Holds the next coin slot; each ChangePos moves it one unit along x.
 */
using System;
using UnityEngine;

[Serializable()]
public class scriptCoinMove : MonoBehaviour {
	
	public float posX = 10;
	public float posY = 121;
	
	public virtual void ChangePos () {
		posX+=1;
	}
}
