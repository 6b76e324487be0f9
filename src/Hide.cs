/*
 * Commando type that adds nothing to AbsCommando beyond an empty constructor.
 */
using UnityEngine;

public class Hide : AbsCommando
{
    public Hide()
    {
    }
}
