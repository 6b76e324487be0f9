using System.IO;
using Jalrinor.Cs;

/// <summary>
/// Names the downloaded asset bundle that holds a scene or an asset. A bundle is named after what
/// it holds, with ".unity3d" for a scene and ".assetbundle" for resources, and lies in
/// persistentDataPath once DownloadManager has fetched it.
/// </summary>
public class AssetBundleLoader : Singleton<AssetBundleLoader>
{
    private static string[] sExtensions = new string[] { ".unity3d", ".assetbundle" };

    /// <summary>
    /// Null when no bundle for name has been downloaded.
    /// </summary>
    public string GetAssetBundleNameWithExt(string name)
    {
        foreach (string extension in sExtensions)
        {
            if (DownloadManager.Exists(name + extension))
            {
                return name + extension;
            }
        }
        return null;
    }

    public string GetAssetBundleName(string name)
    {
        string nameWithExt = GetAssetBundleNameWithExt(name);
        return nameWithExt == null ? null : Path.GetFileNameWithoutExtension(nameWithExt);
    }
}
