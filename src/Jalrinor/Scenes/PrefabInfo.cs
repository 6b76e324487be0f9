namespace Jalrinor.Scenes
{
    /// <summary>
    /// A prefab that a LoadPrefab source lists for loading with its scene.
    /// </summary>
    public class PrefabInfo
    {
    }
}
