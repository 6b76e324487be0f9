/*
 * Lists PvP reward tiers and counts down to the end of the reward period. Reset(response) accepts
 * only responses with one of four codes, sorts the tiers, and stores the server's start, end and
 * current times along with the local time they arrived. Update adds elapsed local time to that
 * server time to drive the ENDS IN label. When the period ends while pvppanel is active, it sends
 * one user update through STATE_NET and then returns to STATE_PVP.
 */
using System;
using System.Linq;
using UnityEngine;
using static Dev;
using com.veltevia.gameserver.shooter;
using Jalrinor.UI;
using Jalrinor;
using Jalrinor.Cs;

public class PvpRewardAdapter : AbsUITableListAdapter<ShooterResponse.Types.RewardInfo>
{
	public long startTime;
	public long endTime;
	public long serverCurrentTime;
	/// <summary>
	/// Local realtimeSinceStartup at the moment serverCurrentTime was received; Update measures
	/// elapsed time from here.
	/// </summary>
	public float tmpTime;
	public UILabel timeLeft;
	
	void Start()
	{
		ShooterClientPool.Instance.onRecv += OnRecv;
	}
	
	void OnDestroy()
	{
		ShooterClientPool.Instance.onRecv -= OnRecv;
	}
	
	private void OnRecv(ShooterResponse response)
	{
		Reset(response);
	}
	
	
	public void Reset(ShooterResponse response)
	{
		if (response != null)
		{
			if (response.Code == 1026 ||
			    response.Code == 257 || 
			    response.Code == 258 || 
			    response.Code == 259 )
			{
				Items = response.RewardInfos.RewardInfoList.ToList();
				// Sorted by RankMax in ascending order, so the tier for the best ranks comes
				// first.
				Items.Sort((ShooterResponse.Types.RewardInfo r1, ShooterResponse.Types.RewardInfo r2)=> {
					return r1.RankMax - r2.RankMax;
				});

				startTime = response.RewardInfos.StartTime;
				endTime = response.RewardInfos.EndTime;
				serverCurrentTime = response.RewardInfos.CurrentTime;
				
				tmpTime = Time.realtimeSinceStartup;
				// Cleared so that a new period can trigger the end-of-period request again.
				send = false;
				
				Reset();
				
				if (uiTable != null)
				{
					uiTable.Reposition();
				}
				else
				{
					UIGrid.Reposition();
				}

				// Rows are built even when the prize dialog is not the current state, but they are
				// then kept hidden.
				if (SingletonScript<ShooterUIManager>.Instance.currentStateName != "STATE_PVP_PRIZE")
				{
					for (int i = 0; i < views.Count; i++)
					{
						views[i].SetActiveRecursively(false);
					}
				}
			}
		}
	}
	
	public override void ResetView(int index, GameObject view)
	{
		var info = GetItem(index);
		
		NGUIRes.SetText(GetViewComponent<UILabel>(view, "weeklyprize_01_label01/weeklyprize_01_txt02"), info.Title);
		NGUIRes.SetText(GetViewComponent<UILabel>(view, "weeklyprize_01_prizetxt01"), info.Contents);
		NGUIRes.SetIcon(GetViewComponent<UISprite>(view, "weeklyprize_01_enemyicon1"), info.Icon, true);
		
		var reward1 = info.Rewards.GetReward(0);
		var reward2 = info.Rewards.GetReward(1);
		var reward3 = info.Rewards.GetReward(2);

		NGUIRes.SetIcon(GetViewComponent<UISprite>(view, "weeklyprize_01_panelprizeinof01/weeklyprize_01_prize01"), reward1.ItemIcon, true);
		NGUIRes.SetText(GetViewComponent<UILabel>(view, "weeklyprize_01_panelprizeinof01/weeklyprize_01_prizenub01"), reward1.ItemCount.ToString());

		NGUIRes.SetIcon(GetViewComponent<UISprite>(view, "weeklyprize_01_panelprizeinof02/weeklyprize_01_prize01"), reward2.ItemIcon, true);
		NGUIRes.SetText(GetViewComponent<UILabel>(view, "weeklyprize_01_panelprizeinof02/weeklyprize_01_prizenub01"), reward2.ItemCount.ToString());

		NGUIRes.SetIcon(GetViewComponent<UISprite>(view, "weeklyprize_01_panelprizeinof03/weeklyprize_01_prize01"), reward3.ItemIcon, true);
		NGUIRes.SetText(GetViewComponent<UILabel>(view, "weeklyprize_01_panelprizeinof03/weeklyprize_01_prizenub01"), reward3.ItemCount.ToString());
	}
	
	private bool send;
	void Update()
	{
		// The cast happens before the multiply, so elapsed time counts in whole seconds: 2.7 s
		// adds 2000 ms.
		var currentTime = serverCurrentTime + (long)(Time.realtimeSinceStartup - tmpTime) * 1000;
		timeLeft.text = string.Format("ENDS IN: {0}", StringUtils.ToCountDown(endTime, currentTime));
		// send makes this run once per Reset, not on every frame after the end time.
		if (currentTime >= endTime && !send)
		{
			send = true;
			var panel = GameObjectPool.Instance.Find("pvppanel");
			if (panel.gameObject.active)
			{
				// STATE_NET receives the pending AddOrUpdateUser request and a callback. The
				// callback returns to STATE_PVP and passes the response to
				// MainUIHandler.CheckReward.
				object[] messages = new object[] { 
					ShooterClientPool.Instance.AddOrUpdateUser(null),
					new Action<ShooterResponse>((response)=>{
					ShooterUIManager.Instance.Next("STATE_PVP");
					MainUIHandler.CheckReward(response);
					})};
				ShooterUIManager.Instance.Next("STATE_NET", messages);
			}
		}
	}
}
