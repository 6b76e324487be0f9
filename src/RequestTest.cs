using System.Collections.Generic;

using UnityEngine;

using MiniJSON;

public class RequestTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
		string json3 = "{\"item01\": 300, \"item02\": 2}";
		Dictionary<string,object> dic = Json.Deserialize(json3) as Dictionary<string,object>;
		
		foreach(string key in dic.Keys)
		{
			// MiniJSON gives numbers as long or double, so the value is parsed from its string
			// into an int.
			int newV = int.Parse(dic[key].ToString());
			Debug.Log(newV.GetType());
			Debug.Log("key:" + key);
			Debug.Log("count:" + newV);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
