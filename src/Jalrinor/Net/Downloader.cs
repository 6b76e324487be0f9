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
using System.IO;
using System.Net;
using System.Threading;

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

    /// <summary>
    /// Fetches Src (one url or a comma list) over HTTP on a thread of its own into the folder Dst,
    /// each file under the last segment of its url, and calls back from that thread. When the
    /// server sends Content-MD5, the bytes must match it, else the state ends as ErrorMd5 and the
    /// file is not kept.
    /// </summary>
    public class Downloader : IDownloader
    {
        public State CurrentState { get; set; }

        public string Src { get; set; }

        public string Dst { get; set; }

        public string Md5 { get; set; }

        public string Id { get; set; }

        public long TotalSize { get; set; }

        public long CurrentSize { get; set; }

        public float Progress { get; set; }

        public string Error { get; set; }

        private volatile bool stopped;

        private ManualResetEvent running = new ManualResetEvent(true);

        public void Start(Action<IDownloader> onFinish, Action<IDownloader> onProgress, int timeout = 30)
        {
            CurrentState = State.Downloading;
            new Thread(() => Run(onFinish, onProgress, timeout)) { IsBackground = true }.Start();
        }

        private void Run(Action<IDownloader> onFinish, Action<IDownloader> onProgress, int timeout)
        {
            try
            {
                foreach (string url in Src.Split(','))
                {
                    if (!stopped && CurrentState != State.ErrorMd5)
                    {
                        Fetch(url, onProgress, timeout);
                    }
                }
                if (!stopped && CurrentState != State.ErrorMd5)
                {
                    Progress = 1f;
                    CurrentState = State.Completed;
                }
            }
            catch (Exception e)
            {
                Error = e.Message;
                CurrentState = State.Error;
            }
            if (onFinish != null)
            {
                onFinish(this);
            }
        }

        private void Fetch(string url, Action<IDownloader> onProgress, int timeout)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Timeout = request.ReadWriteTimeout = timeout * 1000;
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (Stream input = response.GetResponseStream())
            using (MD5 md5 = MD5.Create())
            {
                Md5 = response.Headers["Content-MD5"];
                TotalSize += Math.Max(0, response.ContentLength);
                string path = Path.Combine(Dst, url.Substring(url.LastIndexOf('/') + 1));
                Directory.CreateDirectory(Dst);
                using (FileStream output = File.Create(path + ".part"))
                {
                    byte[] buffer = new byte[8192];
                    int read;
                    while (!stopped && (read = input.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        running.WaitOne();
                        output.Write(buffer, 0, read);
                        md5.TransformBlock(buffer, 0, read, null, 0);
                        CurrentSize += read;
                        Progress = TotalSize > 0 ? (float)CurrentSize / TotalSize : 0f;
                        if (onProgress != null)
                        {
                            onProgress(this);
                        }
                    }
                }
                md5.TransformFinalBlock(new byte[0], 0, 0);
                if (stopped || (!string.IsNullOrEmpty(Md5) && Md5 != Convert.ToBase64String(md5.Hash)))
                {
                    File.Delete(path + ".part");
                    Error = stopped ? "Stopped" : "MD5 of " + url + " does not match";
                    CurrentState = stopped ? State.Idle : State.ErrorMd5;
                    return;
                }
                File.Delete(path);
                File.Move(path + ".part", path);
            }
        }

        public void Stop()
        {
            stopped = true;
            running.Set();
        }

        public void Pause()
        {
            if (CurrentState == State.Downloading)
            {
                CurrentState = State.Paused;
                running.Reset();
            }
        }

        public void Continue()
        {
            if (CurrentState == State.Paused)
            {
                CurrentState = State.Downloading;
                running.Set();
            }
        }
    }
}
