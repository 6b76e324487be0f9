/*
 * Test driver for bundle downloads. Start subscribes to the download manager's finish event and
 * requests two bundle files under key "1". When the callback sets a flag, the next Update clears
 * it and starts a coroutine. That coroutine opens a bundle file from persistent data storage and
 * begins an asynchronous level load.
 */
using System.Collections;
using UnityEngine;

using Jalrinor.Cs;
using Jalrinor.Net;

public class DownloadTest : MonoBehaviour
{
    bool loaded;

    IEnumerator LoadC()
    {
        string path = "file://" + Application.persistentDataPath + "/" + "Terrain_Cargo_2-Cargo_1.unity3d";
        WWW w = new WWW(path);
        yield return w;
        Dev.Log.D(w.assetBundle.name);
        w.Dispose();
        Application.LoadLevelAsync("Terrain_City_2-City_1");
        yield return null;
    }

    void OnEnd(System.IAsyncResult result, object state)
    {
    }

    void OnFinish(IDownloader downloader)
    {
        loaded = true;
    }

    void OnResponse(System.IAsyncResult result, object state)
    {
    }

    void Start()
    {
        Singleton<DownloadManager>.Instance.onFinish += OnFinish;
        Singleton<DownloadManager>.Instance.Download("1", 
            "http://build.example:8000/job/shooter/ws/cloned-projects/shooter/ShooterUnity/Assets/ScenesBundles/Terrain_Cargo_2-Cargo_1.unity3d," +
            "http://build.example:8000/job/shooter/ws/cloned-projects/shooter/ShooterUnity/Assets/ResourcesBundles/City.assetbundle");
    }

    void OnDestroy()
    {
        Singleton<DownloadManager>.Instance.onFinish -= OnFinish;
    }

    void Update()
    {
        // The flag is cleared before the coroutine starts, so each finish callback starts it only
        // once.
        if (loaded)
        {
            loaded = false;
            StartCoroutine(LoadC());
        }
    }
}
