/*
 * Serializable holder of an object's size in real-world units and on screen, a size ratio, and
 * named reference points. The Front and Back groups each give the four corners, the centre and the
 * four edge midpoints of one face. The unprefixed group repeats that layout for a single face.
 * Every member is a plain auto-property with no logic, so whatever fills them must keep the values
 * consistent.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjectDimensions
{
	#region Dimensions in Real World
	public float WorldWidth { get; set; }
	public float WorldHeight { get; set; }
	public float WorldDepth { get; set; }
	#endregion
	
	#region Dimensions in Screen
	public float ScreenWidth { get; set; }
	public float ScreenHeight { get; set; }		
	#endregion
	
	/// <summary>
	/// No formula here links SizeRatio to the sizes above; it holds whatever the caller stores.
	/// </summary>
	public float SizeRatio { get; set; }
	
	#region Real World Coordinates
	#region Axises RWC
	public Vector3 FrontTopLeft { get; set; }
	public Vector3 FrontTopRight { get; set; }
	public Vector3 FrontBottomRight { get; set; }
	public Vector3 FrontBottomLeft { get; set; }
	public Vector3 FrontCenter { get; set; }
	
	public Vector3 FrontMiddleTop { get; set; }
	public Vector3 FrontMiddleRight { get; set; }
	public Vector3 FrontMiddleBottom { get; set; }
	public Vector3 FrontMiddleLeft { get; set; }
	
	public Vector3 BackTopLeft { get; set; }
	public Vector3 BackTopRight { get; set; }
	public Vector3 BackBottomRight { get; set; }
	public Vector3 BackBottomLeft { get; set; }
	public Vector3 BackCenter { get; set; }
	
	public Vector3 BackMiddleTop { get; set; }
	public Vector3 BackMiddleRight { get; set; }
	public Vector3 BackMiddleBottom { get; set; }
	public Vector3 BackMiddleLeft { get; set; }
	#endregion		
	
	
	/// <summary>
	/// This group sits outside the Axises RWC region but inside Real World Coordinates, and it
	/// describes one face with no front or back.
	/// </summary>
	public Vector3 TopLeft { get; set; }
	public Vector3 TopRight { get; set; }
	public Vector3 BottomRight { get; set; }
	public Vector3 BottomLeft { get; set; }
	public Vector3 Center { get; set; }
	
	public Vector3 MiddleTop { get; set; }
	public Vector3 MiddleRight { get; set; }
	public Vector3 MiddleBottom { get; set; }
	public Vector3 MiddleLeft { get; set; }
	#endregion
}
