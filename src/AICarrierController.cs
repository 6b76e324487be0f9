/*
 * Drives an AI-controlled vehicle enemy. Start builds its tickers, up to three skills, its
 * on-screen tag and an RPG missile. Each frame, Update calls Check, which advances the AI info
 * timers and turns the next due trigger into a state request, a context key or a return to the
 * pool. The behavior tree then runs the coroutine that OnTick or OnTransition picks for that
 * state. The blindage field is shared by GotoC, WalkTo, PatrolC and DieC, and the runningSkill
 * pair is shared by UseRpg and UseSkillCTran.
 */
using UnityEngine;
using System.Collections;
using System;
using Jalrinor.Cs;
using System.Collections.Generic;
using UniRx;
using Jalrinor.Res;
using Jalrinor.Tasks;
using Jalrinor.Shooter.Skills;
using Jalrinor.Shooter.Messages;

public class AICarrierController : AbsCarrierController, IAIInfo
{
    /// <summary>
    /// Built as an EnemyTag in Start, enabled on Aimed, disabled on UnAimed, refreshed in
    /// LateUpdate and torn down in OnDestroy.
    /// </summary>
    [HideInInspector] public AbsUITag infoTag;
    public AbsBlindageGroup blindageGroup;
    public Transform weaponTrans;

    /// <summary>
    /// Holds the timed triggers read by Check; its tag "Target" marks this vehicle in Handle and
    /// DieC.
    /// </summary>
    [SerializeField]
    protected Jalrinor.Excel.AIInfo aiInfo;

    /// <summary>
    /// Set only while UseRpg is running, so that UseSkillCTran knows whose projector to hide.
    /// </summary>
    public AbsSkill runningSkill;
    /// <summary>
    /// The per-frame projector subscription from UseRpg; it is disposed either by UseSkillCTran or
    /// when the shot finishes.
    /// </summary>
    public IDisposable runningSkillDisposable;

    /// <summary>
    /// Taken in Start from the grandparent's Camera and passed to the EnemyTag.
    /// </summary>
    Camera UIcamera;

    /// <summary>
    /// Only records the request on the behavior tree input, which applies it later. Once Die is the
    /// last, current or next state, every request is dropped, so nothing can pull a dying vehicle
    /// out of death. Requests are also dropped while the tree or its input is null.
    /// </summary>
    public override void ChangeState(CombatantStateType itemStateType, params object[] messages)
    {
        if (behaviorTree != null && behaviorTree.input != null && behaviorTree.input.LastEnum != CombatantStateType.Die &&
            behaviorTree.input.CurrentEnum != CombatantStateType.Die && behaviorTree.input.NextEnum != CombatantStateType.Die)
        {
            behaviorTree.input.NextEnum = itemStateType;
            behaviorTree.input.messages = messages;
        }
    }

    public override void ChangeWeapon(IWeapon weapon)
    {
    }

    public virtual string CarrierSound()
    {
        return "fx_vehicle";
    }

    /// <summary>
    /// On Aimed in mission type 3, the tag shows only if it is an EnemyTag that is either scannable
    /// while the sniper camera action is active, or not scannable at all. In other missions it
    /// always shows. The Aimed ticker fires and the case answers true. IsTarget is true only for
    /// the "Target" tag. The base handler runs last.
    /// </summary>
    public override void Handle<T>(IMessageHandler source, SwitchMessage<MessageType, T> switchMessage, params object[] messages)
    {
        switchMessage
            .Case<bool>(MessageType.Aimed, () =>
            {
                if (SingletonScript<GameManager>.Instance.playingSceneParam.missionInfo.type == 3)
                {
                    if (infoTag != null)
                    {
                        if (infoTag is EnemyTag && ((EnemyTag)infoTag).isScannable &&
                            SingletonScript<CameraAction>.Instance.IsCameraAction(typeof(SniperAction)))
                        {
                            infoTag.Enabled = true;
                        }
                        else if (infoTag is EnemyTag && !((EnemyTag)infoTag).isScannable)
                        {
                            infoTag.Enabled = true;
                        }
                    }
                }
                else if (infoTag != null)
                {
                    infoTag.Enabled = true;
                }
                messageTickers.Trigger(MessageType.Aimed);
                return true;
            })
            .Case(MessageType.UnAimed, () =>
            {
                if (infoTag != null)
                {
                    infoTag.Enabled = false;
                }
            })
            .Case<bool>(MessageType.AimedExtra, () => false)
            .Case<bool>(MessageType.IsTarget, () => aiInfo != null && "Target".Equals(aiInfo.tag));

        base.Handle<T>(source, switchMessage, messages);
    }

    /// <summary>
    /// Clears skill effects and the engine sound, stops navigation, and sets the context key if
    /// this was the target. It then plays the explosion, sends Explode and swaps the mesh for a
    /// wreck. After five seconds the wreck is destroyed, the cover is left and the object goes back
    /// to the pool.
    /// </summary>
    public override IEnumerator DieC(params object[] messageParams)
    {
         // Runs as its own coroutine, so the RPG projector subscription is disposed and the
         // projector is hidden without waiting.
         StartCoroutine(UseSkillCTran());
        SingletonScript<ShooterSoundManager>.Instance.StopEffect(CarrierSound());

        running = false;
        navMeshAgent.enabled = false;

        if (aiInfo != null && "Target".Equals(aiInfo.tag))
        {
            Singleton<GameContext>.Instance.SetKv("tmp_event_trigger", "Target");
        }

        SingletonScript<EffectsManager>.Instance.Effect(selfTransform.position, selfTransform.rotation,
            EffectsManager.EffectType.WFXM_ExplosiveSmokeGroundSmall, 4);
        object[] messages = {this};
        SingletonScript<GameManager>.Instance.inputController.Handle(this, MessageType.Explode, messages);
        Singleton<TaskManager>.Instance.Submit(new SoundEffectTask("fx_explode2", gameObject.transform.position, false));
        // Hides the intact model; the wreck below is parented to this transform, so it stays where
        // the vehicle was.
        gameObject.GetComponent<MeshRenderer>().enabled = false;
        GameObject destroyed = ResManager.Instantiate<GameObject>("Prefabs/Enemy/carrier_destroyed") as GameObject;
        destroyed.transform.parent = transform;
        destroyed.transform.position = gameObject.transform.position;
        destroyed.transform.rotation = gameObject.transform.rotation;
        // Delays the release, so the object stays out of the pool while the wreck is visible.
        yield return new WaitForSeconds(5);
        Destroy(destroyed);

        if (blindage != null)
        {
            blindage.OnLeave(this);
            blindage = null;
        }

        recycleItem.Release();
    }

    /// <summary>
    /// Each ticker interval is random and divided by rage, so a higher rage makes actions more
    /// frequent. For example, with rage 2 the Aim interval of 3–6 becomes 1.5–3.
    /// </summary>
    public override void Start()
    {
        UIcamera = transform.parent.parent.GetComponent<Camera>();

        messageTickers.AddTicker(MessageType.Aim, 1f * UnityEngine.Random.Range(3f, 6f) / characterInfo.rage);
        messageTickers.AddTicker(MessageType.UseGrenade, 1f * UnityEngine.Random.Range(10f, 20f) / characterInfo.rage);
        messageTickers.AddTicker(MessageType.UseRpg, 1f * UnityEngine.Random.Range(10f, 20f) / characterInfo.rage);
        messageTickers.AddTicker(MessageType.UseHeal, 1f * UnityEngine.Random.Range(10f, 20f) / characterInfo.rage);

        // Resets the clock that Check advances, so trigger times count from this spawn.
        if (Info != null)
        {
            Info.generateTime = 0;
            Info.CalcAI();
        }
        // Up to three skills come from the character's skill IDs; an ID with no data entry adds
        // nothing.
        Jalrinor.Excel.SkillInfo skillInfo1 = ShooterData.Instance.GetDataItem<Jalrinor.Excel.SkillInfo>(characterInfo.SkillInfo_ID_1);
        if (skillInfo1 != null)
        {
            AbsSkill skill = AbsSkill.CreateSkill(skillInfo1);
            AddSkill(skill);
        }
        Jalrinor.Excel.SkillInfo skillInfo2 = ShooterData.Instance.GetDataItem<Jalrinor.Excel.SkillInfo>(characterInfo.SkillInfo_ID_2);
        if (skillInfo2 != null)
        {
            AbsSkill skill = AbsSkill.CreateSkill(skillInfo2);
            AddSkill(skill);
        }
        Jalrinor.Excel.SkillInfo skillInfo3 = ShooterData.Instance.GetDataItem<Jalrinor.Excel.SkillInfo>(characterInfo.SkillInfo_ID_3);
        if (skillInfo3 != null)
        {
            AbsSkill skill = AbsSkill.CreateSkill(skillInfo3);
            AddSkill(skill);
        }

        characterInfo.currentHp = this.Get<int>("HP");

        int missionType = SingletonScript<GameManager>.Instance.playingSceneParam.missionInfo.type;

        GameObject orig;
        // Higher system levels get the second info panel prefab.
        if(SysInfoManager.IsSysLevelHigh)
        {
            orig = GameObjectPool.Instance.Find("enemy_info_02panel");
        }
        else
        {
            orig = GameObjectPool.Instance.Find("enemy_info_01panel");
        }

        // Clones the pooled panel under the same parent and resets its rotation and scale.
        GameObject go = GameObject.Instantiate(orig) as GameObject;
        go.transform.parent = orig.transform.parent;
        go.transform.eulerAngles = Vector3.zero;
        go.transform.localScale = Vector3.one;

        // The second-to-last flag is true only in mission type 3 when assault and sniper are
        // unused, the bomber count is at most 0 and the grenade count is not above 0. The last
        // flag is just mission type 3.
        infoTag = new EnemyTag(this, Camera.main, UIcamera, transform.Find("UITag"),
            go, characterInfo, Info,
            missionType == 3 && 
            !Singleton<GameContext>.Instance.og_assault_used &&
            !Singleton<GameContext>.Instance.og_sniper_used &&
            Singleton<GameContext>.Instance.og_bomber_used <= 0 &&
            !(Singleton<GameContext>.Instance.og_grenade_used > 0),
            missionType == 3);

        // Registered as a lambda, so a read always sees the current atk value.
        valueDict.Register("ATK", ()=>characterInfo.atk);

        // One missile per vehicle, parked below the ground until UseRpg hands it to the RpgSkill.
        missile = ResManager.Instantiate("Prefabs/Skill/WP_RPG_missle") as GameObject;
        missile.gameObject.transform.position = new Vector3(0, -1, 0);

        base.Start();
    }

    /// <summary>
    /// While AI info exists, skills stay blocked until all of its triggers have fired; without info
    /// the base rule decides.
    /// </summary>
    public override bool IsSkillAvailable(int index)
    {
        if (Info != null)
        {
            if (!Info.IsAllTriggered())
            {
                return false;
            }
        }
        return base.IsSkillAvailable(index);
    }

    /// <summary>
    /// The value -1 means not built yet. The mask is static, so the first call by any instance
    /// builds it for all.
    /// </summary>
    static int layerMask = -1;

    /// <summary>
    /// Casts up to 999 units along the fire position's forward axis and skips the excluded layers.
    /// </summary>
    private bool GetAimHit(out AbsShooterHit hit)
    {
        if (layerMask == -1)
        {
            var exceptLayers = new int[] {
                LayerMask.NameToLayer("Enermy"),
                LayerMask.NameToLayer("DummyLookAt"),
                LayerMask.NameToLayer("IK"),
                LayerMask.NameToLayer("Bullet")
            };
            layerMask = LayerHelper.ExceptLayer(exceptLayers);
        }

        Ray camRay = new Ray(weapon.firePosition.transform.position, weapon.firePosition.transform.forward);

        bool hitted = ShooterHitHelper.Raycast(camRay, out hit, 999, layerMask);
        return hitted;
    }

    /// <summary>
    /// Damages whatever the fire-position ray hits first, with this vehicle as the attacker; a miss
    /// does nothing.
    /// </summary>
    public override void Damage(IWeapon w)
    {
        AbsShooterHit hit;
        if (GetAimHit(out hit))
        {
            SingletonScript<GameManager>.Instance.Attack(hit.gameObject, gameObject, hit);
        }
    }

    /// <summary>
    /// Patrol and UseSkill are handled here; the skill comes from messages[0], which Check fills
    /// through ChangeState. Other states fall back to the base. onItemEvent is raised only when
    /// there is a coroutine to run, and that coroutine is stepped by hand so its yields pass
    /// straight through.
    /// </summary>
    public override IEnumerator OnTick(CombatantStateType stateType, ItemInput<CombatantStateType> input)
    {
        IEnumerator it = null;

        switch (stateType)
        {
            case CombatantStateType.Patrol:
                it = PatrolC();
                break;
            case CombatantStateType.UseSkill:
                it = UseSkillC((AbsSkill)input.messages[0]);
                break;
        }
        if (it == null)
        {
            it = base.OnTick(stateType, input);
        }

        if (it == null)
        {
            yield return null;
        }
        else
        {
            if(onItemEvent != null)
            {
                onItemEvent(this, stateType);
            }
            while (it.MoveNext())  yield return it.Current;
        }  
    }


    /// <summary>
    /// Only Attack and UseSkill have transition work; every other state just waits one frame.
    /// </summary>
    public override IEnumerator OnTransition(CombatantStateType stateType, ItemInput<CombatantStateType> input)
    {
        IEnumerator it = null;
        switch (stateType)
        {
            case CombatantStateType.Attack:
                it = AttackCTran();
                break;
            case CombatantStateType.UseSkill:
                it = UseSkillCTran();
                break;
        }

        if (it == null)
        {
            yield return null;
        }
        else
        {
            while (it.MoveNext()) yield return it.Current;
        }

    }

    GameObject missile;

    public virtual IEnumerator AttackCTran()
    {
        yield return null;
    }

    /// <summary>
    /// Disposes the subscription first, so UpdateProjector stops before the grenade or RPG
    /// projector is hidden.
    /// </summary>
    public virtual IEnumerator UseSkillCTran()
    {
        if (runningSkillDisposable != null)
        {
            runningSkillDisposable.Dispose();
            runningSkillDisposable = null;
        }

        ShooterMessageHelper.OnType(runningSkill)
            .Case<GrenadeSkill>((theSkill) =>
            {
                theSkill.EnableProjector(false);
            })
            .Case<RpgSkill>((theSkill) => {
                theSkill.EnableProjector(false);
            })
            ;

        yield return null;
    }


    /// <summary>
    /// Check runs after the base update on every frame.
    /// </summary>
    public override void Update()
    {
        base.Update();
        Check();
    }

    /// <summary>
    /// Runs after every Update, so the tag follows the position the vehicle ends the frame at.
    /// </summary>
    void LateUpdate()
    {
        if (infoTag != null)
        {
            infoTag.Update();
        }
    }

    #region Gotos

    /// <summary>
    /// The slow walk used by PatrolC, at speed 1. It unhooks and leaves the old cover before taking
    /// the new one. The frame and 0.2 s wait let the agent build a path before remainingDistance is
    /// read. In effect, the loop runs while more than 0.1 units remain.
    /// </summary>
    public virtual IEnumerator WalkTo(IBlindage targetBlindage)
    {
        if (targetBlindage == null || !targetBlindage.IsAvailable)
        {
            yield return null;
            yield break;
        }
        if (blindage != null)
        {
            blindage.onItemEvent -= OnBlindageEvent;
            blindage.OnLeave(this);
        }

        ((AbsBlindage)targetBlindage).onItemEvent += OnBlindageEvent;
        AbsBlindage absBlindage = (AbsBlindage)targetBlindage;

        blindage = absBlindage;
        navMeshAgent.speed = 1;
        navMeshAgent.enabled = true;

        navMeshAgent.SetDestination(absBlindage.shirkerPosition.position);
        yield return null;
        yield return new WaitForSeconds(.2f);

        while (absBlindage != null && selfTransform != null && navMeshAgent.remainingDistance > 0.1f &&
            (navMeshAgent.remainingDistance == Mathf.Infinity || navMeshAgent.pathStatus != NavMeshPathStatus.PathComplete
            || navMeshAgent.remainingDistance > 0.1f))
        {
            targetBlindage.OnGoto(this);
            combatantAnimation.CrossFade("walk");
            yield return null;
        }

        if (targetBlindage != null)
        {
            targetBlindage.OnArrive(this);
        }

        // Turns toward the cover's facing until within 5 degrees. Each frame it closes deltaTime
        // divided by changeLegRotateTime of the gap; for example, 0.016 / 0.5 closes about 3%.
        Quaternion targetRotation = TargetRotation(absBlindage);
        while (selfTransform != null && absBlindage != null && Quaternion.Angle(selfTransform.rotation, targetRotation) > 5)
        {
            selfTransform.rotation = Quaternion.Lerp(selfTransform.rotation, targetRotation,
                Time.deltaTime / SingletonScript<ShooterGameTricker>.Instance.changeLegRotateTime);
            yield return null;
        }

        combatantAnimation.CrossFade("idle_01");

        yield return null;
    }

    /// <summary>
    /// The current cover. WalkTo and GotoC replace it, PatrolC uses it as home and DieC leaves it.
    /// </summary>
    AbsBlindage blindage;


    public override void OnDestroy()
    {
        if (infoTag != null)
        {
            infoTag.OnDestroy();
        }
    }

    public Jalrinor.Excel.AIInfo Info
    {
        get { return aiInfo; }
        set { aiInfo = value; }
    }

    /// <summary>
    /// running is true for the whole move. The loop also ends once the state is no longer a goto.
    /// Unlike WalkTo, it stops once 3 units or fewer remain, since that test is required. It also
    /// calls this side's OnLeave, OnGoto and arrival hooks. The engine sound plays only while
    /// timeScale is above 0, and it is stopped on arrival.
    /// </summary>
    public override IEnumerator GotoC(IBlindage targetBlindage)
    {
        running = true;
        if (targetBlindage == null || !targetBlindage.IsAvailable)
        {
            running = false;
            yield return null;
        }
        else
        {
            if (blindage != null)
            {
                blindage.onItemEvent -= OnBlindageEvent;
                blindage.OnLeave(this);
                OnLeave(blindage);
            }

            // Announced before the move starts, while OnArrive waits until the loop ends.
            targetBlindage.OnPreArrive(this);

            AbsBlindage absBlindage = (AbsBlindage)targetBlindage;
            absBlindage.onItemEvent += OnBlindageEvent;
            blindage = absBlindage;
            navMeshAgent.enabled = true;
            navMeshAgent.SetDestination(absBlindage.shirkerPosition.position);

            yield return null;
            yield return new WaitForSeconds(.2f);
            while (running && IsGoto(CurrentEnum) && absBlindage != null && selfTransform != null && 
                       navMeshAgent.remainingDistance > 3 && 
                       (navMeshAgent.remainingDistance == Mathf.Infinity || 
                        navMeshAgent.pathStatus != NavMeshPathStatus.PathComplete || 
                        navMeshAgent.remainingDistance > 0.1f))
            {
                if (Time.timeScale > 0)
                {
                    SingletonScript<ShooterSoundManager>.Instance.PlayEffect(CarrierSound());
                }

                targetBlindage.OnGoto(this);
                OnGoto(targetBlindage);

                yield return null;
            }

            if (targetBlindage != null)
            {
                targetBlindage.OnArrive(this);
            }

            // The arrival coroutine runs to its end before OnArrive, the stopped sound and the
            // cleared running flag.
            IEnumerator it = OnPreArrive(targetBlindage);
            while (it != null && it.MoveNext()) yield return it.Current;
            OnArrive(targetBlindage);

            SingletonScript<ShooterSoundManager>.Instance.StopEffect(CarrierSound());

            running = false;

            yield return null;
        }
    }

    /// <summary>
    /// Does nothing without AI info or once dead. warningTime grows only while warned, but
    /// generateTime always grows by the game delta time. Each case that acts marks its trigger as
    /// triggered.
    /// </summary>
    public virtual void Check()
    {
        if (Info != null && CurrentEnum != CombatantStateType.Die)
        {
            if (Info.isWarned)
            {
                Info.warningTime += SingletonScript<GameManager>.Instance.DeltaTimeGame;
            }

            Info.generateTime += SingletonScript<GameManager>.Instance.DeltaTimeGame;

            var aitrigger = Info.NextTrigger();
            if (aitrigger != null)
            {
                switch (aitrigger.actionName)
                {
                    // After Release the vehicle goes back to its pool; the tmp_event_trigger key
                    // tells mission scripts which exit happened, and a failed exit hands its name
                    // on as the reason of the loss.
                    case "Disappear":
                        {
                            aitrigger.triggered = true;
                            Singleton<GameContext>.Instance.SetKv("tmp_event_trigger", aitrigger.actionName);
                            recycleItem.Release();
                            break;
                        }
                    case "Disappear_failed":
                        {
                            aitrigger.triggered = true;
                            Singleton<GameContext>.Instance.SetKv("tmp_event_trigger", aitrigger.actionName, aitrigger.actionName);
                            recycleItem.Release();
                            break;
                        }
                    // The bomb goes off; a lose trigger on tmp_event_trigger hands the reason on.
                    case "TNT":
                        aitrigger.triggered = true;
                        Singleton<GameContext>.Instance.SetKv("tmp_event_trigger", aitrigger.actionName, aitrigger.actionName);
                        break;
                    case "Patrol":
                        {
                            aitrigger.triggered = true;
                            ChangeState(CombatantStateType.Patrol);
                        }
                        break;
                    case "Idle":
                        {
                            aitrigger.triggered = true;
                            ChangeState(CombatantStateType.Idle1);
                        }
                        break;
                    case "Boss":
                        aitrigger.triggered = true;
                        Singleton<TaskManager>.Instance.Submit(new UIBossComingTask());
                        break;
                    // Sets the tag to the matching message type, then passes the skill that was
                    // found as the message that OnTick reads in UseSkill.
                    case "GrenadeSkill":
                        aitrigger.triggered = true;
                        behaviorTree.input.tags = new object[] { MessageType.UseGrenade };
                        ChangeState(CombatantStateType.UseSkill, this.FindSkill<GrenadeSkill>());
                        break;
                    case "HealSkill":
                        aitrigger.triggered = true;
                        behaviorTree.input.tags = new object[] { MessageType.UseHeal };
                        ChangeState(CombatantStateType.UseSkill, this.FindSkill<HealSkill>());
                        break;
                    case "RpgSkill":
                        aitrigger.triggered = true;
                        behaviorTree.input.tags = new object[] { MessageType.UseRpg };
                        ChangeState(CombatantStateType.UseSkill, this.FindSkill<RpgSkill>());
                        break;
                    // Publishes this AI's ID under carrier_gen.
                    case "Gen":
                        aitrigger.triggered = true;
                        Singleton<GameContext>.Instance.SetKv("carrier_gen", aiInfo.ID);
                        break;
                    // Any other action name is a mission point. The trigger is marked, and the
                    // vehicle is sent there, only if that point's cover is available; otherwise it
                    // stays unmarked.
                    default:
                        AbsBlindage absBlindage = ((MissionTerrain) SingletonScript<MissionTerrain>.Instance).FindMissionPoint(aitrigger.actionName).GetComponent<AbsBlindage>();
                        if (absBlindage != null && absBlindage.IsAvailable)
                        {
                            aitrigger.triggered = true;
                            ChangeState(CombatantStateType.Goto, absBlindage);
                        }
                        break;
                }
            }
        }
    }

    #endregion

    #region Patrol

    /// <summary>
    /// Needs a cover when patrol starts. Home is that cover, and the other end is the cover on the
    /// nearest mission point. The loop walks to whichever end it is not at and then pauses 3–10 s,
    /// forever.
    /// </summary>
    public virtual IEnumerator PatrolC()
    {
        MissionPoint mpHome = SingletonScript<MissionTerrain>.Instance.FindNearest(blindage.gameObject);
        AbsBlindage baHome = blindage;
        AbsBlindage baTarget = mpHome.GetComponent<AbsBlindage>();

        while (true)
        {
            AbsBlindage tb;
            tb = blindage == baHome ? baTarget : baHome;

            IEnumerator it = WalkTo(tb);
            while (it != null && it.MoveNext()) yield return it.Current;

            yield return new WaitForSeconds(UnityEngine.Random.Range(3f, 10f));
        }
    }
    #endregion
    #region rpg

    /// <summary>
    /// Without an aim transform, no shot is fired. Otherwise the target is warned, and the aim
    /// point is captured before RandomAimPosition moves it, so the projector and the missile use
    /// that captured point. The wind-up is 3 − rage seconds; for example, rage 1 waits 2 s. After
    /// firing, the projector stays for 3 s before it is cleared.
    /// </summary>
    IEnumerator UseRpg(RpgSkill theSkill)
    {
        if (aimTrans == null)
        {
            runningSkill = null;
            yield return null;
        }
        else
        {
            object[] messages = new object[] { theSkill };
            SingletonScript<GameManager>.Instance.Handle(this, Target, Jalrinor.Shooter.Messages.MessageType.Warning, messages);

            runningSkill = theSkill;

            Vector3 currentAimPosition = GetAimPosition();
            RandomAimPosition();

            yield return new WaitForSeconds(.3f);
            theSkill.EnableProjector(true);
            theSkill.InitProjector(currentAimPosition);

            IDisposable cd = Observable.EveryUpdate().Subscribe(a =>
            {
                theSkill.UpdateProjector(currentAimPosition);

            });
            runningSkillDisposable = cd;
            SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_rpg");

            yield return new WaitForSeconds(3 - characterInfo.rage * 1f);

            theSkill.target = currentAimPosition;
            theSkill.firePosition = weapon.firePosition;
            theSkill.missile = missile;
            theSkill.Start();

            yield return new WaitForSeconds(3);

            cd.Dispose();
            runningSkillDisposable = null;

            runningSkill = null;
        }


    }
    #endregion

    #region grenade

    IEnumerator UseGrenade(GrenadeSkill theSkill)
    {
        yield return null;
    }

    #endregion

    /// <summary>
    /// The heal is aimed at this vehicle itself.
    /// </summary>
    IEnumerator UseHeal(HealSkill theSkill)
    {
        theSkill.target = this;
        theSkill.Start();
        yield return null;
    }

    /// <summary>
    /// On low system levels, skills do nothing. Otherwise the skill is dispatched by its runtime
    /// type; a type that matches no case yields one frame.
    /// </summary>
    public override IEnumerator UseSkillC(AbsSkill skill)
    {

        if (!SysInfoManager.IsSysLevelHigh)
        {
            yield break;
        }
        object[] messages = new object[]{ skill };
        IEnumerator it = ShooterMessageHelper.OnTypeC(messages)
            .Case<GrenadeSkill>(this.UseGrenade)
            .Case<HealSkill>(this.UseHeal)
            .Case<RpgSkill>(this.UseRpg)
            .coroutine;

        if (it == null)
        {
            yield return null;
        }
        else
        {
            while (it.MoveNext())
                yield return it.Current;
        }
    }



    /// <summary>
    /// Refills the weapon to 300 without any delay.
    /// </summary>
    public override IEnumerator ReloadC(IWeapon weapon)
    {
        weapon.GetWeaponInfo().currentCart = 300;

        yield return null;

    }

    public virtual void OnWalkTo(IBlindage targetBlindage)
    {

    }

    /// <summary>
    /// Fires at least once at a fresh random aim point. The burst continues while ammo lasts and a
    /// roll beats 1 − rage; for example, rage 0.3 gives a 30% chance of each extra shot.
    /// </summary>
    public override IEnumerator AttackC()
    {
        RandomAimPosition();
        weaponTrans.LookAt(GetAimPosition());

        if (weapon != null)
        {
            do
            {
                IEnumerator it = weapon.Use(this);
                while (it.MoveNext()) yield return it.Current;
            }
            while (weapon.CartEnough() && UnityEngine.Random.value > 1f - characterInfo.rage);
        }

        yield return null;
    }
}
