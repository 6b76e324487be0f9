/*
 * Declares a component whose Start and Update hooks are empty.
 */
using UnityEngine;

using Jalrinor.Cs;

public class YxIkItem : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}

}
