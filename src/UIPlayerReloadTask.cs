/*
 * Drives the reload indicator. With show false, it hides the ring, its background and the timer
 * label and brings back the idle crosshair point. With show true, it plays a reload sound, shows
 * those widgets and counts down, filling the ring as time passes.
 */
using System;
using System.Collections;
using Jalrinor.Cs;

public class UIPlayerReloadTask : AbsShooterCoroutineTask
{
	private float time;

	private bool show = true;

	public UIPlayerReloadTask(bool show, float time = 0f)
	{
		this.show = show;
		// The extra 0.1 s means the default time of 0 still fills the ring over 0.1 s.
		this.time = time + 0.1f;
	}

	public override IEnumerator OnProccess()
	{
		if (!this.show)
		{
			TweenProgress tp = GameObjectPool.Instance.FindComponent<TweenProgress>("war_01_ring_02");
			tp.enabled = false;
			GameObjectPool.Instance.FindComponent<UISprite>("war_01_ring_02").enabled = false;
			GameObjectPool.Instance.FindComponent<UISprite>("war_01_bg04").enabled = false;
			GameObjectPool.Instance.FindComponent<UISprite>("crosshair_point_normal").enabled = true;
			UILabel timeLabel = GameObjectPool.Instance.FindComponent<UILabel>("war_01_time02");
			timeLabel.enabled = false;
			yield return null;
		}
		else
		{
			AbsCombatantController controller = (AbsCombatantController)SingletonScript<GameManager>.Instance.inputController;
			// Weapon type 2 gets fx_reload2, and every other type gets fx_reload1.
			if (controller.weapon.weaponInfo.type == 2)
			{
				SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_reload2", false);
			}
			else
			{
				SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_reload1", false);
			}
			UISprite ring = GameObjectPool.Instance.FindComponent<UISprite>("war_01_ring_02");
			ring.enabled = true;
			GameObjectPool.Instance.FindComponent<UISprite>("war_01_bg04").enabled = true;
			GameObjectPool.Instance.FindComponent<UISprite>("crosshair_point_normal").enabled = false;
			UILabel timeLabel = GameObjectPool.Instance.FindComponent<UILabel>("war_01_time02");
			timeLabel.enabled = true;
			float totalTime = this.time;
			// Each frame subtracts GameManager's DeltaTime from the field and clamps it at 0. For
			// example, time 2 gives a total of 2.1 s; after 0.7 s the label reads 1.4 and the ring
			// is one third full.
			while (this.time >= 0.003f)
			{
				this.time -= SingletonScript<GameManager>.Instance.DeltaTime;
				this.time = Math.Max(this.time, 0f);
				timeLabel.text = this.time.ToString("0.0");
				ring.fillAmount = (totalTime - this.time) / totalTime;
				yield return null;
			}
			yield break;
		}
		yield break;
	}
}
