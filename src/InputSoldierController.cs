using System.Collections;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Shooter.Messages;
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

    public AbsSkill extraSkill;

    /// <summary>
    /// Takes the skills the ready screen leaves in the game context: the three support skills in
    /// the slots of the HUD's skill buttons, and the extra skill, set off at once as the carrier
    /// player sets it off.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
        GameContext context = Singleton<GameContext>.Instance;
        foreach (string skillId in new string[] { context.player_skill1, context.player_skill2, context.player_skill3 })
        {
            AddSkill(AbsSkill.CreateSkill(skillId));
        }
        extraSkill = AbsSkill.CreateSkill(context.player_skill_extra);
        if (extraSkill != null)
        {
            extraSkill.user = this;
            extraSkill.Start();
        }
    }

    /// <summary>
    /// The extra skill lasts one mission: it is cleared and stopped with the player.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();
        Singleton<GameContext>.Instance.player_skill_extra = string.Empty;
        if (extraSkill != null)
        {
            extraSkill.Stop();
        }
    }

    /// <summary>
    /// The player starts at the default cover of the player's covers, as the carrier player does;
    /// the move buttons go on from it.
    /// </summary>
    public override void Start()
    {
        base.Start();
        blindage = AbsSingletonBlindageGroup<PlayerBlindageGroup>.Instance.defaultBlindage;
    }

    /// <summary>
    /// Hits, blasts and warnings give the player the carrier player's feedback.
    /// </summary>
    public override void Handle<T>(IMessageHandler source, SwitchMessage<MessageType, T> switchMessage, params object[] messages)
    {
        InputCarrierController.HandlePlayer<T>(this, source, switchMessage);
        base.Handle<T>(source, switchMessage, messages);
    }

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
        // Each use spends one of the skill's items (its ItemInfo); with none left it is not used.
        Jalrinor.Excel.ItemInfo itemInfo = ShooterData.Instance.GetItemInfo(skill.skillInfo.ID);
        if (itemInfo.count <= 0)
        {
            yield break;
        }
        ShooterData.Instance.UpdateItemInfo(ShooterData.TYPE_USE, itemInfo, -1);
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
        // As the carrier player does, the item under the crosshair is told each frame that it is
        // aimed at, and the one the crosshair left is told once.
        SingletonScript<GameManager>.Instance.Handle<bool>(this, item, MessageType.Aimed);
        if (item != aimedItem)
        {
            SingletonScript<GameManager>.Instance.Handle<bool>(this, aimedItem, MessageType.UnAimed);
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
