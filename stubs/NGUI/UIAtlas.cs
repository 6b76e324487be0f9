// Stand-in for NGUI's UIAtlas (the UI library is not rebuilt): a plain component holding no sprites; the sprite art is not shipped, so Resources loads a missing atlas as a blank one.
using UnityEngine;

public class UIAtlas : MonoBehaviour { }
