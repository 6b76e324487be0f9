/*
 * Starts the "Take 001" animation clip looping as soon as the object wakes.
 */
using UnityEngine;

public class Crane : MonoBehaviour {
	
	// Use this for initialization
	private void Awake () {
            animation["Take 001"].wrapMode = WrapMode.Loop;
            animation.CrossFade("Take 001");
	}
}
