/*
 * Checks the protocol-buffer messages and the client pool's path to the game server. Messages are
 * written length-delimited and parsed back, required fields are enforced on build and on parse,
 * and real requests go over TCP to an in-process GameServer. Replies are handed to onRecv during
 * the frames that RunUntil runs, and the tests check they arrive on the test's own thread.
 * Connection trouble shows up as a sequence of NetworkState values raised on onNetWorkStateChange.
 * The pool's host and port are static, so the socket tests set both before they build a pool.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using com.veltevia.gameserver.shooter;
using Google.ProtocolBuffers;
using Jalrinor.Cs;
using UnityEngine;
using Xunit;
using yX.Net;

public class NetworkTests : EngineTest
{
    [Fact]
    public void ARequestAndAFullResponseAreWrittenOnAStreamAndReadBackEqual()
    {
        // FullResponse fills every nested message type under the request's session, so the
        // equality checks below cover enemies, rewards, reward tiers and shop items at once.
        ShooterRequest request = new ShooterClientPool().Fight("u2", "Win");
        ShooterResponse response = FullResponse(request.Session);

        MemoryStream stream = new MemoryStream();
        // Both messages go into one stream, and each delimited write puts a length prefix first;
        // that prefix is what lets the two parses below stop at the right boundary.
        request.WriteDelimitedTo(stream);
        response.WriteDelimitedTo(stream);
        // Rewind so the first parse starts at the request.
        stream.Position = 0;
        ShooterRequest requestRead = ShooterRequest.ParseDelimitedFrom(stream);
        ShooterResponse responseRead = ShooterResponse.ParseDelimitedFrom(stream);

        Assert.Equal(request, requestRead);
        Assert.Equal("u2", requestRead.Fight.EnemyId);
        Assert.Equal(response, responseRead);
        // The second enemy has a non-ASCII name with quotes and a negative level, so strings and
        // signed integers are checked through the round trip.
        Assert.Equal("Jönö \"7\"", responseRead.Enemies.GetEnemies(1).Name);
        Assert.Equal(-1, responseRead.Enemies.GetEnemies(1).Level);
        Assert.Equal(2, responseRead.ShopItems.ShopItemCount);
        // The plain, unprefixed byte form of a message parses back equal as well.
        Assert.Equal(response, ShooterResponse.ParseFrom(response.ToByteArray()));
        // Two delimited reads consume the stream exactly, with nothing left over.
        Assert.Equal(stream.Length, stream.Position);
    }

    [Fact]
    public void AMessageMissingARequiredFieldIsRefusedWhenBuiltAndWhenRead()
    {
        // This builder has a session and a code but no player, and Build refuses it.
        ShooterRequest.Builder noPlayer = ShooterRequest.CreateBuilder().SetSession("s").SetCode(257);
        Assert.Throws<UninitializedMessageException>(() => noPlayer.Build());

        // BuildPartial lets a player without a name exist, but building the outer request still
        // checks the nested message's required fields.
        ShooterRequest.Types.ShooterPlayer.Builder noName = new ShooterClientPool().Rewarded().Player.ToBuilder().ClearName();
        Assert.Throws<UninitializedMessageException>(() => noPlayer.SetPlayer(noName.BuildPartial()).Build());

        // BuildPartial writes bytes with no code; parsing those bytes checks required fields and
        // throws InvalidProtocolBufferException instead.
        ShooterResponse noCode = ShooterResponse.CreateBuilder().SetSession("s").BuildPartial();
        Assert.Throws<InvalidProtocolBufferException>(() => ShooterResponse.ParseFrom(noCode.ToByteArray()));
        // Every setter FullResponse uses on a RewardInfo is applied except the icon, and Build
        // refuses it.
        Assert.Throws<UninitializedMessageException>(() => ShooterResponse.Types.RewardInfo.CreateBuilder()
            .SetTitle("t").SetContents("c").SetRankMin(1).SetRankMax(5).SetRewards(ShooterResponse.Types.Rewards.DefaultInstance).Build());
    }

    [Fact]
    public void RenameFightAndRewardedReachTheServerAndTheirRepliesComeBackThroughOnRecvOnTheMainThread()
    {
        // Port 0 is passed and server.Port is read back after Start, so the pool below uses
        // whatever port the server ends up on.
        GameServer server = new GameServer(0);
        server.Start();
        try
        {
            // Host and port are static and are set before the pool is constructed.
            ShooterClientPool.host = "127.0.0.1";
            ShooterClientPool.port = server.Port;
            ShooterClientPool pool = new ShooterClientPool();
            List<ShooterResponse> replies = new List<ShooterResponse>();
            List<int> threads = new List<int>();
            List<NetworkState> states = new List<NetworkState>();
            pool.onRecv += response => { replies.Add(response); threads.Add(Thread.CurrentThread.ManagedThreadId); };
            pool.onNetWorkStateChange += states.Add;

            // The rename as MainUIHandler does it: the name is set, then sent.
            Singleton<GameContext>.Instance.player_name = "Ace";
            ShooterRequest rename = pool.AddOrUpdateUser("Ace");
            pool.SendRequest(rename);
            // The reply only appears once frames are run, so the test waits for it instead of
            // reading at once.
            RunUntil(() => replies.Count == 1);

            ShooterResponse user = replies[0];
            // The pool gives the request a session, and the server echoes both that session and
            // the request's code.
            Assert.False(string.IsNullOrEmpty(rename.Session));
            Assert.Equal(rename.Session, user.Session);
            Assert.Equal(rename.Code, user.Code);
            Assert.Equal("Ace", user.Player.Name);
            // The server answers the rename with three enemies, each carrying at least three
            // rewards, and at least one reward tier.
            Assert.Equal(3, user.Enemies.EnemiesCount);
            foreach (ShooterResponse.Types.ShooterUser enemy in user.Enemies.EnemiesList)
            {
                Assert.True(enemy.Rewards.RewardCount >= 3);
            }
            Assert.NotEmpty(user.RewardInfos.RewardInfoList);
            foreach (ShooterResponse.Types.RewardInfo tier in user.RewardInfos.RewardInfoList)
            {
                Assert.True(tier.Rewards.RewardCount >= 3);
            }
            // The server's current time lies inside its reward window.
            Assert.InRange(user.RewardInfos.CurrentTime, user.RewardInfos.StartTime, user.RewardInfos.EndTime);
            // The public id from the reply is stored in GameContext; the fight request below
            // carries that stored id as its player.
            Assert.Equal(user.Player.PublicId, Singleton<GameContext>.Instance.st_pb_id);

            ShooterResponse.Types.ShooterUser beaten = user.Enemies.GetEnemies(0);
            ShooterRequest fight = pool.Fight(beaten.PublicId, "Win");
            Assert.Equal(user.Player.PublicId, fight.Player.PublicId);
            pool.SendRequest(fight);
            // The fight and the rewarded request are sent back to back without waiting, and their
            // replies arrive in send order.
            pool.SendRequest(pool.Rewarded());
            RunUntil(() => replies.Count == 3);

            // Rename, fight and rewarded come back as codes 257, 258 and 259, in the order they
            // were sent.
            Assert.Equal(new uint[] { 257, 258, 259 }, replies.ConvertAll(r => r.Code));
            Assert.Equal(user.Player.PublicId, replies[1].Player.PublicId);
            // Winning the fight adds the beaten enemy's MedalReward to the player's score.
            Assert.Equal(user.Player.Score + beaten.MedalReward, replies[1].Player.Score);
            Assert.False(replies[2].HasRewards);
            // Every reply was handed to onRecv on the thread running the test, not on the pool's
            // worker.
            Assert.All(threads, id => Assert.Equal(Thread.CurrentThread.ManagedThreadId, id));
            // Three requests produce a single CONNECTING and CONNECTED, so the connection is
            // reused between them.
            Assert.Equal(new List<NetworkState> { NetworkState.CONNECTING, NetworkState.CONNECTED }, states);
        }
        finally
        {
            server.Stop();
        }
    }

    [Fact]
    public void WithNoServerThePoolReportsErrorOnASilentOneTimeoutAndItConnectsAgainOnceTheServerIsUp()
    {
        // The listener is started only to get a free port and is stopped at once, leaving nothing
        // listening there.
        TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
        silent.Start();
        int port = ((IPEndPoint)silent.LocalEndpoint).Port;
        silent.Stop();
        ShooterClientPool.host = "127.0.0.1";
        ShooterClientPool.port = port;
        ShooterClientPool pool = new ShooterClientPool();
        List<ShooterResponse> replies = new List<ShooterResponse>();
        List<NetworkState> states = new List<NetworkState>();
        pool.onRecv += replies.Add;
        pool.onNetWorkStateChange += states.Add;

        pool.SendRequest(pool.AddOrUpdateUser(null));
        RunUntil(() => states.Count == 2);
        // A refused connection gives CONNECTING then ERROR.
        Assert.Equal(new List<NetworkState> { NetworkState.CONNECTING, NetworkState.ERROR }, states);

        // This listener accepts on the port but never reads or answers, so the request goes
        // unanswered.
        silent = new TcpListener(IPAddress.Loopback, port);
        silent.Start();
        try
        {
            pool.SendRequest(pool.AddOrUpdateUser(null));
            // The wait is REPLY_TIMEOUT plus a 5 s margin; the default 10 s would be too short for
            // a reply timeout of that length.
            RunUntil(() => states.Count == 4, ShooterClientPool.REPLY_TIMEOUT + 5000);
            // The second attempt gives CONNECTING at index 2 and TIMEOUT at index 3.
            Assert.Equal(NetworkState.TIMEOUT, states[3]);
        }
        finally
        {
            silent.Stop();
        }

        // A real server on the same port: the same pool, with the same host and port, connects
        // again after both failures.
        GameServer server = new GameServer(port);
        server.Start();
        try
        {
            pool.SendRequest(pool.AddOrUpdateUser(null));
            RunUntil(() => replies.Count == 1);
            // Each failure is followed by a new CONNECTING on the next send, and the third attempt
            // connects.
            Assert.Equal(new List<NetworkState> { NetworkState.CONNECTING, NetworkState.ERROR, NetworkState.CONNECTING, NetworkState.TIMEOUT, NetworkState.CONNECTING, NetworkState.CONNECTED }, states);
        }
        finally
        {
            server.Stop();
        }
    }

    [Fact]
    public void AReplyMadeOnTheDeviceIsHandedOnWithTheSessionOfThePoolsRequests()
    {
        // Nothing is sent here; OnRecvDebug hands on a reply built in the test.
        ShooterClientPool pool = new ShooterClientPool();
        ShooterResponse received = null;
        pool.onRecv += response => received = response;
        // Building a request gives the pool its session, and the reply below, sent with an empty
        // session, is handed on carrying that session.
        ShooterRequest request = pool.Rewarded();

        pool.OnRecvDebug(ShooterResponse.CreateBuilder().SetSession(string.Empty).SetCode(259).Build());

        Assert.Equal(request.Session, received.Session);
        Assert.Equal(259u, received.Code);
    }

    /// <summary>Runs frames, so ThreadHandler hands back what its worker did, until done.</summary>
    internal static void RunUntil(Func<bool> done, int milliseconds = 10000)
    {
        // The assert fails the test once the limit has passed; each loop runs one frame and then
        // sleeps 5 ms so the worker thread can progress.
        Stopwatch watch = Stopwatch.StartNew();
        while (!done())
        {
            Assert.True(watch.ElapsedMilliseconds < milliseconds, "nothing came back in time");
            Host.Frame();
            Thread.Sleep(5);
        }
    }

    private static ShooterResponse FullResponse(string session)
    {
        ShooterResponse.Types.Rewards.Builder rewards = ShooterResponse.Types.Rewards.CreateBuilder();
        for (int i = 1; i <= 3; i++)
        {
            // Three rewards, item01 to item03, with counts 10, 20 and 30.
            rewards.AddReward(ShooterResponse.Types.Reward.CreateBuilder().SetItemId("item0" + i).SetItemTitle("Item " + i).SetItemIcon("UI/All0.money_02").SetItemCount(10 * i).Build());
        }
        // A score of 1L << 40, which is 1099511627776, is outside int range and checks 64-bit
        // fields.
        ShooterResponse.Types.ShooterUser.Builder user = ShooterResponse.Types.ShooterUser.CreateBuilder()
            .SetPublicId("u1").SetName("Ace").SetLevel(4).SetRank(0).SetScore(1L << 40)
            .SetWeapon1("WeaponInfo_01").SetWeapon1Levels("1,2,3,4").SetWeapon2("WeaponInfo_02").SetWeapon2Levels("0,0,0,0")
            .SetChallengers(string.Empty).SetMedal(7).SetMedalReward(30).SetRewards(rewards.Build());
        // The second enemy comes from the same builder with id, name, level and rank changed; the
        // round-trip test reads it at index 1.
        ShooterResponse.Types.ShooterEnemies.Builder enemies = ShooterResponse.Types.ShooterEnemies.CreateBuilder()
            .AddEnemies(user.Build())
            .AddEnemies(user.SetPublicId("u2").SetName("Jönö \"7\"").SetLevel(-1).SetRank(12).Build());
        // Times are in milliseconds, and current lies between start and end, as the server test
        // also expects of real replies.
        ShooterResponse.Types.RewardInfos.Builder infos = ShooterResponse.Types.RewardInfos.CreateBuilder()
            .SetStartTime(1700000000000L).SetEndTime(1700604800000L).SetCurrentTime(1700300000000L);
        infos.AddRewardInfo(ShooterResponse.Types.RewardInfo.CreateBuilder().SetIcon("UI/All0.medal_01").SetTitle("Rank 1").SetContents("Weekly prize").SetRankMin(1).SetRankMax(1).SetRewards(rewards.Build()).Build());
        ShooterResponse.Types.ShopItems.Builder shopItems = ShooterResponse.Types.ShopItems.CreateBuilder();
        for (int i = 1; i <= 2; i++)
        {
            // Two shop items with counts 1 and 2 and prices 100 and 200; only the second is marked
            // consumable.
            shopItems.AddShopItem(ShooterResponse.Types.ShopItem.CreateBuilder().SetItemId("WeaponInfo_0" + i).SetItemTitle("Gun").SetItemIcon("UI/weapons.Gun2D_submachine_01")
                .SetItemCount(i).SetPriceType("item01").SetPriceCount(100 * i).SetIsConsumables(i == 2).Build());
        }
        // Code 258 is set, and the player is built from the user builder, which still holds the
        // values last set on it.
        return ShooterResponse.CreateBuilder()
            .SetSession(session).SetCode(258).SetPlayer(user.Build()).SetEnemies(enemies.Build())
            .SetConsume(ShooterResponse.Types.Consume.CreateBuilder().SetItemId("item03").SetItemCount(2).SetDone(true).Build())
            .SetRewards(rewards.Build()).SetRewardRank(4).SetRewardInfos(infos.Build()).SetShopItems(shopItems.Build())
            .Build();
    }
}
