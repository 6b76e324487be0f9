// Stand-in for NGUI's UIAnchor (the UI library is not rebuilt): keeps its settings; no screen is laid out.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
    public enum Side { BottomLeft, Left, TopLeft, Top, TopRight, Right, BottomRight, Bottom, Center }

    public Camera uiCamera;
    public GameObject container;
    public Side side = Side.Center;
    public Vector2 relativeOffset = Vector2.zero;
}
