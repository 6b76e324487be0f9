/*
 * Keeps this object and its children active only on high-level systems.
 */
using UnityEngine;

public class LowDeactive : MonoBehaviour
{
    void Start()
    {
        if (SysInfoManager.IsSysLevelHigh)
        {
            this.gameObject.SetActiveRecursively(true);
        }
        else
        {
            this.gameObject.SetActiveRecursively(false);
        }
    }
}
