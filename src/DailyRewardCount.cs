/*
 * Shows a badge with the number of daily rewards waiting, and hides its sprite and label when
 * there are none. Awake does one check, but only when the tutorial flags allow it, the main UI
 * state is current and the bonus is available. Each DailyRewardInfo event checks again, and the
 * handler is unregistered in OnDestroy.
 */
using UnityEngine;
using Jalrinor.Excel;
using Jalrinor.UI;
using Jalrinor.Events;

public class DailyRewardCount : MonoBehaviour {
	public UISprite us;
	public UILabel text;
	
	void Awake() {
		if((GameContext.Instance.tutorials_upgrade && GameContext.Instance.tutorials_mission) || !GameContext.Instance.tutorials_all) {
			if(((string)"STATE_MAIN").Equals(ShooterUIManager.Instance.currentStateName)
				&& ShooterDailyBonus.Instance.IsAvailable()) {
				Check();
		    }
		}
		// The handler is registered even when the first check is skipped, so later reward events
		// still update the badge.
		EventManager.Instance.Register<DailyRewardInfo>(OnDailyReward);
	}
	
	public void Check() {
		int count = ShooterDailyBonus.Instance.GetAvailableDayCount();
		// For example, a count of 3 shows "3". A count of 0 or less hides the badge.
		if(count > 0) {
			us.enabled = true;
			text.enabled = true;
		    text.text = count.ToString();
		}
		else {
			us.enabled = false;
			text.enabled = false;
		}
	}
	
	void OnDailyReward(DailyRewardInfo achievementInfo) {
		Check();
	}
	
	void OnDestroy() {
		EventManager.Instance.Unregister<DailyRewardInfo>(OnDailyReward);
	}
}
