/*
 * Drives the weapon panel UI state, whose root object is weapon_01panel and whose key is
 * STATE_WEAPON. Reset passes the WeaponInfo given as the first message to the WeaponGoList under
 * _UI.
 */
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Datas.Sqlites;
using Jalrinor.Datas.Sqlites.Orm;
using Jalrinor.Excel;
public class WeaponState : AbsShooterMainCoroutineUIState
{
	public object[] msgs;

	#region implemented abstract members of UIState
	public override string GoName ()
	{
		return "weapon_01panel";
	}

	public override string Key ()
	{
		return "STATE_WEAPON";
	}

	/// <summary>
	/// Reset the specified fromState and messages.
	/// fromState：激活这个state的UIState,即上一个UIState.
	/// messages:激活这个UIState时的传递的参数.
	/// 这个方法，用于初始化this UISTate时的回调
	/// </summary>
	/// <param name="fromState">From state.</param>
	/// <param name="messages">Messages.</param>
	public override void Reset (Jalrinor.UI.AbsUIState fromState, params object[] messages)
	{
		if(messages != null &&　messages.Length>0)
		{
			// The messages are kept so that a later Reset with no messages shows the last weapon
			// again.
			msgs = messages;
			WeaponInfo weaponInfo = (WeaponInfo)messages[0];
			GameObjectPool.Instance.FindComponent<WeaponGoList> ("_UI").Reset (weaponInfo);
		}
		else
		{
			WeaponInfo weaponInfo = (WeaponInfo)msgs[0];
			GameObjectPool.Instance.FindComponent<WeaponGoList> ("_UI").Reset (weaponInfo);
		}
	}

	#endregion

}
