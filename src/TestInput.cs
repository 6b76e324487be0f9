/// <summary>
/// Input of TestBehaviorTree; its evaluaters read the keyboard, so it carries nothing.
/// </summary>
public class TestInput
{
}
