/*
 * Scene-wide registry of GameObjects looked up by name. Instance returns the last pool to wake; if
 * there is none, it finds or creates an object named _GameObjectPool and takes that object's
 * component. OnDestroy clears the static field only if it still points at this pool, so destroying
 * an older pool does not unset a newer one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Jalrinor.GameObjects;
using Jalrinor.Components;

public class GameObjectPool : MonoBehaviour {
	private static GameObjectPool sGameObjectPool;
	
	public List<GameObject> gameObjects;
	
	public void Add(GameObject go) {
		gameObjects.Add(go);
	}
	
	private void Awake() {
		sGameObjectPool = this;
		// A list assigned in the Inspector is kept; a new list is created only when none exists.
		if(gameObjects == null) {
			gameObjects = new List<GameObject>();
		}
	}
	
	public GameObject Find(string name) {
		return GameObjectHelper.GetGameObject(name, gameObjects);
	}
	
	public T FindComponent<T> (string name) where T : Component {
		return GameObjectHelper.GetGameObject(name, gameObjects).Get<T>();
	}
	
	public Component FindComponent(string name, Type type) {
		return GameObjectHelper.GetGameObject(name, gameObjects).Get(type);
	}
	
	public T FindComponent<T>(string name, Type type) where T : class {
		var component = GameObjectHelper.GetGameObject(name, gameObjects).Get(typeof(T));
		return component as T;
	}

	private void OnDestroy(){
		if(sGameObjectPool == this) {
			sGameObjectPool = null;
		}
	}
	
	public void Remove(GameObject go) {
		gameObjects.Remove(go);
	}
	
	public static GameObjectPool Instance{
		get{
			if(sGameObjectPool == null){
				sGameObjectPool = "_GameObjectPool".FindOrNew().Get<GameObjectPool>();
			}
			return sGameObjectPool;
		}
	}
}
