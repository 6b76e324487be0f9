// Stand-in for NGUI's UICamera (the UI library is not rebuilt): a plain component; events are sent to objects with SendMessage (OnClick, OnPress, OnDrag).
using UnityEngine;

public class UICamera : MonoBehaviour { }
