/*
 * Applies a night-vision shader to the rendered camera image. Start loads the shader by name,
 * overwriting any inspector value, and sets the material's luminance, noise and tint once, so
 * later changes to noiseFactor have no effect. Every frame a sine-based time value is passed to
 * the shader before the blit.
 */
using UnityEngine;


[AddComponentMenu ("yX/Night Vision")]
[ExecuteInEditMode]

public class NightVision : MonoBehaviour
{
    public bool debug = false;
    public Shader shader;
    public float noiseFactor=0.3f;
    private Material mat;

    Color luminence = new Color(.85f, 0.85f, 0.85f);
    Color nightVisionColor = new Color(0, 0.3f, 0.1f);

    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        mat.SetFloat("time", Mathf.Sin(Time.time * Time.deltaTime));
        Graphics.Blit(source, destination, mat);
    }

    void Start()
    {
        shader = Shader.Find("yX/Night Vision");
        mat = new Material(shader);
        // All four channels take the green component, 0.85.
        mat.SetVector("lum", new Vector4(luminence.g, luminence.g, luminence.g, luminence.g));
        mat.SetFloat("noiseFactor", noiseFactor);
        mat.SetColor("_NightVisionColor", nightVisionColor);
    }

    void OnDestroy()
    {
        if (mat != null)
            Destroy(mat);
    }
}
