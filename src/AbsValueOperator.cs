/// <summary>
/// Operator that changes the value under key by value, as an amount or a percent (valueType).
/// </summary>
public abstract class AbsValueOperator<TValue> : AbsOperator
{
    public string key;
    public TValue value;
    public ValueTypeTest valueType;

    public AbsValueOperator(string key, TValue value, ValueTypeTest valueType, object[] messages)
    {
        this.key = key;
        this.value = value;
        this.valueType = valueType;
        this.messages = messages;
    }
}
