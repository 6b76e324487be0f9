/*
 * Full-screen effect: on each rendered frame it hands the ramp texture and ramp offset to the
 * shader, then blits the camera image through the material.
 */
using UnityEngine;

[AddComponentMenu ("Image Effects/Grayscale")]
[ExecuteInEditMode]
public class GrayscaleEffect : ImageEffectBase
{
	public Texture textureRamp;
	public float rampOffset;
	
	void OnRenderImage (RenderTexture source, RenderTexture destination){
		material.SetTexture("_RampTex", textureRamp);
		material.SetFloat("_RampOffset", rampOffset);
		Graphics.Blit(source, destination, material);
	}
}
