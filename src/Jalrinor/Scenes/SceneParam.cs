namespace Jalrinor.Scenes
{
    /// <summary>
    /// Base of the parameters one scene leaves for another; SceneManager keeps them by scene name.
    /// </summary>
    public class SceneParam
    {
    }
}
