/*
 * Groups covers, registers the group with BlindageManager, and finds the cover nearest to a
 * GameObject. Distance is measured in a straight line to each cover's shirkerPosition. The group
 * ignores every message it is sent.
 */
using System.Collections.Generic;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Shooter.Messages;

/// <summary>
/// 掩体组
/// </summary>
public class AbsBlindageGroup : AbsItem
{
    // 名称
    public string name;

    // 掩体
    public List<AbsBlindage> blindages;

    public override void Awake()
    {
        base.Awake();

        SingletonScript<BlindageManager>.Instance.Register(this);

        // A list filled in the inspector is kept; only a null or empty list is filled from the
        // child covers, nested ones included.
        if((blindages == null) || (blindages.Count == 0))
        {
            blindages = new List<AbsBlindage>(GetComponentsInChildren<AbsBlindage>());
        }
    }

    /// <summary>
    /// 计算离gameobject最近的可用掩体
    /// </summary>
    public AbsBlindage FindNearestAvailableBlindage(GameObject go)
    {
        // Because the comparison is strict, a tie keeps the earlier cover in the list. The result
        // is null if the list is null or no cover is free.
        float nearestDistance = float.MaxValue;
        AbsBlindage nearestBlindage = null;
        if(blindages != null)
        {
            for (int i = 0; i < blindages.Count; ++i)
            {
                // Covers that are reserved or occupied are skipped.
                if (blindages[i].IsAvailable)
                {
                    float distance = Vector3.Distance(go.transform.position, blindages[i].shirkerPosition.position);
                    if (distance < nearestDistance)
                    {
                        nearestDistance = distance;
                        nearestBlindage = blindages[i];
                    }
                }
            }
        }

        return nearestBlindage;
    }

    /// <summary>
    /// 计算离gameobject最近的掩体
    /// </summary>
    public AbsBlindage FindNearestBlindage(GameObject go)
    {
        float nearestDistance = float.MaxValue;
        AbsBlindage nearestBlindage = null;
        if (blindages != null)
        {
            for (int i = 0; i < blindages.Count; ++i)
            {
                {
                    // Unlike the search above, this one ignores availability.
                    float distance = Vector3.Distance(go.transform.position, blindages[i].shirkerPosition.position);
                    if (distance < nearestDistance)
                    {
                        nearestDistance = distance;
                        nearestBlindage = blindages[i];
                    }
                }
            }
        }

        return nearestBlindage;
    }

    public override T Handle<T>(IMessageHandler source, MessageType messageType, params object[] messages)
    {
        // Every message returns default(T).
        return default(T);
    }
}
