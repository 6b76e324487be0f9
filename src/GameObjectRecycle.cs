/*
 * Recycle list whose items each wrap one GameObject with a busy flag. Retain marks the item in
 * use. Release deactivates the object and its children, if the object still exists, and then marks
 * the item free.
 */
using System;
using UnityEngine;

using Jalrinor.GameObjects;

public class GameObjectRecycle : AbsRecycle<GameObjectRecycle.GoRecycleItem> {
	public override GameObjectRecycle.GoRecycleItem NewRecycleItem(GameObject newGo) {
		GoRecycleItem newItem = new GoRecycleItem();
		newItem.go = newGo;
		return newItem;
	}

	[Serializable]
	public class GoRecycleItem: AbsRecycleItem {
		public bool isUsing;
		public GameObject go;
		
		public override bool IsUsing() {
			return isUsing;
		}

		public override void Release() {
			if (go != null) {
				go.SetActiveRecursively(false);
			}
			isUsing = false;
		}

		public override void Retain() {
			isUsing = true;
		}
	}
}
