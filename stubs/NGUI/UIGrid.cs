// Stand-in for NGUI's UIGrid (the UI library is not rebuilt): Reposition lays the active children out in cells of cellWidth by cellHeight.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public enum Arrangement { Horizontal, Vertical }

    public Arrangement arrangement = Arrangement.Horizontal;

    /// <summary>Cells per row (Horizontal) or per column (Vertical); 0 keeps them all on one line.</summary>
    public int maxPerLine = 0;
    public float cellWidth = 200f;
    public float cellHeight = 200f;

    /// <summary>Places the children in order from the top left: rightwards and down for Horizontal, down and rightwards for Vertical; z is kept.</summary>
    public void Reposition()
    {
        int x = 0;
        int y = 0;
        foreach (Transform t in transform)
        {
            if (!t.gameObject.activeSelf) continue;
            float z = t.localPosition.z;
            t.localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * x, -cellHeight * y, z)
                : new Vector3(cellWidth * y, -cellHeight * x, z);
            if (++x >= maxPerLine && maxPerLine > 0)
            {
                x = 0;
                y++;
            }
        }
    }
}
