/*
 * Lazily builds a material from the assigned shader for camera effects, turns the component off
 * when the hardware or shader can't run it, and destroys the material on disable.
 */
using UnityEngine;

[RequireComponent (typeof(Camera))]
[AddComponentMenu ("")]
public class ImageEffectBase : MonoBehaviour
{
    public Shader shader;
    private Material m_Material;

    protected virtual void OnDisable() {
        if (m_Material)
        {
            DestroyImmediate(m_Material);
        }
    }

    protected virtual void Start()
    {
        if (!SystemInfo.supportsImageEffects)
        {
            enabled = false;
        }
        else
        {
            if (!shader || !shader.isSupported)
                enabled = false;
        }
    }

    protected Material material
    {
        get
        {
            // After OnDisable destroys the material, it compares equal to null here, so the next
            // access builds a fresh one.
            if (m_Material == null)
            {
                m_Material = new Material(shader);
                m_Material.hideFlags = HideFlags.HideAndDontSave;
            }
            return m_Material;
        }
    }
}
