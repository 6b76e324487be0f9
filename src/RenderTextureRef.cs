/*
 * On Awake, when on is set, creates a render texture: on high-level devices with width, height,
 * depth and format, otherwise with their Low variants. On OnDestroy it releases and destroys that
 * texture.
 */
using UnityEngine;
using Jalrinor.Cs;

public class RenderTextureRef : MonoBehaviour 
{
	public bool on = true;

	public int width = 512;
	public int height = 512;

	public int widthLow = 256;
	public int heightLow = 256;

	public int depth = 16;

	public int depthLow = 0;

	public RenderTextureFormat format = RenderTextureFormat.ARGB32;
	public RenderTextureFormat formatLow = RenderTextureFormat.RGB565;
	public RenderTexture renderTexture;

	public virtual void Awake () {
		if(on)
		{
			if(SysInfoManager.IsSysLevelHigh)
			{
				renderTexture = new RenderTexture(width, height, depth, format);
			}
			else
			{
				renderTexture = new RenderTexture(widthLow, heightLow, depthLow, formatLow);
			}
		}
	}
	
	public virtual void OnDestroy()
	{
		if(renderTexture != null)
		{
			renderTexture.Release();
			GameObject.Destroy(renderTexture);	
			// Clearing the field makes a second call do nothing.
			renderTexture = null;
		}
	}
}
