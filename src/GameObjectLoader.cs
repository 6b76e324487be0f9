/*
 * After base.Awake, any non-null instance is parented under this object at zero local position and
 * rotation. When isEnabledAfterLoading is false, the instance and its children are also
 * deactivated.
 */
using UnityEngine;

public class GameObjectLoader : ObjectLoader<GameObject> {
	public bool isEnabledAfterLoading = true;
	public override void Awake ()
	{
		base.Awake ();
		if(instance != null){
			instance.transform.parent = this.transform;
			instance.transform.localPosition = Vector3.zero;
			instance.transform.localEulerAngles = Vector3.zero;
			if(!isEnabledAfterLoading){
				instance.SetActiveRecursively(false);
			}
		}
	}
}
