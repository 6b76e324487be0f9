/*
 * Shows the PvP defeat panel and grants the consolation rewards. Usurp records the loss in
 * GameContext and reads the players and the enemy's three rewards from the ShooterPlaying scene
 * parameter. For each reward it either hides the slot or shows the icon with half the count. The
 * same halved counts are handed to ThreadHandler to be added to the player's items, and the
 * panel's anchor and alpha tweens are restarted.
 */
using UnityEngine;
using System.Collections;
using Jalrinor.UI;
using Jalrinor.Cs;
using Jalrinor;
using com.veltevia.gameserver.shooter;

public class PvpLoseState : AbsShooterPanelCoroutineUIState 
{
	public override string Key()
	{
		return "STATE_PVP_LOSE";
	}
	
	public override string GoName()
	{
		return "pvplose_01panel";
	}
	
	public override Jalrinor.UI.AbsUIState LastState
	{
		get
		{
			// pvplose_01_btn01 in PlayingUIHandler leaves this panel by submitting UIPvpMission.
			return null;
		}
	}

    public override void Reset(AbsUIState fromState, params object[] messages)
    {
    }


	public override IEnumerator Usurp(AbsUIState state, params object[] messages)
	{
		Singleton<GameContext>.Instance.og_win = false;
		// The loss is recorded before any panel lookup.
		Singleton<GameContext>.Instance.tmp_failed++;
		GameObjectPool.Instance.Find("pvplose_01panel").SetActiveRecursively(true);
		
		var param = ShooterSceneParam.GetSceneParam<PlayingSceneParam>("ShooterPlaying");
		
		IsAvailable = true;
			
		var reward1 = param.enemyInfo.Rewards.GetReward(0);
		var reward2 = param.enemyInfo.Rewards.GetReward(1);
		var reward3 = param.enemyInfo.Rewards.GetReward(2);
			
		var icon = GameObjectPool.Instance.FindComponent<UISprite>("pvplose_01_icon");
		GameObjectPool.Instance.FindComponent<UILabel>("pvplose_01_name").text = param.playerInfo.Name;
		// The label named rank shows the loss text; the player's rank only selects the military
		// icon.
		GameObjectPool.Instance.FindComponent<UILabel>("pvplose_01_rank").text = "You Lose!";
		NGUIRes.SetIcon(icon, ShooterData.GetMilitaryIcon(param.playerInfo.Rank), true);	
		// Rewards whose id is medal or score, or contains PVP, are not given on a loss, so their
		// icon and count are hidden. Any other item shows half its count, rounded down by integer
		// division: 5 becomes 2 and 1 becomes 0.
		if ("medal".Equals(reward1.ItemId)||"score".Equals(reward1.ItemId)||reward1.ItemId.Contains("PVP"))
		{
			GameObjectPool.Instance.FindComponent<UISprite>("pvplose_01_star01").enabled = false;
			GameObjectPool.Instance.FindComponent<UILabel>("pvplose_01_txt01").enabled = false;
		}
		else
		{
			NGUIRes.SetIcon(GameObjectPool.Instance.FindComponent<UISprite>("pvplose_01_star01"), reward1.ItemIcon, true);
			NGUIRes.SetText(GameObjectPool.Instance.FindComponent<UILabel>("pvplose_01_txt01"), (reward1.ItemCount / 2).ToString());
			GameObjectPool.Instance.FindComponent<UISprite>("pvplose_01_star01").enabled = true;
			GameObjectPool.Instance.FindComponent<UILabel>("pvplose_01_txt01").enabled = true;
		}
			
		if ("medal".Equals(reward2.ItemId)||"score".Equals(reward2.ItemId)||reward2.ItemId.Contains("PVP"))
		{
			GameObjectPool.Instance.FindComponent<UISprite>("pvplose_01_star02").enabled = false;
			GameObjectPool.Instance.FindComponent<UILabel>("pvplose_01_txt02").enabled = false;
		}
		else
		{
			NGUIRes.SetIcon(GameObjectPool.Instance.FindComponent<UISprite>("pvplose_01_star02"), reward2.ItemIcon, true);
			NGUIRes.SetText(GameObjectPool.Instance.FindComponent<UILabel>("pvplose_01_txt02"), (reward2.ItemCount / 2).ToString());
			GameObjectPool.Instance.FindComponent<UISprite>("pvplose_01_star02").enabled = true;
			GameObjectPool.Instance.FindComponent<UILabel>("pvplose_01_txt02").enabled = true;
		}
			
		if ("medal".Equals(reward3.ItemId)||"score".Equals(reward3.ItemId)||reward3.ItemId.Contains("PVP"))
		{
			GameObjectPool.Instance.FindComponent<UISprite>("pvplose_01_star03").enabled = false;
			GameObjectPool.Instance.FindComponent<UILabel>("pvplose_01_txt03").enabled = false;
		}
		else
		{
			NGUIRes.SetIcon(GameObjectPool.Instance.FindComponent<UISprite>("pvplose_01_star03"), reward3.ItemIcon, true);
			NGUIRes.SetText(GameObjectPool.Instance.FindComponent<UILabel>("pvplose_01_txt03"), (reward3.ItemCount / 2).ToString());
			GameObjectPool.Instance.FindComponent<UISprite>("pvplose_01_star03").enabled = true;
			GameObjectPool.Instance.FindComponent<UILabel>("pvplose_01_txt03").enabled = true;
		}
		
		// Uses the same filter and halving as the display, so what is granted matches what the
		// panel shows.
		ThreadHandler.Instance.Run(()=>
			{
				if (!"medal".Equals(reward1.ItemId)&&!"score".Equals(reward1.ItemId)&&!reward1.ItemId.Contains("PVP"))
				{
					ShooterData.Instance.UpdateItemInfo("Mission", reward1.ItemId, (reward1.ItemCount / 2), false, false);
				}
				if (!"medal".Equals(reward2.ItemId)&&!"score".Equals(reward2.ItemId)&&!reward2.ItemId.Contains("PVP"))
				{
					ShooterData.Instance.UpdateItemInfo("Mission", reward2.ItemId, (reward2.ItemCount / 2), false, false);
				}
				if (!"medal".Equals(reward3.ItemId)&&!"score".Equals(reward3.ItemId)&&!reward3.ItemId.Contains("PVP"))
				{
					ShooterData.Instance.UpdateItemInfo("Mission", reward3.ItemId, (reward3.ItemCount / 2), false, false);
				}
			});

		var ts = GameObjectPool.Instance.FindComponent<TweenAnchor>("pvplose_01panel");
		var ta = GameObjectPool.Instance.FindComponent<TweenAlpha>("pvplose_01panel");

		// Both tweens are rewound before being enabled, so the panel animates in from the start
		// each time it opens.
		ts.ResetToBeginning();
		ts.enabled = true;
		ta.ResetToBeginning();
		ta.enabled = true;

		yield return null;
	}
}
