/*
 * Represents a cover point that holds at most one occupant in CurrentShirker and an IsAvailable
 * flag. Awake registers the cover with BlindageManager and gives every child BaseBlindagePart a
 * link back to it. OnPreArrive and OnArrive mark it taken, and OnLeave frees it. OnTick turns a
 * state into its routine and raises onItemEvent before running it. lastBlindage and nextBlindage
 * chain covers backward and forward.
 */
using System;
using System.Collections;
using Jalrinor.Cs;
using Jalrinor.Shooter.Messages;
using UnityEngine;

public abstract class AbsBlindage : AbsItemController<BlindageStateType>, IBlindage
{
    // 类型
    public virtual BlindageType BType { get; set; }

    // 信息
    public BlindageInfo blindageInfo;

    // 掩体后退
    public AbsBlindage lastBlindage;

    // 掩体前进
    public AbsBlindage nextBlindage;

    // 可用的射手
    public IShirker CurrentShirker { get; set; }

    // 可用性状态
    public virtual bool IsAvailable { get; set; }

    public IBlindage LastBlindage
    {
        set
        {
            // A null value passes the cast, but a non-AbsBlindage throws InvalidCastException.
            this.lastBlindage = (AbsBlindage)value;
        }

        get
        {
            return this.lastBlindage;
        }
    }

    public IBlindage NextBlindage
    {
        set
        {
            this.nextBlindage = (AbsBlindage)value;
        }

        get
        {
            return this.nextBlindage;
        }
    }

    // 掩体位置锚点
    public Transform shirkerPosition;

    public override void Awake()
    {
        base.Awake();

        this.CurrentShirker = null;
        // Every cover starts free.
        this.IsAvailable = true;

        SingletonScript<BlindageManager>.Instance.Register(this);

        BaseBlindagePart[] blindageParts = GetComponentsInChildren<BaseBlindagePart>();
        for(int i = 0; i < blindageParts.Length; ++i)
        {
            // Also reaches parts in nested children, which lets each part find its owning cover.
            blindageParts[i].blindage = this;
        }
    }

    public virtual void Destroy(BlindageType blindageType)
    {

    }

    public virtual IEnumerator Die(params object[] messageParams)
    {
        // Unregisters first so the manager stops handing out a cover that is about to be
        // destroyed.
        SingletonScript<BlindageManager>.Instance.Unregister(this);
        GameObject.Destroy(this.gameObject);

        yield return null;
    }

    public virtual IEnumerator Init()
    {
        // The default null makes OnTick yield one frame and raise no event for Init.
        return null;
    }

    public virtual void OnArrive(IShirker shriker)
    {
        CurrentShirker = shriker;
        // Confirms the same occupancy that OnPreArrive reserved at departure.
        IsAvailable = false;
    }

    public virtual void OnGoto(IShirker shriker)
    {
    }

    public virtual void OnLeave(IShirker shriker)
    {
        // Clears the occupant no matter which shirker is leaving.
        CurrentShirker = null;
        IsAvailable = true;
    }

    public virtual void OnPreArrive(IShirker shriker)
    {
        this.CurrentShirker = shriker;
        IsAvailable = false;
    }

    public override IEnumerator OnTick(BlindageStateType stateType, ItemInput<BlindageStateType> input)
    {
        IEnumerator stateRoutine = null;
        switch (stateType)
        {
            case BlindageStateType.Init:
                stateRoutine = Init();
                break;
            case BlindageStateType.Die:
                stateRoutine = Die();
                break;
            default:
                break;
        }

        // A state with no routine, such as Init by default or any other state, only waits one
        // frame.
        if(stateRoutine == null)
        {
            yield return null;
        }
        else
        {
            if(onItemEvent != null)
            {
                // Listeners are told before the routine runs. For Die, that means before
                // Unregister and Destroy.
                onItemEvent(this, stateType);
            }

            while (stateRoutine.MoveNext())
            {
                yield return stateRoutine.Current;
            }
        }
    }

    /// <summary>
    /// 掩体信息
    /// </summary>
    [Serializable]
    public class BlindageInfo
    {
        // 待机角度读取
        public Vector2 idleEulerXRange;
        public Vector2 idleEulerYRange;

        // 瞄准角度读取
        public Vector2 aimEulerXRange;
        public Vector2 aimEulerYRange;

        // 狙击角度读取
        public Vector2 sniperEulerXRange;
        public Vector2 sniperEulerYRange;

        // 动作类型
        public AbsSoldierController.AnimType animType;
    }
}
