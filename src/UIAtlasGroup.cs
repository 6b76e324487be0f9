/*
 * Subclass of UIAtlas that adds no members, so it behaves as UIAtlas.
 */
using UnityEngine;

public class UIAtlasGroup : UIAtlas { }
