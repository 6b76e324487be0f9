/*
 * Puts the inherited loaded instance on this object's renderer once base Awake has run.
 */
using UnityEngine;

public class MaterialLoader : ObjectLoader<Material> 
{ 
	public override void Awake ()
	{
		base.Awake ();

		GetComponent<Renderer> ().material = instance;
	}
}
