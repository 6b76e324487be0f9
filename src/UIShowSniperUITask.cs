/// <summary>
/// Switches between the sniper overlay and the normal crosshair. With show true, it enables the
/// four reticle widgets and disables the crosshair and crosshair_point sprites. With show false, it
/// does the reverse, so this task always sets the two groups to opposite states.
/// </summary>
public class UIShowSniperUITask : AbsShooterNormalTask
{
	private bool show = true;

	public UIShowSniperUITask(bool show)
	{
		this.show = show;
	}

	public override void OnProccess()
	{
		if (this.show)
		{
			this.goPool.FindComponent<UIWidget>("reticle_01").enabled = true;
			this.goPool.FindComponent<UIWidget>("reticle_02").enabled = true;
			this.goPool.FindComponent<UIWidget>("reticle_03").enabled = true;
			this.goPool.FindComponent<UIWidget>("reticle_04").enabled = true;
			this.goPool.FindComponent<UISprite>("crosshair").enabled = false;
			this.goPool.FindComponent<UISprite>("crosshair_point").enabled = false;
		}
		else
		{
			this.goPool.FindComponent<UIWidget>("reticle_01").enabled = false;
			this.goPool.FindComponent<UIWidget>("reticle_02").enabled = false;
			this.goPool.FindComponent<UIWidget>("reticle_03").enabled = false;
			this.goPool.FindComponent<UIWidget>("reticle_04").enabled = false;
			this.goPool.FindComponent<UISprite>("crosshair").enabled = true;
			this.goPool.FindComponent<UISprite>("crosshair_point").enabled = true;
		}
	}
}
