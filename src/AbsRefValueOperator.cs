/// <summary>
/// Operator base holding a target key, a reference key, a typed reference value and a ValueTypeTest
/// for it; both constructors set the same four fields, and the second also fills the inherited
/// messages array.
/// </summary>
public abstract class AbsRefValueOperator<TRef, TValue> : AbsOperator
{
    public string key;
    public string refKey;
    public TRef refValue;
    public ValueTypeTest refValueType;

    public AbsRefValueOperator(string key, string refKey, TRef refValue, ValueTypeTest refValueType)
    {
        this.key = key;
        this.refKey = refKey;
        this.refValue = refValue;
        this.refValueType = refValueType;
    }

    public AbsRefValueOperator(string key, string refKey, TRef refValue, ValueTypeTest refValueType, object[] messages)
    {
        this.key = key;
        this.refKey = refKey;
        this.refValue = refValue;
        this.refValueType = refValueType;
        this.messages = messages;
    }
}
