using UnityEngine;

/// <summary>
/// A part of a cover model, linked back to the cover it belongs to.
/// </summary>
public class BaseBlindagePart : MonoBehaviour
{
    public AbsBlindage blindage;
}
