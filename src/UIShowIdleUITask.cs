/// <summary>
/// Turns the crosshair_point_normal widget on or off, following the show flag given to the
/// constructor.
/// </summary>
public class UIShowIdleUITask : AbsShooterNormalTask
{
	private bool show = true;

	public UIShowIdleUITask(bool show)
	{
		this.show = show;
	}

	public override void OnProccess()
	{
		if (this.show)
		{
			this.goPool.FindComponent<UIWidget>("crosshair_point_normal").enabled = true;
		}
		else
		{
			this.goPool.FindComponent<UIWidget>("crosshair_point_normal").enabled = false;
		}
	}
}
