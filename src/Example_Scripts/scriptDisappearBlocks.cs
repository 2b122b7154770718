/*
 * Makes a block blink. Start hides it and turns off its collider. After offset seconds it appears,
 * then stays shown for timeOn seconds and hidden for timeOff seconds, over and over. FixedUpdate
 * adds time, and phase picks which switch is due; each switch resets the timer to 0.
 */
using System;
using UnityEngine;

[Serializable()]
public class scriptDisappearBlocks : MonoBehaviour {
	public float offset;
	public float timeOff;	
	private float timer;
	public float timeOn;
	
	/// <summary>
	/// 0 waits for offset, 1 is shown, 2 is hidden.
	/// </summary>
	private int phase;
	
	public virtual void Start () {
		this.gameObject.renderer.enabled = false;
		this.gameObject.collider.enabled = false;
	}
	
	public virtual void FixedUpdate () {
		// Inside FixedUpdate, Time.deltaTime gives the fixed physics step.
		timer += Time.deltaTime;
		
		if(phase == 0 && !(timer < offset)){ offSet(); }
		if(phase == 1 && !(timer < timeOn)){ TimerOn(); }
		if(phase == 2 && !(timer < timeOff)){ TimerOff(); }
	}
	
	public virtual void offSet () {
		this.gameObject.collider.enabled = true;
		this.gameObject.renderer.enabled = true;
		timer = 0;
		phase = 1;
	}

	public virtual void TimerOn () {
		this.gameObject.collider.enabled = false;
		this.gameObject.renderer.enabled = false;
		timer = 0;
		phase = 2;
	}
	
	public virtual void TimerOff () {
		this.gameObject.collider.enabled = true;
		this.gameObject.renderer.enabled = true;
		timer = 0;
		phase = 1;
	}
}
