/*
 * Serializable holders: a combined material with its source materials, and atlas textures with
 * per-material rects and texture property names.
 */
using UnityEngine;
using System.Collections.Generic;
using DigitalOpus.MB.Core;

[System.Serializable]
public class MB_MultiMaterial
{
    public Material combinedMaterial;
    public List<Material> sourceMaterials = new List<Material>();
}

[System.Serializable]
public class MB_AtlasesAndRects
{
    public Texture2D[] atlases;
    public Dictionary<Material, Rect> mat2rect_map;
    public string[] texPropertyNames;
}
