using System;
using System.Collections.Generic;
using System.Reflection;
using System.Net;
using System.Net.Sockets;
using com.veltevia.gameserver.shooter;
using Jalrinor.Cs;
using UnityEngine;
using Xunit;
using yX.Net;

/// <summary>
/// The waiting screen as the main menu opens it: Next("STATE_NET", request, callback), with the net
/// panel and the toaster as the scene would hold them. The screen opens first, so it pops to the
/// main menu. It sends its request to a server that has not answered yet; the replies are handed
/// to the pool as if the server had sent them.
/// </summary>
public class NetStateTests : EngineTest
{
    readonly UILabel toast;
    readonly TcpListener silent = new TcpListener(IPAddress.Loopback, 0);

    public NetStateTests()
    {
        // Every NetState subscribes to the shared pool; a fresh pool keeps the screens of earlier
        // tests away.
        typeof(Singleton<ShooterClientPool>).GetField("sInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        silent.Start();
        ShooterClientPool.host = "127.0.0.1";
        ShooterClientPool.port = ((IPEndPoint)silent.LocalEndpoint).Port;
        // What the main menu looks up when the waiting screen pops back to it.
        foreach (string name in new[] { "netpanel", "mainmenu_01panel", "_UI", "player" })
        {
            new GameObject(name).AddComponent<GameObjectPoolRegister>();
        }
        GameObject sale = new GameObject("SpecialSaleTime");
        sale.AddComponent<GameObjectPoolRegister>();
        SpecialSaleTime saleTime = sale.AddComponent<SpecialSaleTime>();
        saleTime.us = new GameObject("sale_sprite").AddComponent<UISprite>();
        saleTime.ul = new GameObject("sale_label").AddComponent<UILabel>();
        toast = Toaster();
    }

    public override void Dispose()
    {
        silent.Stop();
        base.Dispose();
    }

    /// <summary>
    /// The toaster as the scene holds it; returns the label its toasts are shown in.
    /// </summary>
    internal static UILabel Toaster()
    {
        GameObject toaster = new GameObject("_UIToaster");
        UIToaster toasts = toaster.AddComponent<UIToaster>();
        toasts.toastLabel = toaster.AddComponent<UILabel>();
        toasts.toastAlpha = toaster.AddComponent<TweenAlpha>();
        toasts.toastPosition = toaster.AddComponent<TweenPosition>();
        return toasts.toastLabel;
    }

    static ShooterUIManager UI { get { return SingletonScript<ShooterUIManager>.Instance; } }

    static ShooterClientPool Pool { get { return ShooterClientPool.Instance; } }

    /// <summary>
    /// Opens the waiting screen for the request; the callback logs the codes it gets once the
    /// screen has popped (NetState logs a failed check and the code is not logged).
    /// </summary>
    List<uint> Open(ShooterRequest request)
    {
        List<uint> handed = new List<uint>();
        UI.Next("STATE_NET", request, new Action<ShooterResponse>(r =>
        {
            Assert.Equal("STATE_MAIN", UI.currentStateName);
            handed.Add(r.Code);
        }));
        Host.Frame();
        Assert.Equal("STATE_NET", UI.currentStateName);
        toast.text = string.Empty;
        return handed;
    }

    static ShooterResponse Reply(uint code)
    {
        return ShooterResponse.CreateBuilder().SetSession(string.Empty).SetCode(code).Build();
    }

    [Fact]
    public void OnlyAReplyWithTheRequestsSessionReachesTheCallbackAfterTheScreenHasPopped()
    {
        // The pool stamps each reply with its session, as the server echoes it.
        List<uint> handed = Open(Pool.Rewarded());
        Pool.OnRecvDebug(Reply(259));
        Assert.Equal(new uint[] { 259 }, handed);
        Assert.Equal("STATE_MAIN", UI.currentStateName);
        Assert.Equal(string.Empty, toast.text);
        // A reply that comes when the screen has popped is not handed on.
        Pool.OnRecvDebug(Reply(259));
        Assert.Equal(new uint[] { 259 }, handed);
        Host.Run(0.6f);

        // A reply to another session pops the screen with a toast and is not handed on.
        ShooterRequest other = Pool.Rewarded().ToBuilder().SetSession("another run").Build();
        handed = Open(other);
        Pool.OnRecvDebug(Reply(259));
        Assert.Equal("Connect server failed!", toast.text);
        Host.Run(0.6f);
        Assert.Empty(handed);
        Assert.Equal("STATE_MAIN", UI.currentStateName);
    }

    [Fact]
    public void Codes2And3OnlyToastAndAnyOtherCodeIsHandedOn()
    {
        List<uint> handed = Open(Pool.Rewarded());
        Pool.OnRecvDebug(Reply(2));
        Assert.Equal("Connect server failed!", toast.text);
        Host.Run(0.6f);
        Assert.Empty(handed);
        Assert.Equal("STATE_MAIN", UI.currentStateName);

        handed = Open(Pool.Rewarded());
        Pool.OnRecvDebug(Reply(3));
        Assert.Equal("Ranking list in counting!", toast.text);
        Host.Run(0.6f);
        Assert.Empty(handed);

        handed = Open(Pool.Rewarded());
        Pool.OnRecvDebug(Reply(4));
        Assert.Equal(string.Empty, toast.text);
        Assert.Equal(new uint[] { 4 }, handed);
        Assert.Equal("STATE_MAIN", UI.currentStateName);
    }

    [Fact]
    public void ATimeoutPopsTheScreenWithAToast()
    {
        // A timeout takes the pool ten seconds; it is raised here as the pool raises it.
        List<uint> handed = Open(Pool.Rewarded());
        var change = (Action<NetworkState>)typeof(ShooterClientPool).GetField("onNetWorkStateChange", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Pool);
        change(NetworkState.TIMEOUT);
        Assert.Equal("Check your network", toast.text);
        Host.Run(0.6f);
        Assert.Equal("STATE_MAIN", UI.currentStateName);
        Assert.Empty(handed);
    }
}
