/*
 * Adds a cone-tap blur and a tween that takes its iterations from 3 to 0, but only on devices
 * where SysInfoManager.IsSysLevelHigh is true; Begin plays the tween from its start and Enabled
 * switches the blur on and off.
 */
using UnityEngine;
using Jalrinor.Cs;

public class BlurEffectWrapper : MonoBehaviour
{
    BlurEffect blurEffect;
    TweenBlurEffect tweenBlurEffect;

    void Awake()
    {
        // On other devices both fields stay null, which is why Enabled checks the level before
        // touching blurEffect.
        if (!SysInfoManager.IsSysLevelHigh) return;

        blurEffect = gameObject.AddComponent<BlurEffect>();
        blurEffect.enabled = false;
        blurEffect.iterations = 3;
        blurEffect.blurSpread = 0.6F;
        blurEffect.blurShader = Shader.Find("Hidden/BlurEffectConeTap");

        tweenBlurEffect = gameObject.AddComponent<TweenBlurEffect>();
        tweenBlurEffect.fromIterations = 3;
        tweenBlurEffect.toIterations = 0;
        tweenBlurEffect.blurSpread = 0.6F;
        tweenBlurEffect.enabled = false;
    }

    public void Begin()
    {
        if (!SysInfoManager.IsSysLevelHigh) return;
        blurEffect.enabled = true;
        tweenBlurEffect.ResetToBeginning();
        tweenBlurEffect.enabled = true;
    }

    public bool Enabled
    {
        get { return SysInfoManager.IsSysLevelHigh && blurEffect.enabled; }
        set
        {
            if (!SysInfoManager.IsSysLevelHigh) return;
            blurEffect.enabled = value;
        }
    }

}
