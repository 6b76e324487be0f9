/*
 * Dialog UI state that shows and hides the pooled GameObject named by GoName, using the animation
 * chosen by GetShowType. UpDown slides vertically, Scale grows or shrinks between 0.3 and 1, and
 * Immediately has no tween. Each path plays a pop-in or pop-out sound. Suppress and Usurp activate
 * the object and animate it in; Suppressed and Usurped animate it out and then deactivate it. Each
 * wait equals its tween's length, so a coroutine ends when its tween does.
 */
using System.Collections;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Tasks;
using Jalrinor.UI;

public abstract class AbsShooterDialogCoroutineUIState : AbsShooterCoroutineUIState 
{
    /// <summary>
    /// The setter writes lastState directly instead of going through the base setter, while reading
    /// still uses the base getter.
    /// </summary>
    public override AbsUIState LastState
    {
        get
        {
            return base.LastState;
        }
        set
        {
            this.lastState = value;
        }
    }

    public enum ShowType
    {
        UpDown,
        Scale,
        Immediately,
    }

    /// <summary>
    /// Subclasses override this to pick Scale or Immediately; the default is the vertical slide.
    /// </summary>
    public virtual ShowType GetShowType()
    {
        return ShowType.UpDown;
    }

    public abstract string GoName();
    
    public abstract bool IsShowFeatureView();
    
    /// <summary>
    /// This replaces the parent Suppress, so the early exit for an incoming dialog does not apply
    /// here.
    /// </summary>
    public override IEnumerator Suppress(AbsUIState state, params object[] messages)
    {
        GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(true);
        switch (GetShowType())
        {
            case ShowType.UpDown:
				// The anchor moves from (0.5, 1.5) to (0.5, 0.5) in 0.3 s, so the dialog drops
				// from one anchor unit above centre into the middle.
				TweenAnchor taCenter = GameObjectPool.Instance.FindComponent<TweenAnchor>(GoName());
				UIHelper.Begin(taCenter, new Vector2(0.5f, 1.5f), new Vector2(0.5f, 0.5f), 0.3f, UITweener.Style.Once, null);

				SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_menu_popin", false);

				// The wait matches the tween's 0.3 s, so the caller resumes only after the slide
				// ends.
				yield return new WaitForSeconds(0.3f);
                break;
            case ShowType.Scale:
                GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(true);
				TweenScale tsCenter = GameObjectPool.Instance.FindComponent<TweenScale>(GoName());
				// Scale goes from 0.3 to 1 on x and y over 0.1 s, with z kept at 1.
				UIHelper.Begin(tsCenter, new Vector3(0.3f, 0.3f, 1), new Vector3(1, 1, 1), 0.1f, UITweener.Style.Once, null);
				SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_menu_popin", false);
				yield return new WaitForSeconds(0.1f);
                break;
			// No tween runs here, so the coroutine finishes on the same frame after the sound.
			case ShowType.Immediately:
                SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_menu_popin", false);
                break;
        }
    }

    public override IEnumerator Suppressed(AbsUIState state, params object[] messages)
    {
        switch (GetShowType())
        {
            case ShowType.UpDown:
				TweenPosition pos = GameObjectPool.Instance.FindComponent<TweenPosition>(GoName());
				// This path tweens position rather than anchor, from y 0 up to y 700 over 0.3 s.
				UIHelper.Begin(pos, new Vector2(0, 0), new Vector2(0, 700), 0.3f, UITweener.Style.Once, null);
				SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_menu_popout", false);
				yield return new WaitForSeconds(0.3f);
                break;
            case ShowType.Scale:
                GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(true);
                TweenScale tsCenter = GameObjectPool.Instance.FindComponent<TweenScale>(GoName());
				UIHelper.Begin(tsCenter, new Vector3(1, 1, 1), new Vector3(0.3f, 0.3f, 1), 0.1f, UITweener.Style.Once, null);
                SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_menu_popout", false);
                yield return new WaitForSeconds(0.1f);
                break;
            case ShowType.Immediately:
                SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_menu_popout", false);
                break;
        }
        // Deactivation comes only after the wait, so the exit animation can be seen before the
        // object is hidden.
        GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(false);
    }

    public override IEnumerator Usurp(AbsUIState state, params object[] messages)
    {
        GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(true);
        switch (GetShowType())
        {
            case ShowType.UpDown:
                TweenPosition pos = GameObjectPool.Instance.FindComponent<TweenPosition>(GoName());
                // Position moves from y 700 down to y 0 over 0.3 s, the reverse of Suppressed.
                UIHelper.Begin(pos, new Vector2(0, 700), new Vector2(0, 0), 0.3f, UITweener.Style.Once, null);
                SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_menu_popin", false);
                yield return new WaitForSeconds(0.3f);
                break;
            case ShowType.Scale:
                GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(true);
                TweenScale tsCenter = GameObjectPool.Instance.FindComponent<TweenScale>(GoName());
				UIHelper.Begin(tsCenter, new Vector3(0.3f, 0.3f, 1), new Vector3(1, 1, 1), 0.1f, UITweener.Style.Once, null);
                SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_menu_popin", false);
                yield return new WaitForSeconds(0.1f);
                break;
            case ShowType.Immediately:
                SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_menu_popin", false);
                break;
        }
    }

    public override IEnumerator Usurped(AbsUIState state, params object[] messages)
    {
        switch (GetShowType())
        {
            case ShowType.UpDown:
				TweenAnchor taCenter = GameObjectPool.Instance.FindComponent<TweenAnchor>(GoName());
				// The anchor moves from centre (0.5) up to 1.5, the reverse of the Suppress slide.
				UIHelper.Begin(taCenter, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 1.5f), 0.3f, UITweener.Style.Once, null);
				SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_menu_popout", false);
				yield return new WaitForSeconds(0.3f);
                break;
            case ShowType.Scale:
                GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(true);
                TweenScale tsCenter = GameObjectPool.Instance.FindComponent<TweenScale>(GoName());
				// Scale shrinks from 1 to 0.3 over 0.1 s, the reverse of the entry scale.
				UIHelper.Begin(tsCenter, new Vector3(1, 1, 1), new Vector3(0.3f, 0.3f, 1), 0.1f, UITweener.Style.Once, null);
                SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_menu_popout", false);
                yield return new WaitForSeconds(0.1f);
                break;
            case ShowType.Immediately:
                SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_menu_popout", false);
                break;
        }
        GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(false);
    }
}
