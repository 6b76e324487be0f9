/*
 * Commando type that adds nothing to AbsCommando.
 */
using UnityEngine;

public class Show : AbsCommando
{
}
