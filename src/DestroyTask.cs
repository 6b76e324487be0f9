/*
 * A task that destroys a Unity object. It uses the one given to the constructor, or else the one
 * stored under TaskKey.OBJECT.
 */
using System;
using Jalrinor.Tasks;
using UnityEngine;

public class DestroyTask : AbsNormalTask
{
	public UnityEngine.Object obj;
	
	public DestroyTask() {
	}
	
	public DestroyTask(UnityEngine.Object obj) {
		this.obj = obj;
	}
	
	public override void OnProccess()
	{
		// Unity's == also counts destroyed objects as null.
		if(obj == null) {
			obj = Get<UnityEngine.Object>(TaskKey.OBJECT);
		}
		UnityEngine.GameObject.Destroy (obj);
	}
}
