using UnityEngine;

/// <summary>
/// 绑定表
/// </summary>
public class UI<TData> where TData : Data
{
    /// <summary>
    /// Empty by default; subclasses copy fields from data into their widgets on each call.
    /// </summary>
    public virtual void Bind(TData data)
    {

    }
}
