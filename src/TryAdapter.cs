/*
 * Fills the weapon trial panel and handles its buttons. Show writes a weapon's icon, name and
 * power range, and stores the weapon on the buy button. Buy waits 0.2 seconds, then calls Last,
 * blocks back navigation and main-UI clicks, and submits a UIStartMission task for the
 * ShooterPlaying scene's mission. Close only calls Last.
 */
using Jalrinor;
using Jalrinor.Cs;
using Jalrinor.Excel;
using Jalrinor.Tasks;
using UnityEngine;

public class TryAdapter : MonoBehaviour {
	public UISprite icon;
	public UILabel name;
	public UILabel power;
	public NGUIClick buy;
	public NGUIClick close;
	public BgTimer.BgTimerItem item;

	void Awake() {
		buy.onClick += OnBuy;
		close.onClick += OnClose;
	}

	void OnBuy(GameObject go, object obj) {
		Handler.Instance.HandleDelay((message) => {
			ShooterUIManager.Instance.Last();
			PlayingSceneParam playingSceneParam = ShooterSceneParam.GetSceneParam<PlayingSceneParam>("ShooterPlaying");
			ShooterUIManager.Instance.canBack = false;
			GameObjectPool.Instance.FindComponent<MainUIHandler>("_UI").canClick = false;
			Singleton<TaskManager>.Instance.Submit(new UIStartMission(playingSceneParam.missionInfo));
		}, 0.2f);
	}

	void OnClose(GameObject go, object obj) {
		ShooterUIManager.Instance.Last();
	}

	/// <summary>
	/// Treats item.tag as a weapon ID, so item must be assigned before this overload is called.
	/// </summary>
	public void Show() {
		Show(ShooterData.Instance.GetWeaponInfo(item.tag));
	}

	public void Show(WeaponInfo weaponInfo) {
		ItemInfo item = ShooterData.Instance.GetItemInfo(weaponInfo.ID);
		ItemInfo specialItem =  ShooterData.Instance.GetItemInfo(weaponInfo.special_price_tye);
		NGUIRes.SetIcon(icon, weaponInfo.icon_id, true);
		NGUIRes.SetText(name, weaponInfo.name);
		// The localized label is followed directly by the numbers; an initial power of 120 and a
		// maximum of 300 show as Power120/300.
		NGUIRes.SetText(power, Localization.Get("Power")+ weaponInfo.power_init + "/" + weaponInfo.powerMax);
		buy.obj = weaponInfo;
	}

}
