/// <summary>
/// Sets the enabled state of one pooled UIWidget, found by name, to the given show flag.
/// </summary>
public class UIShowUIWidgetTask : AbsShooterNormalTask
{
	private string name;

	private bool show = true;

	public UIShowUIWidgetTask(string name, bool show)
	{
		this.name = name;
		this.show = show;
	}

	public override void OnProccess()
	{
		this.goPool.FindComponent<UIWidget>(this.name).enabled = this.show;
	}
}
