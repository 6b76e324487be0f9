/*
 * Declares a component whose Start hook is empty.
 */
using UnityEngine;


public class YxSqliteTest : MonoBehaviour {

	void Start () {
	
	}

}
