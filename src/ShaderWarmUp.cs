/*
 * On Awake, instantiates every material path in the list that matches the device tier through
 * ResManager. Only one of the two lists is loaded on a given device.
 */
using System.Collections.Generic;
using Jalrinor.Res;
using UnityEngine;

public class ShaderWarmUp : MonoBehaviour
{
    public List<string> pathsHigh;//高品质加载的列表
    public List<string> pathsLow;//低品质加载的列表

    private void Awake()
    {
        if (SysInfoManager.IsSysLevelHigh)
        {
            for (int i = 0; i < pathsHigh.Count; i++)
            {
                ResManager.Instantiate<Material>(pathsHigh[i]);
            }
        }
        else
        {
            for (int i = 0; i < pathsLow.Count; i++)
            {
                ResManager.Instantiate<Material>(pathsLow[i]);
            }
        }
    }
}
