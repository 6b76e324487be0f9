/*
 * Runs the download manager against a local HttpListener whose address is set as
 * DownloadManager.assetHost. A background thread answers each request with a 404 for paths ending
 * in missing.unity3d. Any other path gets 20000 bytes of 'b' with a Content-MD5 header that
 * matches them, except for Bad.unity3d. DownloadAndWait starts one download and blocks until its
 * finish event, so each test checks the end state, the saved file and the lookups. Dispose closes
 * the listener, which ends the serving loop.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Jalrinor.Net;
using Xunit;

public class DownloadTests : EngineTest
{
    readonly HttpListener server = new HttpListener();
    readonly byte[] body = Encoding.ASCII.GetBytes(new string('b', 20000));

    public DownloadTests()
    {
        // Binding to port 0 lets the system pick a free port, which the probe gives up for the
        // HttpListener.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        server.Prefixes.Add("http://127.0.0.1:" + port + "/");
        server.Start();
        DownloadManager.assetHost = "http://127.0.0.1:" + port;
        // A background thread does not keep the test process alive.
        new Thread(Serve) { IsBackground = true }.Start();
    }

    void Serve()
    {
        while (server.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = server.GetContext();
            }
            catch (Exception)
            {
                // GetContext throws once Dispose has closed the listener, and returning ends the
                // thread.
                return;
            }
            string path = context.Request.Url.AbsolutePath;
            if (path.EndsWith("missing.unity3d"))
            {
                context.Response.StatusCode = 404;
                context.Response.Close();
                continue;
            }
            using (MD5 md5 = MD5.Create())
            {
                // For Bad.unity3d the header holds the digest of one zero byte, so it does not
                // match the body sent.
                byte[] hash = md5.ComputeHash(path.EndsWith("Bad.unity3d") ? new byte[1] : body);
                context.Response.AddHeader("Content-MD5", Convert.ToBase64String(hash));
            }
            // The length is set before the first write so the response has a fixed length.
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }

    public override void Dispose()
    {
        server.Close();
        // Cleared so later tests do not reach a closed listener.
        DownloadManager.assetHost = null;
        base.Dispose();
    }

    static IDownloader DownloadAndWait(string key, string url, Action<IDownloader> onProgress)
    {
        var done = new ManualResetEvent(false);
        Action<IDownloader> onFinish = d => done.Set();
        // Handlers are attached before Download so a finish raised during the call is still
        // caught.
        DownloadManager.Instance.onFinish += onFinish;
        DownloadManager.Instance.onProgress += onProgress;
        IDownloader downloader = DownloadManager.Instance.Download(key, url);
        Assert.True(done.WaitOne(10000));
        DownloadManager.Instance.onFinish -= onFinish;
        DownloadManager.Instance.onProgress -= onProgress;
        return downloader;
    }

    [Fact]
    public void AWeaponBundleIsFetchedFromTheAssetHostWithProgressIntoPersistentData()
    {
        float lastProgress = 0f;
        // Only the last reported progress is kept, and it is expected to be 1.
        IDownloader downloader = DownloadAndWait("WP_01", "http://assets.example/EliteKiller/V1/City.assetbundle", d => lastProgress = d.Progress);

        Assert.Equal(State.Completed, downloader.CurrentState);
        Assert.Equal(body.Length, downloader.CurrentSize);
        Assert.Equal(1f, lastProgress);
        Assert.Equal(body, File.ReadAllBytes(Path.Combine(dataPath, "City.assetbundle")));
        Assert.True(DownloadManager.Exists("City.assetbundle"));
        Assert.Equal("City.assetbundle", AssetBundleLoader.Instance.GetAssetBundleNameWithExt("City"));
        // A finished downloader is no longer listed under its key.
        Assert.Null(DownloadManager.Instance.GetDownloader("WP_01"));
    }

    [Fact]
    public void ABadMd5OrAFailedRequestIsAnErrorAndKeepsNoFile()
    {
        IDownloader bad = DownloadAndWait("3_0", "http://downloads.example/EliteKiller/V1/Bad.unity3d", d => { });
        Assert.Equal(State.ErrorMd5, bad.CurrentState);
        Assert.False(DownloadManager.Exists("Bad.unity3d"));
        Assert.Null(AssetBundleLoader.Instance.GetAssetBundleNameWithExt("Bad"));

        IDownloader missing = DownloadAndWait("3_1", "http://downloads.example/EliteKiller/V1/missing.unity3d", d => { });
        Assert.Equal(State.Error, missing.CurrentState);
        Assert.False(DownloadManager.Exists("missing.unity3d,City.assetbundle"));
    }
}
