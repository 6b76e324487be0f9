/*
 * Finds its UITexture in the object pool by goName. It then wires the camera and texture to the
 * render texture without checking on itself.
 */
using UnityEngine;
using Jalrinor.Cs;
public class RenderTextureUITextureGo : RenderTextureRef 
{
	public Camera renderCamera;
	
	public UITexture uiTexture;
	
	public string goName;
	
	public override void Awake()
	{
		base.Awake();
		renderCamera.targetTexture = renderTexture;
		uiTexture = GameObjectPool.Instance.FindComponent<UITexture>(goName);
		uiTexture.mainTexture = renderTexture;
	}
}
