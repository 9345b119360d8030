/*
 * Derives an object's extents and named anchor points from its renderer's world-space bounds, plus
 * its on-screen width and height through Camera.main. ScaleGameObjectToSize uses those world
 * extents to compute, but not apply, the local scale that would make the object match a given
 * world size.
 */
using UnityEngine;
using Cyrinor.FentaRen.FentaRen.Exceptions;

public class GameObjectHelper
{

	public GameObjectHelper()
	{
	}

	public static ObjectDimensions GetDimensions(GameObject obj)
	{
		ObjectDimensions objDim = new ObjectDimensions ();

		// Bounds are an axis-aligned box in world space, so rotated objects report the box around
		// them, not their own edges.
		Bounds b = obj.renderer.bounds;

		objDim.WorldWidth = b.max.x - b.min.x;
		objDim.WorldHeight = b.max.y - b.min.y;
		objDim.WorldDepth = b.max.z - b.min.z;
		objDim.SizeRatio = objDim.WorldWidth / objDim.WorldHeight;

		objDim.Center = b.center;
		// These points sit on the box's middle depth; the front set uses min z and the back set
		// max z.
		objDim.TopLeft = new Vector3(b.min.x, b.max.y,b.center.z);
		objDim.TopRight = new Vector3(b.max.x, b.max.y, b.center.z);
		objDim.BottomRight = new Vector3(b.max.x, b.min.y, b.center.z);
		objDim.BottomLeft = new Vector3(b.min.x, b.min.y, b.center.z);
		objDim.MiddleTop = new Vector3 (b.center.x, b.max.y, b.center.z);
		objDim.MiddleRight = new Vector3 (b.max.x, b.center.y, b.center.z);
		objDim.MiddleBottom = new Vector3 (b.center.x, b.min.y, b.center.z);
		objDim.MiddleLeft = new Vector3(b.min.x, b.center.y, b.center.z);

		//Front:
		objDim.FrontTopLeft = new Vector3(b.min.x, b.max.y,b.min.z);
		objDim.FrontTopRight = new Vector3(b.max.x, b.max.y, b.min.z);
		objDim.FrontBottomRight = new Vector3(b.max.x, b.min.y, b.min.z);
		objDim.FrontBottomLeft = new Vector3(b.min.x, b.min.y, b.min.z);
		objDim.FrontMiddleTop = new Vector3 (b.center.x, b.max.y, b.min.z);
		objDim.FrontMiddleRight = new Vector3 (b.max.x, b.center.y, b.min.z);
		objDim.FrontMiddleBottom = new Vector3 (b.center.x, b.min.y, b.min.z);
		objDim.FrontMiddleLeft = new Vector3(b.min.x, b.center.y, b.min.z);

		//Back:
		objDim.BackTopLeft = new Vector3(b.min.x, b.max.y,b.max.z);
		objDim.BackTopRight = new Vector3(b.max.x, b.max.y, b.max.z);
		objDim.BackBottomRight = new Vector3(b.max.x, b.min.y, b.max.z);
		objDim.BackBottomLeft = new Vector3(b.min.x, b.min.y, b.max.z);
		objDim.BackMiddleTop = new Vector3 (b.center.x, b.max.y, b.max.z);
		objDim.BackMiddleRight = new Vector3 (b.max.x, b.center.y, b.max.z);
		objDim.BackMiddleBottom = new Vector3 (b.center.x, b.min.y, b.max.z);
		objDim.BackMiddleLeft = new Vector3(b.min.x, b.center.y, b.max.z);

		// Corners are projected with z forced to 0, so screen size reflects that plane and not the
		// object's real depth.
		Vector2 tl = (Vector2)Camera.main.WorldToScreenPoint (new Vector3(objDim.TopLeft.x, objDim.TopLeft.y, 0.0f));
		Vector2 tr = (Vector2)Camera.main.WorldToScreenPoint (new Vector3(objDim.TopRight.x, objDim.TopRight.y, 0.0f));
		Vector2 bl = (Vector2)Camera.main.WorldToScreenPoint (new Vector3(objDim.BottomLeft.x, objDim.BottomLeft.y, 0.0f));

		objDim.ScreenWidth = tr.x - tl.x;
		objDim.ScreenHeight = tl.y - bl.y;

		return objDim;
	}

	public static Vector3 ScaleGameObjectToSize(GameObject obj, Vector3 size, TBS_ScaleMode scaleMode)
	{
		ObjectDimensions objDim = GetDimensions(obj);
		// Scale and bounds are proportional, so new scale = target size × current scale ÷ current
		// extent: width 4 at scale 2 with target 8 gives x = 8 × 2 / 4 = 4. Modes that change
		// nothing return the current scale.
		Vector3 objScale = obj.transform.localScale;

		float x = obj.transform.localScale.x;
		float y = obj.transform.localScale.y;
		float z = obj.transform.localScale.z;

		switch (scaleMode)
		{
		case TBS_ScaleMode.ScaleAndCrop:
			//Not Suported yet
			break;
		case TBS_ScaleMode.ScaleToFit:
			//Not Suported yet
			break;
		case TBS_ScaleMode.ScaleToFill:
			x = (size.x * objScale.x) / objDim.WorldWidth;
			y = (size.y * objScale.y) / objDim.WorldHeight;
			z = (size.z * objScale.z) / objDim.WorldDepth;
			break;
		case TBS_ScaleMode.ScaleWidthToFill:
			x = (size.x * objScale.x) / objDim.WorldWidth;
			break;
		case TBS_ScaleMode.ScaleHeightToFill:
			y = (size.y * objScale.y) / objDim.WorldHeight;
			break;
		case TBS_ScaleMode.ScaleDepthToFill:
			z = (size.z * objScale.z) / objDim.WorldDepth;
			break;
		default:
			break;
		}

		// The caller must assign the result to localScale; obj itself is left unchanged.
		return new Vector3 (x, y, z);
	}
}
