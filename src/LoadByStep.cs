using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LoadByStep : MonoBehaviour {
	public List<string> paths;
	public bool loadInAssetBundle = false;
	public int lowIndex = 10;
	
	void Awake(){
		StartCoroutine (Loading ());
	}
	
	IEnumerator Loading(){
		Transform trans = transform;
		if(paths == null){
			Dev.Log.D("LoadByStep paths null");
			yield return null;
		}else{
			if(!loadInAssetBundle){
				for(int i = 0; i < paths.Count; i++) {
					string path = paths[i];
					
					// Empty or null entries are logged and skipped.
					if(string.IsNullOrEmpty(path)){
						Dev.Log.D("LoadByStep path null");
						continue;
					}
					
					// On other devices this branch loads nothing and moves on without waiting.
					if(SysInfoManager.IsSysLevelHigh)
					{
					Jalrinor.Res.ResManager.InstantiateAsync<GameObject>(path, go=>{
							go.transform.parent = trans;
					});
					
					yield return null;
					yield return null;
					yield return null;
					}
				}
				yield return null;
			}else{
				for(int i = 0; i < paths.Count; i++) {
					string path = paths[i];
					
					if(string.IsNullOrEmpty(path)){
						Dev.Log.D("LoadByStep path null");
						continue;
					}
					
					//import by dynamic resource
					
					if(SysInfoManager.IsSysLevelHigh)
					{
						// Only the text after the last slash is used, so
						// Prefabs/Missions/Static_Cargo_1 looks up Static_Cargo_1.
						string[] pathSplit = path.Split('/');
						
						string name = pathSplit[pathSplit.Length-1];
						
						Jalrinor.Res.ResManager.InstantiateAsync("r://" + AssetBundleLoader.Instance.GetAssetBundleName(name) + "." + name, obj => {
							// The callback's object is cast to Transform, and the instance is
							// parented under this object.
							Transform t = (Transform)obj;
							t.gameObject.transform.parent = trans;
						});
						
						yield return null;
						yield return null;
						yield return null;
					}
					
					// Paths up to lowIndex load on every device, so with the default of 10 the
					// first 11 entries always load. On high-end devices these entries are
					// loaded by the block above instead.
					if(!SysInfoManager.IsSysLevelHigh && i <= lowIndex){
						
						string[] pathSplit = path.Split('/');
						
						string name = pathSplit[pathSplit.Length-1];
						
						Jalrinor.Res.ResManager.InstantiateAsync("r://" + AssetBundleLoader.Instance.GetAssetBundleName(name) + "." + name, obj => {
							Transform t = (Transform)obj;
							t.gameObject.transform.parent = trans;
						});
						
						yield return null;
						yield return null;
						yield return null;
					}
				}
			}
			yield return null;
		}
	}

	
}
