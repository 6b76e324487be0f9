using Jalrinor.Cs;

/// <summary>
/// Switches on the types of the arguments a message carries, with a result or a coroutine.
/// </summary>
public static class ShooterMessageHelper
{
    public static SwitchType<int> OnType(params object[] messages)
    {
        return SwitchType<int>.On(messages);
    }

    public static SwitchType<TResult> OnType<TResult>(params object[] messages)
    {
        return SwitchType<TResult>.On<TResult>(messages);
    }

    public static SwitchTypeC OnTypeC(params object[] messages)
    {
        return SwitchTypeC.On(messages);
    }
}
