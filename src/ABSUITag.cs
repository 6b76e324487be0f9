/*
 * Base for a UI tag that moves and refreshes itself on each Update while enabled; setting Enabled
 * stores the flag and then calls CheckEnabled so subclasses can react.
 */
using UnityEngine;
using Jalrinor.UI;

public abstract class AbsUITag
{
    virtual public bool Enabled
    {
        get
        {
            return _enabled;
        }
        set
        {
            this._enabled = value;
            CheckEnabled();
        }
    }
    protected bool _enabled;

    virtual public void Update()
    {
        if (_enabled)
        {
            UpdatePosition();
            UpdateInfo();
        }
    }

    public abstract void CheckEnabled();
    public abstract void UpdatePosition();
    public abstract void UpdateInfo();
    public abstract void OnDestroy();
}
