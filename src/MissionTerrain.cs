/*
 * Singleton that holds the scene's mission points: Awake collects each MissionPoint among its
 * children, and later points join through Add and leave through Remove. Points can be looked up by
 * tag, by nearness to an object, or at random.
 */
using UnityEngine;
using Jalrinor.Cs;
using System.Collections.Generic;
using Jalrinor.Excel;

public class MissionTerrain : SingletonScript<MissionTerrain>
{
    public List<MissionPoint> missionPoints;
    public int xCount = 10;
    public int yCount = 10;
    public float xSpacing = 1f;
    public float ySpacing = 1f;

    public void Add(MissionPoint mp){
        // Add does nothing before Awake has built the list, and Contains keeps a point from being
        // listed twice.
        if(missionPoints != null && !missionPoints.Contains(mp)){
            missionPoints.Add(mp);
            mp.missionTerrain = this;
        }
    }

    public override void Awake(){
        base.Awake();
        missionPoints = new List<MissionPoint>(GetComponentsInChildren<MissionPoint>());
    }

    public MissionPoint FindMissionPoint(string tag){
        for(int i=0, size = missionPoints.Count;i<size;i++){
            MissionPoint mp = missionPoints[i];
            // The first match in list order is returned, and every listed point must have a
            // non-null tag.
            if(mp != null && mp.tag.Equals(tag)){
                return mp;
            }
        }
        return null;
    }

    public MissionPoint FindNearest(GameObject go){
        Vector3 position = go.transform.position;
        // Points 1000 units or farther away are never returned, so with none closer the result is
        // null; the object itself is skipped so a point passed in does not find itself.
        float distance = 1000f;
        MissionPoint missionPoint = null;

        missionPoints.ForEach((mp) => {
            if(mp != null){
                float tempd = Vector3.Distance(mp.gameObject.transform.position, position);
                if(tempd<distance && go != mp.gameObject){
                    missionPoint = mp;
                    distance = tempd;
                }
            }
        });

        return missionPoint;
    }

    public MissionPoint RandomMissionPoint(){
        // The float Range includes its maximum, so Count-0.1 truncates to at most Count-1: with 3
        // points the index is 0, 1 or 2. The list must not be empty.
        return missionPoints[(int)Random.Range(0, missionPoints.Count-0.1f)];
    }

    public void Remove(MissionPoint mp){
        if(missionPoints != null){
            missionPoints.Remove(mp);
        }
    }
}
