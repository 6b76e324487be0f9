/*
 * Scrolls a mesh's main texture by tweening mainTextureOffset linearly from from to to, using the
 * renderer's material cached in Awake; while there is no material the offset reads as zero and
 * writes are ignored.
 */
using UnityEngine;

public class TweenUv : UITweener
{


    public Vector2 from;
    public Vector2 to;
    private Material material;

    void Awake()
    {
        material = GetComponent<MeshRenderer>().material;
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        offset = from * (1f - factor) + to * factor;
    }

    public Vector2 offset
    {
        get
        {
            if (material != null)
            {
                return material.mainTextureOffset;
            }

            return Vector2.zero;
        }

        set
        {
            if (material != null)
            {
                material.mainTextureOffset = value;
            }
        }
    }
}
