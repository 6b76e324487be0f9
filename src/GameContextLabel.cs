/*
 * Unity component that mirrors one GameContext value of type T into a UILabel. Start registers
 * OnChange for key, reads the current value and renders it once. Later changes re-render through
 * OnChange, and OnDestroy unsubscribes.
 */
using UnityEngine;
using Jalrinor;
using Jalrinor.Cs;
using Jalrinor.Components;

public class GameContextLabel<T> : MonoBehaviour
{
    
    public string key;
    
	public T value;

    public UILabel label;
    
    public string format;

#region Label

    public GameContextLabel(){
        format = "{0}";
    }

    public virtual bool IsShowing(T newValue)
    {
        return true;
    }

    public virtual void OnChange(string key, T oldValue, T newValue, object[] messages)
    {
        value = newValue;
        
        // Subclasses can block display through IsShowing; a false result disables the label rather
        // than clearing its text.
        if (IsShowing(newValue))
        {
            label.enabled = true;

            label.text = string.Format(format, value);
        }
        else
        {
            label.enabled = false;
        }
    }

    
#endregion

#region MonoBehaviour
    void OnDestroy()
    {
        GameContext.Instance.UnregisterKvListener<T>(key, OnChange);
    }

   
	void Start () {
        label = ComponentHelper.Get<UILabel>(gameObject);

        GameContext.Instance.RegisterKvListener<T>(key,OnChange);
        
		value = GameContext.Instance.GetKv<T>(key);

        if (string.IsNullOrEmpty(format))
        {
            format = "{0}";
        }

        // Passing the same value as both old and new renders the initial state.
        OnChange(key,value,value,null);
	}

    #endregion
	
}
