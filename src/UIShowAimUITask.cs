/// <summary>
/// Enables or disables the crosshair and crosshair_point widgets together, following the show flag
/// given to the constructor.
/// </summary>
public class UIShowAimUITask : AbsShooterNormalTask
{
	private bool show = true;

	public UIShowAimUITask(bool show)
	{
		this.show = show;
	}

	public override void OnProccess()
	{
		if (this.show)
		{
			this.goPool.FindComponent<UIWidget>("crosshair").enabled = true;
			this.goPool.FindComponent<UIWidget>("crosshair_point").enabled = true;
		}
		else
		{
			this.goPool.FindComponent<UIWidget>("crosshair").enabled = false;
			this.goPool.FindComponent<UIWidget>("crosshair_point").enabled = false;
		}
	}
}
