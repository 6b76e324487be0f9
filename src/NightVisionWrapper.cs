/*
 * On high system levels it adds a NightVision that starts disabled. On other levels Enabled always
 * reads false and writes are ignored.
 */
using UnityEngine;

public class NightVisionWrapper : MonoBehaviour {

     NightVision nightVision;
    void Awake()
    {
        if (SysInfoManager.IsSysLevelHigh)
        {
            nightVision = gameObject.AddComponent<NightVision>();
            nightVision.enabled = false;
        }
            
    }
    
	public bool Enabled
    {
        get {
            return SysInfoManager.IsSysLevelHigh && nightVision.enabled;
        }

        set {
            if(SysInfoManager.IsSysLevelHigh)
            nightVision.enabled = value;         
        }
    }
}
