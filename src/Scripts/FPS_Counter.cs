using System;
using UnityEngine;

[Serializable()]
public class FPS_Counter : MonoBehaviour {
	
	public float updateInterval = 0.5f;
	
	private float accum = 0; // FPS accumulated over the interval
	
	private int frames = 0; // Frames drawn over the interval
	
	private float timeleft; // Left time for current interval
	
	public virtual void Start () {
		// Disables itself without a GUIText, so Update and OnGUI never run.
		if( !GetComponent<GUIText>() ) {
			print ("FramesPerSecond needs a GUIText component!");
			enabled = false;
			return;
		}
		GetComponent<GUIText>().material.color = Color.blue;
		timeleft = updateInterval;
	}
	
	public virtual void Update () {
		timeleft -= Time.deltaTime;
		// deltaTime is scaled, so multiplying by timeScale gives real frames per second for this
		// frame.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		
		// Interval ended - start new interval
		if( timeleft <= 0.0 ) {
			timeleft = updateInterval;
			accum = 0;
			frames = 0;
		}
	}
	
	public virtual void OnGUI () {
		// Shows the mean for the current interval. For example, accum 600 over 10 frames shows
		// 60.0.
		GUI.Label (new Rect(40, 40, 40, 40), (accum / frames).ToString ("f1"));
	}
}
