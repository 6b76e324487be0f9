/// <summary>
/// Base for actions applied to an item, with optional messages for the action.
/// </summary>
public abstract class AbsOperator 
{
    public object[] messages;

    public abstract void Operate(AbsItem item);
}
