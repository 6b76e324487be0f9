using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Net;

/// <summary>
/// Downloads files into persistentDataPath, one downloader per key. The callbacks come from the
/// downloader's own thread. The scheme and host of every url are replaced by assetHost, the asset
/// server the start's setting names.
/// </summary>
public class DownloadManager : Singleton<DownloadManager>
{
    public static string assetHost;

    public Action<IDownloader> onFinish;

    public Action<IDownloader> onProgress;

    private Dictionary<string, IDownloader> downloaders = new Dictionary<string, IDownloader>();

    /// <summary>
    /// Whether the file a url names, or every file of a comma list, has been downloaded.
    /// </summary>
    public static bool Exists(string url)
    {
        foreach (string part in url.Split(','))
        {
            if (!File.Exists(GetPath(part)))
            {
                return false;
            }
        }
        return true;
    }

    public static string GetPath(string url)
    {
        return Path.Combine(Application.persistentDataPath, url.Substring(url.LastIndexOf('/') + 1));
    }

    /// <summary>
    /// Starts downloading url (or a comma list of urls) under key; a download already running under
    /// that key is handed back instead.
    /// </summary>
    public IDownloader Download(string key, string url)
    {
        IDownloader downloader = GetDownloader(key);
        if (downloader != null)
        {
            return downloader;
        }
        if (!string.IsNullOrEmpty(assetHost))
        {
            url = Regex.Replace(url, @"(^|,)\w+://[^/]+", "$1" + assetHost.TrimEnd('/'));
        }
        downloader = new Downloader() { Id = key, Src = url, Dst = Application.persistentDataPath };
        lock (downloaders)
        {
            downloaders[key] = downloader;
        }
        downloader.Start(OnFinish, OnProgress);
        return downloader;
    }

    /// <summary>
    /// The downloader still running under key, or null.
    /// </summary>
    public IDownloader GetDownloader(string key)
    {
        IDownloader downloader;
        lock (downloaders)
        {
            downloaders.TryGetValue(key, out downloader);
        }
        return downloader;
    }

    private void OnFinish(IDownloader downloader)
    {
        lock (downloaders)
        {
            downloaders.Remove(downloader.Id);
        }
        if (onFinish != null)
        {
            onFinish(downloader);
        }
    }

    private void OnProgress(IDownloader downloader)
    {
        if (onProgress != null)
        {
            onProgress(downloader);
        }
    }
}
