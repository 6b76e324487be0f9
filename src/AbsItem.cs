using UnityEngine;
using Jalrinor.Core;

/// <summary>
/// Root of every game item: keeps the item's values by key in valueDict, and lets subclasses see
/// and adjust each change before it is stored.
/// </summary>
public abstract class AbsItem : MonoBehaviour
{
    public ValueDict valueDict = new ValueDict();

    public virtual T Get<T>(string key)
    {
        return valueDict.Get<T>(key);
    }

    /// <summary>
    /// The value depending on what comes with the question, such as the hit; by default the plain value.
    /// </summary>
    public virtual T GetWithParams<T>(string key, params object[] objects)
    {
        return Get<T>(key);
    }

    public virtual void Set<T>(string key, T value, T oldValue = default(T), AbsOperator valueOperator = null)
    {
        OnValueDictChange<T>(key, ref value, oldValue, valueOperator);
        valueDict.Set<T>(key, value);
    }

    /// <summary>
    /// Called before a value is stored; may change the value.
    /// </summary>
    public virtual void OnValueDictChange<T>(string key, ref T value, T oldValue = default(T), AbsOperator valueOperator = null)
    {
    }
}
