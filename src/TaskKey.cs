/// <summary>
/// Constant string keys; each value equals its field name.
/// </summary>
public class TaskKey
{
    public static string HITS_IN_SPHERE = "HITS_IN_SPHERE";
    public static string ITEMS = "ITEMS";
    public static string OBJECT = "OBJECT";
    public static string POSITION = "POSITION";
}
