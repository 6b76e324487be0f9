/*
 * Acts as the modal waiting screen for one server request. Entering it stores the request and its
 * reply callback, and replies from the client pool reach that callback only while this screen is
 * the active one. Usurp switches receiving on and Suppressed or Usurped switch it off, so replies
 * that arrive after the screen is covered or left are dropped. On a reply, a timeout or a network
 * error the screen pops itself through the UI manager, and LastState decides where that pop lands.
 * With debug on, Usurp sends the request through the client pool; the canned reply built below it
 * (half a second later, through the pool's receive hook) is left for debug off.
 */
using System;
using System.Collections;
using UnityEngine;
using com.veltevia.gameserver.shooter;
using Jalrinor.Cs;
using Jalrinor.UI;
using yX.Net;

public class NetState : AbsShooterDialogCoroutineUIState
{
    /// <summary>
    /// When true, Usurp sends the stored request through the client pool and stops. When false, it
    /// builds the canned response instead.
    /// </summary>
    bool debug = true;
	/// <summary>
	/// Set together with the callback from the messages passed to Usurp. OnRecv matches replies
	/// against this request's session and hands accepted ones to the callback.
	/// </summary>
	ShooterRequest request;
	Action<ShooterResponse> responseAction;

    /// <summary>
    /// True only between Usurp and the next Suppressed or Usurped, so OnRecv ignores replies while
    /// another screen is on top.
    /// </summary>
    bool canRecv;

    
    /// <summary>
    /// Each instance subscribes to the shared client pool, so it receives every reply and network
    /// state change the pool raises for as long as it lives.
    /// </summary>
    public NetState()
    {
        ShooterClientPool.Instance.onRecv += OnRecv;
        ShooterClientPool.Instance.onNetWorkStateChange += OnNetworkStateChange;
    }

    /// <summary>
    /// Only TIMEOUT and ERROR react; other states fall through the switch. Each shows a toast, but
    /// pops back only when the net screen is the current one, so a failure raised while another
    /// screen is showing does not navigate away from that screen.
    /// </summary>
    void OnNetworkStateChange(NetworkState state)
    {
        switch (state)
        {
            case NetworkState.TIMEOUT:
                SingletonScript<UIToaster>.Instance.Toast("Check your network");
                if ("STATE_NET".Equals(SingletonScript<ShooterUIManager>.Instance.currentStateName))
                {
                    SingletonScript<ShooterUIManager>.Instance.Last();
                }
                break;
            case NetworkState.ERROR:
                SingletonScript<UIToaster>.Instance.Toast("Connect server failed!");
                if ("STATE_NET".Equals(SingletonScript<ShooterUIManager>.Instance.currentStateName))
                {
                    SingletonScript<ShooterUIManager>.Instance.Last();
                }
                break;
        }
    }

    void OnRecv(ShooterResponse response)
    {
        Dev.Log.D("OnRecv:" + DateTime.UtcNow.ToString());
        if (canRecv)
        {
            // A reply is accepted only when both objects exist, the request has a non-empty
            // session and the reply carries that same session. Anything else is treated as a
            // failed connection.
            if (request != null && response != null && !string.IsNullOrEmpty(request.Session) && request.Session.Equals(response.Session))
            {
                // The waiting screen is closed before the callback runs, so the callback sees the
                // previous screen as current.
                if ("STATE_NET".Equals(SingletonScript<ShooterUIManager>.Instance.currentStateName))
                {
                    SingletonScript<ShooterUIManager>.Instance.Last();
                }

                // Codes 2 and 3 only show a toast and never reach the callback; every other code
                // is passed on.
                switch (response.Code)
                {
                    case 2:
                        SingletonScript<UIToaster>.Instance.Toast("Connect server failed!");
                        break;
                    case 3:
                        SingletonScript<UIToaster>.Instance.Toast("Ranking list in counting!");
                        break;
                    default:
                        // An exception thrown by the callback is logged here and does not
                        // propagate out of the pool's receive event.
                        try
                        {
                            if (responseAction != null)
                            {
                                responseAction(response);
                            }
                        }
                        catch (Exception ex)
                        {
                            Dev.Log.E(ex);
                        }
                        break;
                }

            }
            else
            {
                // A mismatched or missing reply closes the screen and shows a toast only while the
                // screen is still showing; otherwise the reply is dropped without notice.
                if ("STATE_NET".Equals(SingletonScript<ShooterUIManager>.Instance.currentStateName))
                {
                    SingletonScript<ShooterUIManager>.Instance.Last();
                    SingletonScript<UIToaster>.Instance.Toast("Connect server failed!");
                }
            }
        }
    }
    
    
    public override IEnumerator Suppressed(AbsUIState state, params object[] messages)
    {
        // Receiving stops before the base transition runs, so a reply that arrives during the
        // transition is already ignored.
        canRecv = false;
        IEnumerator coroutine = base.Suppressed(state, messages);
        // Steps through the base coroutine by hand and re-yields each value, so the base class's
        // waits still take effect inside this override. Usurp and Usurped forward the base
        // coroutine the same way.
        while (coroutine.MoveNext())
        {
            yield return coroutine.Current;
        }
    }
    
    public override IEnumerator Usurp(AbsUIState state, params object[] messages)
    {
        // Receiving is switched on first, so any reply raised after entry is handled.
        canRecv = true;
        // Looks for a request and a reply callback among the messages. The delegate's parameters
        // have the same names as the fields, which is why the assignments use this.
        ShooterMessageHelper.OnType(messages)
        .Case<ShooterRequest, Action<ShooterResponse>>(delegate(ShooterRequest request, Action<ShooterResponse> responseAction) 
        {
            this.request = request;
            this.responseAction = responseAction;
        });

        IEnumerator coroutine = base.Usurp(state, messages);
        while (coroutine.MoveNext())
        {
            yield return coroutine.Current;
        }
        
        // Goes through the setter to the base property; the getter below reports true whatever is
        // assigned.
        IsAvailable = true;

        if (debug)
        {
            Dev.Log.D("OnSend:" + DateTime.UtcNow.ToString());
            ShooterClientPool.Instance.SendRequest(request);
            yield break;
        }

        // The canned reply is delayed by half a second after the screen has entered.
        yield return new WaitForSeconds(0.5f);

        ShooterResponse.Builder responseBuilder = new ShooterResponse.Builder();
        responseBuilder.Session = string.Empty;
        // One user builder is reused for every user in the reply. It is built first as the player,
        // then edited and built again for each rival, so each rival keeps every field left
        // unchanged, such as PublicId, Score and the weapons.
        ShooterResponse.Types.ShooterUser.Builder player = new ShooterResponse.Types.ShooterUser.Builder();
        player.PublicId = "PublicId";
        player.Name = "Test Player";
        player.Score = 100;
        player.Rank = 12;
        player.Level = 2;
        player.Medal = 99;
        player.Challengers = string.Empty;
        player.Weapon1 = "WeaponInfo_01";
        player.Weapon1Levels = "1,1,1,1";
        player.Weapon2 = "WeaponInfo_02";
        player.Weapon2Levels = "2,2,2,2";

        uint code = 1026u;

        switch (code)
        {
            case 257u:
            case 258u:
            case 770u:
            case 1026u:
                // Builds a full reply: the player, ranked reward tiers, three rivals and six shop
                // items. The reply code is set to 258 whichever of the four labels matched.
                ShooterResponse.Types.ShooterEnemies.Builder enemies = new ShooterResponse.Types.ShooterEnemies.Builder();
                responseBuilder.Code = 258u;
                responseBuilder.Player = player.Build();
                ShooterResponse.Types.RewardInfos.Builder rewardInfosBuilder = new ShooterResponse.Types.RewardInfos.Builder();
                ShooterResponse.Types.RewardInfo.Builder rewardInfoBuilder = new ShooterResponse.Types.RewardInfo.Builder();
                ShooterResponse.Types.Rewards.Builder rewardsBuidler = new ShooterResponse.Types.Rewards.Builder();
                ShooterResponse.Types.Reward.Builder rewardBuilder = new ShooterResponse.Types.Reward.Builder();
                // The reward week runs from four days before the current UTC time to three days
                // after it, converted by BgTimer into timestamps and cast to long.
                rewardInfosBuilder.StartTime = (long)BgTimer.BgTimerItem.DateTimeToJavaTimeStamp(DateTime.UtcNow.AddDays(-4));
                rewardInfosBuilder.CurrentTime = (long)BgTimer.BgTimerItem.DateTimeToJavaTimeStamp(DateTime.UtcNow);
                rewardInfosBuilder.EndTime = (long)BgTimer.BgTimerItem.DateTimeToJavaTimeStamp(DateTime.UtcNow.AddDays(3));

                // The tiers cover ranks 1–5, 6–10, 11–50 and 51–100 with no gaps. Because the same
                // info builder is reused, tiers two to four keep the three rewards set on the
                // first tier.
                rewardInfoBuilder.Icon = ShooterData.GetMilitaryIcon(0);
                rewardInfoBuilder.Title = "Title1";
                rewardInfoBuilder.Contents = "Contents1";
                rewardInfoBuilder.RankMin = 1;
                rewardInfoBuilder.RankMax = 5;

                rewardBuilder.ItemTitle = "ItemTitle1";
                rewardBuilder.ItemId = "item01";
                rewardBuilder.ItemIcon = "UI/All0.money_02";
                rewardBuilder.ItemCount = 10;
                // Each Build captures the builder's current fields, so the same reward builder can
                // be edited and added again. The resulting list holds 10, 100 and 1000 of three
                // different items.
                rewardsBuidler.AddReward(rewardBuilder.Build());

                rewardBuilder.ItemTitle = "ItemTitle2";
                rewardBuilder.ItemId = "item02";
                rewardBuilder.ItemIcon = "UI/All0.gold_02";
                rewardBuilder.ItemCount = 100;
                rewardsBuidler.AddReward(rewardBuilder.Build());

                rewardBuilder.ItemTitle = "ItemTitle3";
                rewardBuilder.ItemId = "item03";
                rewardBuilder.ItemIcon = "UI/All0.power_02";
                rewardBuilder.ItemCount = 1000;
                rewardsBuidler.AddReward(rewardBuilder.Build());

                rewardInfoBuilder.SetRewards(rewardsBuidler.Build());
                rewardInfosBuilder.AddRewardInfo(rewardInfoBuilder.Build());

                rewardInfoBuilder.Title = "Title2";
                rewardInfoBuilder.Contents = "Contents2";
                rewardInfoBuilder.RankMin = 6;
                rewardInfoBuilder.RankMax = 10;
                rewardInfosBuilder.AddRewardInfo(rewardInfoBuilder.Build());

                rewardInfoBuilder.Title = "Title3";
                rewardInfoBuilder.Contents = "Contents3";
                rewardInfoBuilder.RankMin = 11;
                rewardInfoBuilder.RankMax = 50;
                rewardInfosBuilder.AddRewardInfo(rewardInfoBuilder.Build());

                rewardInfoBuilder.Title = "Title4";
                rewardInfoBuilder.Contents = "Contents4";
                rewardInfoBuilder.RankMin = 51;
                rewardInfoBuilder.RankMax = 100;
                rewardInfosBuilder.AddRewardInfo(rewardInfoBuilder.Build());



                responseBuilder.RewardInfos = rewardInfosBuilder.Build();

                // The reward list is also attached to the user builder, so every rival built below
                // carries it.
                player.Rewards = rewardsBuidler.Build();

                // A random float is appended to keep names distinct, e.g. "Enemy0.734". The rivals
                // get levels 5, 4, 3, ranks 5, 15, 25 and medal rewards 30, 20, 10.
                player.Name = "Enemy" + UnityEngine.Random.value;
                player.Level = 5;
                player.Rank = 5;
                player.MedalReward = 30;
                enemies.AddEnemies(player.Build());

                player.Name = "Enemy" + UnityEngine.Random.value;
                player.Level = 4;
                player.Rank = 15;
                player.MedalReward = 20;
                enemies.AddEnemies(player.Build());

                player.Name = "Enemy" + UnityEngine.Random.value;
                player.Level = 3;
                player.Rank = 25;
                player.MedalReward = 10;
                enemies.AddEnemies(player.Build());

                responseBuilder.Enemies = enemies.Build();

                // Six weapon entries whose count and price both rise by 10, from 10 to 60. All are
                // priced in item01, the same id the first reward grants.
                ShooterResponse.Types.ShopItems.Builder shopItemsBuilder = new ShooterResponse.Types.ShopItems.Builder();
                ShooterResponse.Types.ShopItem.Builder shopItemBuilder = new ShooterResponse.Types.ShopItem.Builder();
                shopItemBuilder.ItemId = "WeaponInfo_01";
                shopItemBuilder.ItemTitle = "WeaponInfo_01";
                shopItemBuilder.ItemIcon = "UI/weapons.Gun2D_submachine_01";
                shopItemBuilder.ItemCount = 10;
                shopItemBuilder.PriceType = "item01";
                shopItemBuilder.PriceCount = 10;
                shopItemBuilder.IsConsumables = false;
                shopItemsBuilder.AddShopItem(shopItemBuilder.Build());

                shopItemBuilder.ItemId = "WeaponInfo_02";
                shopItemBuilder.ItemTitle = "WeaponInfo_02";
                shopItemBuilder.ItemIcon = "UI/weapons.Gun2D_submachine_02";
                shopItemBuilder.ItemCount = 20;
                shopItemBuilder.PriceType = "item01";
                shopItemBuilder.PriceCount = 20;
                shopItemsBuilder.AddShopItem(shopItemBuilder.Build());

                shopItemBuilder.ItemId = "WeaponInfo_03";
                shopItemBuilder.ItemTitle = "WeaponInfo_03";
                shopItemBuilder.ItemIcon = "UI/weapons.Gun2D_submachine_03";
                shopItemBuilder.ItemCount = 30;
                shopItemBuilder.PriceType = "item01";
                shopItemBuilder.PriceCount = 30;
                shopItemsBuilder.AddShopItem(shopItemBuilder.Build());

                shopItemBuilder.ItemId = "WeaponInfo_04";
                shopItemBuilder.ItemTitle = "WeaponInfo_04";
                shopItemBuilder.ItemIcon = "UI/weapons.Gun2D_submachine_04";
                shopItemBuilder.ItemCount = 40;
                shopItemBuilder.PriceType = "item01";
                shopItemBuilder.PriceCount = 40;
                shopItemsBuilder.AddShopItem(shopItemBuilder.Build());

                shopItemBuilder.ItemId = "WeaponInfo_05";
                shopItemBuilder.ItemTitle = "WeaponInfo_05";
                shopItemBuilder.ItemIcon = "UI/weapons.Gun2D_submachine_05";
                shopItemBuilder.ItemCount = 50;
                shopItemBuilder.PriceType = "item01";
                shopItemBuilder.PriceCount = 50;
                shopItemsBuilder.AddShopItem(shopItemBuilder.Build());

                shopItemBuilder.ItemId = "WeaponInfo_06";
                shopItemBuilder.ItemTitle = "WeaponInfo_06";
                shopItemBuilder.ItemIcon = "UI/weapons.Gun2D_submachine_06";
                shopItemBuilder.ItemCount = 60;
                shopItemBuilder.PriceType = "item01";
                shopItemBuilder.PriceCount = 60;
                shopItemsBuilder.AddShopItem(shopItemBuilder.Build());

                responseBuilder.ShopItems = shopItemsBuilder.Build();

                break;
            // Echoes the requested consume item and count back, marked as done. This branch reads
            // request.Consume, so the request must carry one.
            case 769u:
                responseBuilder.Code = 769u;

                responseBuilder.Player = player.Build();
                ShooterResponse.Types.Consume.Builder consumeBuilder = new ShooterResponse.Types.Consume.Builder();
                consumeBuilder.ItemId = request.Consume.ItemId;
                consumeBuilder.ItemCount = request.Consume.ItemCount;
                consumeBuilder.Done = true;
                responseBuilder.Consume = consumeBuilder.Build();
                break;
            default:
                break;
        }

        // Hands the built reply to the pool in place of a server reply.
        ShooterClientPool.Instance.OnRecvDebug(responseBuilder.Build());
    }
	
	public override IEnumerator Usurped(AbsUIState state, params object[] messages)
	{
        canRecv = false;
        IEnumerator coroutine = base.Usurped(state, messages);
        while (coroutine.MoveNext())
        {
            yield return coroutine.Current;
        }
	}

	/// <summary>
	/// Always reports the screen as available; assignments still reach the base property.
	/// </summary>
	public override bool IsAvailable
	{
		get {return true;}
		set {base.IsAvailable = value;}
	}
	
	/// <summary>
	/// This is where Last() goes from this screen. No previous screen, or a loading screen,
	/// resolves to STATE_MAIN, and the PvP rewarded screen resolves to STATE_PVP, so closing the
	/// waiting screen never lands back on a loading screen.
	/// </summary>
	public override AbsUIState LastState {
		get {
			if (base.LastState == null || base.LastState.Key().Equals("STATE_LOADING") || base.LastState.Key().Equals("STATE_LOADING_MISSION"))
			{
				return SingletonScript<ShooterUIManager>.Instance.Get("STATE_MAIN");
			}
            else if (base.LastState.Key() == "STATE_PVP_REWARDED")
            {
                return SingletonScript<ShooterUIManager>.Instance.Get("STATE_PVP");
            }
            
			return base.LastState;
		}
		set {
			base.LastState = value;
		}
	}

	public override ShowType GetShowType ()
	{
		return ShowType.Immediately;
	}
	
	public override string GoName ()
	{
		return "netpanel";
	}
	
	public override bool IsShowFeatureView ()
	{
		return false;
	}
	
	/// <summary>
	/// Every handler above compares currentStateName with this key to tell whether this screen is
	/// showing, so renaming the key means changing those checks too.
	/// </summary>
	public override string Key ()
	{
		return "STATE_NET";
	}
}
