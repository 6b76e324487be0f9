/*
 * Shows hit feedback. It restarts the blood overlay fade and blurs the player camera on about one
 * hit in five. When an attacker item is given, it also flashes one of four arrow sprites, chosen
 * by where the attacker lies on screen.
 */
using Jalrinor.Cs;
using UnityEngine;

public class UIPlayerAttackedTask : AbsShooterNormalTask
{
	private AbsItem item;

	public UIPlayerAttackedTask(AbsItem item)
	{
		this.item = item;
	}

	public override void OnProccess()
	{
		TweenAlpha tweenAlpha = goPool.FindComponent<TweenAlpha>("blood");
		tweenAlpha.ResetToBeginning();
		tweenAlpha.enabled = true;
		if (Random.value > 0.8f)
		{
			BlurEffectWrapper blurEffectWrapper = goPool.FindComponent<BlurEffectWrapper>("PlayerCamera");
			blurEffectWrapper.Begin();
		}
		if (this.item != null)
		{
			Vector2 vector = Camera.main.WorldToScreenPoint(this.item.transform.position);
			string name = "bloodarrow_01";
			// The horizontal offset is checked before the vertical one, with a 10-pixel dead zone.
			// On a 1280-wide screen, x = 900 gives 260 > 10 and picks bloodarrow_04; near the
			// centre the choice stays bloodarrow_01.
			if (vector.x - (float)Screen.width / 2f > 10f)
			{
				name = "bloodarrow_04";
			}
			else if (vector.x - (float)Screen.width / 2f < -10f)
			{
				name = "bloodarrow_02";
			}
			else if (vector.y - (float)Screen.height / 2f < -10f)
			{
				name = "bloodarrow_03";
			}
			else if (vector.y - (float)Screen.height / 2f > 10f)
			{
				name = "bloodarrow_01";
			}
			TweenAlpha arrowTweenAlpha = goPool.FindComponent<TweenAlpha>(name);
			arrowTweenAlpha.ResetToBeginning();
			arrowTweenAlpha.duration = 0.5f;
			arrowTweenAlpha.enabled = true;
		}
	}
}
