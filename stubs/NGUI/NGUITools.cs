// Stand-in for NGUI's NGUITools (the UI library is not rebuilt): the helper the game calls.
using UnityEngine;

public static class NGUITools
{
    /// <summary>The component on the object itself or on its nearest parent that has one.</summary>
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        if (go == null) return null;
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            T comp = t.gameObject.GetComponent<T>();
            if (comp != null) return comp;
        }
        return null;
    }
}
