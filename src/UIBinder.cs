/*
 * Each frame, Update passes theData to theUI's Bind and skips the call while either is null; both
 * properties and Start are virtual, so subclasses can replace them.
 */
using UnityEngine;

/// <summary>
/// 绑定器
/// </summary>
public class UIBinder<TData> : MonoBehaviour where TData : Data
{
    /// <summary>
    /// 绑定的数据。
    /// </summary>
    public virtual TData theData { get; set; }

    /// <summary>
    /// 绑定的UI。
    /// </summary>
    public virtual UI<TData> theUI { get; set; }

    public virtual void Start() { }

    public virtual void Update()
    {
        if (this.theUI != null && this.theData != null)
        {
            this.theUI.Bind(this.theData);
        }
    }
}
