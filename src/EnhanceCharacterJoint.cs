/*
 * Empty component whose attribute makes Unity add a CharacterJoint alongside it.
 */
using UnityEngine;

[AddComponentMenu("Jalrinor/Physics/Joint/EnhanceCharacterJoint")]
[RequireComponent(typeof(CharacterJoint))]
public class EnhanceCharacterJoint : MonoBehaviour
{
}
