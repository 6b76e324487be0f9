using UnityEngine;

using Jalrinor.Db;

/// <summary>
/// No behaviour yet.
/// </summary>
public class YxSqliteTest : MonoBehaviour {

	void Start () {
	
	}

}
