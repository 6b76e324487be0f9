/*
 * Builds a skill panel from GameContext and ShooterData. Start fills three slots from the player's
 * skill IDs plus one random-skill slot, and attaches click and press handlers to each. Buying an
 * equipped skill purchases three units through ShooterData.BuyItemInfo. The random slot instead
 * takes its price straight out of the player's currency, draws a skill with
 * ShooterData.RandomSkill and stores it as GameContext.player_skill_extra. Holding a tips button
 * opens the STATE_SKILLTIPS dialog, and releasing it returns to the previous UI state.
 */
using System;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Events;
using Jalrinor.Excel;
using Jalrinor.UI;

public class SkillAdapter : MonoBehaviour
{
	/// <summary>
	/// Widgets for one slot. The buy and tips clicks carry the slot's data in their obj field, and
	/// the handlers receive it as their object argument.
	/// </summary>
	[Serializable]
	public class SkillView
	{
		public UISprite icon;

		public UILabel name;

		public UILabel count;

		public UISprite priceIcon;

		public UILabel price;

		public NGUIClick buy;

		public NGUIClick tips;
	}

	public SkillAdapter.SkillView randomSkill;

	public SkillAdapter.SkillView skill1;

	public SkillAdapter.SkillView skill2;

	public SkillAdapter.SkillView skill3;

	public UILabel randomSkillDescription;

	/// <summary>
	/// Passes quantity 3 to BuyItemInfo. The purchase effects sit in the delegate, so they happen
	/// only when BuyItemInfo invokes it: a sound, st_support_purchased raised by 3, and a "+3"
	/// balloon rising from the clicked button.
	/// </summary>
	private void OnBuySkillClick(GameObject go, object obj)
	{
		ItemInfo itemInfo = (ItemInfo)obj;
		ShooterData.Instance.BuyItemInfo(itemInfo, 3, delegate(ItemInfo info)
		{
			SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_moneyout", false);
			GameContext gameContext = Singleton<GameContext>.Instance;
			gameContext.st_support_purchased += 3;
			SingletonScript<UIBallon>.Instance.Show_Change(go.transform.position, itemInfo.icon, "+3", new Vector3(0f, 100f, 0f), new Vector3(0f, 0f, 0f), 0.75f);
		}, null);
	}

	/// <summary>
	/// Handles the random slot's buy button, whose obj is the ItemInfo set in Start. With enough
	/// currency it deducts one unit's price, saves the change, draws a skill and updates the ready
	/// screen. Otherwise it records the item and posts a NotEnough event without charging anything.
	/// </summary>
	public void OnRandomSkillClick(GameObject go, object obj)
	{
		ItemInfo itemInfo = (ItemInfo)obj;
		ItemInfo priceInfo = ShooterData.Instance.GetItemInfo(itemInfo.price);
		// Charges one unit: with price_count 50 and a balance of 120 the check passes, and the
		// balance becomes 70 before UpdateItemInfo saves it.
		int cost = itemInfo.price_count * 1;
		if (priceInfo.count >= cost)
		{
			SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_moneyout", false);
			priceInfo.count -= cost;
			ShooterData.Instance.UpdateItemInfo("Buy", priceInfo, 0, true, true);
			GameObjectPool.Instance.FindComponent<UILabel>("ready_01_time01").enabled = true;
			GameObjectPool.Instance.FindComponent<UISprite>("ready_01_warning02").enabled = true;
			SkillInfo skillInfo = ShooterData.Instance.RandomSkill();
			Singleton<GameContext>.Instance.player_skill_extra = skillInfo.ID;
			this.randomSkillDescription.text = skillInfo.description;
			GameObjectPool.Instance.FindComponent<UIWidget>("ready_01_time01").enabled = true;
			GameObjectPool.Instance.FindComponent<UIWidget>("ready_01_warning02").enabled = true;
			// tmp_energy_free ends up true only for a skill tagged EnergyExtra. Both branches set
			// it before resetting the ReadyAdapter on _UI.
			if (skillInfo.tag == "EnergyExtra")
			{
				Singleton<GameContext>.Instance.tmp_energy_free = true;
				GameObjectPool.Instance.FindComponent<ReadyAdapter>("_UI").Reset();
			}
			else
			{
				Singleton<GameContext>.Instance.tmp_energy_free = false;
				GameObjectPool.Instance.FindComponent<ReadyAdapter>("_UI").Reset();
			}
			Singleton<Jalrinor.Tasks.TaskManager>.Instance.Submit(new UIParticleTask("ready_01_start01", "UIHalo103Loader", 1f));
		}
		else
		{
			// Nothing is deducted on this path. The item ID is stored as both tmp_open_type and
			// tmp_buy_type before the event is posted.
			Singleton<GameContext>.Instance.tmp_open_type = itemInfo.ID;
			Singleton<GameContext>.Instance.tmp_buy_type = itemInfo.ID;
			EventManager.Instance.Post<ShooterData.ItemInfoEvent>(new ShooterData.ItemInfoEvent(itemInfo, ShooterData.ItemInfoEvent.Type.NotEnough));
		}
	}

	/// <summary>
	/// obj is a SkillInfo for the three equipped slots (set in SetSkill) and an ItemInfo for the
	/// random slot (set in Start). Both cases build the same dialog from the localization keys ID +
	/// "name" and ID. A press pushes STATE_SKILLTIPS and a release calls Last to leave it; both
	/// dialog callbacks also call Last.
	/// </summary>
	private void OnTipsClick_pressed(GameObject go, bool pressed, object obj)
	{
		if (pressed)
		{
			if (obj is SkillInfo)
			{
				SkillInfo skillInfo = (SkillInfo)obj;
				object[] messages = new object[]
				{
					new TipsDialog.Message(string.Empty, Localization.Get(skillInfo.ID + "name"), Localization.Get(skillInfo.ID), "OK", skillInfo.icon, delegate
					{
						SingletonScript<ShooterUIManager>.Instance.Last(new object[0]);
					}, delegate
					{
						SingletonScript<ShooterUIManager>.Instance.Last(new object[0]);
					}, false)
				};
				SingletonScript<ShooterUIManager>.Instance.Next("STATE_SKILLTIPS", messages);
			}
			else
			{
				ItemInfo itemInfo = (ItemInfo)obj;
				object[] itemMessages = new object[]
				{
					new TipsDialog.Message(string.Empty, Localization.Get(itemInfo.ID + "name"), Localization.Get(itemInfo.ID), "OK", itemInfo.icon, delegate
					{
						SingletonScript<ShooterUIManager>.Instance.Last(new object[0]);
					}, delegate
					{
						SingletonScript<ShooterUIManager>.Instance.Last(new object[0]);
					}, false)
				};
				SingletonScript<ShooterUIManager>.Instance.Next("STATE_SKILLTIPS", itemMessages);
			}
		}
		else
		{
			SingletonScript<ShooterUIManager>.Instance.Last(new object[0]);
		}
	}

	/// <summary>
	/// The skill's ID is also looked up as an item. That item's price field is itself an item ID,
	/// naming the currency whose icon is shown next to the price. Handlers are added with +=, so
	/// each call on the same view adds another subscription.
	/// </summary>
	private void SetSkill(SkillAdapter.SkillView skillView, SkillInfo skillInfo)
	{
		ItemInfo itemInfo = ShooterData.Instance.GetItemInfo(skillInfo.ID);
		ItemInfo priceInfo = ShooterData.Instance.GetItemInfo(itemInfo.price);
		skillView.name.text = Localization.Get(skillInfo.ID + "name");
		// Shows the cost of three units, the quantity that OnBuySkillClick buys.
		skillView.price.text = (itemInfo.price_count * 3).ToString();
		NGUIRes.SetIcon(skillView.icon, skillInfo.icon, true);
		NGUIRes.SetIcon(skillView.priceIcon, priceInfo.icon, true);
		NGUIClick buyClick = skillView.buy.GetComponent<NGUIClick>();
		buyClick.obj = itemInfo;
		buyClick.onClick += new NGUIClick.OnClick(this.OnBuySkillClick);
		skillView.tips.obj = skillInfo;
		skillView.tips.onPress += new NGUIClick.OnPressed(this.OnTipsClick_pressed);
	}

	private void Start()
	{
		SkillInfo firstSkill = ShooterData.Instance.GetSkillInfo(Singleton<GameContext>.Instance.player_skill1);
		SkillInfo secondSkill = ShooterData.Instance.GetSkillInfo(Singleton<GameContext>.Instance.player_skill2);
		SkillInfo thirdSkill = ShooterData.Instance.GetSkillInfo(Singleton<GameContext>.Instance.player_skill3);
		this.SetSkill(this.skill1, firstSkill);
		this.SetSkill(this.skill2, secondSkill);
		this.SetSkill(this.skill3, thirdSkill);
		ItemInfo randomSkillInfo = ShooterData.Instance.GetRandomSkill();
		ItemInfo priceInfo = ShooterData.Instance.GetItemInfo(randomSkillInfo.price);
		// The random slot shows a single unit's price, matching the one-unit charge in
		// OnRandomSkillClick.
		this.randomSkill.price.text = randomSkillInfo.price_count.ToString();
		this.randomSkill.name.text = Localization.Get(randomSkillInfo.ID + "name");
		NGUIRes.SetIcon(this.randomSkill.priceIcon, priceInfo.icon, true);
		this.randomSkill.buy.obj = randomSkillInfo;
		this.randomSkill.buy.onClick += new NGUIClick.OnClick(this.OnRandomSkillClick);
		this.randomSkill.tips.obj = randomSkillInfo;
		this.randomSkill.tips.onPress += new NGUIClick.OnPressed(this.OnTipsClick_pressed);
	}
}
