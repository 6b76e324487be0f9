using System.Collections;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Shooter.Skills;

/// <summary>
/// The player's soldier: aims where the screen centre points, is turned by dragging, and plays
/// the combo burst on combo kills.
/// </summary>
public class InputSoldierController : AbsSoldierController, IInputController
{
    private static int layerMask = -1;

    public bool attacking;

    public bool canDrag = true;

    public PlayerTag.Combo combo = new PlayerTag.Combo();

    /// <summary>
    /// Raised when the crosshair moves onto an item (true) and off the one it was on (false).
    /// </summary>
    public System.Action<AbsItem, bool> onAimedTarget;

    private AbsItem aimedItem;

    public bool Attacking
    {
        get
        {
            return attacking;
        }
        set
        {
            attacking = value;
        }
    }

    public virtual bool CanDrag
    {
        get
        {
            return canDrag;
        }
        set
        {
            canDrag = value;
        }
    }

    /// <summary>
    /// What the ray from the centre of the screen hits first, leaving out weapons, look-at dummies,
    /// IK helpers and bullets.
    /// </summary>
    public static bool GetAimHit(out AbsShooterHit hit)
    {
        if (layerMask == -1)
        {
            layerMask = LayerHelper.ExceptLayer("Weapon", "DummyLookAt", "IK", "Bullet");
        }
        Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width / 2f, Screen.height / 2f, 0));
        return ShooterHitHelper.Raycast(ray, out hit, 9999, layerMask);
    }

    public override Vector3 GetAimPosition()
    {
        AbsShooterHit hit;
        if (GetAimHit(out hit))
        {
            return hit.point;
        }
        return Vector3.zero;
    }

    /// <summary>
    /// Fires once, and on while fire is held when the gun is a machine gun (type 1), a shot per
    /// fire time of the gun; an empty gun is reloaded instead, the attack lasting a frame more so
    /// the tree takes the reload over from it.
    /// </summary>
    public override IEnumerator AttackC()
    {
        do
        {
            if (!weapon.CartEnough())
            {
                Reload(weapon);
                yield return null;
                yield break;
            }
            IEnumerator coroutine = base.AttackC();
            while (coroutine.MoveNext())
            {
                yield return coroutine.Current;
            }
            yield return new WaitForSeconds(((AbsGun)weapon).fireTime);
        }
        while (Attacking && weapon.GetWeaponInfo().type == 1);
    }

    /// <summary>
    /// Each state the player takes is put in the game context, where the enemies watch it.
    /// </summary>
    public override IEnumerator OnTick(CombatantStateType stateType, ItemInput<CombatantStateType> input)
    {
        Singleton<GameContext>.Instance.playerState = stateType;
        IEnumerator coroutine = base.OnTick(stateType, input);
        while (coroutine.MoveNext())
        {
            yield return coroutine.Current;
        }
    }

    public virtual void OnComboTrigger()
    {
        combo.ComboTrigger();
    }

    /// <summary>
    /// Turns the camera by the drag: pixels over 1.5 times the screen dpi (200 when the dpi is
    /// unknown), scaled by the control sensitivity.
    /// </summary>
    public void OnDrag(GameObject go, Vector2 delta)
    {
        if (Time.timeScale > 0f && CanDrag)
        {
            float dpi = Screen.dpi <= 0f ? 200f : Screen.dpi * 1.5f;
            float scale = SingletonScript<ShooterGameTricker>.Instance.allRotateScale;
            SingletonScript<CameraAction>.Instance.Rotate(new Vector3(-delta.y / dpi * scale, delta.x / dpi * scale, 0f), 1f);
        }
    }

    /// <summary>
    /// Throws (grenade, heal) or shoulders the RPG, and sets the skill off at the end of the pose:
    /// at the aim point, or on the player for a heal.
    /// </summary>
    public override IEnumerator UseSkillC(AbsSkill skill)
    {
        Vector3 aimPosition = GetAimPosition();
        string animName = skill is RpgSkill ? currentAnimInfo.rpgAnim : currentAnimInfo.throwAnim;
        combatantAnimation.CrossFade(animName);
        yield return new WaitForSeconds(combatantAnimation.GetAnim(animName).length);

        ShooterMessageHelper.OnType(skill)
            .Case<HealSkill>(theSkill => theSkill.target = this)
            .Case<GrenadeSkill>(theSkill => theSkill.target = aimPosition)
            .Case<RpgSkill>(theSkill =>
            {
                theSkill.target = aimPosition;
                theSkill.firePosition = rpg.firePosition;
                theSkill.missile = ((Rpg)rpg).missile;
            });
        skill.Start();
    }

    public override void Update()
    {
        base.Update();
        AbsShooterHit hit;
        AbsItem item = GetAimHit(out hit) ? hit.gameObject.GetComponent<AbsItem>() : null;
        if (item != aimedItem)
        {
            if (onAimedTarget != null)
            {
                if (aimedItem != null)
                {
                    onAimedTarget(aimedItem, false);
                }
                if (item != null)
                {
                    onAimedTarget(item, true);
                }
            }
            aimedItem = item;
        }
    }
}
