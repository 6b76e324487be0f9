/*
 * Keeps one persistent object per key across scene loads. The first object to wake registers
 * itself and survives loads, later ones with the same key destroy themselves, and only the
 * registered one frees the key when destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class DontDestroyThis : MonoBehaviour {
	
	public string key;
	
	public static Dictionary<string, DontDestroyThis> caches = new Dictionary<string, DontDestroyThis>();
	
	bool isInstance;
    
	public virtual void Awake() {
		DontDestroyThis dontDestroyThis = null;
		if (caches.TryGetValue(key, out dontDestroyThis) && dontDestroyThis != null) {
			isInstance = false;
			DestroyObject(this.gameObject);
		} else {
			isInstance = true;
			caches[key] = this;
			DontDestroyOnLoad(this.gameObject);
		}
	}
	
	public virtual void OnDestroy() {
		if (isInstance) {
			caches.Remove(key);	
		}
	}
}
