/*
 * Recognises a closed four-sided shape drawn around this object. Gesture points collected by
 * DetectGesture are sorted into angular sectors around the object's screen position. Once every
 * sector has been hit, the points are simplified with AForge optimizers and tested as a convex
 * quadrilateral. A match fires the callback and clears the collected points.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DetectShape : DetectGesture 
{
	public int[] sessions;
	private Vector2 screenPoint;
	
	/// <summary>
	/// Six sectors give 60 degrees each, because 360/6 divides exactly in integer arithmetic.
	/// </summary>
	public static int totalSessions = 6;

	public void Start()
	{
		// Computed only once, so angles are always measured from where the object was on screen at
		// start.
		this.screenPoint = Camera.main.WorldToScreenPoint( transform.position );
		resetSessions();
	}

	protected override void processPoints()
	{	
		if ( this.v3PointsOfGesture.Count > 2 )
		{
			foreach( Vector2 point in this.v3PointsOfGesture )
			{
				Vector2 difVector = point - screenPoint;
				// Atan2 gives -180..180 degrees, and the shift by 180 moves that to 0..360.
				float pointAngle = 57.29577f * Mathf.Atan2(difVector.y, difVector.x) + 180;
				// Example: a point straight to the right has angle 0+180=180, and ceil(180/60)-1
				// marks sector 2.
				int session = ((int)(Mathf.CeilToInt(pointAngle/(360/DetectShape.totalSessions))))-1;
				sessions[session] = 1;
			}
			
			bool everySessionGetTouched = true;
			for( int i = 0 ; i < DetectShape.totalSessions ; i++ )
			{
				if ( this.sessions[i] == 0 )
				{
					everySessionGetTouched = false;
					break;
				}
			}
			
			if ( everySessionGetTouched )
			{
				List<AForge.IntPoint> points = new List<AForge.IntPoint>();
				
				foreach( Vector2 p in this.v3PointsOfGesture ){			
					points.Add( new AForge.IntPoint( Mathf.CeilToInt(p.x), Mathf.CeilToInt(p.y) ));
				}
				AForge.Math.Geometry.FlatAnglesOptimizer optm = new AForge.Math.Geometry.FlatAnglesOptimizer();
				points = optm.OptimizeShape( points );
				
				AForge.Math.Geometry.LineStraighteningOptimizer optm2 = new AForge.Math.Geometry.LineStraighteningOptimizer();
				points = optm2.OptimizeShape( points );
				
				AForge.Math.Geometry.SimpleShapeChecker ssc = new AForge.Math.Geometry.SimpleShapeChecker();
				List<AForge.IntPoint> lip = new List<AForge.IntPoint>();
				try
				{
					if ( ssc.IsConvexPolygon(points, out lip) && ssc.IsQuadrilateral(points) )
					{
						if ( this.callback != null ) {
							this.callback();
						}
						// Points are cleared only on a match, so a failed shape keeps accumulating
						// points.
						this.v3PointsOfGesture = new ArrayList();
					}
				}
				catch ( System.ArgumentOutOfRangeException e ) {
					AmyPersistentData.exceptions.Add(e);
				}
				// Sectors reset after every full check, matched or not.
				resetSessions();
			}			
		}		
	}	
	private void resetSessions(){
		sessions = new int[DetectShape.totalSessions];
	}
}
