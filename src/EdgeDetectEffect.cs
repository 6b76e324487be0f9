/*
 * Full-screen image effect: it passes the squared threshold to the shader and blits the camera
 * image through the material.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu ("Image Effects/Edge Detection (Color)")]
public class EdgeDetectEffect : ImageEffectBase
{
	public float threshold = .2f;
	void OnRenderImage(RenderTexture source, RenderTexture destination) {
		material.SetFloat("_Treshold", threshold * threshold);
		Graphics.Blit(source, destination, material);
	}
}
