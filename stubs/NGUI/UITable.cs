// Stand-in for NGUI's UITable (the UI library is not rebuilt): Reposition stacks the active children in one column, each as tall as its tallest widget.
using UnityEngine;

public class UITable : MonoBehaviour
{
    /// <summary>Puts each child below the one before it, starting at the top; x is 0 and z is kept.</summary>
    public void Reposition()
    {
        float y = 0f;
        foreach (Transform t in transform)
        {
            if (!t.gameObject.activeSelf) continue;
            t.localPosition = new Vector3(0f, -y, t.localPosition.z);
            int height = 0;
            foreach (UIWidget w in t.GetComponentsInChildren<UIWidget>())
                height = Mathf.Max(height, w.height);
            y += height;
        }
    }
}
