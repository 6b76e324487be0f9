/*
 * Loads or instantiates one resource in Awake, choosing the high or low path by
 * SysInfoManager.IsSysLevelHigh, and keeps the result in instance.
 */
using UnityEngine;
using Jalrinor.Res;

public class ObjectLoader<T> : MonoBehaviour where T : Object
{
    public bool instantiate;
    public T instance;

    // 高端机配置路径
    public string pathHigh;
    // 低端机配置路径
    public string pathLow;
    public ObjectLoader()
    {
        // Defaults to instantiating; serialized Inspector values can still override it.
        instantiate = true;
    }

    public virtual void Awake()
    {
        if (SysInfoManager.IsSysLevelHigh)
        {
            // An empty path for the chosen level skips loading and leaves instance as it was.
            if (!string.IsNullOrEmpty(pathHigh))
                if (instantiate)
                {
                    instance = ResManager.Instantiate<T>(this.pathHigh);

                }
                else
                {
                    instance = ResManager.Load<T>(this.pathHigh);
                }
        }
        else
        {
            if (!string.IsNullOrEmpty(pathLow))
                if (instantiate)
                {
                    instance = ResManager.Instantiate<T>(this.pathLow);
                }
                else
                {
                    instance = ResManager.Load<T>(this.pathLow);
                }
        }
    }
}
