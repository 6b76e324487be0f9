// Stand-in for NGUI's UIAtlas (the UI library is not rebuilt): a plain component; the sprite art is not shipped.
using UnityEngine;

public class UIAtlas : MonoBehaviour { }
