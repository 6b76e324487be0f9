/*
 * Adds an enabled NightVision only on high system levels. On other levels Enabled reads false and
 * assignments are ignored.
 */
using UnityEngine;

public class NightVisionEffectWrapper : MonoBehaviour {

    NightVision nightVision;
    void Awake()
    {
        if (SysInfoManager.IsSysLevelHigh)
            nightVision = gameObject.AddComponent<NightVision>();
    }

    public bool Enabled
    {
        get
        {
            return SysInfoManager.IsSysLevelHigh && nightVision.enabled;
        }

        set
        {
            if (SysInfoManager.IsSysLevelHigh)
                nightVision.enabled = value;
        }
    }
}
