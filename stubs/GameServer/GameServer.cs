// Stand-in for the game's PvP server (not part of the game's code, not rebuilt): listens on
// loopback and answers each length-delimited ShooterRequest of the game's ShooterClientPool with
// one ShooterResponse that echoes the request's session and code. It keeps the players in
// memory: three opponents are there from the start, every request adds or updates its player, a
// won duel adds the beaten opponent's medal reward to the player's medals and score, and the
// ranking is by score. Each reply holds the player, the three opponents nearest in rank (each
// with the rewards a duel against it brings) and the weekly prize tiers of the current week
// (Monday 00:00 UTC to the next, as Java millisecond times). When a week is over, every player
// with a score gets the prize of his rank and starts the new week at score 0; the prize comes with
// each reply until a Rewarded request collects it. An unknown code is answered with code 2.
//
//     mono GameServer.exe [port]      (default 8100; dotnet run --project stubs/GameServer -- port)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using com.veltevia.gameserver.shooter;

public class GameServer
{
    private const uint CODE_SERVER_ERROR = 2;
    private const uint CODE_ADD_OR_UPDATE_USER = 0x101;
    private const uint CODE_FIGHT = 0x102;
    private const uint CODE_REWARDED = 0x103;
    private const long WEEK = 7L * 24 * 60 * 60 * 1000;

    private class User
    {
        public string privateId;
        public string publicId;
        public string name;
        public int level;
        public string weapon1;
        public string weapon1Levels;
        public string weapon2;
        public string weapon2Levels;
        public long score;
        public int medal;
        public ShooterResponse.Types.Rewards prize;
        public long prizeRank;
    }

    private class Tier
    {
        public int rankMin;
        public int rankMax;
        public int medal;
        public int gold;
        public int cash;
    }

    // Ranks here are counted from 1, as the prize list shows them.
    private static readonly Tier[] tiers =
    {
        new Tier { rankMin = 1, rankMax = 1, medal = 100, gold = 50, cash = 5000 },
        new Tier { rankMin = 2, rankMax = 10, medal = 50, gold = 20, cash = 2000 },
        new Tier { rankMin = 11, rankMax = 100, medal = 20, gold = 10, cash = 1000 },
    };

    private readonly List<User> users = new List<User>();
    private readonly TcpListener listener;
    private long weekStart;

    public GameServer(int port)
    {
        listener = new TcpListener(IPAddress.Loopback, port);
        weekStart = WeekStart(Now());
        AddOpponent("Hawk", 1, "WeaponInfo_01", "WeaponInfo_02");
        AddOpponent("Viper", 2, "WeaponInfo_09", "WeaponInfo_102");
        AddOpponent("Ghost", 3, "WeaponInfo_07", "WeaponInfo_12");
    }

    public static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0], CultureInfo.InvariantCulture) : 8100;
        GameServer server = new GameServer(port);
        server.Start();
        Console.WriteLine("Game server listening on 127.0.0.1:" + server.Port);
        Thread.Sleep(Timeout.Infinite);
    }

    /// <summary>The port listened on; a server made with port 0 gets a free one at Start.</summary>
    public int Port
    {
        get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
    }

    public void Start()
    {
        listener.Start();
        Thread thread = new Thread(Accept);
        thread.IsBackground = true;
        thread.Start();
    }

    public void Stop()
    {
        listener.Stop();
    }

    private void Accept()
    {
        try
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Thread thread = new Thread(() => Serve(client));
                thread.IsBackground = true;
                thread.Start();
            }
        }
        catch (SocketException)
        {
            // Stop ends the listener.
        }
        catch (ObjectDisposedException)
        {
        }
    }

    /// <summary>
    /// One reply per request, in order, until the client closes the connection or sends
    /// something that is not a whole request.
    /// </summary>
    private void Serve(TcpClient client)
    {
        using (client)
        {
            NetworkStream stream = client.GetStream();
            try
            {
                while (true)
                {
                    ShooterRequest request = ShooterRequest.ParseDelimitedFrom(stream);
                    ShooterResponse response;
                    lock (users)
                    {
                        response = Answer(request);
                    }
                    response.WriteDelimitedTo(stream);
                }
            }
            catch (Exception e)
            {
                if (client.Connected)
                {
                    Console.WriteLine("Connection closed: " + e.Message);
                }
            }
        }
    }

    private ShooterResponse Answer(ShooterRequest request)
    {
        ShooterResponse.Builder response = ShooterResponse.CreateBuilder();
        response.Session = request.Session;
        long now = Now();
        if (WeekStart(now) != weekStart)
        {
            CloseWeek();
            weekStart = WeekStart(now);
        }
        User user;
        switch (request.Code)
        {
            case CODE_ADD_OR_UPDATE_USER:
                user = AddOrUpdateUser(request.Player);
                break;
            case CODE_FIGHT:
                user = AddOrUpdateUser(request.Player);
                if (request.HasFight && request.Fight.Result == "Win")
                {
                    User enemy = users.FirstOrDefault(u => u.publicId == request.Fight.EnemyId);
                    if (enemy != null && enemy != user)
                    {
                        user.medal += MedalReward(enemy);
                        user.score += MedalReward(enemy);
                    }
                }
                break;
            case CODE_REWARDED:
                user = AddOrUpdateUser(request.Player);
                user.prize = null;
                break;
            default:
                response.Code = CODE_SERVER_ERROR;
                return response.Build();
        }
        response.Code = request.Code;
        List<User> ranking = Ranking();
        int rank = ranking.IndexOf(user);
        response.Player = ToShooterUser(user, rank, false);
        ShooterResponse.Types.ShooterEnemies.Builder enemies = ShooterResponse.Types.ShooterEnemies.CreateBuilder();
        foreach (User enemy in ranking.Where(u => u != user).OrderBy(u => Math.Abs(ranking.IndexOf(u) - rank)).Take(3))
        {
            enemies.AddEnemies(ToShooterUser(enemy, ranking.IndexOf(enemy), true));
        }
        response.Enemies = enemies.Build();
        response.RewardInfos = RewardInfos(now);
        if (user.prize != null)
        {
            response.Rewards = user.prize;
            response.RewardRank = user.prizeRank;
        }
        return response.Build();
    }

    private User AddOrUpdateUser(ShooterRequest.Types.ShooterPlayer player)
    {
        User user = users.FirstOrDefault(u => u.privateId == player.PrivateId);
        if (user == null)
        {
            user = new User { privateId = player.PrivateId, publicId = "u" + (users.Count + 1) };
            users.Add(user);
        }
        user.name = player.Name;
        user.level = player.Level;
        user.weapon1 = player.Weapon1;
        user.weapon1Levels = player.Weapon1Levels;
        user.weapon2 = player.Weapon2;
        user.weapon2Levels = player.Weapon2Levels;
        return user;
    }

    private void AddOpponent(string name, int level, string weapon1, string weapon2)
    {
        users.Add(new User
        {
            privateId = "opponent" + (users.Count + 1),
            publicId = "u" + (users.Count + 1),
            name = name,
            level = level,
            weapon1 = weapon1,
            weapon1Levels = "1,1,1,1",
            weapon2 = weapon2,
            weapon2Levels = "1,1,1,1",
        });
    }

    /// <summary>Highest score first; equal scores keep the order players joined in.</summary>
    private List<User> Ranking()
    {
        return users.OrderByDescending(u => u.score).ToList();
    }

    /// <summary>Every player with a score gets the prize of his rank, then all start at 0.</summary>
    private void CloseWeek()
    {
        List<User> ranking = Ranking();
        for (int i = 0; i < ranking.Count; i++)
        {
            Tier tier = tiers.FirstOrDefault(t => t.rankMin <= i + 1 && i + 1 <= t.rankMax);
            if (ranking[i].score > 0 && tier != null)
            {
                ranking[i].prize = Rewards(tier.medal, tier.gold, tier.cash);
                ranking[i].prizeRank = i;
            }
        }
        foreach (User user in users)
        {
            user.score = 0;
        }
    }

    private static int MedalReward(User enemy)
    {
        return 10 * Math.Max(1, enemy.level);
    }

    private static ShooterResponse.Types.ShooterUser ToShooterUser(User user, int rank, bool asEnemy)
    {
        ShooterResponse.Types.ShooterUser.Builder builder = ShooterResponse.Types.ShooterUser.CreateBuilder();
        builder.PublicId = user.publicId;
        builder.Name = user.name;
        builder.Level = user.level;
        builder.Rank = rank;
        builder.Score = user.score;
        builder.Weapon1 = user.weapon1;
        builder.Weapon1Levels = user.weapon1Levels;
        builder.Weapon2 = user.weapon2;
        builder.Weapon2Levels = user.weapon2Levels;
        builder.Challengers = string.Empty;
        builder.Medal = user.medal;
        if (asEnemy)
        {
            // What a won duel against this player brings.
            int medalReward = MedalReward(user);
            builder.MedalReward = medalReward;
            builder.Rewards = Rewards(medalReward, 0, 100 * Math.Max(1, user.level));
        }
        return builder.Build();
    }

    /// <summary>
    /// Three entries: medals and score (or gold) are kept by the server, cash is given by the game.
    /// </summary>
    private static ShooterResponse.Types.Rewards Rewards(int medal, int gold, int cash)
    {
        ShooterResponse.Types.Rewards.Builder rewards = ShooterResponse.Types.Rewards.CreateBuilder();
        rewards.AddReward(Reward("medal", "Medal", "UI/All0.medal_01", medal));
        if (gold > 0)
        {
            rewards.AddReward(Reward("item02", "Gold", "UI/All0.gold_02", gold));
        }
        else
        {
            rewards.AddReward(Reward("score", "Score", "UI/All0.medal_01", medal));
        }
        rewards.AddReward(Reward("item01", "Cash", "UI/All0.money_02", cash));
        return rewards.Build();
    }

    private static ShooterResponse.Types.Reward Reward(string id, string title, string icon, int count)
    {
        ShooterResponse.Types.Reward.Builder reward = ShooterResponse.Types.Reward.CreateBuilder();
        reward.ItemId = id;
        reward.ItemTitle = title;
        reward.ItemIcon = icon;
        reward.ItemCount = count;
        return reward.Build();
    }

    private ShooterResponse.Types.RewardInfos RewardInfos(long now)
    {
        ShooterResponse.Types.RewardInfos.Builder infos = ShooterResponse.Types.RewardInfos.CreateBuilder();
        infos.StartTime = weekStart;
        infos.EndTime = weekStart + WEEK;
        infos.CurrentTime = now;
        foreach (Tier tier in tiers)
        {
            ShooterResponse.Types.RewardInfo.Builder info = ShooterResponse.Types.RewardInfo.CreateBuilder();
            info.Icon = "UI/All0.medal_01";
            info.Title = tier.rankMin == tier.rankMax ? "Rank " + tier.rankMin : "Rank " + tier.rankMin + "-" + tier.rankMax;
            info.Contents = "Weekly prize";
            info.RankMin = tier.rankMin;
            info.RankMax = tier.rankMax;
            info.Rewards = Rewards(tier.medal, tier.gold, tier.cash);
            infos.AddRewardInfo(info.Build());
        }
        return infos.Build();
    }

    private static long Now()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    }

    /// <summary>Monday 00:00 UTC of the week holding the time (1970-01-01 was a Thursday).</summary>
    private static long WeekStart(long time)
    {
        const long monday = 4L * 24 * 60 * 60 * 1000;
        return time - ((time - monday) % WEEK + WEEK) % WEEK;
    }
}
