/*
 * Downloader contract with a state, source and destination, an expected MD5, sizes, progress and
 * an error text. Start takes a finish callback, a progress callback and a timeout that defaults to
 * 30. ErrorMd5 is a failure state separate from Error.
 */
using UnityEngine;
using Jalrinor.Cs.Reflections;
using System.Net.Sockets;
using System.Security.Cryptography;
using System;

namespace Jalrinor.Net
{
    public enum State
    {
        Idle,
        Downloading,
        Completed,
        Paused,
        Error,
        ErrorMd5,
    }

    public interface IDownloader
    {
        State CurrentState { get; set; }
     
        string Src { get; set; }

        string Dst { get; set; }

        string Md5 { get; set; }

        string Id { get; set; }

        long TotalSize { get; set; }

        long CurrentSize { get; set; }

        float Progress { get; set; }

        string Error { get; set; }

        void Start(System.Action<IDownloader> onFinish, System.Action<IDownloader> onProgress, int timeout = 30);

        void Stop();

        void Pause();

        void Continue();
    }
}
