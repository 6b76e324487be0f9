/*
 * Drives the level-up panel as a dialog UI state. Entering it shows levelup_01panel, hands the
 * level's reward to ShooterData and fills the level and reward labels. It then schedules timed
 * callbacks that play tweens, sounds and particles and reveal the stat lines and button.
 * Suppressed and Usurped both hide the panel again. Each handler yields one frame and returns, so
 * the scheduled callbacks run after entering has already finished.
 */
using UnityEngine;
using System.Collections;

public class LevelupState : AbsShooterDialogCoroutineUIState {
	
	public override string GoName() {
		return "levelup_01panel";
	}
	
	public override bool IsShowFeatureView(){
		return true;
	}
	
	public override string Key() {
		return "STATE_LEVELUP";
	}
	
	public override IEnumerator Suppressed(Jalrinor.UI.AbsUIState state, params object[] messages) {
		GameObjectPool.Instance.Find("levelup_01panel").SetActiveRecursively(false);
		
		yield return null;
	}
	
	public override IEnumerator Usurp(Jalrinor.UI.AbsUIState state, params object[] messages) {
		GameObjectPool.Instance.Find("levelup_01panel").SetActiveRecursively(true);

		LevelupAdapter levelupAdapter = GameObjectPool.Instance.FindComponent<LevelupAdapter>("_UI");

		// GetLevelup supplies the reward for the current level. Its type selects the ItemInfo, and
		// its count is passed to UpdateItemInfo under the Mission tag and also shown on the panel.
		Jalrinor.Excel.Levelup levelup = ShooterData.Instance.GetLevelup();
		Jalrinor.Excel.ItemInfo rewardInfo = ShooterData.Instance.GetItemInfo(levelup.type);
		ShooterData.Instance.UpdateItemInfo("Mission", rewardInfo, levelup.count, true, true);
		
		NGUIRes.SetText(levelupAdapter.level, "Level " + Jalrinor.Cs.Singleton<GameContext>.Instance.player_level);
		
		//奖励图标
        NGUIRes.SetIcon(levelupAdapter.rewardIcon, rewardInfo.icon, true);
		//奖励描述： + 1000
        NGUIRes.SetText(levelupAdapter.rewardCount, "+ " + levelup.count);
		
		// The money widget starts hidden and is re-enabled only by the 1.7 delay callback,
		// together with its halo particle.
		GameObjectPool.Instance.FindComponent<UIWidget>("levelup_01_money01").enabled = false;
		
		// The delays are staggered. At 0.1 the title tweens start; at 0.75 timeScale becomes 1
		// with a halo particle and the first sound; at 1.5 the second sound plays; at 1.7 the
		// stats and button appear. ResetToBeginning before enabling makes each tween replay from
		// its start.
		Jalrinor.Cs.SingletonScript<Handler>.Instance.HandleDelay(msg => {
			TweenScale ts = GameObjectPool.Instance.FindComponent<TweenScale>("levelup_01_levelup01");
			TweenAlpha ta = GameObjectPool.Instance.FindComponent<TweenAlpha>("levelup_01_levelup01");
			ts.ResetToBeginning();
			ts.enabled = true;
			ta.ResetToBeginning();
			ta.enabled = true;
		}, 0.1f);

		Jalrinor.Cs.SingletonScript<Handler>.Instance.HandleDelay(msg => {
			Jalrinor.Cs.SingletonScript<ShooterGameTricker>.Instance.timeScale = 1f;
			Jalrinor.Cs.Singleton<Jalrinor.Tasks.TaskManager>.Instance.Submit(new UIParticleTask("levelup_01_levelup01", "UIHalo101Loader", 1f));
		}, 0.75f);

		Jalrinor.Cs.SingletonScript<Handler>.Instance.HandleDelay(msg => {
			GameObjectPool.Instance.FindComponent<UIWidget>("levelup_01_money01").enabled = true;
			GameObjectPool.Instance.FindComponent<UIWidget>("levelup_01_txt03").enabled = true;
			GameObjectPool.Instance.FindComponent<UIWidget>("levelup_01_txt102").enabled = true;
			Jalrinor.Excel.Levelup l = ShooterData.Instance.GetLevelup();
			Jalrinor.Excel.Levelup l2 = ShooterData.Instance.GetLastLevelup();
			
			// GetLastLevelup gives the before values and GetLevelup the after values.
			// [00ff00]...[-] is NGUI colour markup, so with HP 100 then 120 the label reads HP:
			// 100 -> 120, with 120 in green.
			GameObjectPool.Instance.FindComponent<UILabel>("levelup_01_txt103").text = string.Format("HP: {0} -> [00ff00]{1}[-]", l2.hp, l.hp);
			GameObjectPool.Instance.FindComponent<UILabel>("levelup_01_txt104").text = string.Format("Energy: {0} -> [00ff00]{1}[-]", l2.energy, l.energy);
			GameObjectPool.Instance.FindComponent<UIWidget>("levelup_01_txt103").enabled = true;
			GameObjectPool.Instance.FindComponent<UIWidget>("levelup_01_txt104").enabled = true;
			GameObjectPool.Instance.FindComponent<UIWidget>("levelup_01_btn01").enabled = true;
			GameObjectPool.Instance.FindComponent<UIWidget>("levelup_01_txt105").enabled = true;
		}, 1.7f);

		Jalrinor.Cs.SingletonScript<Handler>.Instance.HandleDelay(msg => {
			Jalrinor.Cs.SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_levelup", false);
		}, 0.75f);

		Jalrinor.Cs.SingletonScript<Handler>.Instance.HandleDelay(msg => {
			Jalrinor.Cs.SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_levelup1", false);
		}, 1.5f);

		Jalrinor.Cs.SingletonScript<Handler>.Instance.HandleDelay(msg => {
			Jalrinor.Cs.SingletonScript<ShooterGameTricker>.Instance.timeScale = 1f;
			Jalrinor.Cs.Singleton<Jalrinor.Tasks.TaskManager>.Instance.Submit(new UIParticleTask("levelup_01_money01", "UIHalo103Loader", 1f));
		}, 1.7f);
		
		yield return null;
	}
	
	public override IEnumerator Usurped(Jalrinor.UI.AbsUIState state, params object[] messages) {
		GameObjectPool.Instance.Find("levelup_01panel").SetActiveRecursively(false);
		
		yield return null;
	}
	
	/// <summary>
	/// Reads always return true, while writes still go to the base property.
	/// </summary>
	public override bool IsAvailable{
		get {
			return true;
		}
		set {
			base.IsAvailable = value;
		}
	}
}
