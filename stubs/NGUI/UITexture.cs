// Stand-in for NGUI's UITexture (the UI library is not rebuilt): keeps the texture and material the game sets.
using UnityEngine;

public class UITexture : UIWidget
{
    Texture mTexture;

    public Material material { get; set; }

    /// <summary>The texture set here, else the material's own.</summary>
    public Texture mainTexture
    {
        get { return mTexture != null ? mTexture : material != null ? material.mainTexture : null; }
        set { mTexture = value; }
    }
}
