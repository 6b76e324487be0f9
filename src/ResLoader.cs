/*
 * Asks ResManager to instantiate the resource at the path set in the Inspector once, on Awake, and
 * discards the returned object.
 */
using UnityEngine;
using Jalrinor.Res;

public class ResLoader : MonoBehaviour {

    public string path;

    void Awake()
    {
        UnityEngine.Object gobj = ResManager.Instantiate(path);
    }
}
