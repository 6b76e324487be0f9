/*
 * Handles weapon part upgrades and 24-hour special sales. Each one is tracked as a background
 * timer item, and the item's session string tells which kind it is. An upgrade charges an item
 * price and builds a timer item tagged "id-part-level". It then either applies that item at once
 * or queues it, and the queued one is kept in the public item field. Start reloads item from the
 * timer, and OnTimer and DeliveryNow clear it once delivered. DeliveryWeapon parses the tag back,
 * sets the part level, plays effects, saves on a worker thread and then refreshes the weapon list
 * UI.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Jalrinor.Times;
using Jalrinor.Cs;
using Jalrinor.Excel;
using Jalrinor.Tasks;
using Jalrinor.Events;

public class WeaponAssembler : Jalrinor.Times.AbsBgTimerTask<WeaponAssembler> {
	/// <summary>
	/// These part keys are switch cases and also the middle field of upgrade tags; they contain no
	/// '-', so splitting a tag on '-' keeps them whole.
	/// </summary>
	public const string PART_ACC = "PART_ACC";
	public const string PART_ATT = "PART_ATT";
	public const string PART_CRI = "PART_CRI";
	public const string PART_RLD = "PART_RLD";
	/// <summary>
	/// Session prefixes matched with Contains: special-sale sessions have the weapon ID appended,
	/// while the upgrade session is exactly this value.
	/// </summary>
	public const string WEAPON_SPECIAL = "WEAPON_SPECIAL";
	public const string WEAPON_UPDATE = "WEAPON_UPDATE";

	/// <summary>
	/// The single pending upgrade; null means a new upgrade may start, as IsUpdatable reports.
	/// </summary>
	public BgTimer.BgTimerItem item;

	/// <summary>
	/// While true, both upgrade paths apply the level at once and never add the item to the timer,
	/// so item is null again after each purchase.
	/// </summary>
	private static bool delivery_immediately = true;

	public BgTimer.BgTimerItem AddSpecialSale (WeaponInfo weaponInfo) {
		if (weaponInfo == null) {
			return null;
		}

		// Only one sale stays active: the earlier sale's weapon loses its flag and its timer item
		// is removed before the new sale is set.
		var bgTimerItem = GetSpecialSale ();
		if (bgTimerItem != null) {
			var oldWeaponInfo = ShooterData.Instance.GetWeaponInfo (bgTimerItem.tag);
			oldWeaponInfo.isSpecialSale = false;
			ShooterData.Instance.Update (oldWeaponInfo);
			RemoveSpecialSale (bgTimerItem);
		}
		weaponInfo.isSpecialSale = true;
		// isSpecialSaled stays true after the sale ends, since RemoveSpecialSale resets only
		// isSpecialSale.
		weaponInfo.isSpecialSaled = true;
		weaponInfo.limit_level = 0;
		weaponInfo.limit_unlocked = true;
		ShooterData.Instance.Update (weaponInfo);

		// Reuses a timer item with the same session key if one exists, then resets its expiry to
		// 24 hours from now in UTC.
		BgTimer.BgTimerItem specialSaleItem = BgTimer.Instance.GetItem (WEAPON_SPECIAL+weaponInfo.ID);
		if (specialSaleItem == null) {
			specialSaleItem = new BgTimer.BgTimerItem ();
		}
		specialSaleItem.session = WEAPON_SPECIAL+weaponInfo.ID;
		specialSaleItem.time = DateTime.UtcNow.AddHours (24);
		specialSaleItem.tag = weaponInfo.ID;
		specialSaleItem.isExtraUpdate = false;

		BgTimer.Instance.Add(specialSaleItem);

		return specialSaleItem;
	}

	public override void Awake () {
		base.Awake ();

		// OnTimer receives every posted timer item and picks its action by session.
		EventManager.Instance.Register<BgTimer.BgTimerItem>(OnTimer);
	}

	/// <summary>
	/// Pays the quick price to finish the queued upgrade early.
	/// </summary>
	public void DeliveryNow () {
		// Reloads item from the timer first, so the payment applies to whatever upgrade is queued
		// there.
		item = BgTimer.Instance.GetItem (WEAPON_UPDATE);
		if (item != null) {
			string tag = item.tag;
			if (!string.IsNullOrEmpty(tag)) {
				string[] array = tag.Split(new char[]{ '-' });

				string weapon_id = array[0];
				string part = array[1];
				int level = int.Parse (array[2]);

				var weaponInfo = ShooterData.Instance.GetWeaponInfo (weapon_id);

				var quickPrice = weaponInfo.GetQuickPrice (part);
				var quickPriceType = weaponInfo.GetQuickPriceType (part);

				var itemInfo = ShooterData.Instance.GetItemInfo (quickPriceType);
				// Charges only when the matching item count covers the quick price; otherwise it
				// posts a NotEnough event and leaves the queue as it is.
				if (itemInfo != null && itemInfo.count >= quickPrice) {
					ShooterData.Instance.UpdateItemInfo("Upgrade", itemInfo, -quickPrice, true, true);
					DeliveryWeapon (item);
					// Removed from the timer after delivery so OnTimer cannot deliver the same
					// upgrade again.
					BgTimer.Instance.Remove (item);
					item = null;

					var gameContext = Singleton<GameContext>.Instance;
					gameContext.st_quick_delivery++;
				} else {
					EventManager.Instance.Post<ShooterData.ItemInfoEvent>(
						new ShooterData.ItemInfoEvent(
							itemInfo,
							ShooterData.ItemInfoEvent.Type.NotEnough
						)
					);
				}
			}
		}
	}

	public void DeliveryWeapon (BgTimer.BgTimerItem item) {
		string tag = item.tag;
		if (!string.IsNullOrEmpty(tag)) {
			// Example: tag "gun-PART_RLD-3" splits into id "gun", part "PART_RLD" and level 3.
			string[] array = tag.Split(new char[]{ '-' });
			var id = array[0];
			var part = array[1];
			var level = int.Parse (array[2]);

			DeliveryWeapon (id, part, level);
		}
	}

	public void DeliveryWeapon (string id, string part, int level) {
		var weaponInfo = ShooterData.Instance.GetWeaponInfo (id);
		// A part matching no case changes no level, but the effects and the save below still run.
		switch (part) {
		case PART_ATT:
			weaponInfo.dmgLevel = level;
			break;
		case PART_CRI:
			weaponInfo.criLevel = level;
			break;
		case PART_RLD:
			weaponInfo.rldLevel = level;
			break;
		case PART_ACC:
			weaponInfo.accLevel = level;
			break;
		}

		// Effects are staggered: first halo now, level-up sound at 0.2 s, second halo at 0.4 s.
		Singleton<TaskManager>.Instance.Submit (new UIParticleTask ("weapon_render", "UIHalo101Loader", 1f));

		Handler.Instance.HandleDelay((Handler.Message message) => {
			ShooterSoundManager.Instance.PlayEffect ("fx_levelup", true);
		}, 0.2f);

		Handler.Instance.HandleDelay((Handler.Message message) => {
			Singleton<TaskManager>.Instance.Submit (new UIParticleTask ("weapon_render", "UIHalo103Loader", 1f));
		}, 0.4f);

		// The save runs through ThreadHandler, and the weapon list UI refreshes in the completion
		// callback after the save returns.
		ThreadHandler.Instance.Run<int>(()=> {
			ShooterData.Instance.Update(weaponInfo);
			return 0;
		}, (int _)=> {
			GameObjectPool.Instance.FindComponent<WeaponGoList>("_UI").UpdateInfo();
		});
	}

	public BgTimer.BgTimerItem GetSpecialSale () {
		for (int i = 0; i < BgTimer.Instance.bgTimerItems.Count; i++) {
			var bgTimerItem = BgTimer.Instance.bgTimerItems [i];
			// Returns the first timer item whose session contains the special prefix, or null when
			// there is none.
			if (bgTimerItem.session.Contains (WEAPON_SPECIAL)) {
				return bgTimerItem;
			}
		}
		return null;
	}

	public bool IsUpdatable () {
		return item == null;
	}

	public bool IsUpdating (string part) {
		if (item != null) {
			// Substring match on the tag, so it reports whether the pending upgrade targets this
			// part on any weapon.
			return item.tag.Contains (part);
		}
		return false;
	}

	public bool IsUpdating (WeaponInfo weaponInfo) {
		if (weaponInfo != null) {
			if (item != null) {
				if (!string.IsNullOrEmpty(item.tag)) {
					// Prefix match of the tag against the weapon ID.
					return item.tag.StartsWith (weaponInfo.ID);
				}
			}
		}
		return false;
	}

	void OnTimer (BgTimer.BgTimerItem item) {
		if (item.session.Contains(WEAPON_UPDATE)) {
			DeliveryWeapon (item);

			// Clears the pending upgrade so IsUpdatable reports true again.
			this.item = null;
			GameObjectPool.Instance.FindComponent<WeaponGoList>("_UI").UpdateInfo();
		} else if (item.session.Contains (WEAPON_SPECIAL)) {
			RemoveSpecialSale (item);
		}
	}

	public void RemoveSpecialSale (BgTimer.BgTimerItem item) {
		// The sale timer's tag holds the weapon ID, as set in AddSpecialSale.
		var weaponInfo = ShooterData.Instance.GetWeaponInfo (item.tag);
		weaponInfo.isSpecialSale = false;
		ShooterData.Instance.Update (weaponInfo);
		BgTimer.Instance.Remove (item);
	}

	public override void Start () {
		base.Start ();

		// Picks up an upgrade already queued in the timer under the upgrade session.
		item = BgTimer.Instance.GetItem (WEAPON_UPDATE);
	}

	public void UpdateWeapon (WeaponInfo weaponInfo, string part) {
		int level = 0;

		switch (part) {
		case PART_ATT:
			// Next level, capped at the list length: with 5 entries, a dmgLevel of 4 or 5 both
			// give 5.
			level = Mathf.Min (weaponInfo.dmgList.Length, weaponInfo.dmgLevel + 1);
			break;
		case PART_CRI:
			level = Mathf.Min (weaponInfo.criList.Length, weaponInfo.criLevel + 1);
			break;
		case PART_RLD:
			level = Mathf.Min (weaponInfo.rldList.Length, weaponInfo.rldLevel + 1);
			break;
		case PART_ACC:
			level = Mathf.Min (weaponInfo.accList.Length, weaponInfo.accLevel + 1);
			break;
		}

		// The duration depends only on the target level, not on the part.
		var seconds = weaponInfo.GetUpTime (level);

		UpdateWeapon (weaponInfo, part, level, seconds);
	}

	public void UpdateWeapon (WeaponInfo weaponInfo, string part, int level, int seconds) {
		// Both context fields get the weapon ID before funds are checked, so they are set even
		// when the purchase fails.
		Singleton<GameContext>.Instance.tmp_open_type = weaponInfo.ID;
		Singleton<GameContext>.Instance.tmp_buy_type = weaponInfo.ID;

		var price = weaponInfo.GetUpPrice (part);
		var type = weaponInfo.GetUpPriceType (part);

		var itemInfo = ShooterData.Instance.GetItemInfo (type);
		if (itemInfo != null && itemInfo.count >= price) {
			ShooterData.Instance.UpdateItemInfo("Upgrade", itemInfo, -price, true, true);

			item = new BgTimer.BgTimerItem();
			item.session = WEAPON_UPDATE;
			item.time = DateTime.UtcNow.AddSeconds (seconds);
			// DeliveryWeapon and both IsUpdating overloads parse this "id-part-level" format.
			item.tag = weaponInfo.ID + "-" + part + "-" + level;
			item.isExtraUpdate = false;

			if (delivery_immediately) {
				DeliveryWeapon (item);

				item = null;

				Singleton<FlurryLogger>.Instance.Weapon_Upgrade (weaponInfo.ID, part, Singleton<GameContext>.Instance.st_mission_max, itemInfo.ID);
			} else {
				BgTimer.Instance.Add (item);
			}

			var gameContext = Singleton<GameContext>.Instance;
			// Counted only on a successful purchase, whether it was delivered or queued.
			gameContext.st_weapon_upgrade++;
		} else {
			itemInfo.price = itemInfo.ID;
			EventManager.Instance.Post<ShooterData.ItemInfoEvent>(
				new ShooterData.ItemInfoEvent(
					itemInfo,
					ShooterData.ItemInfoEvent.Type.NotEnough
				)
			);
		}
	}

	/// <summary>
	/// Same level and time derivation as UpdateWeapon; only the price lookup differs.
	/// </summary>
	public void UpdateWeaponOption (WeaponInfo weaponInfo, string part) {
		int level = 0;

		switch (part) {
		case PART_ATT:
			level = Mathf.Min (weaponInfo.dmgList.Length, weaponInfo.dmgLevel + 1);
			break;
		case PART_CRI:
			level = Mathf.Min (weaponInfo.criList.Length, weaponInfo.criLevel + 1);
			break;
		case PART_RLD:
			level = Mathf.Min (weaponInfo.rldList.Length, weaponInfo.rldLevel + 1);
			break;
		case PART_ACC:
			level = Mathf.Min (weaponInfo.accList.Length, weaponInfo.accLevel + 1);
			break;
		}

		var seconds = weaponInfo.GetUpTime (level);

		UpdateWeaponOption (weaponInfo, part, level, seconds);
	}

	public void UpdateWeaponOption (WeaponInfo weaponInfo, string part, int level, int seconds) {
		Singleton<GameContext>.Instance.tmp_open_type = weaponInfo.ID;
		Singleton<GameContext>.Instance.tmp_buy_type = weaponInfo.ID;

		// Uses the option price and option price type rather than the upgrade ones.
		var price = weaponInfo.GetUpOptionPrice (part);
		var type = weaponInfo.GetUpOptionPriceType (part);

		var itemInfo = ShooterData.Instance.GetItemInfo (type);
		if (itemInfo != null && itemInfo.count >= price) {
			ShooterData.Instance.UpdateItemInfo("Upgrade", itemInfo, -price, true, true);

			item = new BgTimer.BgTimerItem();
			item.session = WEAPON_UPDATE;
			item.time = DateTime.UtcNow.AddSeconds (seconds);
			item.tag = weaponInfo.ID + "-" + part + "-" + level;
			item.isExtraUpdate = false;

			if (delivery_immediately) {
				DeliveryWeapon (item);

				item = null;

				Singleton<FlurryLogger>.Instance.Weapon_Upgrade (weaponInfo.ID, part, Singleton<GameContext>.Instance.st_mission_max, itemInfo.ID);
			} else {
				BgTimer.Instance.Add (item);
			}

			var gameContext = Singleton<GameContext>.Instance;
			gameContext.st_weapon_upgrade++;
		} else {
			// Unlike UpdateWeapon, this branch posts itemInfo without changing its price.
			EventManager.Instance.Post<ShooterData.ItemInfoEvent>(
				new ShooterData.ItemInfoEvent(
					itemInfo,
					ShooterData.ItemInfoEvent.Type.NotEnough
				)
			);
		}
	}
}
