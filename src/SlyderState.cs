/*
 * Slyder panel UI state: it names its panel object and state key, and reports itself unavailable
 * while the UISlyder adapter is running.
 */
using UnityEngine;
using Jalrinor.UI;
using Jalrinor.Cs;
using Jalrinor.Excel;

public class SlyderState : AbsShooterPanelCoroutineUIState
{
    public override string GoName()
    {
        return "slyder_01panel";
    }

    public override string Key()
    {
        return "STATE_SLYDER";
    }

    public override bool IsAvailable
    {
        get
        {
            return base.IsAvailable
                    && !GameObjectPool.Instance.FindComponent<SlyderAdapter>("UISlyder").isRunning
                ;
        }
        set
        {
            base.IsAvailable = value;
        }
    }

    public override void Reset (AbsUIState fromState, params object[] messages)
    {
        // Reset only hides slyder_black and all of its children.
        GameObjectPool.Instance.Find("slyder_black").SetActiveRecursively(false);
    }
}
