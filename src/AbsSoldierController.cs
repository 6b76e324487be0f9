/*
 * Drives a cover-based soldier's animation and combat steps on top of the shared combatant
 * controller. Each pose and cover side has a static table of animation names. Per-soldier left and
 * right records copy from these tables. Whichever record was last passed to SetAnimInfo becomes
 * currentAnimInfo, which every state coroutine (aim, attack, hide, show, reload, change) reads to
 * choose its clip. Arriving at cover picks the left or right table from the cover's AnimType, and
 * TargetRotation turns the soldier to match. Hit and death messages choose reaction and death
 * clips by matching substrings or exact names of the clip that is playing.
 */
using UnityEngine;
using System.Collections;

using Jalrinor.Res;
using Jalrinor.Cs;
using Jalrinor.Excel;
using Jalrinor.Shooter.Messages;
using Jalrinor.Tasks;
using Animation = UnityEngine.Animation;

public abstract class AbsSoldierController : AbsCombatantController
{

    public const string BIP001 = "Bip001";
    /// <summary>
    /// Separate rocket weapon for this soldier, created in Awake from a resource prefab and kept
    /// inactive.
    /// </summary>
    public AbsWeapon rpg;

    [System.Serializable]
    public class AnimInfo 
    {
        public string shootAnim;

        public string showAnim;
        public string hideAnim;

        public string showChangeAnim;
        public string hideChangeAnim;
        public string[] changeLegAnims;

        public string recoilAnim;
        public string reloadAnim;
        public string throwAnim;
        public string rpgAnim;

        public Transform handTrans;
        public Transform throwHandTrans;
        public Transform cameraTrans;
        /// <summary>
        /// Extra rotation for this pose; the left crouch tables use -90 and the right crouch tables
        /// use +90 on Y.
        /// </summary>
        public Vector3 rotateOffset = Vector3.zero;

        /// <summary>
        /// Copies only clip names, changeLegAnims and rotateOffset. The Transform fields are left
        /// alone, so each soldier keeps its own hand and camera bones. changeLegAnims copies the
        /// array reference, so the copy shares the static table's array.
        /// </summary>
        public void CopyAnim(AnimInfo animInfo)
        {
            shootAnim = animInfo.shootAnim;

            showAnim = animInfo.showAnim;
            hideAnim = animInfo.hideAnim;

            showChangeAnim = animInfo.showChangeAnim;
            hideChangeAnim = animInfo.hideChangeAnim;
            changeLegAnims = animInfo.changeLegAnims;

            recoilAnim = animInfo.recoilAnim;
            reloadAnim = animInfo.reloadAnim;
     
            throwAnim = animInfo.throwAnim;
            rpgAnim = animInfo.rpgAnim;

            rotateOffset = animInfo.rotateOffset;
        }

        /// <summary>
        /// Fills this record from the static table for the given pose. Crouch and Stand map to
        /// sCrouchAnimInfo and sStandAnimInfo, and each side-specific value maps to its matching
        /// left or right table.
        /// </summary>
        public void CopyAnim(AnimType animType, AbsSoldierController asc)
        {
            switch (animType)
            {
                case AnimType.Crouch:
                    this.CopyAnim(sCrouchAnimInfo);
                    break;
                case AnimType.Stand:
                    this.CopyAnim(sStandAnimInfo);
                    break;
                case AnimType.LeftCrouch:
                    this.CopyAnim(sLeftCrouchAnimInfo);
                    break;
                case AnimType.RightCrouch:
                    this.CopyAnim(sRightCrouchAnimInfo);
                    break;
                case AnimType.LeftStand:
                    this.CopyAnim(sLeftStandAnimInfo);
                    break;
                case AnimType.RightStand:
                    this.CopyAnim(sRightStandAnimInfo);
                    break;
            }
        }
    }

    public enum AnimType
    {
        Crouch,
        Stand,
        LeftCrouch,
        RightCrouch,
        LeftStand,
        RightStand,
    }

    /// <summary>
    /// Choices for StandC, which picks one at random.
    /// </summary>
    public static string[] standAnims = new string[]{"stand_left", "stand_right"};

    /// <summary>
    /// The static tables are shared by every soldier. A change to one of them affects any soldier
    /// that copies from it afterwards.
    /// </summary>
    public static AnimInfo sCrouchAnimInfo = new AnimInfo()
    {
        shootAnim = "stand_shoot_left",
        
        showAnim = "stand_shoot_left",
        hideAnim = "crouch_front",

        changeLegAnims = new string[]{"changeleg_right", "changeleg_right02", "changeleg_right03"},
        showChangeAnim = "stand_shoot2change_left",
        hideChangeAnim = "crouch_change_left",

        recoilAnim = "stand_fire_left",
        reloadAnim = "crouch_reload_left",
        throwAnim = "crouch_throw_right",
        rpgAnim = "stand_RPG_left",

        rotateOffset = new Vector3(0, 90, 0),
    };

    public static AnimInfo sStandAnimInfo = new AnimInfo()
    {
        shootAnim = "stand_shoot_left",

        showAnim = "stand_shoot_left",
        hideAnim = "crouch_front",

        changeLegAnims = new string[] { "crouch_front" },
        showChangeAnim = "stand_shoot2change_left",
        hideChangeAnim = "stand_change_left",

        recoilAnim = "stand_fire_left",
        reloadAnim = "stand_reload_left",
        throwAnim = "stand_throw_right",
        rpgAnim = "stand_RPG_left",

        rotateOffset = new Vector3(0, 0, 0),
    };

    /// <summary>
    /// Choices for IdleC, which picks one at random.
    /// </summary>
    public static string[] idleAnims = new string[]{"idle_01", "idle_02", "idle_03"};

    public static AnimInfo sLeftCrouchAnimInfo = new AnimInfo()
    {
        shootAnim = "stand_shoot_left",

        showAnim = "crouch2stand_left",
        hideAnim = "crouch_front_left",
        
        changeLegAnims = new string[] { "changeleg_left", "changeleg_left02", "changeleg_left03" }, 
        showChangeAnim = "stand_shoot2change_right",
        hideChangeAnim = "crouch_change_left",

        recoilAnim = "stand_fire_left",
        reloadAnim = "crouch_reload_left",
        throwAnim = "crouch_throw_right",
        rpgAnim = "stand_RPG_left",

        rotateOffset = new Vector3(0, -90, 0),
    };

    public static AnimInfo sRightCrouchAnimInfo = new AnimInfo()
    {

        shootAnim = "stand_shoot_right",

        showAnim = "crouch2stand_right",
        hideAnim = "crouch_front_right",

        changeLegAnims = new string[] { "changeleg_right", "changeleg_right02", "changeleg_right03" },
        showChangeAnim = "stand_shoot2change_left",
        hideChangeAnim = "crouch_change_right",

        recoilAnim = "stand_fire_right",
        reloadAnim = "crouch_reload_right",
        throwAnim = "crouch_throw_left",
        rpgAnim = "stand_RPG_right",

        rotateOffset = new Vector3(0, 90, 0),
    };

    public static AnimInfo sLeftCrouchAnimInfoAI = new AnimInfo()
    {
        shootAnim = "stand_shoot_left",

        showAnim = "crouch2stand_left",
        hideAnim = "crouch_right",

        changeLegAnims = new string[] { "changeleg_left", "changeleg_left02", "changeleg_left03" },
        showChangeAnim = "stand_shoot2change_right",
        hideChangeAnim = "crouch_change_left",

        recoilAnim = "stand_fire_left",
        reloadAnim = "crouch_reload_left",
        throwAnim = "crouch_throw_right",
        rpgAnim = "stand_RPG_left",

        rotateOffset = new Vector3(0, -90, 0),
    };

    public static AnimInfo sRightCrouchAnimInfoAI = new AnimInfo()
    {
        shootAnim = "stand_shoot_right",

        showAnim = "crouch2stand_right",
        hideAnim = "crouch_left",

        changeLegAnims = new string[] { "changeleg_right", "changeleg_right02", "changeleg_right03" },
        showChangeAnim = "stand_shoot2change_left",
        hideChangeAnim = "crouch_change_right",

        recoilAnim = "stand_fire_right",
        reloadAnim = "crouch_reload_right",
        throwAnim = "crouch_throw_left",
        rpgAnim = "stand_RPG_right",

        rotateOffset = new Vector3(0, 90, 0),
    };

    public static AnimInfo sLeftStandAnimInfo = new AnimInfo()
    {
        shootAnim = "stand_shoot_left",

        showAnim = "stand_shoot_left",
        hideAnim = "stand_left",
        
        changeLegAnims = new string[] { "stand_left" }, 
        showChangeAnim = "stand_shoot2change_left",
        hideChangeAnim = "stand_shoot2change_left",

        recoilAnim = "stand_fire_left",
        reloadAnim = "stand_reload_left",
        throwAnim = "crouch_throw_right",
        rpgAnim = "stand_RPG_left",

        rotateOffset = new Vector3(0, 0, 0),
    };

    public static AnimInfo sRightStandAnimInfo = new AnimInfo()
    {
        shootAnim = "stand_shoot_right",

        showAnim = "stand_shoot_right",
        hideAnim = "stand_right",

        changeLegAnims = new string[] { "stand_right" },
        showChangeAnim = "stand_shoot2change_right",
        hideChangeAnim = "stand_change_right",

        recoilAnim = "stand_fire_right",
        reloadAnim = "stand_reload_right",
        throwAnim = "stand_throw_left",
        rpgAnim = "stand_RPG_right",

        rotateOffset = new Vector3(0, 0, 0),
        
    };

    /// <summary>
    /// Set only through SetAnimInfo. It holds a reference to leftInfo or rightInfo, so a later
    /// CopyAnim into that record also changes what the current record holds.
    /// </summary>
    public AnimInfo currentAnimInfo;

    /// <summary>
    /// Per-soldier records that receive copies of the static tables. Both must be non-null before
    /// InitAnimInfo or OnPreArrive call CopyAnim on them.
    /// </summary>
    public AnimInfo leftInfo;
    public AnimInfo rightInfo;

    public override void Awake()
    {
        base.Awake();
        // Rebuilds the body list from scratch. It holds every transform under this object, the
        // object itself included, whose name starts with Bip001.
        this.bodies.Clear();

        foreach (var trans in GetComponentsInChildren<Transform>())
        {
            if (trans.name.StartsWith(AbsSoldierController.BIP001))
            {
                this.bodies.Add(trans);
            }
        }

        // A behaviour tree is added only when none has been assigned, so a prefab-supplied one is
        // kept.
        if (this.behaviorTree == null)
        {
            this.behaviorTree = gameObject.AddComponent<SoldierBehaviorTree>();
        }

        this.rpg = ResManager.InstantiateComponent<AbsWeapon>("Prefabs/Skill/WP_RPG_01");
        // The rocket stays hidden until some other code activates it.
        this.rpg.gameObject.SetActiveRecursively(false);

        // Runs last, so the weapon from base.Awake can be attached to the hand bone of the
        // starting record.
        this.InitAnimInfo();
    }

    /// <summary>
    /// Starts the soldier in left crouch: both side records are filled and the left one becomes
    /// current.
    /// </summary>
    public virtual void InitAnimInfo()
    {
        this.leftInfo.CopyAnim(AbsSoldierController.sLeftCrouchAnimInfo);
        this.rightInfo.CopyAnim(AbsSoldierController.sRightCrouchAnimInfo);

        this.SetAnimInfo(this.leftInfo);
    }

    /// <summary>
    /// Adds a case for Hitted messages that carry an item and a hit, then passes the message on to
    /// the base handler for its own cases.
    /// </summary>
    public override void Handle<T>(IMessageHandler source, SwitchMessage<MessageType, T> switchMessage, params object[] messages)
    {
        switchMessage.Case<AbsItem, AbsShooterHit>(MessageType.Hitted, (item, hit) =>
       {
           TaskManager.Instance.Submit(new UICrossHairHittedTask());
           // A dead soldier gets no hit reaction clip, but the blood effect below still plays.
           if (this.CurrentEnum != CombatantStateType.Die)
           {
               string animName = "hited_idle_left";
               // Picks the reaction by substring of the playing clip. For example,
               // "stand_fire_right" contains "fire" but not "left", giving "hited_shoot_right".
               // "crouch_front" contains none of these words, giving "hited_idle_right".
               if (combatantAnimation.currentAnim.Contains("shoot") || combatantAnimation.currentAnim.Contains("fire"))
               {
                   if (combatantAnimation.currentAnim.Contains("left"))
                   {
                       animName = "hited_shoot_left";
                   }
                   else
                   {
                       animName = "hited_shoot_right";
                   }
               }
               else
               {
                   if (combatantAnimation.currentAnim.Contains("left"))
                   {
                       animName = "hited_idle_left";
                   }
                   else
                   {
                       animName = "hited_idle_right";
                   }
               }
               this.combatantAnimation.CrossFade(animName, 0.1f);
           }

           EffectsManager.Instance.Effect(hit.point, hit.gameObject.transform.rotation, EffectsManager.EffectType.FX_Bloodshot_01, 0.3f);
       });

        
        base.Handle(source, switchMessage, messages);
    }

    /// <summary>
    /// Steps the base coroutine by hand and passes on each value it yields, so Unity still sees its
    /// waits.
    /// </summary>
    public override IEnumerator Init()
    {
        IEnumerator coroutine = base.Init();
        while (coroutine.MoveNext())
        {
            yield return coroutine.Current;
        }
    }

    public override IEnumerator AimC()
    {
        this.RandomAimPosition();
        string animName = this.currentAnimInfo.shootAnim;
        this.combatantAnimation.CrossFade(animName);
        // The coroutine ends only after the full aim clip has had time to play.
        yield return new WaitForSeconds(this.combatantAnimation.GetAnim(animName).length);
    }

    public override IEnumerator AttackC()
    {
        // When the soldier is already in Attack, the raise-to-shoot clip is skipped, so repeated
        // attacks fire without waiting.
        if (this.LastEnum == CombatantStateType.Attack)
        {
            // nothing
        }
        else
        {
            string animName = this.currentAnimInfo.shootAnim;
            this.combatantAnimation.CrossFade(animName);
            yield return new WaitForSeconds(this.combatantAnimation.GetAnim(animName).length);
        }

        if (this.weapon != null)
        {
            this.weapon.Fire(this);
        }

        AbsShooterHit hit = null;
        // Casts the damage ray from the weapon's fire point along its forward axis. Whether damage
        // lands depends on this raycast, not on Fire.
        Ray ray = new Ray(this.weapon.firePosition.transform.position, this.weapon.firePosition.transform.forward);
        if (ShooterHitHelper.Raycast(ray, out hit))
        {
            // Damage goes through GameManager.Attack with the target, this soldier as attacker,
            // and the hit details.
            SingletonScript<GameManager>.Instance.Attack(hit.gameObject, gameObject, hit);
        }

        yield return null;
    }

    public override IEnumerator HideC(IBlindage blindage)
    {
        // Returns to the shooting pose and waits 0.3 seconds before moving into the hide clip.
        this.combatantAnimation.CrossFade(this.currentAnimInfo.shootAnim);
        yield return new WaitForSeconds(0.3f);
        this.combatantAnimation.CrossFade(this.currentAnimInfo.hideAnim);
        yield return null;
    }


    public override IEnumerator ShowC(IBlindage blindage)
    {
        this.combatantAnimation.CrossFade(this.currentAnimInfo.showAnim);

        yield return null;
    }

    /// <summary>
    /// Crouching reuses the hide sequence and passes on every value it yields.
    /// </summary>
    public override IEnumerator CrouchC()
    {
        IEnumerator coroutine = this.Hide();
        while (coroutine.MoveNext())
        {
            yield return coroutine.Current;
        }
    }

    public override IEnumerator StandC()
    {
        // Unity's float Random.Range can return its maximum, so 0.01 is taken off before
        // truncating. With two entries the range is 0 to 1.99, giving index 0 or 1 and never 2.
        string animationName = standAnims[(int)UnityEngine.Random.Range(0, AbsSoldierController.standAnims.Length - 0.01f)];
        this.combatantAnimation.CrossFade(animationName, 0.5f);
        yield return null;
    }

    public override IEnumerator IdleC()
    {
        string animationName = AbsSoldierController.idleAnims[(int)UnityEngine.Random.Range(0, AbsSoldierController.idleAnims.Length - 0.01f)];
        this.combatantAnimation.CrossFade(animationName, 0.5f);
        yield return null;
    }

    public override IEnumerator DieC(params object[] messageParams)
    {
        // Movement and navigation stop before the base death logic runs, so the body does not keep
        // moving while dying.
        this.running = false;
        this.navMeshAgent.enabled = false;

        IEnumerator coroutine = base.DieC();
        while (coroutine.MoveNext())
        {
            yield return coroutine.Current;
        }

        // A kill by a combatant hit, a grenade or a rocket all play the same GetDieAnim clip.
        // Parameters that match none of these play no death clip here.
        ShooterMessageHelper
            .OnType(messageParams)
            .Case<AbsCombatantController, AbsShooterHit>((item, hit) =>
            {
                this.combatantAnimation.CrossFade(this.GetDieAnim());
            })
            .Case<GrenadeItem>((grenade) =>
            {
                this.combatantAnimation.CrossFade(this.GetDieAnim());
            })
            .Case<RpgItem>((rpg) =>
            {
                this.combatantAnimation.CrossFade(this.GetDieAnim());
            });
        
        // The body stays in the scene for five seconds before it is released back to its recycler.
        yield return new WaitForSeconds(5f);

        this.recycleItem.Release();
    }

    /// <summary>
    /// Maps the playing clip to a death clip that keeps its side. Anything without "left", "right"
    /// or "front" in the result goes to a random back fall. That includes the default and
    /// "special_run2dead_01".
    /// </summary>
    public virtual string GetDieAnim()
    {
        string animName = "special_stand2dead_back";
        switch (this.combatantAnimation.currentAnim)
        {
            case "crouch_change_left":
            case "crouch_left":
            case "crouch_reload_left":
            case "crouch_shoot_left":
            case "crouch_throw_left":
                animName = "special_crouch2dead_left";
                break;
            case "crouch_change_right":
            case "crouch_right":
            case "crouch_reload_right":
            case "crouch_shoot_right":
            case "crouch_throw_right":
                animName = "special_crouch2dead_right";
                break;
            case "stand_change_left":
            case "stand_left":
            case "stand_reload_left":
            case "stand_RPG_left":
            case "stand_shoot_left":
            case "stand_throw_left":
                animName = "special_stand2dead_left";
                break;
            case "stand_change_right":
            case "stand_right":
            case "stand_reload_right":
            case "stand_RPG_right":
            case "stand_shoot_right":
            case "stand_throw_right":
                animName = "special_stand2dead_right";
                break;
            case "walk":
                animName = "special_stand2dead_front";
                break;
            case "run2crouch_left":
            case "stand_run_left":
            case "stand_run_right":
                animName = "special_run2dead_01";
                break;
            default:
                break;
        }

        if (animName.Contains("left") || animName.Contains("right") || animName.Contains("front"))
        {
            return animName;
        }

        // Four bands of roughly equal width. For example, 0.6 is above 0.5 but not above 0.75,
        // giving "special_stand2dead_back02".
        float value = UnityEngine.Random.value;
        if (value > 0.75f)
        {
            return "special_stand2dead_back";
        }
        else if (value > 0.5f)
        {
            return "special_stand2dead_back02";
        }
        else if (value > 0.25f)
        {
            return "special_stand2dead_back03";
        }
        else
        {
            return "special_stand2dead_back04";
        }
    }

    public override void Recoil(IWeapon weapon)
    {
        base.Recoil(weapon);
        // A fade time of zero switches to the recoil clip at once, so each shot snaps to it.
        this.combatantAnimation.CrossFade(currentAnimInfo.recoilAnim, 0);
    }

    /// <summary>
    /// Plays the reload clip for the weapon's rld time, then returns to the shooting pose and fills
    /// currentCart to cart. The refill happens only after the wait, so stopping the coroutine early
    /// leaves the magazine as it was.
    /// </summary>
    public override IEnumerator ReloadC(IWeapon weapon)
    {
        WeaponInfo weaponInfo = weapon.GetWeaponInfo();
        float reloadTime = weaponInfo.rld;
        this.combatantAnimation.CrossFade(this.currentAnimInfo.reloadAnim);
        yield return new WaitForSeconds(reloadTime);
        this.combatantAnimation.CrossFade(this.currentAnimInfo.shootAnim);

        weaponInfo.currentCart = weaponInfo.cart;
        yield break;
    }

    public override IEnumerator ChangeC()
    {
        // Idle and Stand lead to Stand. Crouch and every other state lead to Crouch.
        CombatantStateType nextState = CombatantStateType.Crouch;
        string animName = this.currentAnimInfo.hideChangeAnim;

        switch (this.CurrentEnum)
        {
            case CombatantStateType.Idle:
            case CombatantStateType.Stand:
                nextState = CombatantStateType.Stand;
                break;
            case CombatantStateType.Crouch:
                nextState = CombatantStateType.Crouch;
                break;
        }
        this.combatantAnimation.CrossFade(animName);
        // Waits the full length of the hide-change clip before switching state.
        yield return new WaitForSeconds(this.combatantAnimation.animation[animName].length);

        ChangeState(nextState);

        yield break;
    }

    public override void OnLeave(IBlindage blindage)
    {
        this.combatantAnimation.CrossFade("crouch2run_right");
    }

    public override void OnGoto(IBlindage blindage)
    {
        this.combatantAnimation.CrossFade("stand_run_left", 0.1f);
    }

    /// <summary>
    /// Stores the record by reference and moves the weapon under its hand bone. Position and
    /// rotation are zeroed so the weapon sits exactly at the bone.
    /// </summary>
    public virtual void SetAnimInfo(AnimInfo animInfo)
    {
        currentAnimInfo = animInfo;
        if (this.weapon != null)
        {
            this.weapon.transform.parent = animInfo.handTrans;
            this.weapon.transform.localPosition = Vector3.zero;
            this.weapon.transform.localEulerAngles = Vector3.zero;
        }
    }

    /// <summary>
    /// The cast expects an AbsBlindage and throws InvalidCastException for any other IBlindage
    /// implementation.
    /// </summary>
    public override IEnumerator OnPreArrive(IBlindage blindage)
    {
        AbsBlindage _blindage = (AbsBlindage)blindage;

        // Side-specific cover types refill and select the matching side record. Plain Crouch and
        // Stand cover leave the current record unchanged.
        switch (_blindage.blindageInfo.animType)
        {
            case AnimType.LeftCrouch:
            case AnimType.LeftStand:
                this.leftInfo.CopyAnim(_blindage.blindageInfo.animType, this);
                this.SetAnimInfo(this.leftInfo);
                break;
            case AnimType.RightCrouch:
            case AnimType.RightStand:
                this.rightInfo.CopyAnim(_blindage.blindageInfo.animType, this);
                this.SetAnimInfo(this.rightInfo);
                break;
            default:
                break;
        }        

        // Uses the same random pick as StandC. Three entries give indices 0 to 2, and one entry
        // always gives 0.
        this.combatantAnimation.CrossFade(
            this.currentAnimInfo.changeLegAnims[(int)UnityEngine.Random.Range(0, this.currentAnimInfo.changeLegAnims.Length - 0.01f)]);

        // Waits the global change-leg time plus 0.2 seconds, then fades into the hide clip over
        // 0.2 seconds and waits for that fade.
        yield return new WaitForSeconds(SingletonScript<ShooterGameTricker>.Instance.changeLegTime + 0.2f);
        this.combatantAnimation.CrossFade(this.currentAnimInfo.hideAnim, 0.2f);

        yield return new WaitForSeconds(0.2f);
    }

    public override void OnArrive(IBlindage blindage)
    {
        ChangeState(CombatantStateType.Crouch);
    }

    /// <summary>
    /// Faces the cover's own rotation, turned a further -90 degrees yaw for left-side cover and +90
    /// for right-side cover.
    /// </summary>
    public override UnityEngine.Quaternion TargetRotation(AbsBlindage targetBlindage)
    {
        var result = new Quaternion();
        switch (targetBlindage.blindageInfo.animType)
        {
            case AbsSoldierController.AnimType.Crouch:
            case AbsSoldierController.AnimType.Stand:
                return Quaternion.Euler(targetBlindage.transform.eulerAngles + new Vector3(0, 0, 0));
            case AbsSoldierController.AnimType.LeftCrouch:
            case AbsSoldierController.AnimType.LeftStand:
                return Quaternion.Euler(targetBlindage.transform.eulerAngles + new Vector3(0, -90, 0));
            case AbsSoldierController.AnimType.RightCrouch:
            case AbsSoldierController.AnimType.RightStand:
                return Quaternion.Euler(targetBlindage.transform.eulerAngles + new Vector3(0, +90, 0));
        }
        return result;
    }
} 
