using UnityEngine;
using com.veltevia.gameserver.shooter;
using Jalrinor.UI;

/// <summary>
/// The weekly prize rewards shown in the STATE_PVP_REWARDED dialog, one row per reward.
/// </summary>
public class PvpRewardedAdapter : AbsListAdapter<ShooterResponse.Types.Reward>
{
    public override void ResetView(int index, GameObject view)
    {
        ShooterResponse.Types.Reward reward = GetItem(index);
        NGUIRes.SetIcon(GetViewComponent<UISprite>(view, "pvprewarded_dialog_reward_icon"), reward.ItemIcon, true);
        NGUIRes.SetText(GetViewComponent<UILabel>(view, "pvprewarded_dialog_reward_count"), "x" + reward.ItemCount);
    }
}
