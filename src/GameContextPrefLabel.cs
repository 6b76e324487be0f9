/*
 * Unity component that shows a GameContext value, seeded from GetKvPref and kept current through a
 * key listener. Unlike GameContextLabel, OnChange only stores the value, and Update reformats the
 * label text every frame, so there is no hide logic.
 */
using UnityEngine;
using Jalrinor;
using Jalrinor.Cs;
using Jalrinor.Components;

public class GameContextPrefLabel<T> : MonoBehaviour
{
    
    public string key;
    
	public T value;

    public UILabel label;
    
    public string format;

#region Label

    public GameContextPrefLabel(){
        format = "{0}";
    }

    /// <summary>
    /// Only records the value; the label picks it up on the next Update.
    /// </summary>
    void OnChange(string key, T oldValue, T newValue, object[] messages)
    {
        value = newValue;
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

        value = GameContext.Instance.GetKvPref<T>(key);

        if (string.IsNullOrEmpty(format))
        {
            format = "{0}";
        }
	}

    void Update()
    {
        label.text = string.Format(format, value);
    }

    #endregion
	
}
