/*
 * Dialog state STATE_REWARD for reward_dialogpanel, shown immediately and with the feature view.
 * When usurped, it shows any TipsDialog message on RewardDialog, activates the panel and scales it
 * up from 0.3 to full size over 0.3 seconds with a pop-in sound. After waiting that long, it
 * submits a halo particle task.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Jalrinor;
using Jalrinor.Cs;
using Jalrinor.UI;
using Jalrinor.Tasks;

public class RewardDialogState : AbsShooterDialogCoroutineUIState
{
	public override string GoName ()
	{
		return "reward_dialogpanel";
	}

	public override string Key ()
	{
		return "STATE_REWARD";
	}
	
		public override bool IsShowFeatureView()
	{
		return true;
	}
	
	public override ShowType GetShowType()
	{
		return ShowType.Immediately;
	}

	//成功和失败界面点击继续对话框的处理
	public override IEnumerator Usurp (Jalrinor.UI.AbsUIState state, params object[] messages)
	{ 
		ShooterMessageHelper.OnType(messages).Case((TipsDialog.Message message)=>{
			GameObjectPool.Instance.FindComponent<TipsDialog>("RewardDialog").Show(message);
		});

		GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(true);
        TweenScale taCenter = GameObjectPool.Instance.FindComponent<TweenScale>(GoName());
        UIHelper.Begin(taCenter, new Vector3(0.3f, 0.3f, 1), new Vector3(1f, 1f, 1), 0.3f, UITweener.Style.Once);
		ShooterSoundManager.Instance.PlayEffect("fx_menu_popin", false);
		// Waiting the tween's 0.3 seconds lets the panel reach full size before the particle
		// effect starts.
		yield return new WaitForSeconds(0.3f);
		
		TaskManager.Instance.Submit(new UIParticleTask("reward_dialog_image01","UIHalo103Loader",1f));
	}
}
