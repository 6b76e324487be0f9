/*
 * Keeps the tween ut enabled to match the setting_shop flag. The flag is read in Awake, a listener
 * then restarts the tween and resets the label alpha to 1 on each change, and OnDestroy removes
 * that listener.
 */
using UnityEngine;
using Jalrinor.Cs;

public class ShopAlpha : MonoBehaviour
{
	public UITweener ut;

	void Awake ()
	{
		var shop = Singleton<GameContext>.Instance.setting_shop;
		ut.enabled = shop;
		Singleton<GameContext>.Instance.RegisterKvListener<bool>("setting_shop", OnChange);
	}

	void OnChange(string key, bool oldValue, bool newValue, object[] messages)
	{
		try {
			ut.ResetToBeginning();
			ut.enabled = newValue;
			ut.GetComponent<UILabel>().alpha = 1f;
		} catch (System.Exception ex) {
			Dev.Log.E(ex);
		}
	}

	void OnDestroy()
	{
		Singleton<GameContext>.Instance.UnregisterKvListener<bool>("setting_shop", OnChange);
	}
}
