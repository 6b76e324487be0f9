/// <summary>
/// One entry of a recycle list: it is retained while in use and released to be handed out again.
/// </summary>
public abstract class AbsRecycleItem
{
	public abstract bool IsUsing();

	public abstract void Release();

	public abstract void Retain();
}
