/*
 * After the base loader's Awake, shows the loaded material on the sibling UITexture, or hides the
 * texture when nothing was loaded.
 */
using UnityEngine;

public class UITextureMaterialLoader : ObjectLoader<Material>
{
	public override void Awake()
	{
		base.Awake();
		if (this.instance != null)
		{
			UITexture component = base.GetComponent<UITexture>();
			component.material = this.instance;
			component.enabled = true;
		}
		else
		{
			base.GetComponent<UITexture>().enabled = false;
		}
	}
}
