/*
 * Declares an empty component, listed in the Add Component menu under the given path.
 */
using UnityEngine;

[AddComponentMenu ("Jalrinor/Physics/Joint/YxCharacterJoint")]
public class YxCharacterJoint : MonoBehaviour {

}
