/*
 * Declares a component whose Start and Update hooks are empty.
 */
using UnityEngine;

using Jalrinor.Cs;

public class YxIkSolverGroup : MonoBehaviour {

	void Start () {
	
	}

	void Update () {
	
	}

}
