// Stand-in for NGUI's UIStretch (the UI library is not rebuilt): keeps its settings; no screen is laid out.
using UnityEngine;

public class UIStretch : MonoBehaviour
{
    public enum Style { None, Horizontal, Vertical, Both }

    public Camera uiCamera;
    public GameObject container;
    public Style style = Style.None;
    public bool runOnlyOnce = true;
    public Vector2 relativeSize = new Vector2(1f, 1f);
}
