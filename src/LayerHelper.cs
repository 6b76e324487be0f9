/*
 * Static helpers for Unity layers and 32-bit layer masks. They build masks that include or exclude
 * given layers, test whether a layer is in a mask, and set one layer on a whole hierarchy. The
 * string overloads resolve names with LayerMask.NameToLayer and defer to the int versions.
 */
using UnityEngine;

public class LayerHelper
{
    public static int ExceptLayer(params int[] layers)
    {
        int bit = 0;
        for (int i = 0; i < layers.Length; i++)
        {
            // The & 0x1f keeps the shift count between 0 and 31: layers 3 and 8 give the mask
            // 0x108.
            bit |= 1 << (layers[i] & 0x1f);
        }

        // Inverting gives a mask of every other layer: excluding only layer 0 returns ~1, all bits
        // but the lowest.
        return ~bit;
    }

    public static int ExceptLayer(params string[] layerNames)
    {
        int[] layers = new int[layerNames.Length];
        for (int i = 0; i < layerNames.Length; i++)
        {
            // NameToLayer returns -1 for an unknown name, and -1 & 0x1f is 31, so such a name sets
            // bit 31.
            layers[i] = LayerMask.NameToLayer(layerNames[i]);
        }

        return ExceptLayer(layers);
    }


    public static bool IsLayer(int layer, string layerName)
    {
        return LayerMask.NameToLayer(layerName) == layer;
    }

    public static bool IsLayer(int layer, GameObject gameObject)
    {
        return gameObject.layer == layer;
    }

    public static bool IsLayer(string layerName, GameObject gameObject)
    {
        return IsLayer(gameObject.layer, layerName);
    }

    public static bool IsLayerMask(int layerMask, int layer)
    {
        // The shift has no explicit mask, but C# uses only the low five bits of an int shift
        // count, so 1 << -1 also tests bit 31.
        return (layerMask & (1 << layer)) != 0;
    }

    public static bool IsLayerMask(int layerMask, string layerName)
    {
        return IsLayerMask(layerMask, LayerMask.NameToLayer(layerName));
    }

    public static bool IsLayerMask(int layerMask, GameObject gameObject)
    {
        return IsLayerMask(layerMask, gameObject.layer);
    }

    public static int Layer(params int[] layers)
    {
        int bit = 0;
        for (int i = 0; i < layers.Length; i++)
        {
            bit |= 1 << (layers[i] & 0x1f);
        }

        return bit;
    }

    public static int Layer(params string[] layerNames)
    {
        int[] layers = new int[layerNames.Length];
        for (int i = 0; i < layerNames.Length; i++)
        {
            layers[i] = LayerMask.NameToLayer(layerNames[i]);
        }

        return Layer(layers);
    }


    public static bool SameLayer(GameObject go1, GameObject go2)
    {
        return go1.layer == go2.layer;
    }

    public static void SetLayer(GameObject go, int layer)
    {
        // GetComponentsInChildren includes go's own Transform, so the root changes too; by default
        // it skips inactive children.
        Transform[] childs = go.GetComponentsInChildren<Transform>();
        for (int i = 0; i < childs.Length; i++)
        {
            childs[i].gameObject.layer = layer;
        }
    }

    public static void SetLayer(GameObject go, string layerName)
    {
        SetLayer(go, LayerMask.NameToLayer(layerName));
    }
}
