/*
 * When Escape is released, destroys the last test instance and asynchronously instantiates a
 * random mission prefab from paths under this object.
 */
using UnityEngine;

public class LoadingTest : MonoBehaviour {
	private string[] paths = {
		"Prefabs/Missions/Static_Cargo_1",
		"Prefabs/Missions/Static_Cargo_2",
		"Prefabs/Missions/Static_Cargo_3",
		"Prefabs/Missions/Static_Cargo_4",
		"Prefabs/Missions/Static_City_1",
		"Prefabs/Missions/Static_City_2",
		"Prefabs/Missions/Static_City_3",
		"Prefabs/Missions/Static_City_4",
	};
	
	private GameObject test;
	
	void Update(){
		if(Input.GetKeyUp(KeyCode.Escape)){
			if(test != null){
				Destroy(test);
				test = null;
			}

			// A range up to Length-0.01, truncated, gives indices 0 through 7 for the eight paths.
			string path = paths[(int)Random.Range(0, paths.Length-0.01f)];
			Jalrinor.Res.ResManager.InstantiateAsync<GameObject>(path, go=>{
			    go.transform.parent = transform;
				test = go;
			});
		}
	}
}
