// Stand-in for NGUI's UIProgressBar (the UI library is not rebuilt): keeps a value between 0 and 1 and runs onChange when it changes.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
    /// <summary>Run after the value has changed.</summary>
    public List<EventDelegate> onChange = new List<EventDelegate>();

    /// <summary>The camera that turns touches into values; the game sets it by reflection on UISlider.</summary>
    protected Camera mCam;

    float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set
        {
            float val = Mathf.Clamp01(value);
            if (mValue == val) return;
            mValue = val;
            EventDelegate.Execute(onChange);
        }
    }
}
