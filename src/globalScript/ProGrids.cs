/*
 * Draws a reference grid as gizmos in the editor. It draws only when the current camera is
 * orthographic and looks exactly along a world axis. OnDrawGizmos picks the facing plane from the
 * camera's forward vector and draws four guide rays through activePoint. It then calls
 * FindGridCenter to snap a center point to the grid step, and CalcScreenSegs to size the grid to
 * the visible area. Those two pass their results through gridCenterPos and the halfSegs fields, so
 * both must run before the line loops.
 */
using System;
using UnityEngine;

[Serializable()]
public class ProGrids : MonoBehaviour {
	public Color gridLineColor_XY;
	public Color gridLineColor_XZ;
	public Color gridLineColor_YZ;
	
	public bool showAngles = true;
	public bool showGrid = true;
	
	/// <summary>
	/// Cleared at the start of each OnDrawGizmos pass while showGrid is on, then set again from the
	/// camera direction.
	/// </summary>
	public bool drawGrid_XZ;
	public bool drawGrid_XY;
	public bool drawGrid_YZ;
	
	public bool snapToGrid;

	public float gridSnapSize_Base = 0.25f;
	public int gridUnitsIndex = 1;
	/// <summary>
	/// gridSnapSize_Factored is the spacing used for snapping and line placement; a value of 0
	/// makes the divisions below give infinity or NaN.
	/// </summary>
	public float gridSnapSize_Factored = 0.25f;

	public Vector3 gridCenterPos;
	
	/// <summary>
	/// Half the count of grid lines in each screen direction; CalcScreenSegs writes them and the
	/// drawing loops read them.
	/// </summary>
	int halfSegs_H;
	int halfSegs_V;
	int visSegs;
	
	public int[] superUnitSize = {10, 10, 10, 12};
	
	/// <summary>
	/// Camera forward vectors for the six axis views. They are compared by Vector3 equality, so a
	/// camera tilted beyond that tolerance matches none and gets no grid.
	/// </summary>
	Vector3 rightRotation = new Vector3(-1, 0, 0);
	Vector3 leftRotation = new Vector3(1, 0, 0);

	Vector3 topRotation = new Vector3(0, -1, 0);
	Vector3 bottomRotation = new Vector3(0, 1, 0);
	
	Vector3 frontRotation = new Vector3(0, 0, -1);
	Vector3 backRotation = new Vector3(0, 0, 1);
	
	public Vector3 camView;
	public Vector3 gridObjPos;
	public Vector3 nearestSnapPos;
	
	public Vector3 activePoint;

	public virtual void FindGridCenter () {

		// Without a rendering camera, nearestSnapPos keeps its last value and is only re-snapped.
		if(Camera.current)
		{
			nearestSnapPos = Camera.current.transform.position;	
			
			// Push the point 10 units along the viewing direction; e.g. a camera at z -10 looking
			// along +z gives a center at z 0.
			if(camView == rightRotation || camView == leftRotation)
				nearestSnapPos.x += (10 * camView.x);
			
			if(camView == backRotation || camView == frontRotation)
				nearestSnapPos.z += (10 * camView.z);
			
			if(camView == topRotation || camView == bottomRotation)
				nearestSnapPos.y += (10 * camView.y);		
		}

		//Snap nearest grid position to the grid
		nearestSnapPos.x = gridSnapSize_Factored * Mathf.Round(nearestSnapPos.x / gridSnapSize_Factored);
		// Each coordinate is rounded to the nearest multiple of the step; e.g. with step 0.25,
		// 1.37 / 0.25 = 5.48 rounds to 5, giving 1.25.
		nearestSnapPos.y = gridSnapSize_Factored * Mathf.Round(nearestSnapPos.y / gridSnapSize_Factored);
		nearestSnapPos.z = gridSnapSize_Factored * Mathf.Round(nearestSnapPos.z / gridSnapSize_Factored); 

		gridCenterPos = nearestSnapPos;
		
	}
	
	public virtual void CalcScreenSegs (int axisIndex) {
		
		// World positions of the bottom-left and top-right screen corners; their difference on the
		// two in-plane axes gives the visible width and height.
		Vector3 screenPoint_01 = Camera.current.ScreenToWorldPoint(new Vector3(0, 0, 0));
		Vector3 screenPoint_02 = Camera.current.ScreenToWorldPoint(new Vector3(Camera.current.pixelWidth, Camera.current.pixelHeight, 0));
		
		float screenXLength = 0;
		float screenZLength = 0;
		
		//X,Z
		if(axisIndex == 0)
		{
			// axisIndex 0 measures X and Z, 1 measures X and Y, and 2 measures Z and Y;
			// screenZLength always holds the vertical extent. Any other index leaves both lengths
			// at 0.
			screenXLength = screenPoint_01.x - screenPoint_02.x;
			screenZLength = screenPoint_01.z - screenPoint_02.z;
		}
		
		//X,Y
		if(axisIndex == 1)
		{
			screenXLength = screenPoint_01.x - screenPoint_02.x;
			screenZLength = screenPoint_01.y - screenPoint_02.y;
		}
		
		//Z,Y
		if(axisIndex == 2)
		{
			screenXLength = screenPoint_01.z - screenPoint_02.z;
			screenZLength = screenPoint_01.y - screenPoint_02.y;
		}
		
		// Take absolute values, since the corner order can make the differences negative.
		if(!(screenXLength >= 0))
			screenXLength *= -1;
		
		if(!(screenZLength >= 0))
			screenZLength *= -1;

		// Half the visible extent in grid steps, plus one so lines reach past the edge; e.g. 10
		// units wide at step 0.25 gives 20 + 1 = 21.
		halfSegs_H =  (int) (Mathf.Round(screenXLength / gridSnapSize_Factored * .5f) + 1);
		halfSegs_V = (int) (Mathf.Round(screenZLength / gridSnapSize_Factored * .5f) + 1);
	}
	
	public virtual void OnDrawGizmos () {
		if(showGrid){
			drawGrid_YZ = false;
			drawGrid_XY = false;
			drawGrid_XZ = false;

			// Only an orthographic view can select a plane; perspective views leave all three
			// flags false and nothing is drawn.
			if(Camera.current.orthographic)
			{
				// Camera forward in world space; e.g. a view looking straight down gives (0, -1,
				// 0), which matches topRotation and selects the XZ grid.
				camView = Camera.current.transform.TransformDirection(Vector3.forward);
				
				if(camView == rightRotation || camView == leftRotation) { drawGrid_YZ = true; }
				if(camView == backRotation || camView == frontRotation) { drawGrid_XY = true; }
				if(camView == topRotation || camView == bottomRotation) { drawGrid_XZ = true; }
			}

			float linePosInc;

			if(drawGrid_XZ){
				
				Gizmos.color = (new Color(.5f, .5f, 0, .5f)); //borders	

				// Four 200-unit guides through activePoint, each starting 100 units back so it is
				// centred on the point: two diagonals, one along z and one along x.
				if(activePoint != null && showAngles){
					Gizmos.DrawRay (new Vector3(activePoint.x - 100, activePoint.y, activePoint.z - 100), new Vector3(1, 0, 1) * 200);				
					Gizmos.DrawRay (new Vector3(activePoint.x - 100, activePoint.y, activePoint.z + 100), new Vector3(1, 0, -1) * 200);
					Gizmos.DrawRay (new Vector3(activePoint.x, activePoint.y, activePoint.z + 100), new Vector3(0, 0, -1) * 200);
					Gizmos.DrawRay (new Vector3(activePoint.x - 100, activePoint.y, activePoint.z), new Vector3(1, 0, 0) * 200);
				}

				// The center must be snapped before the lines are laid out around it, and
				// CalcScreenSegs runs in each pass so halfSegs match the current view.
				FindGridCenter();
				CalcScreenSegs(0);			

				Gizmos.color = gridLineColor_XZ; //XZ
								
				visSegs = 10;
			
				// One line parallel to z at each step from -halfSegs_H to +halfSegs_H, each 2 *
				// halfSegs_V steps long and starting halfSegs_V steps behind the center; e.g.
				// halfSegs_H 21 gives 43 lines.
				for (linePosInc = halfSegs_H * -1; linePosInc < halfSegs_H + 1; linePosInc ++){
					Gizmos.DrawRay (new Vector3(gridCenterPos.x + linePosInc * gridSnapSize_Factored, gridCenterPos.y, gridCenterPos.z - (halfSegs_V * gridSnapSize_Factored)), Vector3.forward * halfSegs_V * 2 * gridSnapSize_Factored);
				}
				
				// Then one line parallel to x at each step along z, covering the same span.
				for (linePosInc = halfSegs_V * -1; linePosInc < halfSegs_V + 1; linePosInc ++){
					Gizmos.DrawRay (new Vector3(gridCenterPos.x - halfSegs_H * gridSnapSize_Factored, gridCenterPos.y, gridCenterPos.z + linePosInc * gridSnapSize_Factored), Vector3.right * (halfSegs_H * 2) * gridSnapSize_Factored);
				}
			}
			
		//X,Y
		if(drawGrid_XY){
				
				// XY plane for views along z: the same guides and lines, with y taking the place
				// of z.
				Gizmos.color = (new Color(.5f, .5f, 0, .5f)); //borders	

				if(activePoint != null && showAngles){
					Gizmos.DrawRay (new Vector3(activePoint.x - 100, activePoint.y - 100, activePoint.z), new Vector3(1, 1, 0) * 200);				
					Gizmos.DrawRay (new Vector3(activePoint.x - 100, activePoint.y + 100, activePoint.z), new Vector3(1, -1, 0) * 200);
					Gizmos.DrawRay (new Vector3(activePoint.x, activePoint.y + 100, activePoint.z), new Vector3(0, -1, 0) * 200);
					Gizmos.DrawRay (new Vector3(activePoint.x - 100, activePoint.y, activePoint.z), new Vector3(1, 0, 0) * 200);
				}

				FindGridCenter();
				CalcScreenSegs(1);
				Gizmos.color = (gridLineColor_XY); //XY
				
				for (linePosInc = halfSegs_H * -1; linePosInc < halfSegs_H + 1; linePosInc ++){
					Gizmos.DrawRay (new Vector3(gridCenterPos.x + linePosInc * gridSnapSize_Factored, gridCenterPos.y - (halfSegs_V * gridSnapSize_Factored), gridCenterPos.z), Vector3.up * (halfSegs_V * 2) * gridSnapSize_Factored);
				}
				
				for (linePosInc = halfSegs_V * -1; linePosInc < halfSegs_V + 1; linePosInc ++){
					Gizmos.DrawRay (new Vector3(gridCenterPos.x - (halfSegs_H * gridSnapSize_Factored), gridCenterPos.y + linePosInc * gridSnapSize_Factored, gridCenterPos.z), Vector3.right * (halfSegs_H * 2) * gridSnapSize_Factored);
				}					
			}
			
		//Z,Y
		if(drawGrid_YZ){
				// YZ plane for views along x. Here z is the horizontal axis and y the vertical,
				// matching CalcScreenSegs(2).
				Gizmos.color = (new Color(.5f, .5f, 0, .5f)); //borders	

				if(activePoint != null && showAngles){
					Gizmos.DrawRay (new Vector3(activePoint.x, activePoint.y - 100, activePoint.z - 100), new Vector3(0, 1, 1) * 200);				
					Gizmos.DrawRay (new Vector3(activePoint.x, activePoint.y + 100, activePoint.z - 100), new Vector3(0, -1, 1) * 200);
					Gizmos.DrawRay (new Vector3(activePoint.x, activePoint.y + 100, activePoint.z), new Vector3(0, -1, 0) * 200);
					Gizmos.DrawRay (new Vector3(activePoint.x, activePoint.y, activePoint.z - 100), new Vector3(0, 0, 1) * 200);
				}

				FindGridCenter();
				CalcScreenSegs(2);
				Gizmos.color = (gridLineColor_YZ); //YZ
				
				for (linePosInc = halfSegs_H * -1; linePosInc < halfSegs_H + 1; linePosInc ++){
					Gizmos.DrawRay (new Vector3(gridCenterPos.x, gridCenterPos.y - (halfSegs_V * gridSnapSize_Factored), gridCenterPos.z + linePosInc * gridSnapSize_Factored), Vector3.up * (halfSegs_V * 2) * gridSnapSize_Factored);
				}
				
				for (linePosInc = halfSegs_V * -1; linePosInc < halfSegs_V + 1; linePosInc ++){
					// Lines along z use halfSegs_H for their length, because CalcScreenSegs(2) put
					// the z extent into the horizontal count.
					Gizmos.DrawRay (new Vector3(gridCenterPos.x, gridCenterPos.y + linePosInc * gridSnapSize_Factored, gridCenterPos.z - (halfSegs_H * gridSnapSize_Factored)),Vector3.forward * (halfSegs_H * 2) * gridSnapSize_Factored);
				}					
			}
						
		} 
	}
}
