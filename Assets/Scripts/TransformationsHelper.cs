/*
 * Positions a spawned GameObject relative to its marker using transformation data stored on an
 * experience step. ApplyTransformations picks the transformation matching the marker's activation
 * type (image marker by key, user-defined marker by id), then applies the step's item
 * transformation on top. Each one goes through SetTransformation, which multiplies scale, then
 * translates and rotates in local space, so calling it twice compounds the effect.
 */
using System.Linq;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
using UnityEngine;

public class TransformationsHelper
{
	public TransformationsHelper()
	{
	}
	public static void ApplyTransformations(ExperienceStep step, MarkerComponent markerComponent, GameObject instance)
	{
		switch (markerComponent.ActivationType)
		{
			case ExperienceActivationType.Img:
				// Only the first content entry is consulted; an empty contentsList throws here and
				// again at the item check below.
				var marker = step.contentsList[0].Markers.Where(ms => ms.MarkerKey == markerComponent.Key).Where(m => m.Transformation != null).FirstOrDefault();
				if (marker != null && marker.Transformation != null)
				{
					SetTransformation(instance, marker.Transformation);
				}
				break;
			case ExperienceActivationType.UserDefined:
				var userDefinedMarker = step.contentsList[0].UserDefinedMarkers.Where(udms => udms.Id == markerComponent.Id).Where(m => m.Transformation != null).FirstOrDefault();

				if (userDefinedMarker != null && userDefinedMarker.Transformation != null)
				{
					SetTransformation(instance, userDefinedMarker.Transformation);
				}
				break;
			// Auto-start steps have no marker, so only the item transformation below applies.
			case ExperienceActivationType.AutoStart:
				break;
		}
		if (step.contentsList[0].Items.Transformation != null)
		{
			SetTransformation(instance, step.contentsList[0].Items.Transformation);
		}
	}

	public static void SetTransformation(GameObject instance, TransformationSDKModel transformation)
	{
		//Apply Scale First
		Vector3 localScale = new Vector3(instance.transform.localScale.x * (float)transformation.ScaleX,
												instance.transform.localScale.y * (float)transformation.ScaleY,
												instance.transform.localScale.z * (float)transformation.ScaleZ);

		instance.transform.localScale = localScale;
		//Apply local translations to current position.
		//All elements are relative to marker point: 0,0,0
		Vector3 translation = new Vector3((float)transformation.TranslationX,
																(float)transformation.TranslationY,
																(float)transformation.TranslationZ);
		// Space.Self moves along the object's current local axes, so any rotation it already has
		// changes the direction of travel.
		instance.transform.Translate(translation, Space.Self);

		//Add local rotations to current item roation
		//After translation and positioning is done, apply the rotations
		Vector3 localAngle = new Vector3((float)transformation.Roll, (float)transformation.Pitch, (float)transformation.Yaw);
		instance.transform.Rotate(localAngle, Space.Self);
	}
}
