/*
 * Keeps a label showing how many of one item is held, white when above zero and red otherwise,
 * updating from ItemInfo events after a first read in Start.
 */
using UnityEngine;
using Jalrinor.Excel;
using Jalrinor.Events;

public class UIItemCountLabel : MonoBehaviour
{
	public string itemId;
	public UILabel label;

	void OnDestroy()
	{
		EventManager.Instance.Unregister<ItemInfo>(OnItemUpdate);
	}

	void OnItemUpdate(ItemInfo itemInfo)
	{
		if (itemInfo.ID == itemId)
		{
			label.text = itemInfo.count.ToString();
			if (itemInfo.count > 0)
			{
				label.color = Color.white;
			}
			else
			{
				label.color = Color.red;
			}
		}
	}

	void Start()
	{
		if (label == null)
		{
			// Falls back to a UILabel on the same object.
			label = GetComponent<UILabel>();
		}
		OnItemUpdate(ShooterData.Instance.GetItemInfo(itemId));
		EventManager.Instance.Register<ItemInfo>(OnItemUpdate);
	}
}
