/*
 * Provides the shared logic for a shooter combatant: it registers computed stats such as attack
 * and HP in the value dictionary, shows floating damage numbers and headshot or kill effects when
 * HP changes, and manages skills, weapons and cover. A behavior tree drives the combatant by
 * calling OnTick with a state, and OnTick maps that state to a coroutine, mostly abstract ones
 * that subclasses supply. Damage flows as an ATK roll, then a hit-location scaling in
 * GetWithParams, then a CURRENT_HP write that reaches OnValueDictChange, which may force the Die
 * state through RestartWithState. Moving between cover runs through GotoC, which subscribes to the
 * target cover's events so a destroyed cover clears the reference.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Subclasses must supply the state coroutines (aim, attack, crouch, reload, show, hide and so on)
/// and the cover arrival callbacks that GotoC calls.
/// </summary>
public abstract class AbsCombatantController : AbsItemController<CombatantStateType>, ICombatant, IShirker, IWeaponHolder, Jalrinor.Shooter.Skills.ISkillUser {

    /// <summary>
    /// These tags are compared with ShooterSkinnedMeshHit.hitTag to scale damage (head x1.5, legs
    /// x0.5, body x1) and to detect headshot kills.
    /// </summary>
    public const string HIT_TAG_LEGS = "Legs";
    public const string HIT_TAG_HEAD = "Head";
    public const string HIT_TAG_BODY = "Body";

    /// <summary>
    /// Backs the CURRENT_HP, HP and POWER values registered in Awake, so it must be assigned before
    /// those values are read.
    /// </summary>
    public Jalrinor.Excel.CharacterInfo characterInfo;

    public List<AbsWeapon> weapons = new List<AbsWeapon>();

    /// <summary>
    /// The weapon whose weaponInfo feeds every ATK roll; the ATK getter reads it without a null
    /// check, so it must be set before ATK is requested.
    /// </summary>
    public AbsWeapon weapon;

    /// <summary>
    /// Current cover; GotoC sets it, and OnBlindageEvent and DieC clear it.
    /// </summary>
    public AbsBlindage blindage;

    public List<Jalrinor.Shooter.Skills.AbsSkill> skills = new List<Jalrinor.Shooter.Skills.AbsSkill>();

    public UnityEngine.NavMeshAgent navMeshAgent;

    public CombatantAnimation combatantAnimation;

    /// <summary>
    /// True while GotoC runs; both GotoC loops also stop once it turns false.
    /// </summary>
    protected bool running;
    /// <summary>
    /// Released by DisappearC and DisappearFailedC, so it must be set before either state runs.
    /// </summary>
    public GameObjectRecycle.GoRecycleItem recycleItem;

    /// <summary>
    /// Written by each ATK roll and read back through IS_CRI, so IS_CRI describes the most recent
    /// ATK computation only.
    /// </summary>
    public bool isCri;

    /// <summary>
    /// 当前瞄准点
    /// </summary>
    public Transform aimTrans;

    /// <summary>
    /// Both scale factors start at 1 so the ATK and HP getters below return unscaled values until
    /// something changes them.
    /// </summary>
    public override void Awake() {
        base.Awake();
        this.selfTransform = transform;
        this.combatantAnimation = GetComponent<CombatantAnimation>();
        this.navMeshAgent = GetComponent<UnityEngine.NavMeshAgent>();
        this.Set<float>("SCALE_ATK", 1);
        this.Set<float>("SCALE_HP", 1);
        valueDict.Register<int>("ATK",
            () => {
                float atkRatio = 1;
                // cri is a percentage; for example cri = 25 gives a 0.25 chance that the random
                // value lands at or below it, which doubles the attack.
                if (UnityEngine.Random.value <= weapon.weaponInfo.cri/100.0f) {
                    isCri = true;
                    atkRatio = 2;
                } else {
                    isCri = false;
                    atkRatio = 1;
                }
                // Rolls uniformly within plus or minus dmg_range of dmg and then scales. For
                // example, dmg 100 and dmg_range 0.1 give 90 to 110; with SCALE_ATK 1 and a
                // critical hit, a roll of 100 becomes 200, and the cast truncates fractions.
                return (int)((UnityEngine.Random.Range(weapon.weaponInfo.dmg * (1 - weapon.weaponInfo.dmg_range), weapon.weaponInfo.dmg * (1 + weapon.weaponInfo.dmg_range))) * this.Get<float>("SCALE_ATK") * atkRatio);
            }
        );

        // Reports the flag set by the last ATK roll, so read ATK first.
        valueDict.Register<bool>("IS_CRI",
            () => {
                return isCri;
            }
        );

        // Writes go straight to characterInfo. A change here is what OnValueDictChange reacts to
        // with the damage label and the death check.
        valueDict.Register<int>("CURRENT_HP",
            () => {
                return this.characterInfo.currentHp;
            },
            value => {
                this.characterInfo.currentHp = value;
            }
        );

        // HP is stored unscaled. For example, hp 200 with SCALE_HP 1.5 reads as 300, and writing
        // 300 stores 300 / 1.5 = 200 back.
        valueDict.Register<int>("HP", 
            () => {
                return (int)(this.characterInfo.hp * this.Get<float>("SCALE_HP"));
            },
            (value) => {
                this.characterInfo.hp = (int)(value / this.Get<float>("SCALE_HP"));
            }
        );

        // Reads POWER from the current Target, so a Target must exist when this is read.
        valueDict.Register<int>("TARGET_POWER",
            () => {
                return this.Target.Get<int>("POWER");
            }
        );
        
        valueDict.Register<int>("POWER",
            () => {
                return this.characterInfo.power;
            }
        );
    }

    /// <summary>
    /// Null and already-present skills are ignored. Passive skills start at once, after their user
    /// is set so they can reach this combatant; other skills are only stored.
    /// </summary>
    public virtual void AddSkill(Jalrinor.Shooter.Skills.AbsSkill skill) {
        if (!skills.Contains(skill) && skill != null) {
            skill.user = this;
            if (skill is Jalrinor.Shooter.Skills.AbsPassiveSkill) {
                skill.Start();
            }
            skills.Add(skill);
        }
    }

    /// <summary>
    /// Only removes the skill from the list; it does not call Stop or OnDestroy on it.
    /// </summary>
    public virtual void RemoveSkill(Jalrinor.Shooter.Skills.AbsSkill skill) {
        if (skills.Contains(skill) && skill != null) {
            skills.Remove(skill);
        }
    }

    /// <summary>
    /// Maps the skill's concrete type to the message used to trigger it: heal, grenade and RPG
    /// skills get their own messages, and any other skill type falls back to UseSkillPassive.
    /// </summary>
    public virtual Jalrinor.Shooter.Messages.MessageType GetSkillType(int index) {
        Jalrinor.Shooter.Skills.AbsSkill skill = GetSkill(index);
        return ShooterMessageHelper.OnType<Jalrinor.Shooter.Messages.MessageType>(skill).Case<Jalrinor.Shooter.Skills.HealSkill>(theSkill => {
            return Jalrinor.Shooter.Messages.MessageType.UseHeal;
        }).Case<Jalrinor.Shooter.Skills.GrenadeSkill>(theSkill => {
            return Jalrinor.Shooter.Messages.MessageType.UseGrenade;
        }).Case<Jalrinor.Shooter.Skills.RpgSkill>(theSkill => {
            return Jalrinor.Shooter.Messages.MessageType.UseRpg;
        }).Default(() => {
            return Jalrinor.Shooter.Messages.MessageType.UseSkillPassive;
        }).result;
    }

    public IWeapon CurrentWeapon() {
        return this.weapon;
    }

    /// <summary>
    /// Any index at or beyond Count returns null instead of throwing, for example index 3 with
    /// three skills.
    /// </summary>
    public virtual Jalrinor.Shooter.Skills.AbsSkill GetSkill(int index) {
        if (this.skills == null || this.skills.Count <= 0 || this.skills.Count <= index) {
            return null;
        }
        return this.skills[index];
    }

    /// <summary>
    /// Matches by runtime type, not by instance, so any skill of the same class as the argument
    /// returns the first such slot; -1 means no match.
    /// </summary>
    public virtual int GetSkillIndex(Jalrinor.Shooter.Skills.AbsSkill skill) {
        for (int i = 0; i < skills.Count; i++) {
            Jalrinor.Shooter.Skills.AbsSkill theSkill = skills[i];
            if (theSkill.GetType() == skill.GetType()) {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Only ATK is handled here; every other key goes to the base class.
    /// </summary>
    public override T GetWithParams<T>(string key, params object[] objects) {
        if ("ATK".Equals(key)) {
            int atk = this.Get<int>(key);
            // A skinned-mesh hit is judged by its hitTag and any other hit by the name of the
            // object struck. For example, an ATK of 45 on the head becomes (int)(67.5) = 67, and
            // 45 on the legs becomes 22.
            ShooterMessageHelper.OnType(objects).Case<AbsShooterHit>(hit => {
                if (hit is ShooterSkinnedMeshHit) {
                    ShooterSkinnedMeshHit skHit = (ShooterSkinnedMeshHit)hit;
                    switch (skHit.hitTag) {
                        case AbsCombatantController.HIT_TAG_HEAD:
                            atk = (int)(1.5f * atk);
                            break;
                        case AbsCombatantController.HIT_TAG_BODY:
                            break;
                        case AbsCombatantController.HIT_TAG_LEGS:
                            atk = (int)(0.5f * atk);
                            break;
                        default:
                            break;
                    }
                } else {
                    // Only the head bone name changes the value here; spine and unknown names keep
                    // the rolled ATK.
                    switch (hit.gameObject.name) {
                        case "Bip001 Head":
                            atk = (int)(1.5f * atk);
                            break;
                        case "Bip001 Spine1":
                            break;
                        default:
                            break;
                    }
                }
            });
            // The integer result goes through Convert.ChangeType so it fits the requested T.
            return (T)System.Convert.ChangeType(atk, typeof(T));
        }
        return base.GetWithParams<T>(key, objects);
    }

    /// <summary>
    /// CanKill answers whether the given damage would bring current HP to zero or below; for
    /// example, 30 HP and 30 damage gives true. Without characterInfo it answers false. IsShow
    /// always answers true, and Damaged does nothing at this level.
    /// </summary>
    public override void Handle<T>(Jalrinor.Shooter.Messages.IMessageHandler source, Jalrinor.Cs.SwitchMessage<Jalrinor.Shooter.Messages.MessageType, T> switchMessage, params object[] messages) {
        switchMessage.
            Case<AbsCombatantController, AbsShooterHit>(Jalrinor.Shooter.Messages.MessageType.Damaged, 
                delegate(AbsCombatantController item, AbsShooterHit hit) {
            }
        ).
            Case<int, bool>(Jalrinor.Shooter.Messages.MessageType.CanKill, 
                delegate(int damage) {
                    return this.characterInfo != null && this.characterInfo.currentHp <= damage;
                }
            ).
            Case<bool>(Jalrinor.Shooter.Messages.MessageType.IsShow, delegate() {
                return true;
            });
        base.Handle<T>(source, switchMessage, messages);
    }

    /// <summary>
    /// Skill slots 0 to 2 map to the UseSkill1 to UseSkill3 tickers, and a slot is ready when its
    /// countdown percent reaches 1.0. Any other index is never available.
    /// </summary>
    public virtual bool IsSkillAvailable(int index) {
        switch (index) {
            case 0:
                return messageTickers.CountDownPercent(Jalrinor.Shooter.Messages.MessageType.UseSkill1) >= 1.0f;
            case 1:
                return messageTickers.CountDownPercent(Jalrinor.Shooter.Messages.MessageType.UseSkill2) >= 1.0f;
            case 2:
                return messageTickers.CountDownPercent(Jalrinor.Shooter.Messages.MessageType.UseSkill3) >= 1.0f;
            default:
                return false;
        }
    }

    /// <summary>
    /// Runs on every value-dictionary change but acts only on CURRENT_HP: it spawns a floating
    /// damage label, animates it, checks for a headshot kill, and starts the death state when HP
    /// reaches zero.
    /// </summary>
    public override void OnValueDictChange<T>(string key, ref T value, T oldValue = default(T), AbsOperator valueOperator = null) {
        if ("CURRENT_HP".Equals(key)) {
            UILabel label = Jalrinor.Res.ResManager.InstantiateComponent<UILabel>(GameObjectPool.Instance.Find("damage"));
            UIAnchor anchor = label.GetComponent<UIAnchor>();
            TweenAnchor tweenAnchor = label.GetComponent<TweenAnchor>();
            int currentHp = System.Convert.ToInt32(value);
            int oldHp = System.Convert.ToInt32(oldValue);
            // The label shows HP lost. For example, a change from 120 to 80 gives delta 40; a heal
            // gives a negative number.
            int delta = oldHp - currentHp;
            bool isHead = false;
            Vector3 worldPoint = selfTransform.position + new Vector3(0, 1.0f, 0);
            // This handler is registered for a hit followed by a critical flag in the operator's
            // messages. It moves the label to the hit point, counts headshot kills and picks the
            // label colour; when IsShowDamage is false it returns before any of that.
            ShooterMessageHelper.OnType(valueOperator.messages).Case<AbsShooterHit, bool>(delegate(AbsShooterHit hit, bool isCri) {
                if (!IsShowDamage()) {
                    return;
                }
                worldPoint = hit.point;
                if (hit is ShooterSkinnedMeshHit) {
                    ShooterSkinnedMeshHit skHit = (ShooterSkinnedMeshHit)hit;
                    switch (skHit.hitTag) {
                        case AbsCombatantController.HIT_TAG_HEAD:
                            int currentHpHead = Get<int>("CURRENT_HP");
                            // A headshot counts as a kill when the HP drop is at least the HP that
                            // the getter reports and that HP is still positive. The headshot
                            // banner is then shown and hidden again 2 seconds later.
                            if (delta >= currentHpHead && currentHpHead > 0) {
                                GameContext.Instance.og_head_shot += 1;
                                UISprite headShot = GameObjectPool.Instance.FindComponent<UISprite>("combo_01_headshot");
                                headShot.enabled = true;
                                Jalrinor.Cs.SingletonScript<Handler>.Instance.HandleDelay(message => {
                                    if (headShot != null) {
                                        headShot.enabled = false;
                                    }
                                }, 2.0f);
                            }
                            break;
                        case AbsCombatantController.HIT_TAG_BODY:
                            break;
                        case AbsCombatantController.HIT_TAG_LEGS:
                            break;
                        default:
                            break;
                    }
                } else {
                    // Bone names are used for meshes without hit tags. Only this branch sets
                    // isHead, which later selects the yellow colour and the headshot sound.
                    switch (hit.gameObject.name) {
                        case "Bip001 Head":
                            isHead = true;
                            int currentHpHead = Get<int>("CURRENT_HP");
                            if (delta >= currentHpHead && currentHpHead > 0) {
                                GameContext.Instance.og_head_shot += 1;
                                UISprite headShot = GameObjectPool.Instance.FindComponent<UISprite>("combo_01_headshot");
                                headShot.enabled = true;
                                Jalrinor.Cs.SingletonScript<Handler>.Instance.HandleDelay(message => {
                                    if (headShot != null) {
                                        headShot.enabled = false;
                                    }
                                }, 2.0f);
                            }
                            break;
                        case "Bip001 Spine1":
                            break;
                        case AbsCombatantController.HIT_TAG_LEGS:
                            break;
                        default:
                            break;
                    }
                }

                // Colour priority: a critical hit is red over a headshot, which is yellow; every
                // other hit is white.
                if (isCri) {
                    label.color = Color.red;
                } else if (isHead) {
                    label.color = Color.yellow;
                } else {
                    label.color = Color.white;
                }
            });

            label.text = delta.ToString();

            // Converts the world point to a 0 to 1 anchor offset. For example, x = 960 on a
            // 1920-wide screen gives 0.5.
            Vector2 screenPoint = UnityEngine.Camera.mainCamera.WorldToScreenPoint(worldPoint);
            anchor.relativeOffset.x = screenPoint.x / Screen.width;
            anchor.relativeOffset.y = screenPoint.y / Screen.height;
            tweenAnchor.duration = 0.3f;
            float fromX = anchor.relativeOffset.x;
            float fromY = anchor.relativeOffset.y;
            float offsetX = UnityEngine.Random.Range(-0.02f, 0.02f);
            // The first 0.3-second tween drifts the label sideways by up to 0.02 and upward by
            // 0.04 to 0.06 of the screen.
            float offsetY = 0.05f + UnityEngine.Random.Range(-0.01f,0.01f);
            tweenAnchor.from.x = fromX;
            tweenAnchor.from.y = fromY;
            tweenAnchor.to.x = fromX + offsetX;
            tweenAnchor.to.y = fromY + offsetY;

            // The pop-in scale tween runs from about 0.8 to 1.2 up to 1.6 to 2. Width and height
            // share each value so the text stays in proportion.
            if (IsShowDamage()) {
                TweenStretchRelative tsr = label.GetComponent<TweenStretchRelative>();
                tsr.duration = 0.3f;
                tsr.from.x = UnityEngine.Random.Range(0.8f, 1.2f);
                tsr.from.y = tsr.from.x;
                tsr.to.x = UnityEngine.Random.Range(1.6f, 2f);
                tsr.to.y = tsr.to.x;
                tsr.ResetToBeginning();
                tsr.enabled = true;

                label.enabled = true;
                label.GetComponent<TweenAnchor>().enabled = true;
            }

            // The headshot sound and the kill counters run before the death state is forced,
            // because they need the damage source carried in the operator messages.
            if (currentHp <= 0) {
                if (isHead) {
                    Jalrinor.Cs.SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_headshot");
                }
                // Kill statistics by source (oil drum, grenade, bomber) are recorded only for
                // combatants that are not the two input-controlled types.
                if (!(this is InputSoldierController) && !(this is InputCarrierController)) {
                    ShooterMessageHelper.OnType(valueOperator.messages).Case<OilDrumController>((oilDrum) => {
                        GameContext.Instance.og_oildrum_killed += 1;
                    }).Case<Jalrinor.Shooter.Skills.GrenadeSkill>((grenade) => {
                        GameContext.Instance.og_grenade_killed += 1;
                        GameContext.Instance.st_grenade_kill += 1;
                    }).Case<Jalrinor.Shooter.Skills.BomberSkill>((bomber) => {
                        GameContext.Instance.og_bomber_killed += 1;
                        GameContext.Instance.st_bomber_kill += 1;
                    });
                }
                // RestartWithState ignores this call if Die is already the last, current or next
                // state, so repeated lethal hits do not restart death.
                RestartWithState(CombatantStateType.Die, valueOperator.messages);
            }

            // After the first 0.3 seconds, the label drifts from its raised point back down to its
            // starting height, shifted sideways by a second offset, while fading out over 0.3
            // seconds.
            if (IsShowDamage()) {
                Jalrinor.Cs.SingletonScript<Handler>.Instance.HandleDelay(message => {
                    if (label != null) {
                        tweenAnchor.enabled = false;
                        tweenAnchor.from.x = fromX + offsetX;
                        tweenAnchor.from.y = fromY + offsetY;
                        tweenAnchor.to.x = fromX + offsetX + offsetX;
                        tweenAnchor.to.y = fromY;
                        tweenAnchor.ResetToBeginning();
                        tweenAnchor.enabled = true;

                        TweenAlpha tweenAlpha = label.GetComponent<TweenAlpha>();
                        tweenAlpha.duration = 0.3f;
                        tweenAlpha.ResetToBeginning();
                        tweenAlpha.enabled = true;
                    }
                }, 0.3f);
            }

            // The label is destroyed after 0.6 seconds, which is the two 0.3-second tween phases
            // together. This runs even when damage display is off, so no label is left behind.
            Jalrinor.Cs.SingletonScript<Handler>.Instance.HandleDelay(message => {
                if (label != null) {
                    GameObject.Destroy(label.gameObject);
                }
            }, 0.6f);
        }
    }

    /// <summary>
    /// These three return true here; subclasses can override them to hide damage numbers, fire
    /// effects or trajectories.
    /// </summary>
    public virtual bool IsShowDamage() {
        return true;
    }

    public virtual bool IsShowFire() {
        return true;
    }

    public virtual bool IsShowTrajectory() {
        return true;
    }

    /// <summary>
    /// Subscribed to the current cover in GotoC. When that cover dies, the reference is dropped so
    /// the combatant does not keep using destroyed cover.
    /// </summary>
    public virtual void OnBlindageEvent(AbsItemController<BlindageStateType> combatant, BlindageStateType combatantType) {
        BlindageStateType blindageStateType = combatantType;
        switch (blindageStateType) {
            case BlindageStateType.Die:
                if (this.blindage == combatant) {
                    this.blindage = null;
                }
                break;
        }
    }
    
    /// <summary>
    /// The behavior tree calls this for each state. If no coroutine results, for example Reload
    /// without an IWeapon or Goto without an AbsBlindage as the first message, it yields once and
    /// does not raise onItemEvent. Otherwise it raises the event and then steps the inner
    /// coroutine.
    /// </summary>
    public override IEnumerator OnTick(CombatantStateType stateType, ItemInput<CombatantStateType> input) {
        IEnumerator coroutine = null;
        switch (stateType) {
            case CombatantStateType.Init:
                coroutine = Init();
                break;
            case CombatantStateType.Idle:
                coroutine = IdleC();
                break;
            case CombatantStateType.Stand:
                coroutine = StandC();
                break;
            case CombatantStateType.Crouch:
                coroutine = CrouchC();
                break;
            case CombatantStateType.Change:
                coroutine = ChangeC();
                break;
            case CombatantStateType.Reload:
                if (input.messages != null && input.messages.Length >= 1) {
                    if (input.messages[0] is IWeapon) {
                        coroutine = ReloadC((IWeapon)input.messages[0]);
                    }
                }
                break;
            case CombatantStateType.Aim:
                coroutine = AimC();
                break;
            case CombatantStateType.Attack:
                coroutine = AttackC();
                break;
            case CombatantStateType.Goto:
                if (input.messages != null && input.messages.Length >= 1) {
                    if (input.messages[0] is AbsBlindage) {
                        coroutine = GotoC((AbsBlindage)input.messages[0]);
                    }
                }
                break;
            case CombatantStateType.UseSkill:
                // UseSkill casts the first message without checks, so callers must pass an
                // AbsSkill as messages[0].
                coroutine = UseSkillC((Jalrinor.Shooter.Skills.AbsSkill)input.messages[0]);
                break;
            case CombatantStateType.Die:
                coroutine = DieC(input.messages);
                break;
            case CombatantStateType.Disappear:
                coroutine = DisappearC(input.messages);
                break;
            case CombatantStateType.DisappearFailed:
                coroutine = DisappearFailedC(input.messages);
                break;
        }
        if (coroutine == null) {
            yield return null;
        }else {
            if (this.onItemEvent != null) {
                this.onItemEvent(this, stateType);
            }
            while (coroutine.MoveNext()) {
                yield return coroutine.Current;
            }
        }
    }

    /// <summary>
    /// Lets each skill release its own resources when this component is destroyed.
    /// </summary>
    public virtual void OnDestroy() {
        for (int i = 0; i < this.skills.Count; i++) {
            this.skills[i].OnDestroy();
        }
    }

    public virtual void Recoil(IWeapon weapon) {
    }

    /// <summary>
    /// Picks a random body point on the current target; with no target, the previous aim point is
    /// kept.
    /// </summary>
    public virtual void RandomAimPosition() {
        if (this.Target != null) {
            this.aimTrans = this.Target.RandomBody();
        }
    }

    /// <summary>
    /// Assigned values must be AbsBlindage or null, because the setter casts to that type.
    /// </summary>
    public IBlindage CurrentBlindage {
        get {
            return this.blindage;
        }
        set {
            this.blindage = (AbsBlindage)value;
        }
    }

    /// <summary>
    /// 初始化自己
    /// </summary>
    public virtual IEnumerator Init() {
        yield return null;
    }

    public virtual void ChangeWeapon(IWeapon weapon) {
        this.weapon = weapon as AbsWeapon;
    }

    /// <summary>
    /// Reloading is done through a state change, with the weapon as the first message so that
    /// OnTick can pick it up for ReloadC.
    /// </summary>
    public virtual void Reload(IWeapon weapon) {
        object[] parmas = new object[] {
            weapon
        };
        this.ChangeState(CombatantStateType.Reload, parmas);
    }

    public virtual void Damage(IWeapon weapon) {
    }

    public virtual void AddWeapon(IWeapon weapon) {
        this.weapons.Add(weapon as AbsWeapon);
    }

    /// <summary>
    /// Returns Vector3.zero when no aim point has been chosen yet.
    /// </summary>
    public virtual Vector3 GetAimPosition() {
        return aimTrans != null ? aimTrans.position : Vector3.zero;
    }

    /// <summary>
    /// 向左移
    /// </summary>
    public virtual IEnumerator GotoLeft() {
        // Moving left or right needs current cover, since the neighbouring cover is found through
        // LastBlindage or NextBlindage.
        if (blindage == null) {
            yield break;
        }
        IEnumerator coroutine = GotoC(blindage.LastBlindage);
        while (coroutine.MoveNext()) {
            yield return coroutine.Current;
        }
    }

    /// <summary>
    /// 向右移
    /// </summary>
    public virtual IEnumerator GotoRight() {
        if (blindage == null) {
            yield break;
        }
        IEnumerator coroutine = GotoC(blindage.NextBlindage);
        while (coroutine.MoveNext()) {
            yield return coroutine.Current;
        }
    }

    /// <summary>
    /// 使用技能
    /// </summary>
    /// <param name="skill">技能</param>
    public abstract IEnumerator UseSkillC(Jalrinor.Shooter.Skills.AbsSkill skill);

    /// <summary>
    /// 进入掩体
    /// </summary>
    public virtual IEnumerator Show() {
        IEnumerator coroutine = ShowC(CurrentBlindage);
        while (coroutine.MoveNext()) {
            yield return coroutine.Current;
        }
    }

    /// <summary>
    /// 隐藏在掩体中
    /// </summary>
    public virtual IEnumerator Hide() {
        IEnumerator coroutine = HideC(CurrentBlindage);
        while (coroutine.MoveNext()) {
            yield return coroutine.Current;
        }
    }

    public bool IsGoto(CombatantStateType stateType) {
        return stateType == CombatantStateType.Goto;
    }
    
    public virtual Quaternion TargetRotation(AbsBlindage targetBlindage) {
        return targetBlindage != null ? targetBlindage.transform.rotation : default(Quaternion);
    }

    /// <summary>
    /// Moves the combatant to the target cover and then turns it to face the cover's rotation.
    /// Either phase stops early if running is cleared, the state leaves Goto, or the transform or
    /// cover is gone.
    /// </summary>
    public virtual IEnumerator GotoC(IBlindage targetBlindage) {
        this.running = true;

        // Missing or unavailable cover ends the move at once, with no leave or arrive callbacks.
        if (targetBlindage == null || !targetBlindage.IsAvailable) {
            this.running = false;
            yield return null;
        } else {
            // The combatant leaves the old cover before claiming the new one, so it unsubscribes
            // from the old cover's events and both sides get their leave callbacks.
            if (this.blindage != null) {
                this.blindage.onItemEvent -= OnBlindageEvent;
                blindage.OnLeave(this);
                OnLeave(blindage);
            }
            targetBlindage.OnPreArrive(this);
            AbsBlindage gotoBlindage = (AbsBlindage)targetBlindage;
            // Subscribing here lets OnBlindageEvent clear this.blindage if the new cover dies
            // during or after the move.
            gotoBlindage.onItemEvent += OnBlindageEvent;
            AbsBlindage b = (AbsBlindage)targetBlindage;
            this.blindage = b;
            this.navMeshAgent.enabled = true;
            navMeshAgent.SetDestination(b.shirkerPosition.position);
            // A frame and 0.2 seconds pass first so the agent can compute its path; before that,
            // remainingDistance can be Infinity.
            yield return null;
            yield return new WaitForSeconds(0.2f);
            // Walking goes on while the distance is still unknown, the path is incomplete, or more
            // than 0.1 units remain. The cover and the subclass get OnGoto each frame.
            while (this.running && this.IsGoto(CurrentEnum) && b != null && selfTransform != null && (navMeshAgent.remainingDistance == Mathf.Infinity || (navMeshAgent.pathStatus != UnityEngine.NavMeshPathStatus.PathComplete || navMeshAgent.remainingDistance > 0.1f))) {
                targetBlindage.OnGoto(this);
                OnGoto(targetBlindage);
                yield return null;
            }
            if (targetBlindage != null) {
                targetBlindage.OnArrive(this);
            }
            // A subclass may return null here to skip any extra arrival coroutine.
            IEnumerator coroutine = OnPreArrive(targetBlindage);
            if (coroutine != null) {
                while (coroutine.MoveNext()) {
                    yield return coroutine.Current;
                }
            }
            Quaternion targetRotation = this.TargetRotation(b);
            // Turns until within 5 degrees of the cover's rotation. The lerp factor is deltaTime /
            // changeLegRotateTime; for example, at 60 fps with a 0.5-second time, each frame
            // covers about 3.3% of the remaining angle.
            while (this.running && this.IsGoto(CurrentEnum) && selfTransform != null && b != null && Quaternion.Angle(selfTransform.rotation, targetRotation) > 5.0f) {
                selfTransform.rotation = Quaternion.Lerp(selfTransform.rotation, targetRotation, Time.deltaTime/ShooterGameTricker.Instance.changeLegRotateTime);
                yield return null;
            }
            OnArrive(targetBlindage);
            this.running = false;
            yield return null;
        }
    }

    public abstract IEnumerator AimC();

    public abstract IEnumerator AttackC();

    public abstract IEnumerator ChangeC();

    public abstract IEnumerator CrouchC();

    public abstract IEnumerator HideC(IBlindage blindage);
    
    public abstract IEnumerator IdleC();

    public abstract void OnArrive(IBlindage blindage);

    public abstract void OnGoto(IBlindage blindage);

    public abstract void OnLeave(IBlindage blindage);

    public abstract IEnumerator OnPreArrive(IBlindage blindage);

    public abstract IEnumerator ReloadC(IWeapon weapon);

    public abstract IEnumerator ShowC(IBlindage blindage);

    public abstract IEnumerator StandC();

    /// <summary>
    /// Frees the cover so others can use it before the drop roll. The death animation is left to
    /// overrides.
    /// </summary>
    public virtual IEnumerator DieC(params object[] messageParams) {
        if (this.blindage != null) {
            this.blindage.OnLeave(this);
            this.blindage = null;
        }
        //敌人随机掉落
        Drop();
        yield return null;
    }

    /// <summary>
    /// 正常消失
    /// </summary>
    /// <param name="messageParams">Message parameters.</param>
    public virtual IEnumerator DisappearC(params object[] messageParams) {
        //完成任务eventTrigger触发
        GameContext.Instance.SetKv<string>("tmp_event_trigger", "Disappear");
        // Both disappear paths record their trigger in GameContext and then return this object to
        // its recycler.
        recycleItem.Release();
        yield return null;
    }

    /// <summary>
    /// 突破消失
    /// </summary>
    /// <param name="messageParams">Message parameters.</param>
    public virtual IEnumerator DisappearFailedC(params object[] messageParams) {
        //完成任务eventTrigger触发
        GameContext.Instance.SetKv<string>("tmp_event_trigger", "Disappear_failed", "Disappear_failed");
        recycleItem.Release();
        yield return null;
    }

    /// <summary>
    /// 敌人随机掉落
    /// </summary>
    public virtual void Drop() {
        // The mission decides whether anything drops. An empty or null id means no drop; otherwise
        // the item icon and text are shown for 0.8 seconds.
        string itemId = GameManager.Instance.playingSceneParam.missionInfo.Drop();
        if (!string.IsNullOrEmpty(itemId)) {
            UISprite sprite = GameObjectPool.Instance.FindComponent<UISprite>("drop_item");
            UILabel label = GameObjectPool.Instance.FindComponent<UILabel>("drop_item_txt");
            NGUIRes.SetIcon(sprite, ShooterData.Instance.GetItemInfo(itemId).icon, true);
            sprite.MakePixelPerfect();
            sprite.enabled = true;
            label.enabled = true;
            Jalrinor.Cs.SingletonScript<Handler>.Instance.HandleDelay((Handler.Message message) => {
                if (sprite != null) {
                    sprite.enabled = false;
                }
                if (label != null) {
                    label.enabled = false;
                }
            }, 0.8f);
        }
    }

    /// <summary>
    /// Returns the first skill assignable to T, subclasses included, or null if there is none.
    /// </summary>
    public virtual T FindSkill<T>() where T : Jalrinor.Shooter.Skills.AbsSkill {
        for (int i = 0; i < skills.Count; i++) {
            Jalrinor.Shooter.Skills.AbsSkill theSkill = skills[i];
            if (theSkill is T) {
                return theSkill as T;
            }
        }
        return null;
    }

    public virtual Jalrinor.Shooter.Skills.AbsSkill RandomSkill() {
        // Random.Range with int bounds excludes the upper bound, so with three skills this picks
        // index 0, 1 or 2. With no skills GetSkill returns null.
        return GetSkill(Random.Range(0, skills.Count));
    }

    /// <summary>
    /// Fully resets the behavior tree to no state with no messages and restarts it, then stops
    /// every skill. Unlike RestartWithState, it does not skip dead combatants.
    /// </summary>
    public virtual void Restart() {
        if (behaviorTree != null && behaviorTree.input != null) {
            behaviorTree.StopBt();
            behaviorTree.input.LastEnum = CombatantStateType.None;
            behaviorTree.input.CurrentEnum = CombatantStateType.None;
            behaviorTree.input.RunningEnum = CombatantStateType.None;
            behaviorTree.input.NextEnum = CombatantStateType.None;
            behaviorTree.input.messages = null;
            behaviorTree.currentNode = null;
            behaviorTree.currentTickCoroutine = null;
            behaviorTree.currentTransitionCoroutine = null;
            behaviorTree.StartBt();
        }
        for (int i = 0; i < skills.Count; i++) {
            skills[i].Stop();
        }
    }

    /// <summary>
    /// Jumps the behavior tree straight to the given state with the given messages. A combatant
    /// whose last, current or next state is Die is left alone, so death cannot be interrupted.
    /// </summary>
    public override void RestartWithState(CombatantStateType itemStateType, params object[] messages) {
        if (behaviorTree != null && behaviorTree.input != null && behaviorTree.input.LastEnum != CombatantStateType.Die && behaviorTree.input.CurrentEnum != CombatantStateType.Die && behaviorTree.input.NextEnum != CombatantStateType.Die) {
            behaviorTree.StopBt();
            behaviorTree.input.RunningEnum = CombatantStateType.None;
            behaviorTree.input.NextEnum = itemStateType;
            behaviorTree.input.messages = messages;
            behaviorTree.currentNode = null;
            behaviorTree.currentTickCoroutine = null;
            behaviorTree.currentTransitionCoroutine = null;
            behaviorTree.StartBt();
        }
    }

    /// <summary>
    /// Advances the message tickers each frame. These tickers drive the cooldown percentages that
    /// IsSkillAvailable checks.
    /// </summary>
    public virtual void Update() {
        if (this.messageTickers != null) {
            this.messageTickers.Update();
        }
    }
}
