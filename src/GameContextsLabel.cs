/*
 * Unity component that formats several GameContext values of type T into one UILabel. Start
 * subscribes each configured key and seeds it in dicts with default(T). OnChange writes new values
 * through SetKv, which refreshes the values array, and Update formats that array into the label
 * every frame. OnDestroy unsubscribes the same keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Jalrinor;
using Jalrinor.Cs;
using Jalrinor.Components;

public class GameContextsLabel<T> : MonoBehaviour
{
    [Serializable]
    public class Kv<T1>{
        [SerializeField]
        public string key;
        [SerializeField]
        public T1 value;
    }
    
    public List<Kv<T>> kvs;

    [ExposeProperty]
    public List<Kv<T>> Kvs
    {
        get { return kvs; }
        set { kvs = value; }
    }

    /// <summary>
    /// Latest value per key; duplicate keys in kvs share one entry.
    /// </summary>
    Dictionary<string,object> dicts;

    public UILabel label;
    
    public string format;

    /// <summary>
    /// Snapshot of the dicts values, passed to string.Format as the placeholder arguments.
    /// </summary>
    object[] values;

    public GameContextsLabel()
    {
        kvs = new List<Kv<T>>();
        dicts = new Dictionary<string, object>();
    }

#region Label
    void OnChange(string key, T oldValue, T newValue, object[] messages)
    {
        SetKv(key,newValue);
    }

    void OnDestroy()
    {
        for (int i = 0; i < kvs.Count; i++)
        {
            string key = kvs[i].key;
            GameContext.Instance.UnregisterKvListener<T>(key, OnChange);
        }
    }

    void SetKv(string key,T value)
    {
        for (int i = 0; i < kvs.Count; i++)
        {
            Kv<T> kv = kvs[i];
            if(kv.key.Equals(key)){
                // Keeps the matching kvs entry in step with the new value.
                kv.value = value;
            }

            dicts[key] = value;
            
        }
        values = dicts.Values.ToArray();
    }
    
#endregion

#region MonoBehaviour
	void Start () {
        label = ComponentHelper.Get<UILabel>(gameObject);

        for (int i = 0; i < kvs.Count; i++)
        {
            string key = kvs[i].key;
            GameContext.Instance.RegisterKvListener<T>(key,OnChange);
        }
        
        // With no format given, one placeholder is generated per entry, so three entries yield
        // {0}{1}{2}.
        if(string.IsNullOrEmpty(format)){
            format = string.Empty;
            for (int i = 0; i < kvs.Count; i++)
            {
                format = format + "{"+i+"}";
                dicts[kvs[i].key] = (T)default(T);
            }
        }
        else
        {
            for (int i = 0; i < kvs.Count; i++)
            {
                dicts[kvs[i].key] = (T)default(T);
            }
        }

        Dev.Log.D(dicts.Values.Count);
        values = dicts.Values.ToArray();
	}
    

    void Update()
    {     
        label.text = string.Format(format, values);
    }

    #endregion
	
}
