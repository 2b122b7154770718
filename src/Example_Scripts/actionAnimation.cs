using System;
using UnityEngine;

/// <summary>
/// Offsets and scales the material texture to show one frame of a sprite sheet, picked from elapsed
/// time.
/// </summary>
[Serializable()]
public class actionAnimation : MonoBehaviour {
	public virtual void aniSprite (dynamic columnSize, dynamic rowSize, dynamic colFrameStart, dynamic  rowFrameStart, dynamic  totalFrames, dynamic  framesPerSecond) { 
		int index = (int)(Time.time * framesPerSecond); 
		// Wraps the frame count. For example, at 10 fps and time 2.35 the count is 23, and with 8
		// frames the index is 7.
		index = index % totalFrames; 

		// Calculate index 

		Vector2 size = new Vector2 (1.0f / columnSize, 1.0f /  rowSize);
		var uIndex = index % columnSize; 
		// With 4 columns, index 5 gives column 1, row 1.
		var vIndex = index / columnSize; 

		// split into horizontal and vertical index 
		var uOffset = (uIndex + colFrameStart) * size.x; 
		// Rows are counted from the top while texture v starts at the bottom, so the offset is
		// flipped.
		var vOffset = (1.0f  - size.y) - (vIndex + rowFrameStart) * size.y;

		// build offset 
		// v coordinate is the bottom of the image in opengl so we need to invert.
		Vector2 offset = new Vector2 (uOffset, vOffset); 

		this.renderer.material.mainTextureOffset = offset; 
		this.renderer.material.mainTextureScale = size; 
	} 
}
