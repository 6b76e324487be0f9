/*
 * Adds its own object to the shared pool in Awake, creating the pool if none exists.
 */
using UnityEngine;

public class GameObjectPoolRegister : MonoBehaviour {
	void Awake(){	
		GameObjectPool.Instance.Add(this.gameObject);
	}
}
