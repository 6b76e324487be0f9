/*
 * Runs the main menu screen as a coroutine UI state keyed "STATE_MAIN" and tied to the
 * "mainmenu_01panel" object. Suppress and Usurp follow the same steps. They reset every
 * WeaponAdapter on "_UI", zero the player's local rotation and, on high system levels in the
 * ShooterMain scene, reset the collection counter. Each then shows the panel directly or waits for
 * the base coroutine, and finally resets the special-sale timer. LastState sends back navigation
 * to the quit state.
 */
using System.Collections;
using UnityEngine;
using Jalrinor;
using Jalrinor.Net;
using Jalrinor.UI;
using Jalrinor.Cs;

public class MainState : AbsShooterMainCoroutineUIState
{
	public MainState()
		: base()
	{
	}

	public override string GoName()
	{
		return "mainmenu_01panel";
	}

	public override string Key()
	{
		return "STATE_MAIN";
	}

	/// <summary>
	/// Only resets the sale timer; Suppress calls this directly on its STATE_NET path, which skips
	/// the base coroutine.
	/// </summary>
	public override void Reset(Jalrinor.UI.AbsUIState fromState, params object[] messages)
	{
		GameObjectPool.Instance.FindComponent<SpecialSaleTime>("SpecialSaleTime").Reset();
	}

	public override IEnumerator Suppress(Jalrinor.UI.AbsUIState state, params object[] messages)
	{
		GameObject go = GameObjectPool.Instance.Find("_UI");
		WeaponAdapter[] weaponAdapter = go.GetComponents<WeaponAdapter>();
		// GetComponents returns all WeaponAdapter components on "_UI", so each one is reset, not
		// only the first.
		for (int i = 0; i < weaponAdapter.Length; i++)
		{
			weaponAdapter[i].Reset();
		}

		GameObjectPool.Instance.Find("player").transform.localEulerAngles = Vector3.zero;
		// Both conditions must hold; in other scenes or on lower system levels the counter keeps
		// its value.
		if(SysInfoManager.IsSysLevelHigh && "ShooterMain".Equals(Application.loadedLevelName))
		{
			GameObjectPool.Instance.FindComponent<CollectionCount>("CollectionCount").Reset();
		}

		// Coming from STATE_NET, the panel is activated at once and Reset runs instead of
		// base.Suppress; any other state waits for base.Suppress to finish.
		if("STATE_NET".Equals(state.Key()))
		{
			GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(true);
			Reset(state, messages);
		}
		else
		{
			yield return StartCoroutine(base.Suppress(state, messages));
		}

		// True when both the upgrade and mission tutorial flags are set, or when tutorials_all is
		// false.
		if((GameContext.Instance.tutorials_upgrade && GameContext.Instance.tutorials_mission) || !GameContext.Instance.tutorials_all)
		{
			SingletonScript<Handler>.Instance.HandleDelay((a) =>
			{
				if(ShooterDailyBonus.Instance.IsAvailable())
				{
					ShooterDailyBonus bonus = ShooterDailyBonus.Instance;
				}
			}, 0.05f);
		}

		GameObjectPool.Instance.FindComponent<SpecialSaleTime>("SpecialSaleTime").Reset();
		yield return null;
	}

	public override IEnumerator Usurp(Jalrinor.UI.AbsUIState state, params object[] messages)
	{
		GameObject go = GameObjectPool.Instance.Find("_UI");
		WeaponAdapter[] weaponAdapter = go.GetComponents<WeaponAdapter>();
		for (int i = 0; i < weaponAdapter.Length; i++)
		{
			weaponAdapter[i].Reset();
		}

		if(SysInfoManager.IsSysLevelHigh && "ShooterMain".Equals(Application.loadedLevelName))
		{
			GameObjectPool.Instance.FindComponent<CollectionCount>("CollectionCount").Reset();
		}

		GameObjectPool.Instance.Find("player").transform.localEulerAngles = Vector3.zero;
		// A null state means there is no prior state, so the panel is activated directly rather
		// than passing null to base.Usurp.
		if (state == null)
		{
			GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(true);
			yield return null;
		}
		else
		{
			yield return StartCoroutine(base.Usurp(state, messages));
		}

		if((GameContext.Instance.tutorials_upgrade && GameContext.Instance.tutorials_mission) || !GameContext.Instance.tutorials_all)
		{
			SingletonScript<Handler>.Instance.HandleDelay((a) => 
			{ 
				if(ShooterDailyBonus.Instance.IsAvailable())
				{
					ShooterDailyBonus bonus = ShooterDailyBonus.Instance;
				}
			}, 0.03f);
		}

		GameObjectPool.Instance.FindComponent<SpecialSaleTime>("SpecialSaleTime").Reset();

		// The first Usurp sets tmp_ad to true; later calls find it already true and leave it
		// unchanged.
		if (!GameContext.Instance.tmp_ad)
		{
			GameContext.Instance.tmp_ad = true;
		}
	}

	public override AbsUIState LastState
	{
		get { return SingletonScript<ShooterUIManager>.Instance.Get("STATE_QUIT"); }
	}
}
