/*
 * When on is set, points renderCamera at the new render texture and shows that texture in
 * uiTexture.
 */
using UnityEngine;

public class RenderTextureUITexture : RenderTextureRef 
{
	public Camera renderCamera;
	
	public UITexture uiTexture;
	
	public override void Awake()
	{
		if(on)
		{
			base.Awake();
			renderCamera.targetTexture = renderTexture;
			uiTexture.mainTexture = renderTexture;
		}
	}
}
