// Stand-in for NGUI's UITweener (the UI library is not rebuilt): the base of every tween; it moves a factor from 0 to 1 over duration on the frame loop and fires onFinished.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs on real time (Time.realtimeSinceStartup), as NGUI's tweens do by default, so UI tweens go on
/// while the game is paused with Time.timeScale 0. Each Update advances the factor by the real time
/// since the previous Update, counted from the moment the tween was last enabled.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
    public enum Style { Once, Loop, PingPong }

    public Style style = Style.Once;
    public float duration = 1f;

    /// <summary>Run when a Once tween reaches its end; oneShot delegates are then dropped.</summary>
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    float mFactor;
    float mDirection = 1f;
    float mLastTime;

    float amountPerSecond { get { return duration > 0f ? 1f / duration : 1000f; } }

    void OnEnable()
    {
        mLastTime = Time.realtimeSinceStartup;
    }

    void Update()
    {
        float now = Time.realtimeSinceStartup;
        mFactor += amountPerSecond * mDirection * (now - mLastTime);
        mLastTime = now;

        if (style == Style.Loop)
        {
            if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor);
        }
        else if (style == Style.PingPong)
        {
            if (mFactor > 1f)
            {
                mFactor = 1f - (mFactor - Mathf.Floor(mFactor));
                mDirection = -mDirection;
            }
            else if (mFactor < 0f)
            {
                mFactor = -mFactor;
                mFactor -= Mathf.Floor(mFactor);
                mDirection = -mDirection;
            }
        }

        if (style == Style.Once && (duration == 0f || mFactor > 1f || mFactor < 0f))
        {
            mFactor = Mathf.Clamp01(mFactor);
            Sample(mFactor, true);
            enabled = false;
            // The callbacks may restart this tween or add new ones; the kept ones go back after them.
            List<EventDelegate> finished = onFinished;
            onFinished = new List<EventDelegate>();
            EventDelegate.Execute(finished);
            foreach (EventDelegate ed in finished)
                if (ed != null && !ed.oneShot) EventDelegate.Add(onFinished, ed);
        }
        else
        {
            Sample(mFactor, false);
        }
    }

    void Sample(float factor, bool isFinished)
    {
        OnUpdate(Mathf.Clamp01(factor), isFinished);
    }

    /// <summary>Plays towards the end from where the tween stands.</summary>
    public void PlayForward()
    {
        mDirection = 1f;
        enabled = true;
        Update();
    }

    /// <summary>Goes back to the start of the current direction and applies it.</summary>
    public void ResetToBeginning()
    {
        mFactor = mDirection < 0f ? 1f : 0f;
        Sample(mFactor, false);
    }

    /// <summary>Applies the tween at factor (0 = from, 1 = to); isFinished on the last call of a Once tween.</summary>
    protected abstract void OnUpdate(float factor, bool isFinished);
}
