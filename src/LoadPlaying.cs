/*
 * When it wakes, builds a playing scene, then loads the global, effects and game prefabs and posts
 * itself as an event. With no packageName, the four scene parts load synchronously by path with
 * two-frame gaps; low-level devices skip the dynamic and blindage parts and may get a _Low
 * terrain. With a packageName, each part loads asynchronously by bundle name.
 */
using UnityEngine;
using System.Collections;

public class LoadPlaying : MonoBehaviour {
	public string sceneStatic;
	public string sceneDynamic;
	public string sceneBlindage;
	public string sceneTerrain;
	
	public string packageName;
	
	void Awake(){
		StartCoroutine (Loading ());
	}
	
	IEnumerator Loading(){
		if(string.IsNullOrEmpty(packageName)){
			if(!string.IsNullOrEmpty(sceneStatic)){
				Jalrinor.Res.ResManager.Instantiate<GameObject>(sceneStatic);
			}
			yield return null;
			yield return null;
			if(!string.IsNullOrEmpty(sceneDynamic) && SysInfoManager.IsSysLevelHigh){
					Jalrinor.Res.ResManager.Instantiate<GameObject>(sceneDynamic);
			}
			yield return null;
			yield return null;
			if(!string.IsNullOrEmpty(sceneBlindage) && SysInfoManager.IsSysLevelHigh){
				// The blindage root goes to StaticBatchingUtility.Combine, which prepares its
				// children for static batching.
				StaticBatchingUtility.Combine(Jalrinor.Res.ResManager.Instantiate<GameObject>(sceneBlindage));
			}
			yield return null;
			yield return null;
			if(!string.IsNullOrEmpty(sceneTerrain)){
				if(!SysInfoManager.IsSysLevelHigh){
					PlayingSceneParam playingSceneParam = ShooterSceneParam.GetSceneParam<PlayingSceneParam>("ShooterPlaying");
					// Cargo and City missions keep the full terrain even on low devices. Any other
					// scene loads sceneTerrain plus _Low, so Terrain_A becomes Terrain_A_Low.
					if(playingSceneParam.missionInfo.mission_scene.Contains("Cargo") || playingSceneParam.missionInfo.mission_scene.Contains("City"))
					{
						Jalrinor.Res.ResManager.Instantiate<GameObject>(sceneTerrain);
                    }
					else
					{
                        Jalrinor.Res.ResManager.Instantiate<GameObject>(sceneTerrain + "_Low");
                    }
				}else{
					Jalrinor.Res.ResManager.Instantiate<GameObject>(sceneTerrain);
				}
			}
            yield return null;
            yield return null;
			
			StartCoroutine(Loading2());
		}else{

			// Scene fields that are null or empty yield no parts, so their loads are skipped.
			string[] ss = string.IsNullOrEmpty(sceneStatic) ? new string[0] : sceneStatic.Split('/');
			string[] sd = string.IsNullOrEmpty(sceneDynamic) ? new string[0] : sceneDynamic.Split('/');
			string[] sb = string.IsNullOrEmpty(sceneBlindage) ? new string[0] : sceneBlindage.Split('/');
			string[] st = string.IsNullOrEmpty(sceneTerrain) ? new string[0] : sceneTerrain.Split('/');
			
			if(ss.Length > 0)
				Jalrinor.Res.ResManager.InstantiateAsync("r://" + AssetBundleLoader.Instance.GetAssetBundleName(ss[ss.Length-1]) + "." + ss[ss.Length-1], null);

			if(sd.Length > 0)
				Jalrinor.Res.ResManager.InstantiateAsync("r://" + AssetBundleLoader.Instance.GetAssetBundleName(sd[sd.Length-1]) + "." + sd[sd.Length-1], null);
		
			if(sb.Length > 0)
				Jalrinor.Res.ResManager.InstantiateAsync("r://" + AssetBundleLoader.Instance.GetAssetBundleName(sb[sb.Length-1]) + "." + sb[sb.Length-1], null);
		
			// Loading2 waits only for the terrain callback, or starts at once when there is no
			// terrain, so the other three loads may still be pending.
			if(st.Length > 0){
				Jalrinor.Res.ResManager.InstantiateAsync("r://" + AssetBundleLoader.Instance.GetAssetBundleName(st[st.Length-1]) + "." + st[st.Length-1], Object=>{
					StartCoroutine(Loading2());
				});
			}else{
				StartCoroutine(Loading2());
			}
		}
	}
	
	IEnumerator Loading2(){
		Jalrinor.Res.ResManager.Instantiate<GameObject>("Prefabs/_Global");
		if(!SysInfoManager.IsSysLevelHigh)
		{
			GameObject go = Jalrinor.Res.ResManager.Instantiate<GameObject>("Prefabs/low/_EffectsManager");
			// Either prefab is given the fixed name _EffectsManager.
			go.name = "_EffectsManager";
        }else{
			GameObject go = Jalrinor.Res.ResManager.Instantiate<GameObject>("Prefabs/_EffectsManager");
			go.name = "_EffectsManager";
		}
		// Game is created 1.5 seconds after the managers, and the event is posted 1.5 seconds
		// after that.
		yield return new WaitForSeconds(1.5f);
        Jalrinor.Res.ResManager.Instantiate<GameObject>("Prefabs/Game");

		yield return new WaitForSeconds(1.5f);

        Jalrinor.Events.EventManager.Instance.Post(this);
	}
}
