/*
 * Scene marker that registers itself with the MissionTerrain singleton on Start when it has no
 * terrain yet, and can spawn a prefab from Resources at its own position.
 */
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Excel;

public class MissionPoint : MonoBehaviour
{
    public MissionTerrain missionTerrain;
    public string tag;

    public virtual GameObject Spawn(string path){
        GameObject go = Instantiate(Resources.Load(path)) as GameObject;
        go.transform.position = transform.position;
        // The loaded prefab must have a NavMeshAgent, which is returned disabled.
        go.GetComponent<UnityEngine.NavMeshAgent>().enabled = false;
        return go;
    }

    public void Start ()
    {
        if(missionTerrain == null){
            SingletonScript<MissionTerrain>.Instance.Add(this);
        }
    }

    public void OnDestroy(){
    }
}
