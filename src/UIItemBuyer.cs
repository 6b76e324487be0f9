/*
 * Shows one item's name, owned count, icon and price from ShooterData and buys one unit when the
 * buy button is clicked. It listens for ItemInfo events only while itemId is set, and refreshes
 * when the changed item is its own.
 */
using UnityEngine;
using System;
using Jalrinor.Excel;
using Jalrinor.Events;

public class UIItemBuyer : MonoBehaviour
{
	//道具ID
	public string itemId;

	//道具界面组
	public ItemView itemView;

	[Serializable]
	public class ItemView
	{
		public UISprite icon;
		public UILabel name;
		public UILabel count;
		public UISprite priceIcon;
		public UILabel price;
		public NGUIClick buy;
	}

	void OnDestroy()
	{
		if (!String.IsNullOrEmpty(itemId))
		{
			EventManager.Instance.Unregister<ItemInfo>(this.OnItemChange);
		}
	}

	void OnItemBuy(GameObject go, object obj)
	{
		ShooterData.Instance.BuyItemInfo(itemId, 1, null, null);
	}

	void OnItemChange(ItemInfo itemInfo)
	{
		if (!String.IsNullOrEmpty(itemId) && itemId.Equals(itemInfo.ID))
		{
			Refresh();
		}
	}

	void Refresh()
	{
		ItemInfo itemInfo = ShooterData.Instance.GetItemInfo(itemId);
		if (itemInfo != null)
		{
			if (itemView.name != null)
			{
				itemView.name.text = itemInfo.name.ToString();
			}
			if (itemView.count != null)
			{
				itemView.count.text = itemInfo.count.ToString();
			}
			if (itemView.price != null)
			{
				itemView.price.text = itemInfo.price_count.ToString();
			}
			NGUIRes.SetIcon(itemView.icon, itemInfo.icon, true);
			if (itemView.priceIcon != null) {
				// The item's price field is itself an item id, whose icon is shown beside the
				// price.
				ItemInfo priceItem = ShooterData.Instance.GetItemInfo(itemInfo.price);
				NGUIRes.SetIcon(itemView.priceIcon, priceItem.icon, true);
			}
			if (itemView.buy != null)
			{
				// Clearing first keeps repeated refreshes from stacking several purchase handlers
				// on the button.
				itemView.buy.ClearListener();
				itemView.buy.onClick += OnItemBuy;
			}
		}
	}

	void Start()
	{
		if (!String.IsNullOrEmpty(itemId))
		{
			// Registration depends on a non-empty itemId so that the matching check in OnDestroy
			// unregisters exactly what was registered.
			EventManager.Instance.Register<ItemInfo>(this.OnItemChange);
			Refresh();
		}
	}
}
