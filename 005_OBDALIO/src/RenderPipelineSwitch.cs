/*
 * At Start, activates urpRenderObject and deactivates standardRenderObject when the active
 * pipeline asset's type name contains "Universal"; otherwise, or with no pipeline asset set, it
 * does the reverse. Unassigned objects are skipped.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering;

public class RenderPipelineSwitch : MonoBehaviour
{
	public GameObject standardRenderObject;
	public GameObject urpRenderObject;

	void Start()
	{
		// Check the current render pipeline and activate the corresponding object
		UpdateActiveRenderObject();
	}

	void UpdateActiveRenderObject()
	{
		if ( GraphicsSettings.currentRenderPipeline != null && GraphicsSettings.currentRenderPipeline.GetType().ToString().Contains( "Universal" ) )
		{
			if ( urpRenderObject != null )
				urpRenderObject.SetActive( true );
			if ( standardRenderObject != null )
				standardRenderObject.SetActive( false );
		}
		else
		{
			if ( standardRenderObject != null )
				standardRenderObject.SetActive( true );
			if ( urpRenderObject != null )
				urpRenderObject.SetActive( false );
		}
	}
}
