/*
 * The game's client of the PvP server. It builds the requests from the player's GameContext,
 * sends them one after another over one ShooterClient connection on ThreadHandler's worker, and
 * raises onRecv with each reply and onNetWorkStateChange with each change of the connection on
 * the main thread. host and port are set by the start from its settings.
 */
using System;
using System.Collections.Generic;
using com.veltevia.gameserver.shooter;
using Jalrinor.Cs;
using yX.Net;

public class ShooterClientPool : Singleton<ShooterClientPool>
{
    // Request codes: the high byte is the category (1: the player), the low byte the operation.
    // A reply carries the code of its request; codes 2 and 3 mean a server error and busy.
    public const uint CODE_ADD_OR_UPDATE_USER = 0x101;
    public const uint CODE_FIGHT = 0x102;
    public const uint CODE_REWARDED = 0x103;

    /// <summary>
    /// Milliseconds a reply may take before the connection is dropped and TIMEOUT reported.
    /// </summary>
    public const int REPLY_TIMEOUT = 10000;

    public static string host;
    public static int port;

    public event Action<ShooterResponse> onRecv;
    public event Action<NetworkState> onNetWorkStateChange;

    /// <summary>
    /// Sent with every request of this run; the server echoes it, and NetState accepts only a
    /// reply that carries it.
    /// </summary>
    private readonly string session = Guid.NewGuid().ToString("N");

    /// <summary>
    /// Used on ThreadHandler's worker only; null until the first request and after a failure.
    /// </summary>
    private ShooterClient client;

    /// <summary>
    /// The state last raised, read and written on the main thread only.
    /// </summary>
    private NetworkState state = NetworkState.CLOSED;

    /// <summary>
    /// Adds the player to the ranking or updates it; a null name sends the current player name.
    /// </summary>
    public ShooterRequest AddOrUpdateUser(string name)
    {
        return NewRequest(CODE_ADD_OR_UPDATE_USER, name ?? Singleton<GameContext>.Instance.player_name).Build();
    }

    /// <summary>
    /// Reports a duel against the player with that public id; result is "Win" or "Lose".
    /// </summary>
    public ShooterRequest Fight(string enemyId, string result)
    {
        ShooterRequest.Types.Fight.Builder fight = ShooterRequest.Types.Fight.CreateBuilder();
        fight.EnemyId = enemyId;
        fight.Result = result;
        return NewRequest(CODE_FIGHT, Singleton<GameContext>.Instance.player_name).SetFight(fight).Build();
    }

    /// <summary>
    /// Tells the server that the weekly prize has been collected.
    /// </summary>
    public ShooterRequest Rewarded()
    {
        return NewRequest(CODE_REWARDED, Singleton<GameContext>.Instance.player_name).Build();
    }

    /// <summary>
    /// Every request carries the player. The private id is made on the first request and kept in
    /// st_pr_id; the public id is the one the server gave in its last reply (st_pb_id).
    /// </summary>
    private ShooterRequest.Builder NewRequest(uint code, string name)
    {
        GameContext context = Singleton<GameContext>.Instance;
        if (string.IsNullOrEmpty(context.st_pr_id))
        {
            context.st_pr_id = Guid.NewGuid().ToString("N");
        }
        ShooterRequest.Types.ShooterPlayer.Builder player = ShooterRequest.Types.ShooterPlayer.CreateBuilder();
        if (!string.IsNullOrEmpty(context.st_pb_id))
        {
            player.PublicId = context.st_pb_id;
        }
        player.PrivateId = context.st_pr_id;
        player.Name = name;
        player.Level = context.player_level;
        player.Weapon1 = context.player_weapon1;
        // The part levels of a weapon live in the weapon table (ShooterData), not in GameContext.
        player.Weapon1Levels = string.Empty;
        player.Weapon2 = context.player_weapon2;
        player.Weapon2Levels = string.Empty;
        return ShooterRequest.CreateBuilder().SetSession(session).SetCode(code).SetPlayer(player);
    }

    /// <summary>
    /// Returns at once; the reply, or the failure, arrives later on the main thread.
    /// </summary>
    public void SendRequest(ShooterRequest request)
    {
        if (state != NetworkState.CONNECTED)
        {
            ChangeState(NetworkState.CONNECTING);
        }
        ThreadHandler.Instance.Run(() => Exchange(request), OnExchanged);
    }

    /// <summary>
    /// Hands a reply made on this device to the listeners as if the server had sent it, stamped
    /// with this run's session as the server would echo it.
    /// </summary>
    public void OnRecvDebug(ShooterResponse response)
    {
        Recv(response.ToBuilder().SetSession(session).Build());
    }

    /// <summary>
    /// Runs on ThreadHandler's worker: connects when needed, sends the request and waits for its
    /// reply. A failure closes the connection, so the next request connects again.
    /// </summary>
    private KeyValuePair<NetworkState, ShooterResponse> Exchange(ShooterRequest request)
    {
        try
        {
            if (client == null)
            {
                client = new ShooterClient(host, port);
                client.Connect(() => Dev.Log.D("Connected to the game server " + host + ":" + port));
            }
            IAsyncResult sent = client.Send(request);
            IAsyncResult received = client.Recv();
            if (!received.AsyncWaitHandle.WaitOne(REPLY_TIMEOUT))
            {
                Disconnect();
                return new KeyValuePair<NetworkState, ShooterResponse>(NetworkState.TIMEOUT, null);
            }
            client.EndSend(sent);
            return new KeyValuePair<NetworkState, ShooterResponse>(NetworkState.CONNECTED, client.EndRecv(received));
        }
        catch (Exception e)
        {
            Dev.Log.E(e);
            Disconnect();
            return new KeyValuePair<NetworkState, ShooterResponse>(NetworkState.ERROR, null);
        }
    }

    private void Disconnect()
    {
        if (client != null)
        {
            client.Dispose();
            client = null;
        }
    }

    private void OnExchanged(KeyValuePair<NetworkState, ShooterResponse> result)
    {
        ChangeState(result.Key);
        if (result.Value != null)
        {
            if (result.Value.HasPlayer)
            {
                Singleton<GameContext>.Instance.st_pb_id = result.Value.Player.PublicId;
            }
            Recv(result.Value);
        }
    }

    private void Recv(ShooterResponse response)
    {
        if (onRecv != null)
        {
            onRecv(response);
        }
    }

    private void ChangeState(NetworkState newState)
    {
        if (state != newState)
        {
            state = newState;
            if (onNetWorkStateChange != null)
            {
                onNetWorkStateChange(newState);
            }
        }
    }
}
