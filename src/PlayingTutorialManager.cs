/*
 * Runs the in-mission tutorials of the shooter scene. Init reads the current mission's ID from the
 * "ShooterPlaying" scene parameters and adds a mission-specific list of step objects, and Start
 * begins the tutorial when the global tutorial flag is on and that mission's own done flag in
 * GameContext is still false. The steps are private nested classes: a step's OnStart typically
 * hides parts of war_01panel, points the UIGuider at one control and hooks UI, aim, drag or kill
 * events, then a hooked handler or a HandleDelay timer calls EndTutorial, and OnEnd unhooks and
 * restores what OnStart changed. Steps share state through GameContext flags, ShooterGameTricker's
 * timeScale and aimTime, the enemy lists of GameCommander, and the NormalDrag instance, which
 * later steps reach through tutorialManager.Get. Each mission family has one abstract base whose
 * IsDone reads that family's GameContext flag, and the family's last step sets that flag in its
 * OnEnd.
 */
using System;
using Jalrinor;
using Jalrinor.Cs;
using Jalrinor.Excel;
using Jalrinor.Shooter.Messages;
using Jalrinor.Shooter;
using Jalrinor.Shooter.Skills;
using Jalrinor.Tasks;
using Jalrinor.Tutorials;
using Jalrinor.UI;
using static Dev;
using UnityEngine;
using MissionInfo = Jalrinor.Excel.MissionInfo;

/// <summary>
/// Keeps no per-step state of its own; the nested step classes hold their own fields, and state
/// that crosses steps lives in GameContext, ShooterGameTricker and the NormalDrag instance.
/// </summary>
public class PlayingTutorialManager : AbsTutorialManager
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it refers to a live manager only while its
    /// GameObject exists; code reading it must expect null before Awake and after destruction.
    /// </summary>
    public static PlayingTutorialManager sInstance;

    /// <summary>
    /// Unity calls Awake before Start, so sInstance is already set when Start decides whether to
    /// begin the tutorial.
    /// </summary>
    private void Awake()
    {
        sInstance = this;
    }

    /// <summary>
    /// Each branch compares MissionInfo.ID with one fixed mission ID and calls Add once per step in
    /// the listed order; an ID that matches no branch adds nothing. NormalCrouch, NormalSniperDrag
    /// and NormalSniperCrouch call tutorialManager.Get&lt;NormalDrag&gt;(), so NormalDrag has to
    /// stay in the MissionInfo_01 list whenever that list is edited.
    /// </summary>
    public override void Init()
    {
        // The scene parameters are fetched under the key "ShooterPlaying" and read as
        // PlayingSceneParam; Start repeats the same lookup, so both methods see the same mission.
        MissionInfo MissionInfo=ShooterSceneParam.GetSceneParam<PlayingSceneParam>("ShooterPlaying").missionInfo;
        if (MissionInfo.ID == "MissionInfo_01")
        {
            // The basic course: wait for the start, drag to aim, stand up, fire, crouch, reload,
            // use a skill, move, change weapon, then a sniper round of drag, aim, fire and crouch,
            // closed by NormalEnd, whose OnEnd sets tutorials_playing.
            Add(new WaitStart());
            Add(new NormalDrag());
            Add(new NormalStandUp());
            Add(new NormalFire());
            Add(new NormalCrouch());
            Add(new NormalReload());
            Add(new NormalSkill());
            Add(new NormalMove());
            Add(new NormalChangeWeapon());
            Add(new NormalSniperDrag());
            Add(new NormalSniperAim());
            Add(new NormalSniperFire());
            Add(new NormalSniperCrouch());
            Add(new NormalEnd());
        }
        else if (MissionInfo.ID == "MissionInfo_07")
        {
            // Sniper course: change to the sniper weapon, steer onto Enemies[0] and aim at it (its
            // tag gets "target_02"), crouch, then steer onto Enemies[1] and aim at it (its tag
            // gets "target_01"), and fire, with SniperFire setting tutorials_playing_sniper.
            Add(new WaitStartSniper());
            Add(new SniperChangeWeapon());
            Add(new SniperFindWrong());
            Add(new SniperAimWrong());
            Add(new SniperCrouch());
            Add(new SniperFindRight());
            Add(new SniperAimRight());
            Add(new SniperFire());
        }
        else if (MissionInfo.ID == "MissionInfo_02")
        {
            // After the wait step, OilDrum points the "follow" marker at the commander's
            // "AIInfo_07" child and ends at once.
            Add(new WaitStartOilDrum());
            Add(new OilDrum());
        }
        else if (MissionInfo.ID == "MissionInfo_03")
        {
            // There is no wait step here: GatlingDrag hooks dragging as soon as the tutorial
            // starts, and GatlingDone sets tutorials_playing_gatling after its 2.0 timer.
            Add(new GatlingDrag());
            Add(new GatlingFire());
            Add(new GatlingShield());
            Add(new GatlingDone());
        }
        else if (MissionInfo.ID == "MissionInfo_21")
        {
            // A wait step followed by one camera step that zooms the FOV to 15, slows game time to
            // 0.06 and restores both when it ends.
            Add(new WaitStartHostage());
            Add(new HostageCamera());
        }
        else if (MissionInfo.ID == "MissionInfo_41")
        {
            // Same two-step shape as the hostage branch, with TntCamera setting
            // tutorials_playing_tnt.
            Add(new WaitStartTnt());
            Add(new TntCamera());
        }

        
    }

    /// <summary>
    /// Clears sInstance so the static field no longer points at a component that Unity has
    /// destroyed.
    /// </summary>
    private void OnDestroy()
    {
        sInstance = null;
    }

    /// <summary>
    /// The tutorial is started only when GameContext.tutorials_all is true and the done flag that
    /// belongs to the current mission is still false; for example MissionInfo_07 with
    /// tutorials_playing_sniper already true starts nothing. A mission ID that matches no branch
    /// starts nothing here either.
    /// </summary>
    private void Start()
    {
        
        MissionInfo MissionInfo = ShooterSceneParam.GetSceneParam<PlayingSceneParam>("ShooterPlaying").missionInfo;
        if (GameContext.Instance.tutorials_all)
        {
            // Each mission has its own done flag, so finishing one family does not skip another: a
            // set tutorials_playing leaves the sniper, gatling and other checks unaffected.
            if (MissionInfo.ID == "MissionInfo_01" && !GameContext.Instance.tutorials_playing)
            {
                StartTutorial();
            }
            else if (MissionInfo.ID == "MissionInfo_07" && !GameContext.Instance.tutorials_playing_sniper)
            {
                StartTutorial();
            }
            else if (MissionInfo.ID == "MissionInfo_02" && !GameContext.Instance.tutorials_playing_oildrum)
            {
                // MissionInfo_02 also needs SysInfoManager.IsSysLevelHigh; where it is false the
                // oil drum tutorial is not started, its flag stays false, and the same check runs
                // again on each later visit to the mission.
                if (SysInfoManager.IsSysLevelHigh)
                {
                    StartTutorial();
                }
                
            }
            else if (MissionInfo.ID == "MissionInfo_03" && !GameContext.Instance.tutorials_playing_gatling)
            {
                StartTutorial();
            }
            else if (MissionInfo.ID == "MissionInfo_21" && !GameContext.Instance.tutorials_playing_hostage)
            {
                StartTutorial();
            }
            else if (MissionInfo.ID == "MissionInfo_41" && !GameContext.Instance.tutorials_playing_tnt)
            {
                StartTutorial();
            }
        }
    }

    /// <summary>
    /// Last gatling step: shows text21 over the active blackBg and, 2.0 after OnStart, hides the
    /// guider and ends; OnEnd detaches the click handler and sets tutorials_playing_gatling, the
    /// flag that IsDone of every GatlingTutorial reads and that Start checks.
    /// </summary>
    private class GatlingDone : GatlingTutorial
    {
        private bool draged;

        private void OnClick(GameObject go)
        {
            
        }

        public override void OnEnd()
        {
            // OnStart added OnClick to blackBg, so it is removed here before the gatling flag is
            // set.
            UIEventListener.Get(SingletonScript<UIGuider>.Instance.blackBg).onClick -= OnClick;
            GameContext.Instance.tutorials_playing_gatling = true;
        }

        public override void OnStart()
        {
            SingletonScript<UIGuider>.Instance.ShowContent(Localization.Get("tutorial_text21"));
            SingletonScript<UIGuider>.Instance.blackBg.SetActiveRecursively(true);
            UIEventListener.Get(SingletonScript<UIGuider>.Instance.blackBg).onClick += OnClick;

            // Only this timer ends the step; clicks on blackBg reach OnClick, which has an empty
            // body.
            SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message messages)
            {
                SingletonScript<UIGuider>.Instance.HideAll();
                EndTutorial();
            }, 2.0f);
        }

        
    }

    /// <summary>
    /// Forwards every drag on blackBg to the game's input controller and ends 2.0 after the first
    /// drag. OnEnd hides the three finger hints but leaves onDrag attached, so this OnDrag keeps
    /// forwarding drags after the step; draged stays true, so no second timer is scheduled.
    /// </summary>
    private class GatlingDrag : GatlingTutorial
    {
        /// <summary>
        /// Set on the first drag so that only one end timer is scheduled, however many drag events
        /// arrive.
        /// </summary>
        private bool draged;
        
        private void OnDrag(GameObject go, Vector2 delta)
        {
            
            // Forwarding comes before the first-drag check, so the very first drag already reaches
            // the input controller.
            SingletonScript<GameManager>.Instance.inputController.OnDrag(go, delta);
            if (!draged)
            {
                draged = true;
                
                SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message messages)
                {
                    EndTutorial();
                }, 2.0f);
            }
        }

        public override void OnEnd()
        {
            // Each finger hint has a UISprite and a TweenAnchor; both are disabled, matching the
            // six enables in OnStart.
            GameObjectPool.Instance.FindComponent<UISprite>("finger").enabled = false;
            GameObjectPool.Instance.FindComponent<TweenAnchor>("finger").enabled = false;
            GameObjectPool.Instance.FindComponent<UISprite>("finger_left").enabled = false;
            GameObjectPool.Instance.FindComponent<TweenAnchor>("finger_left").enabled = false;
            GameObjectPool.Instance.FindComponent<UISprite>("finger_right").enabled = false;
            GameObjectPool.Instance.FindComponent<TweenAnchor>("finger_right").enabled = false;
        }

        public override void OnStart()
        {
            // blackBg is made almost transparent and its onDrag is hooked, so drags on it reach
            // OnDrag.
            SingletonScript<UIGuider>.Instance.blackBg.GetComponent<UISprite>().alpha = 0.01f;
            SingletonScript<UIGuider>.Instance.ShowContent(Localization.Get("tutorial_text22"));
            UIEventListener.Get(SingletonScript<UIGuider>.Instance.blackBg).onDrag += OnDrag;
            GameObjectPool.Instance.FindComponent<UISprite>("finger").enabled = true;
            GameObjectPool.Instance.FindComponent<TweenAnchor>("finger").enabled = true;
            GameObjectPool.Instance.FindComponent<UISprite>("finger_left").enabled = true;
            GameObjectPool.Instance.FindComponent<TweenAnchor>("finger_left").enabled = true;
            GameObjectPool.Instance.FindComponent<UISprite>("finger_right").enabled = true;
            GameObjectPool.Instance.FindComponent<TweenAnchor>("finger_right").enabled = true;
        }

    }

    /// <summary>
    /// Forwards the press state of the fire guide to PlayerAttackTask; the first press starts a 3.0
    /// timer that submits PlayerAttackTask(false) and ends the step.
    /// </summary>
    private class GatlingFire : GatlingTutorial
    {
        /// <summary>
        /// Keeps the timer to one: presses and releases within those 3.0 seconds only forward the
        /// attack state.
        /// </summary>
        private bool done;
        

        public override void OnEnd()
        {
            // Undoes the ShowArrow and Show calls of OnStart and unhooks OnPressed.
            SingletonScript<UIGuider>.Instance.HideArrow();
            SingletonScript<UIGuider>.Instance.HideGuide();
            UIActionHandler.Instance.onPressed -= OnPressed;
        }


        public virtual void OnPressed(GameObject go, bool pressed)
        {
            // Presses on any object other than the fire guide fall through the switch and are
            // ignored.
            switch (go.name)
            {
                case "war_01_fire_01_guide":
                    {
                        
                        // pressed is passed straight through, so pressing starts the attack and
                        // releasing stops it, on every press and release.
                        Singleton<TaskManager>.Instance.Submit(new PlayerAttackTask(pressed));

                        if (!done)
                        {
                            done = true;
                            
                            SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message messages)
                            {
                                // Sent before EndTutorial because OnEnd unhooks OnPressed, after
                                // which a later release of the held button would no longer reach
                                // PlayerAttackTask.
                                Singleton<TaskManager>.Instance.Submit(new PlayerAttackTask(false));
                                EndTutorial();
                            }, 3.0f);
                        }
                        break;
                    }
            }


        }

        public override void OnStart()
        {
            UIActionHandler.Instance.onPressed += OnPressed;
            SingletonScript<UIGuider>.Instance.ShowContent(Localization.Get("tutorial_text23"));
            SingletonScript<UIGuider>.Instance.Show("war_01_fire_01", "war_01_fire_01_guide");
            SingletonScript<UIGuider>.Instance.ShowArrow("war_01_fire_01", UIGuider.ArrowDirection.TopLeft);


        }
    }

    /// <summary>
    /// 2.0 after OnStart, two enemies picked at random from Camp0 are forced into grenade throws
    /// 0.3 apart, and 0.5 after the first throw game time is frozen until the player presses the
    /// shield guide. The press submits PlayerShield, sets timeScale back to 1, restores the saved
    /// rage values and ends the step.
    /// </summary>
    private class GatlingShield : GatlingTutorial
    {
        /// <summary>
        /// The enemy most recently forced to throw; rage holds the value it had before it was set
        /// to 2.9.
        /// </summary>
        private AbsCombatantController combatant;
        private float rage;
        private AbsCombatantController firstCombatant;
        private float firstRage;
        /// <summary>
        /// Set by the shield press; the 0.5 timer reads it so time is not frozen when the press
        /// came first.
        /// </summary>
        private bool done;

        public override void OnEnd()
        {
            // Only the action handler is unhooked here; timeScale and rage are restored in
            // OnHandleAction, which is the only place in this step that calls EndTutorial.
            UIActionHandler.Instance.onHandleAction -= OnHandleAction;
        }

        /// <summary>
        /// Returns true only for the shield guide; every other event name leaves handled false.
        /// </summary>
        private bool OnHandleAction(UIAction uiAction, string actionValue, UIEvent uiEvent)
        {
            bool handled = false;
            switch (uiEvent.name)
            {
                // The name matches the second argument of the Show call made in OnStart.
                case "war_01_shield_01_guide":
                    Singleton<TaskManager>.Instance.Submit(new PlayerShield());

                    // Sets full speed again, undoing the 0.0 written by the 0.5 timer, before
                    // EndTutorial hands over to the next step.
                    SingletonScript<ShooterGameTricker>.Instance.timeScale = 1.0f;
                    combatant.characterInfo.rage = rage;
                    // firstCombatant is still null when the press arrives before the second
                    // throw's callback, and then only the first enemy's rage is put back.
                    if (firstCombatant != null)
                        firstCombatant.characterInfo.rage = firstRage;
                    done = true;

                    handled = true;
                    SingletonScript<UIGuider>.Instance.HideAll();
                    EndTutorial();
                    break;
            }

            return handled;
        }

        public override void OnStart()
        {


            
            // The whole setup runs in one callback 2.0 after OnStart: the guide and handler appear
            // together with the first throw, and the nested timers count from this callback,
            // giving the second throw at 2.3 and the freeze at 2.5 after OnStart.
            SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message a)
            {

                // The AI commander is found through the object name "_GameCommander"; its
                // UseGrenade ticker and locker are reset before each forced throw.
                AICampCommander acc = GameObjectPool.Instance.FindComponent<AICampCommander>("_GameCommander");

                SingletonScript<UIGuider>.Instance.ShowContent(Localization.Get("tutorial_text24"));
                UIActionHandler.Instance.onHandleAction += OnHandleAction;
                SingletonScript<UIGuider>.Instance.Show("war_01_shield_01", "war_01_shield_01_guide");
                SingletonScript<UIGuider>.Instance.ShowArrow("war_01_shield_01", UIGuider.ArrowDirection.TopLeft);


                // The thrower comes from RandomEnemy(Camp.Camp0); its Target is then drawn with
                // RandomEnemy of the thrower's own camp.
                combatant = SingletonScript<GameCommander>.Instance.RandomEnemy(Camp.Camp0);

                combatant.Target = SingletonScript<GameCommander>.Instance.RandomEnemy(combatant.camp);

                combatant.RandomAimPosition();

                // The original rage is saved so OnHandleAction can restore it. The second forced
                // throw 0.3 s later keeps the first enemy and its rage in firstCombatant and
                // firstRage, so both enemies get their rage restored.
                rage = combatant.characterInfo.rage;

                combatant.characterInfo.rage = 2.9f;

                // The commander's UseGrenade ticker and locker and the enemy's own UseGrenade
                // ticker are reset before the behavior tree is tagged; every forced grenade throw
                // in these steps repeats these three resets.
                acc.messageTickers.ResetTicker(MessageType.UseGrenade);
                acc.messagelockers.ResetTicker(MessageType.UseGrenade);
                combatant.messageTickers.ResetTicker(MessageType.UseGrenade);


                // The behavior tree input is tagged with UseGrenade and the enemy is interrupted
                // into UseSkill with its GrenadeSkill as the one parameter.
                combatant.GetComponent<AbsCombatantBehaviorTree>().input.tags = new object[] { MessageType.UseGrenade };

                object[] param = new object[] 
                { 
                    combatant.FindSkill<GrenadeSkill>(),
                };

                combatant.InterruptState(CombatantStateType.UseSkill, param);

                // Repeats the first throw's setup for a second RandomEnemy pick, 0.3 after the
                // first throw.
                SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message _)
                {
                    firstCombatant = combatant;
                    firstRage = rage;
                    combatant = SingletonScript<GameCommander>.Instance.RandomEnemy(Camp.Camp0);

                    rage = combatant.characterInfo.rage;

                    combatant.characterInfo.rage = 2.9f;

                    acc.messageTickers.ResetTicker(MessageType.UseGrenade);
                    acc.messagelockers.ResetTicker(MessageType.UseGrenade);
                    combatant.messageTickers.ResetTicker(MessageType.UseGrenade);


                    combatant.GetComponent<AbsCombatantBehaviorTree>().input.tags = new object[] { MessageType.UseGrenade };

                    object[] secondThrowParam = new object[] 
                    { 
                        combatant.FindSkill<GrenadeSkill>(),
                    };

                    combatant.InterruptState(CombatantStateType.UseSkill, secondThrowParam);


                }, 0.3f); 

                // If the shield is still unpressed 0.5 after the first throw, timeScale 0 holds
                // the game until OnHandleAction sets it back to 1.
                SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message _)
                {
                    if (!done)
                        SingletonScript<ShooterGameTricker>.Instance.timeScale = 0.0f;

                }, 0.5f); 

                
                }, 2.0f); 
        }
    }

    /// <summary>
    /// Base of the gatling steps. IsDone reads tutorials_playing_gatling, so once GatlingDone sets
    /// it every gatling step reports done; the setter only passes the value to the base.
    /// </summary>
    private abstract class GatlingTutorial : MainMenuTutorialManager.ShooterTutorial
    {
        protected GatlingTutorial()
        {
        }

        /// <summary>
        /// Shows only the named children of war_01panel. The panel is first activated recursively,
        /// so GetComponentsInChildren, which by default returns active objects only, finds every
        /// descendant; then each transform other than the root is set active exactly when its name
        /// equals one of names. A name matches at any depth, but a matched child under an unmatched
        /// parent stays hidden in the hierarchy. For example names {"war_01_fire_01"} leaves the
        /// root and that object active; callers passing just string.Empty hide every child whose
        /// name is not empty.
        /// </summary>
        public void HidePanelExcept(params string[] names)
        {
            GameObject war_01panel = GameObjectPool.Instance.Find("war_01panel");
            war_01panel.SetActiveRecursively(true);
            foreach (Transform child in war_01panel.GetComponentsInChildren<Transform>())
            {
                // The root is kept active in every case, otherwise all of its children would be
                // hidden whatever names holds.
                if (child.name.Equals("war_01panel"))
                {
                    child.gameObject.active = true;
                    continue;
                }
                bool in_array = false;
                for (int i = 0; i < names.Length; i++)
                {
                    if (child.name.Equals(names[i]))
                    {
                        in_array = true;

                    }
                }
                child.gameObject.active = in_array;

            }
        }

        public override bool IsDone
        {
            get
            {
                return GameContext.Instance.tutorials_playing_gatling;
            }
            set
            {
                base.IsDone = value;
            }
        }
    }

    /// <summary>
    /// Zooms the camera FOV to 15 over 0.5 and slows game time to 0.06 while text25 is shown. A
    /// click on blackBg ends the step only once the 3 s timer has set canEnd, and a 5 s timer ends
    /// it anyway. OnEnd sets timeScale back to 1, submits the saved FOV and enter time, sets
    /// tutorials_playing_hostage and shows the whole panel again.
    /// </summary>
    private class HostageCamera : HostageTutorial
    {
        /// <summary>
        /// Values of CameraAction.currentAction read in OnStart and submitted again through
        /// UIFovTask in OnEnd.
        /// </summary>
        private float origFov;
        private float origTime;
        /// <summary>
        /// Becomes true 3 s after OnStart; until then OnClick ignores clicks. A click at 1 s does
        /// nothing, a click at 4 s ends the step, and with no click the 5 s timer ends it.
        /// </summary>
        private bool canEnd;

        private void OnClick(GameObject go)
        {
            if (canEnd)
                EndTutorial();
        }

        public override void OnEnd()
        {
            // Undoes the 0.06 set at the end of OnStart.
            SingletonScript<ShooterGameTricker>.Instance.timeScale = 1.0f;

            UIEventListener.Get(SingletonScript<UIGuider>.Instance.blackBg).onClick -= OnClick;

            GameContext.Instance.tutorials_playing_hostage = true;
            // Submits UIFovTask with the saved FOV and enter time, replacing the UIFovTask(15,
            // 0.5f) submitted by OnStart.
            Singleton<TaskManager>.Instance.Submit(new UIFovTask(origFov, origTime));
            SingletonScript<UIGuider>.Instance.HideAll();
            // ShowPanel reactivates all of war_01panel, which WaitStartHostage had hidden with
            // HidePanelExcept.
            ShowPanel();
        }

        public override void OnStart()
        {

            SingletonScript<UIGuider>.Instance.blackBg.GetComponent<UISprite>().alpha = 0.01f;
            SingletonScript<UIGuider>.Instance.ShowContent(Localization.Get("tutorial_text25"));
            SingletonScript<UIGuider>.Instance.blackBg.SetActiveRecursively(true);
            UIEventListener.Get(SingletonScript<UIGuider>.Instance.blackBg).onClick += OnClick;

            // Read before UIFovTask(15, 0.5f) is submitted, so the saved values are the ones in
            // force before the zoom.
            origFov = SingletonScript<CameraAction>.Instance.currentAction.cameraFov;
            origTime = SingletonScript<CameraAction>.Instance.currentAction.enterTime;
            Singleton<TaskManager>.Instance.Submit(new UIFovTask(15, 0.5f));

            SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message _)
            {
                canEnd = true;
            }, 3f);
            SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message _)
            {
                EndTutorial();
            }, 5f);

            // 0.06 slows the game without stopping it; OnEnd sets it back to 1.
            SingletonScript<ShooterGameTricker>.Instance.timeScale = 0.06f;
        }
    }

    /// <summary>
    /// Base of the hostage steps; IsDone writes tutorials_playing_hostage to the debug log and
    /// returns it, and ShowPanel reactivates the whole panel in one recursive call.
    /// </summary>
    private abstract class HostageTutorial : MainMenuTutorialManager.ShooterTutorial
    {
        protected HostageTutorial()
        {
        }

        /// <summary>
        /// Same routine as GatlingTutorial.HidePanelExcept: activate war_01panel recursively, then
        /// keep each descendant active only if its name is in names.
        /// </summary>
        public void HidePanelExcept(params string[] names)
        {
            GameObject war_01panel = GameObjectPool.Instance.Find("war_01panel");
            war_01panel.SetActiveRecursively(true);
            foreach (Transform child in war_01panel.GetComponentsInChildren<Transform>())
            {
                if (child.name.Equals("war_01panel"))
                {
                    child.gameObject.active = true;
                    continue;
                }
                bool in_array = false;
                for (int i = 0; i < names.Length; i++)
                {
                    if (child.name.Equals(names[i]))
                    {
                        in_array = true;

                    }
                }
                child.gameObject.active = in_array;

            }
        }

        public void ShowPanel()
        {
            GameObjectPool.Instance.Find("war_01panel").SetActiveRecursively(true);
        }

        public override bool IsDone
        {
            get
            {
                // The flag's value goes to the debug log on every read of IsDone.
                Log.D("GameContext.Instance.tutorials_playing_hostage:" + GameContext.Instance.tutorials_playing_hostage);
                return GameContext.Instance.tutorials_playing_hostage;
            }
            set
            {
                base.IsDone = value;
            }
        }
    }

    /// <summary>
    /// Sets currentCart to 2 on every player weapon, then 2.0 later clears the first Camp0 enemy's
    /// rage, shows only the weapon change button and the gun backgrounds, and guides the player to
    /// the button; the press submits PlayerChangeTask and ends the step.
    /// </summary>
    private class NormalChangeWeapon : PlayingTutorial
    {
        /// <summary>
        /// Makes the press count once; later presses of the guide return false and submit nothing.
        /// </summary>
        private bool done;
        

        public override void OnEnd()
        {
            UIActionHandler.Instance.onHandleAction -= OnHandleAction;
        }

        private bool OnHandleAction(UIAction uiAction, string actionValue, UIEvent uiEvent)
        {
            bool handled = false;

            if (!done)
            {
                switch (uiEvent.name)
                {
                    case "war_01_change_01_guide":
                        {
                            
                            SingletonScript<UIGuider>.Instance.HideAll();
                            Singleton<TaskManager>.Instance.Submit(new PlayerChangeTask());
                            handled = true;
                            done = true;
                            EndTutorial();
                            break;
                        }
                }
            }
            return handled;
        }

        public override void OnStart()
        {
            InputSoldierController player= GameObjectPool.Instance.FindComponent<InputSoldierController>("player");

            // Applied to every weapon in player.weapons, so the value holds on whichever weapon is
            // active after the change.
            for(int i=0;i<player.weapons.Count;i++)
            {
                player.weapons[i].weaponInfo.currentCart=2;
            }

            SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message _)
            {
                // The first enemy of the Camp0 list, the one NormalStandUp and NormalSniperAim aim
                // at; its rage is set to 0 and this step does not restore it.
                var enemy = SingletonScript<GameCommander>.Instance.Enemies(Camp.Camp0)[0];
                enemy.characterInfo.rage = 0f;
                String[] names = new String[]{
                "war_01_change_01",
                "war_01_bg01",
                "war_01_bg02",
                "war_01_gun2D_01",
                "war_01_gun2D_02"
            };
            HidePanelExcept(names);
              
          
            SingletonScript<UIGuider>.Instance.ShowContent(Localization.Get("tutorial_text13"));
            // The handler is hooked inside the delayed callback, so presses during the 2.0 wait
            // are not handled by this step.
            UIActionHandler.Instance.onHandleAction += OnHandleAction;
            SingletonScript<UIGuider>.Instance.Show("war_01_change_01", "war_01_change_01_guide");
            SingletonScript<UIGuider>.Instance.ShowArrow("war_01_change_01", UIGuider.ArrowDirection.TopLeft);
            }, 2.0f);
        }

        

    }

    /// <summary>
    /// Same flow as NormalChangeWeapon, except that it leaves currentCart untouched and shows the
    /// guide after 0.3 instead of 2.0.
    /// </summary>
    private class NormalChangeWeapon2 : PlayingTutorial
    {
        private bool done;
        

        public override void OnEnd()
        {
            UIActionHandler.Instance.onHandleAction -= OnHandleAction;
        }

        private bool OnHandleAction(UIAction uiAction, string actionValue, UIEvent uiEvent)
        {
            bool handled = false;

            if (!done)
            {
                switch (uiEvent.name)
                {
                    case "war_01_change_01_guide":
                        {
                            
                            SingletonScript<UIGuider>.Instance.HideAll();
                            Singleton<TaskManager>.Instance.Submit(new PlayerChangeTask());
                            handled = true;
                            done = true;
                            EndTutorial();
                            break;
                        }
                }
            }
            return handled;
        }

        public override void OnStart()
        {
            InputSoldierController player = GameObjectPool.Instance.FindComponent<InputSoldierController>("player");
            

            SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message _)
            {
                var enemy = SingletonScript<GameCommander>.Instance.Enemies(Camp.Camp0)[0];
                enemy.characterInfo.rage = 0f;
                String[] names = new String[]{
                "war_01_change_01",
                "war_01_bg01",
                "war_01_bg02",
                "war_01_gun2D_01",
                "war_01_gun2D_02"
            };
            HidePanelExcept(names);


            SingletonScript<UIGuider>.Instance.ShowContent(Localization.Get("tutorial_text13"));
            UIActionHandler.Instance.onHandleAction += OnHandleAction;
            SingletonScript<UIGuider>.Instance.Show("war_01_change_01", "war_01_change_01_guide");
            SingletonScript<UIGuider>.Instance.ShowArrow("war_01_change_01", UIGuider.ArrowDirection.TopLeft);
            }, 0.3f);
        }


    }


    /// <summary>
    /// Hides all panel children, then 0.3 later shows only the crouch button with text8 and sets
    /// NormalDrag.canDrag back to true; the press submits PlayerCrouchTask, hides the panel
    /// children and the guider again and ends the step.
    /// </summary>
    private class NormalCrouch : PlayingTutorial
    {
        public override void OnEnd()
        {
            UIActionHandler.Instance.onHandleAction -= OnHandleAction;
        }

        private bool OnHandleAction(UIAction uiAction, string actionValue, UIEvent uiEvent)
        {
            bool handled = false;

            switch (uiEvent.name)
            {
                case "war_01_crouch_01_guide":
                    // The switch only reacts to the crouch guide; other events return false.
                    Singleton<TaskManager>.Instance.Submit(new PlayerCrouchTask());
                    handled = true;

                    String[] noPanelNames = new String[]{
                   string.Empty
                };
                    HidePanelExcept(noPanelNames);
                    SingletonScript<UIGuider>.Instance.HideAll();
                    EndTutorial();
                    break;
            }

            return handled;
        }

        public override void OnStart()
        {
            String[] names = new String[]{
                   string.Empty
                };
            HidePanelExcept(names);

            SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message _)
            {
                String[] crouchPanelNames = new String[]{
                "war_01_crouch_01",
            };
                HidePanelExcept(crouchPanelNames);

                SingletonScript<UIGuider>.Instance.ShowContent(Localization.Get("tutorial_text8"));
                UIActionHandler.Instance.onHandleAction += OnHandleAction;
                SingletonScript<UIGuider>.Instance.Show("war_01_crouch_01", "war_01_crouch_01_guide");
                SingletonScript<UIGuider>.Instance.ShowArrow("war_01_crouch_01", UIGuider.ArrowDirection.TopRight);
                // NormalDrag's OnEnd does not remove its onDrag handler from blackBg, so its
                // OnDrag is still attached and forwards drags to the input controller again once
                // canDrag is true; NormalSniperDrag later sets it back to false.
                tutorialManager.Get<NormalDrag>().canDrag = true;
            }, 0.3f);
          
            
        }

    }

    /// <summary>
    /// The player drags on blackBg, forwarded to the input controller, until the player's aim lands
    /// on the first enemy of Enemies(player.camp), which the "follow" sprite tracks through a
    /// transform under that enemy. Reaching the aim ends the step at once; otherwise a 5.0 timer
    /// started by the first drag ends it. canDrag is public because NormalCrouch, NormalSniperDrag
    /// and NormalSniperCrouch change it after this step has ended.
    /// </summary>
    private class NormalDrag : PlayingTutorial
    {
        /// <summary>
        /// Read by OnDrag on each drag event, including drags that arrive after the step has ended,
        /// since the onDrag handler stays attached.
        /// </summary>
        public bool canDrag = true;
        /// <summary>
        /// Set by whichever ending comes first, aim or timeout, so the other one does nothing.
        /// </summary>
        private bool done;
        /// <summary>
        /// Makes sure the 5.0 timeout is scheduled on the first drag only.
        /// </summary>
        private bool first = true;
        /// <summary>
        /// GameObject of Enemies(player.camp)[0]; OnAimedTarget compares the wrapped object of the
        /// aimed item with it.
        /// </summary>
        private GameObject target;


        private void OnAimedTarget(AbsItem item, bool aimed)
        {
            // Only an aim-on event for a WrapperCombatantController whose wrapped GameObject is
            // target counts; aiming at any other item or an aim-off event is ignored.
            if (!done && aimed && item is WrapperCombatantController
                    && ((WrapperCombatantController)item).item.gameObject == target)
            {
                done = true;
                canDrag = false;
                EndTutorial();
            }
        }

        private void OnDrag(GameObject go, Vector2 delta)
        {
            if(canDrag)
                SingletonScript<GameManager>.Instance.inputController.OnDrag(go, delta);
            // Worked case: a first drag at 1 s schedules the timeout for 6 s; if the aim lands at
            // 4 s, done is already true at 6 s and the timer does nothing.
            if (first)
            {
                first = false;
                SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message messages)
                {
                    if (!done)
                    {
                        done = true;
                        canDrag = false;
                        EndTutorial();
                    }
                }, 5.0f);
            }
        }

        public override void OnEnd()
        {
            GameObjectPool.Instance.FindComponent<UISprite>("finger").enabled = false;
            GameObjectPool.Instance.FindComponent<TweenAnchor>("finger").enabled = false; 
            GameObjectPool.Instance.FindComponent<UISprite>("finger_left").enabled = false;
            GameObjectPool.Instance.FindComponent<TweenAnchor>("finger_left").enabled = false;
            GameObjectPool.Instance.FindComponent<UISprite>("finger_right").enabled = false;
            GameObjectPool.Instance.FindComponent<TweenAnchor>("finger_right").enabled = false;            

            // The player is looked up again to detach OnAimedTarget; the onDrag handler on blackBg
            // is left attached.
            InputSoldierController player = GameObjectPool.Instance.FindComponent<InputSoldierController>("player");
            // Hides the "follow" marker that the UIFollowTask from OnStart drives.
            GameObjectPool.Instance.FindComponent<UIAnchor>("follow").enabled = false;
            GameObjectPool.Instance.FindComponent<UISprite>("follow").enabled = false;
            player.onAimedTarget -= OnAimedTarget;

        }

        public override void OnStart()
        {
            SingletonScript<UIGuider>.Instance.ShowContent(Localization.Get("tutorial_text5"));
            SingletonScript<UIGuider>.Instance.blackBg.SetActiveRecursively(true);
            SingletonScript<UIGuider>.Instance.blackBg.GetComponent<UISprite>().alpha = 0.01f;
            
            UIEventListener.Get(SingletonScript<UIGuider>.Instance.blackBg).onDrag += OnDrag;
            GameObjectPool.Instance.FindComponent<UISprite>("finger").enabled = true;
            GameObjectPool.Instance.FindComponent<TweenAnchor>("finger").enabled = true;
            GameObjectPool.Instance.FindComponent<UISprite>("finger_left").enabled = true;
            GameObjectPool.Instance.FindComponent<TweenAnchor>("finger_left").enabled = true;
            GameObjectPool.Instance.FindComponent<UISprite>("finger_right").enabled = true;
            GameObjectPool.Instance.FindComponent<TweenAnchor>("finger_right").enabled = true;

            InputSoldierController player = GameObjectPool.Instance.FindComponent<InputSoldierController>("player");
            player.onAimedTarget += OnAimedTarget;
            // The aim target and the followed transform both come from Enemies(player.camp)[0]; if
            // the transform path does not exist under that enemy, Find returns null and reading
            // .gameObject throws.
            target = SingletonScript<GameCommander>.Instance.Enemies(player.camp)[0].gameObject;
            Singleton<TaskManager>.Instance.Submit(new UIFollowTask("follow", SingletonScript<GameCommander>.Instance.Enemies(player.camp)[0].transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head").gameObject, 0.03f));
            String[] names = new String[]{
                   string.Empty
                };
            HidePanelExcept(names);

            // player_drag's widget stays disabled through the rest of the basic course until
            // NormalEnd enables it again.
            GameObjectPool.Instance.FindComponent<UIWidget>("player_drag").enabled = false;
        }

    }

    /// <summary>
    /// Closing step of the basic course: OnStart hides the panel children and ends right away;
    /// OnEnd hides the guider, sets tutorials_playing, enables player_drag's widget again and shows
    /// all of war_01panel.
    /// </summary>
    private class NormalEnd : PlayingTutorial
    {
        public override void OnEnd()
        {
            SingletonScript<UIGuider>.Instance.HideAll();
            // Once this is set, IsDone of every PlayingTutorial step returns true and Start no
            // longer begins the MissionInfo_01 tutorial.
            GameContext.Instance.tutorials_playing = true;

            GameObjectPool.Instance.FindComponent<UIWidget>("player_drag").enabled = true;

            ShowPanel();

        }

        public override void OnStart()
        {
            String[] names = new String[]{
                   string.Empty
                };
            HidePanelExcept(names);
            
            EndTutorial();
        }
    }

    /// <summary>
    /// Shows only the fire button, forwards press and release of its guide to PlayerAttackTask, and
    /// ends on the first change of the "og_enemy_killed" value in GameContext, switching firing off
    /// at that moment.
    /// </summary>
    private class NormalFire : PlayingTutorial
    {
        /// <summary>
        /// Lets only the first change of the kill value end the step; further changes before OnEnd
        /// unregisters the listener are ignored.
        /// </summary>
        private bool done;
        


        public override void OnEnd()
        {
            UIActionHandler.Instance.onPressed -= OnPressed;
            GameContext.Instance.UnregisterKvListener<int>("og_enemy_killed",
                                                    OnEneymyKilledChange);
        }

        public void OnEneymyKilledChange(string key, int oldKilled,
                                    int newKilled, object[] messages)
        {
            if (!done)
            {
                done = true;

                // The fire button may still be held when the enemy dies; after OnEnd unhooks
                // OnPressed the release would not arrive, so the attack is stopped here.
                Singleton<TaskManager>.Instance.Submit(new PlayerAttackTask(false));

                EndTutorial();
            }
        }
        public virtual void OnPressed(GameObject go, bool pressed)
        {
            switch (go.name)
            {
                case "war_01_fire_01_guide":
                    {
                        Singleton<TaskManager>.Instance.Submit(new PlayerAttackTask(pressed));
                        // The guide and arrow are hidden on the first press or release, while the
                        // attack keeps following the button state.
                        SingletonScript<UIGuider>.Instance.HideAll();
                        break;
                    }
            }
        }

        public override void OnStart()
        {
            String[] names = new String[]{
                   "war_01_fire_01"
                };
            HidePanelExcept(names);
            
                    
                    UIActionHandler.Instance.onPressed += OnPressed;
                    SingletonScript<UIGuider>.Instance.ShowContent(Localization.Get("tutorial_text7"));
                    SingletonScript<UIGuider>.Instance.Show("war_01_fire_01", "war_01_fire_01_guide");
                    SingletonScript<UIGuider>.Instance.ShowArrow("war_01_fire_01", UIGuider.ArrowDirection.TopLeft);
                   
            // Any change of the value ends the step, not one particular count.
            GameContext.Instance.RegisterKvListener<int>("og_enemy_killed",
                                                OnEneymyKilledChange);
        }
    }


    /// <summary>
    /// Forces Enemies[1] of Camp0 into a grenade throw with rage 2.9 and power 1, guides the player
    /// to the move button, and 0.3 later freezes time until the button is pressed; the press sets
    /// timeScale back to 1, submits PlayerGoRightTask and ends. This step does not put back the
    /// rage and power it sets.
    /// </summary>
    private class NormalMove : PlayingTutorial
    {
        /// <summary>
        /// Read by the 0.3 timer so that a press before it keeps time running.
        /// </summary>
        private bool done;

        public override void OnEnd()
        {
            UIActionHandler.Instance.onHandleAction -= OnHandleAction;
        }

        private bool OnHandleAction(UIAction uiAction, string actionValue, UIEvent uiEvent)
        {
            bool handled = false;

            switch (uiEvent.name)
            {
                case "war_01_btn51_guide":
                // Both the guide and its renamed box child are accepted, so a tap on either part
                // of the guide moves the player.
                case "war_01_btn51box_guide":
                    {
                        
                        SingletonScript<ShooterGameTricker>.Instance.timeScale = 1.0f;
                        
                        Singleton<TaskManager>.Instance.Submit(new PlayerGoRightTask());
                        done = true;
                        handled = true;
                        
                        EndTutorial();
                        break;
                    }
            }


            return handled;
        }

        public override void OnStart()
        {
            String[] names = new String[]{
                "war_01_btn51",
                "war_01_bg05",
                "war_01_health_01",
                "war_01_health_03",
                "war_01_healthnub01"
            };
            HidePanelExcept(names);

            AICampCommander acc = GameObjectPool.Instance.FindComponent<AICampCommander>("_GameCommander");

            // Index 1 is the enemy whose rage and power NormalReload restored in its OnEnd; here
            // they are changed again after that restore.
            var enemy = SingletonScript<GameCommander>.Instance.Enemies(Camp.Camp0)[1];

            enemy.Target = SingletonScript<GameCommander>.Instance.RandomEnemy(enemy.camp);

            enemy.RandomAimPosition();

            enemy.characterInfo.rage = 2.9f;
            enemy.characterInfo.power = 1;

            acc.messageTickers.ResetTicker(MessageType.UseGrenade);
            acc.messagelockers.ResetTicker(MessageType.UseGrenade);
            enemy.messageTickers.ResetTicker(MessageType.UseGrenade);


            enemy.GetComponent<AbsCombatantBehaviorTree>().input.tags = new object[] { MessageType.UseGrenade };

            object[] param = new object[] 
            { 
                enemy.FindSkill<GrenadeSkill>(),
            };

            enemy.InterruptState(CombatantStateType.UseSkill, param);

            SingletonScript<UIGuider>.Instance.ShowContent(Localization.Get("tutorial_text12"));
            UIActionHandler.Instance.onHandleAction += OnHandleAction;
            SingletonScript<UIGuider>.Instance.Show("war_01_btn51", "war_01_btn51_guide");
            // The guide shown by Show contains a child named "war_01_btn51box"; renaming it to
            // "war_01_btn51box_guide" gives it a name the switch in OnHandleAction matches. This
            // has to run after Show, since currentGuide is read from the UIGuider.
            SingletonScript<UIGuider>.Instance.currentGuide.transform.Find("war_01_btn51box").name = "war_01_btn51box_guide";
            SingletonScript<UIGuider>.Instance.ShowArrow("war_01_btn51", UIGuider.ArrowDirection.TopRight);


            // Time is frozen 0.3 after OnStart unless done is already true; OnHandleAction sets
            // timeScale back to 1.
            SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message _)
            {
                if (!done)
                    SingletonScript<ShooterGameTricker>.Instance.timeScale = 0.0f;
            }, 0.3f); 
            

        }
    }

    /// <summary>
    /// Guides the player to reload after 0.5. The press submits PlayerReloadTask, leaves only the
    /// health display visible, forces Enemies[1] of Camp0 into grenade throws 0.6 and 0.8 later
    /// with rage 2.9 and power 250, and ends the step 3.0 later; OnEnd restores that enemy's rage
    /// and power.
    /// </summary>
    private class NormalReload : PlayingTutorial
    {
        /// <summary>
        /// rage and power are restored in OnEnd onto Enemies[1], the enemy the values were
        /// read from and changed on.
        /// </summary>
        private float rage;
        private int power;

        public override void OnEnd()
        {
            UIActionHandler.Instance.onHandleAction -= OnHandleAction;
            // Enemies[1] is read again rather than kept, so the list must still hold that enemy at
            // index 1 when the step ends.
            AbsCombatantController enemy = SingletonScript<GameCommander>.Instance.Enemies(Camp.Camp0)[1];
            enemy.characterInfo.rage = rage;
            enemy.characterInfo.power = power;
        }



        private bool OnHandleAction(UIAction uiAction, string actionValue, UIEvent uiEvent)
        {
            bool handled = false;

            switch (uiEvent.name)
            {
                case "war_01_reload_01_guide":
                    {
                        // There is no done guard here, so each press of the guide runs this case
                        // again with its own set of timers.
                        Singleton<TaskManager>.Instance.Submit(new PlayerReloadTask());
                        handled = true;

                        String[] names = new String[]{
                           "war_01_bg05",
                "war_01_health_01",
                "war_01_health_03",
                "war_01_healthnub01"
                        };
                        HidePanelExcept(names);
                        SingletonScript<UIGuider>.Instance.HideAll();

                        // Worked case: a press at time t gives throws at t+0.6 and t+0.8 and ends
                        // the step at t+3.0.
                        SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message messages)
                        {
                            EndTutorial();
                        }, 3.0f);

                        SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message messages)
                        {
                            SingletonScript<UIGuider>.Instance.ShowContent(Localization.Get("tutorial_text10"));
                            var acc = GameObjectPool.Instance.FindComponent<AICampCommander>("_GameCommander");

                            var enemy = SingletonScript<GameCommander>.Instance.Enemies(Camp.Camp0)[1];

                            enemy.Target = SingletonScript<GameCommander>.Instance.RandomEnemy(enemy.camp);

                            enemy.RandomAimPosition();

                            // The original values are read here, before the writes below, so OnEnd
                            // has them to restore.
                            rage = enemy.characterInfo.rage;
                            power = enemy.characterInfo.power;
                            enemy.characterInfo.rage = 2.9f;
                            enemy.characterInfo.power = 250;

                            acc.messageTickers.ResetTicker(MessageType.UseGrenade);
                            acc.messagelockers.ResetTicker(MessageType.UseGrenade);
                            enemy.messageTickers.ResetTicker(MessageType.UseGrenade);

                            enemy.GetComponent<AbsCombatantBehaviorTree>().input.tags = new object[] { MessageType.UseGrenade };

                            object[] param = new object[] 
                { 
                    enemy.FindSkill<GrenadeSkill>(),
                };

                            enemy.InterruptState(CombatantStateType.UseSkill, param);
                        }, 0.6f); 
                // Second throw 0.2 after the first, on the same Enemies[1], with the same resets,
                // tags and interrupt.
                SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message messages)
                        {

                            var acc = GameObjectPool.Instance.FindComponent<AICampCommander>("_GameCommander");

                            var enemy = SingletonScript<GameCommander>.Instance.Enemies(Camp.Camp0)[1];

                            enemy.Target = SingletonScript<GameCommander>.Instance.RandomEnemy(enemy.camp);

                            enemy.RandomAimPosition();

                            // rage and power still hold the originals saved by the first throw,
                            // so OnEnd does not restore the forced 2.9 and 250.
                            enemy.characterInfo.rage = 2.9f;
                            enemy.characterInfo.power = 250;

                            acc.messageTickers.ResetTicker(MessageType.UseGrenade);
                            acc.messagelockers.ResetTicker(MessageType.UseGrenade);
                            enemy.messageTickers.ResetTicker(MessageType.UseGrenade);

                            enemy.GetComponent<AbsCombatantBehaviorTree>().input.tags = new object[] { MessageType.UseGrenade };

                            object[] param = new object[] 
                { 
                    enemy.FindSkill<GrenadeSkill>(),
                };

                            enemy.InterruptState(CombatantStateType.UseSkill, param);

                        }, 0.8f);   


                        break;
                    }
            }

            return handled;
        }

        public override void OnStart()
        {
            Log.D("Start");
            String[] names = new String[]{
                   string.Empty
                };
            HidePanelExcept(names);

            // The reload guide appears 0.5 after OnStart, which first hides every panel child.
            SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message _)
            {
                
                String[] reloadPanelNames = new String[]{
                "war_01_reload_01",
                "war_01_ammonub101",
                "war_01_ammonub102",
                "war_01_bgammo01",
                "war_01_bg05",
                "war_01_health_01",
                "war_01_health_03",
                "war_01_healthnub01"
            };
            HidePanelExcept(reloadPanelNames);
            
            SingletonScript<UIGuider>.Instance.ShowContent(Localization.Get("tutorial_text9"));
            UIActionHandler.Instance.onHandleAction += OnHandleAction;
            SingletonScript<UIGuider>.Instance.Show("war_01_reload_01", "war_01_reload_01_guide");
            SingletonScript<UIGuider>.Instance.ShowArrow("war_01_reload_01", UIGuider.ArrowDirection.TopRight);

                    // Each HidePanelExcept call sets every child, so this call replaces the list
                    // applied just above and the callback ends with every panel child whose name
                    // is not empty inactive.
                    String[] noPanelNames = new String[]{
                   string.Empty
                };
                    HidePanelExcept(noPanelNames);
                    }, 0.5f);

            
        }

        

    }

    /// <summary>
    /// Shows the three item slots and the health display, points the guide at the first item
    /// background with its sprite at alpha 0.01, and ends when that guide is pressed, after
    /// submitting PlayerUseSkillTask(0).
    /// </summary>
    private class NormalSkill : PlayingTutorial
    {
        public override void OnEnd()
        {
            UIActionHandler.Instance.onHandleAction -= OnHandleAction;
        }

        private bool OnHandleAction(UIAction uiAction, string actionValue, UIEvent uiEvent)
        {
            bool handled = false;
            switch (uiEvent.name)
            {
                case "war_01_item_bg_01_guide":
                    {
                        Singleton<TaskManager>.Instance.Submit(new PlayerUseSkillTask(0));
                        handled = true;
                        EndTutorial();
                        break;
                    }
                // Any other event name falls through with handled still false.
                default:
                    {
                        break;
                    }
            }
            return handled;
        }

        public override void OnStart()
        {
            String[] names = new String[]{
                "war_01_item_01",
                "war_01_item_02",
                "war_01_item_03",
                "war_01_item_bg_01",
                "war_01_item_bg_02",
                "war_01_item_bg_03",
                "war_01_item_ring_01",
                "war_01_item_ring_02",
                "war_01_item_ring_03",
                "war_01_itemnub01",
                "war_01_itemnub02",
                "war_01_itemnub03",
                "war_01_bg05",
                "war_01_health_01",
                "war_01_health_03",
                "war_01_healthnub01"
            };
            HidePanelExcept(names);
            
                    UIActionHandler.Instance.onHandleAction += OnHandleAction;
                    SingletonScript<UIGuider>.Instance.ShowContent(Localization.Get("tutorial_text11"));
                    SingletonScript<UIGuider>.Instance.Show("war_01_item_bg_01", "war_01_item_bg_01_guide");
                    SingletonScript<UIGuider>.Instance.ShowArrow("war_01_item_bg_01", UIGuider.ArrowDirection.TopRight);
                    // The guide's own UISprite alpha is set to 0.01 after Show, which has to run
                    // first because currentGuide is read from the UIGuider.
                    SingletonScript<UIGuider>.Instance.currentGuide.GetComponent<UISprite>().alpha = 0.01f;
                    
        }
    }


    /// <summary>
    /// Sets CameraAction's acc to 100, shows only the fire button, and on its guide submits
    /// PlayerTutorialAimTask for Enemies[0] of Camp0 with true, hides everything and ends 0.2
    /// later. It also sets up the win and lose screens: several of their buttons are disabled and
    /// the "lose_01_btn11" label text is set to "NEXT".
    /// </summary>
    private class NormalSniperAim : PlayingTutorial
    {
        public override void OnEnd()
        {
            UIActionHandler.Instance.onHandleAction -= OnHandleAction;
        }

        private bool OnHandleAction(UIAction uiAction, string actionValue, UIEvent uiEvent)
        {
            bool handled = false;

            switch (uiEvent.name)
            {
                case "war_01_fire_01_guide":
                    // The second argument is true here and in the two sniper aim steps, false in
                    // NormalStandUp.
                    Singleton<TaskManager>.Instance.Submit(new PlayerTutorialAimTask(SingletonScript<GameCommander>.Instance.Enemies(Camp.Camp0)[0], true));
                    handled = true;


                    SingletonScript<UIGuider>.Instance.HideAll();
                    String[] noPanelNames = new String[]{
                   string.Empty
                };
                    HidePanelExcept(noPanelNames);

                    // EndTutorial is deferred 0.2 after the press, after the aim task was
                    // submitted.
                    SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message _) {
                        EndTutorial();
                    }, 0.2f); 
                    break;
            }

            return handled;
        }

        public override void OnStart()
        {
            SingletonScript<CameraAction>.Instance.SetAcc(100);
            String[] names = new String[]{
                   "war_01_fire_01"
                };
            HidePanelExcept(names);
            
            SingletonScript<UIGuider>.Instance.ShowContent(Localization.Get("tutorial_text15"));
            UIActionHandler.Instance.onHandleAction += OnHandleAction;
            SingletonScript<UIGuider>.Instance.Show("war_01_fire_01", "war_01_fire_01_guide");
            SingletonScript<UIGuider>.Instance.ShowArrow("war_01_fire_01", UIGuider.ArrowDirection.TopLeft);
            

            GameObjectPool.Instance.FindComponent<UIWidget>("lose_01_btn02").enabled = false;
            GameObjectPool.Instance.FindComponent<UIWidget>("lose_01_btn12").enabled = false;
            GameObjectPool.Instance.FindComponent<UILabel>("lose_01_btn11").text = "NEXT";
            GameObjectPool.Instance.FindComponent<UIWidget>("win_01_btn02").enabled = false;
            GameObjectPool.Instance.FindComponent<UIWidget>("win_01_btn12").enabled = false;
            GameObjectPool.Instance.FindComponent<UIWidget>("win_01_btn03").enabled = false;
            GameObjectPool.Instance.FindComponent<UIWidget>("win_01_btn13").enabled = false;
        }
    }

    /// <summary>
    /// Same flow as NormalCrouch with text16: all panel children are hidden, then 0.3 later only
    /// the crouch button and its guide are shown and NormalDrag.canDrag is set to true; the press
    /// submits PlayerCrouchTask and ends the step.
    /// </summary>
    private class NormalSniperCrouch : PlayingTutorial
    {
        public override void OnEnd()
        {
            UIActionHandler.Instance.onHandleAction -= OnHandleAction;
        }

        private bool OnHandleAction(UIAction uiAction, string actionValue, UIEvent uiEvent)
        {
            bool handled = false;

            switch (uiEvent.name)
            {
                case "war_01_crouch_01_guide":
                    Singleton<TaskManager>.Instance.Submit(new PlayerCrouchTask());
                    handled = true;

                    String[] noPanelNames = new String[]{
                   string.Empty
                };
                    HidePanelExcept(noPanelNames);
                    SingletonScript<UIGuider>.Instance.HideAll();
                    EndTutorial();
                    break;
            }

            return handled;
        }

        public override void OnStart()
        {
            String[] names = new String[]{
                   string.Empty
                };
            HidePanelExcept(names);

            SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message _) {
                String[] crouchPanelNames = new String[]{
                "war_01_crouch_01",
            };
                HidePanelExcept(crouchPanelNames);

                SingletonScript<UIGuider>.Instance.ShowContent(Localization.Get("tutorial_text16"));
                UIActionHandler.Instance.onHandleAction += OnHandleAction;
                SingletonScript<UIGuider>.Instance.Show("war_01_crouch_01", "war_01_crouch_01_guide");
                SingletonScript<UIGuider>.Instance.ShowArrow("war_01_crouch_01", UIGuider.ArrowDirection.TopRight);
                // Turns forwarding back on in NormalDrag's still-attached drag handler, after
                // NormalSniperDrag had set it false.
                tutorialManager.Get<NormalDrag>().canDrag = true;
            }, 0.3f);
        }

    }

    /// <summary>
    /// Has no drag handler of its own: drags keep reaching NormalDrag.OnDrag, which forwards them
    /// while canDrag is true. It shows the gun backgrounds with text14, marks Enemies[0] with the
    /// "follow" sprite, and ends when the player aims at that enemy or 5.0 after OnStart.
    /// </summary>
    private class NormalSniperDrag : PlayingTutorial
    {

        private bool done;
        private GameObject target;

        public NormalSniperDrag()
        {
        }

        private void OnAimedTarget(AbsItem item, bool aimed)
        {
            if (!done && aimed && item is WrapperCombatantController
                    && ((WrapperCombatantController)item).item.gameObject == target)
            {
                done = true;
                
                // Switches off the earlier step's forwarding until NormalSniperCrouch turns it on
                // again; the 5.0 timeout path below leaves canDrag as it was.
                tutorialManager.Get<NormalDrag>().canDrag = false;
                EndTutorial();
            }
        }

        public override void OnEnd()
        {

            InputSoldierController player = GameObjectPool.Instance.FindComponent<InputSoldierController>("player");
            player.onAimedTarget -= OnAimedTarget;

            GameObjectPool.Instance.FindComponent<UISprite>("finger").enabled = false;
            GameObjectPool.Instance.FindComponent<TweenAnchor>("finger").enabled = false;
            GameObjectPool.Instance.FindComponent<UISprite>("finger_left").enabled = false;
            GameObjectPool.Instance.FindComponent<TweenAnchor>("finger_left").enabled = false;
            GameObjectPool.Instance.FindComponent<UISprite>("finger_right").enabled = false;
            GameObjectPool.Instance.FindComponent<TweenAnchor>("finger_right").enabled = false;
            // The "follow" marker is hidden here together with the fingers, as in
            // NormalDrag.OnEnd.
            GameObjectPool.Instance.FindComponent<UIAnchor>("follow").enabled = false;
            GameObjectPool.Instance.FindComponent<UISprite>("follow").enabled = false;
        }

        public override void OnStart()
        {
            String[] names = new String[]{
                   "war_01_bg01",
                "war_01_bg02",
                "war_01_gun2D_01",
                "war_01_gun2D_02"
                };
            HidePanelExcept(names);
            SingletonScript<UIGuider>.Instance.ShowContent(Localization.Get("tutorial_text14"));
            InputSoldierController player = GameObjectPool.Instance.FindComponent<InputSoldierController>("player");
            player.onAimedTarget += OnAimedTarget;
            target = SingletonScript<GameCommander>.Instance.Enemies(player.camp)[0].gameObject;
            Singleton<TaskManager>.Instance.Submit(new UIFollowTask("follow", SingletonScript<GameCommander>.Instance.Enemies(player.camp)[0].transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head").gameObject, 0.03f));
            GameObjectPool.Instance.FindComponent<UISprite>("finger").enabled = true;
            GameObjectPool.Instance.FindComponent<TweenAnchor>("finger").enabled = true;
            GameObjectPool.Instance.FindComponent<UISprite>("finger_left").enabled = true;
            GameObjectPool.Instance.FindComponent<TweenAnchor>("finger_left").enabled = true;
            GameObjectPool.Instance.FindComponent<UISprite>("finger_right").enabled = true;
            GameObjectPool.Instance.FindComponent<TweenAnchor>("finger_right").enabled = true;

            // Unlike NormalDrag, this timeout counts from OnStart, not from the first drag.
            SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message messages)
                {
                    if (!done)
                    {
                        done = true;
                        EndTutorial();
                    }
                }, 5.0f);
        }
    }

    /// <summary>
    /// Same flow as NormalFire: the fire guide's press state goes to PlayerAttackTask, and the
    /// first change of "og_enemy_killed" stops firing and ends the step.
    /// </summary>
    private class NormalSniperFire : PlayingTutorial
    {
        private bool done;
        
        public override void OnEnd()
        {
           
            UIActionHandler.Instance.onPressed -= OnPressed;
            GameContext.Instance.UnregisterKvListener<int>("og_enemy_killed",
                                                    OnEneymyKilledChange);
        }

        public void OnEneymyKilledChange(string key, int oldKilled,
                                    int newKilled, object[] messages)
        {
            if (!done)
            {
                done = true;
                
                // Stops an attack that may still be held, since the release will not reach
                // OnPressed once OnEnd unhooks it.
                Singleton<TaskManager>.Instance.Submit(new PlayerAttackTask(false));

                EndTutorial();
            }
        }

        public virtual void OnPressed(GameObject go, bool pressed)
        {
            switch (go.name)
            {
                case "war_01_fire_01_guide":
                    {
                        Singleton<TaskManager>.Instance.Submit(new PlayerAttackTask(pressed));

                        SingletonScript<UIGuider>.Instance.HideAll();
                        break;
                    }
            }
        }

        public override void OnStart()
        {
            String[] names = new String[]{
                   "war_01_fire_01"
                };
            HidePanelExcept(names);
            
            
                    UIActionHandler.Instance.onPressed += OnPressed;
                    SingletonScript<UIGuider>.Instance.ShowContent(Localization.Get("tutorial_text7"));
                    SingletonScript<UIGuider>.Instance.Show("war_01_fire_01", "war_01_fire_01_guide");
                    SingletonScript<UIGuider>.Instance.ShowArrow("war_01_fire_01", UIGuider.ArrowDirection.TopLeft);
                    
            GameContext.Instance.RegisterKvListener<int>("og_enemy_killed",
                                                OnEneymyKilledChange);
        }
    }

    /// <summary>
    /// Shows only the fire button with text6 and lowers ShooterGameTricker.aimTime to 0.8 for the
    /// length of the step; the fire guide submits PlayerTutorialAimTask for Enemies[0] of Camp0
    /// with false, hides everything and ends 0.4 later, and OnEnd puts the saved aimTime back.
    /// </summary>
    private class NormalStandUp : PlayingTutorial
    {
        /// <summary>
        /// aimTime as it was before OnStart wrote 0.8.
        /// </summary>
        private float aimTime;

        public override void OnEnd()
        {
            UIActionHandler.Instance.onHandleAction -= OnHandleAction;

            SingletonScript<ShooterGameTricker>.Instance.aimTime = aimTime;
        }

        private bool OnHandleAction(UIAction uiAction, string actionValue, UIEvent uiEvent)
        {
            bool handled = false;

            switch (uiEvent.name)
            {
                case "war_01_fire_01_guide":
                    {
                        var target = SingletonScript<GameCommander>.Instance.Enemies(Camp.Camp0)[0];
                        Singleton<TaskManager>.Instance.Submit(new PlayerTutorialAimTask(target, false));
                        handled = true;


                        String[] noPanelNames = new String[]{
                   string.Empty
                };
                        HidePanelExcept(noPanelNames);
                        SingletonScript<UIGuider>.Instance.HideAll();
                        SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message _)
                        {
                            EndTutorial();
                        }, 0.4f); 
                        
                        break;
                    }
            }

            return handled;
        }

        public override void OnStart()
        {
            String[] names = new String[]{
                   "war_01_fire_01"
                };
            HidePanelExcept(names);
            
                    UIActionHandler.Instance.onHandleAction += OnHandleAction;
                    SingletonScript<UIGuider>.Instance.ShowContent(Localization.Get("tutorial_text6"));
                    SingletonScript<UIGuider>.Instance.Show("war_01_fire_01", "war_01_fire_01_guide"); 
                    SingletonScript<UIGuider>.Instance.ShowArrow("war_01_fire_01", UIGuider.ArrowDirection.TopLeft);

                    // Read before the write below, so OnEnd restores the earlier value and not
                    // 0.8.
                    aimTime = SingletonScript<ShooterGameTricker>.Instance.aimTime;
                    SingletonScript<ShooterGameTricker>.Instance.aimTime = 0.8f;
                    
        }
    }

    /// <summary>
    /// Scans only the direct children of the "_GameCommander" object for the first one named
    /// "AIInfo_07", hands it to UIFollowTask for the "follow" marker with 0.07, and ends at once;
    /// OnEnd sets tutorials_playing_oildrum.
    /// </summary>
    private class OilDrum : OilDrumTutorial
    {

        public override void OnEnd()
        {
            GameContext.Instance.tutorials_playing_oildrum = true;
                
        }

        public override void OnStart()
        {
            // Stays null when no child has that name, and null is then passed to UIFollowTask.
            GameObject points = null;
            AICampCommander acc = GameObjectPool.Instance.FindComponent<AICampCommander>("_GameCommander");
            for (int i = 0; i < acc.transform.childCount; i++)
            {
                Transform child = acc.transform.GetChild(i);
                if (child.name.Equals("AIInfo_07"))
                {
                    points = child.gameObject;
                    break;
                }
            }
            Singleton<TaskManager>.Instance.Submit(new UIFollowTask("follow", points,0.07f));

            EndTutorial();
        }

      
    }

    /// <summary>
    /// Base of the oil drum steps; IsDone reads tutorials_playing_oildrum, which OilDrum sets in
    /// OnEnd.
    /// </summary>
    private abstract class OilDrumTutorial : MainMenuTutorialManager.ShooterTutorial
    {
        protected OilDrumTutorial()
        {
        }

        public void HidePanelExcept(params string[] names)
        {
            GameObject war_01panel = GameObjectPool.Instance.Find("war_01panel");
            war_01panel.SetActiveRecursively(true);
            foreach (Transform child in war_01panel.GetComponentsInChildren<Transform>())
            {
                if (child.name.Equals("war_01panel"))
                {
                    child.gameObject.active = true;
                    continue;
                }
                bool in_array = false;
                for (int i = 0; i < names.Length; i++)
                {
                    if (child.name.Equals(names[i]))
                    {
                        in_array = true;

                    }
                }
                child.gameObject.active = in_array;

            }
        }

        public void ShowPanel()
        {
            GameObjectPool.Instance.Find("war_01panel").SetActiveRecursively(true);
        }

        public override bool IsDone
        {
            get
            {
                return GameContext.Instance.tutorials_playing_oildrum;
            }
            set
            {
                base.IsDone = value;
            }
        }
    }

    /// <summary>
    /// Base of the MissionInfo_01 steps; IsDone reads tutorials_playing, which NormalEnd sets, so
    /// every step of the basic course reports done together.
    /// </summary>
    private abstract class PlayingTutorial : MainMenuTutorialManager.ShooterTutorial
    {
        protected PlayingTutorial()
        {
        }

        public void HidePanelExcept(params string[] names)
        {
            GameObject war_01panel = GameObjectPool.Instance.Find("war_01panel");
            war_01panel.SetActiveRecursively(true);
            foreach (Transform child in war_01panel.GetComponentsInChildren<Transform>())
            {
                if (child.name.Equals("war_01panel"))
                {
                    child.gameObject.active = true;
                    continue;
                }
                bool in_array = false;
                for (int i = 0; i < names.Length; i++)
                {
                    if (child.name.Equals(names[i]))
                    {
                        in_array = true;

                    }
                }
                child.gameObject.active = in_array;

            }
        }

        /// <summary>
        /// Reactivates war_01panel and every descendant in one recursive call, undoing any earlier
        /// HidePanelExcept.
        /// </summary>
        public void ShowPanel()
        {
            GameObjectPool.Instance.Find("war_01panel").SetActiveRecursively(true);
        }

        public override bool IsDone
        {
            get
            {
                return GameContext.Instance.tutorials_playing;
            }
            set
            {
                base.IsDone = value;
            }
        }
    }

    /// <summary>
    /// Guides the fire button; the press aims at Enemies[1] of Camp0 through PlayerTutorialAimTask
    /// and hides the arrow and the panel, but the step ends only when an enemy tag raises
    /// onPreScanned, whose handler sets that tag's target sprite to "target_01".
    /// </summary>
    private class SniperAimRight : SniperTutorial
    {
        private bool done;
        

        public override void OnEnd()
        {
            // Each Camp0 enemy is cast to AISoldierController and its infoTag to EnemyTag; a
            // combatant of another type makes the cast throw InvalidCastException.
            var enemies = SingletonScript<GameCommander>.Instance.Enemies(Camp.Camp0);
            for (var i = 0; i < enemies.Count; i++)
            {
                ((EnemyTag)((AISoldierController)enemies[i]).infoTag).onPreScanned -= OnPreScanned;
            }

            SingletonScript<UIGuider>.Instance.HideAll();

            UIActionHandler.Instance.onHandleAction -= OnHandleAction;
        }

        private bool OnHandleAction(UIAction uiAction, string actionValue, UIEvent uiEvent)
        {
            bool handled = false;

            // Makes the press count once; later presses return false.
            if (!done)
            {
                switch (uiEvent.name)
                {
                    case "war_01_fire_01_guide":
                        {
                            AbsCombatantController target = SingletonScript<GameCommander>.Instance.Enemies(Camp.Camp0)[1];
                            Singleton<TaskManager>.Instance.Submit(new PlayerTutorialAimTask(target, true));

                            SingletonScript<UIGuider>.Instance.HideArrow();
                            String[] noPanelNames = new String[]{
                   string.Empty
                };
                            HidePanelExcept(noPanelNames);

                            handled = true;
                            done = true;
                            break;
                        }
                }
            }

            return handled;
        }

        /// <summary>
        /// Every enemy's tag is hooked, so this runs for whichever tag raises the event; the sprite
        /// change applies to the tag passed in.
        /// </summary>
        public void OnPreScanned(EnemyTag enemyTag)
        {
            // MakePixelPerfect after the sprite swap sizes the sprite to the new image.
            enemyTag.target.spriteName = "target_01";
            enemyTag.target.MakePixelPerfect();

            

            EndTutorial();
        }

        public override void OnStart()
        {
            String[] names = new String[]{
                   string.Empty
                };
            HidePanelExcept(names);
            
                    SingletonScript<UIGuider>.Instance.ShowContent(Localization.Get("tutorial_text15"));
                    UIActionHandler.Instance.onHandleAction += OnHandleAction;
                    SingletonScript<UIGuider>.Instance.Show("war_01_fire_01", "war_01_fire_01_guide");
                    SingletonScript<UIGuider>.Instance.ShowArrow("war_01_fire_01", UIGuider.ArrowDirection.TopLeft);
                    

            var enemies = SingletonScript<GameCommander>.Instance.Enemies(Camp.Camp0);
            for (var i = 0; i < enemies.Count; i++)
            {
                ((EnemyTag)((AISoldierController)enemies[i]).infoTag).onPreScanned += OnPreScanned;
            }

        }
    }

    /// <summary>
    /// Same flow as SniperAimRight, but it also sets CameraAction's acc to 100, aims at Enemies[0]
    /// and marks the scanned tag with "target_02"; SniperFindWrong before it steers the player onto
    /// Enemies[0].
    /// </summary>
    private class SniperAimWrong : SniperTutorial
    {
        private bool done;
        
        public override void OnEnd()
        {
            var enemies = SingletonScript<GameCommander>.Instance.Enemies(Camp.Camp0);
            for (var i = 0; i < enemies.Count; i++)
            {
                ((EnemyTag)((AISoldierController)enemies[i]).infoTag).onPreScanned -= OnPreScanned;
            }

            SingletonScript<UIGuider>.Instance.HideAll();

            UIActionHandler.Instance.onHandleAction -= OnHandleAction;
        }

        private bool OnHandleAction(UIAction uiAction, string actionValue, UIEvent uiEvent)
        {
            bool handled = false;

            if (!done)
            {
                switch (uiEvent.name)
                {
                    case "war_01_fire_01_guide":
                        {
                            AbsCombatantController target = SingletonScript<GameCommander>.Instance.Enemies(Camp.Camp0)[0];
                            Singleton<TaskManager>.Instance.Submit(new PlayerTutorialAimTask(target, true));

                            SingletonScript<UIGuider>.Instance.HideArrow();
                            String[] noPanelNames = new String[]{
                   string.Empty
                };
                            HidePanelExcept(noPanelNames);

                            handled = true;
                            done = true;
                            break;
                        }
                }
            }

            return handled;
        }

        public void OnPreScanned(EnemyTag enemyTag)
        {
            enemyTag.target.spriteName = "target_02";
            enemyTag.target.MakePixelPerfect();

            

            EndTutorial();
        }

        public override void OnStart()
        {
            // Set at the start of the sniper course; NormalSniperAim sets the same value in the
            // basic course.
            SingletonScript<CameraAction>.Instance.SetAcc(100);
            String[] names = new String[]{
                   string.Empty
                };
            HidePanelExcept(names);
            
            SingletonScript<UIGuider>.Instance.ShowContent(Localization.Get("tutorial_text15"));
            UIActionHandler.Instance.onHandleAction += OnHandleAction;
            SingletonScript<UIGuider>.Instance.Show("war_01_fire_01", "war_01_fire_01_guide");
            SingletonScript<UIGuider>.Instance.ShowArrow("war_01_fire_01", UIGuider.ArrowDirection.TopLeft);
            

            var enemies = SingletonScript<GameCommander>.Instance.Enemies(Camp.Camp0);
            for (var i = 0; i < enemies.Count; i++)
            {
                ((EnemyTag)((AISoldierController)enemies[i]).infoTag).onPreScanned += OnPreScanned;
            }

        }
    }


    /// <summary>
    /// If Weapon1's type is 2 the step ends at once without a guide; otherwise only the gun
    /// backgrounds and the change button are shown, and the press submits PlayerChangeTask and ends
    /// the step 1 later. In both cases player_drag's widget and BoxCollider are disabled.
    /// </summary>
    private class SniperChangeWeapon : SniperTutorial
    {
        private bool done;
        

        public override void OnEnd()
        {
            UIActionHandler.Instance.onHandleAction -= OnHandleAction;
        }

        private bool OnHandleAction(UIAction uiAction, string actionValue, UIEvent uiEvent)
        {
            bool handled = false;

            // Makes the press count once, so only one change task and one end timer come from it.
            if (!done)
            {
                switch (uiEvent.name)
                {
                    case "war_01_change_01_guide":
                        {

                            Singleton<TaskManager>.Instance.Submit(new PlayerChangeTask());

                            SingletonScript<UIGuider>.Instance.HideAll();

                            handled = true;
                            done = true;
                            SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message messages)
                            {
                                EndTutorial();
                            }, 1f); 
                            break;
                        }
                }
            }

            return handled;
        }

        public override void OnStart()
        {

            

            if (ShooterData.Instance.Weapon1().type == 2)
            {
                EndTutorial();
            }
            else
            {
                String[] names = new String[]{
                "war_01_bg01",
                "war_01_bg02",
                "war_01_gun2D_01",
                "war_01_gun2D_02"
                };
                HidePanelExcept(names);

                SingletonScript<UIGuider>.Instance.ShowContent(Localization.Get("tutorial_text28"));
                UIActionHandler.Instance.onHandleAction += OnHandleAction;
                SingletonScript<UIGuider>.Instance.Show("war_01_change_01", "war_01_change_01_guide");
                SingletonScript<UIGuider>.Instance.ShowArrow("war_01_change_01", UIGuider.ArrowDirection.TopLeft);

            }

            // There is no early return, so these lines also run after EndTutorial in the type 2
            // branch.
            GameObjectPool.Instance.FindComponent<UIWidget>("player_drag").enabled = false;
            GameObjectPool.Instance.FindComponent<BoxCollider>("player_drag").enabled = false;
        }
    }

    /// <summary>
    /// Shows only the crouch button with text16, without the delay NormalSniperCrouch uses; the
    /// press submits PlayerCrouchTask, hides the guider and ends the step.
    /// </summary>
    private class SniperCrouch : SniperTutorial
    {

        public override void OnEnd()
        {
            UIActionHandler.Instance.onHandleAction -= OnHandleAction;
        }

        private bool OnHandleAction(UIAction uiAction, string actionValue, UIEvent uiEvent)
        {
            bool handled = false;

            switch (uiEvent.name)
            {
                case "war_01_crouch_01_guide":
                    {
                        Singleton<TaskManager>.Instance.Submit(new PlayerCrouchTask());

                        SingletonScript<UIGuider>.Instance.HideAll();
                        handled = true;

                        EndTutorial();
                        break;
                    }
            }

            return handled;
        }

        public override void OnStart()
        {
            String[] names = new String[]{
                   string.Empty
                };
            HidePanelExcept(names);

            String[] crouchPanelNames = new String[]{
                "war_01_crouch_01",
            };
            // HidePanelExcept sets every child, so this call alone decides the panel state and the
            // call above leaves no lasting effect.
            HidePanelExcept(crouchPanelNames);


            SingletonScript<UIGuider>.Instance.ShowContent(Localization.Get("tutorial_text16"));
            UIActionHandler.Instance.onHandleAction += OnHandleAction;
            SingletonScript<UIGuider>.Instance.Show("war_01_crouch_01", "war_01_crouch_01_guide");
            SingletonScript<UIGuider>.Instance.ShowArrow("war_01_crouch_01", UIGuider.ArrowDirection.TopRight);

        }
    }

    /// <summary>
    /// Drag-to-aim step on Enemies[1]: drags on blackBg go to the input controller through this
    /// step's own handler, which OnEnd removes, and the step ends when the player aims at that
    /// enemy or 5.0 after OnStart.
    /// </summary>
    private class SniperFindRight : SniperTutorial
    {

        private bool done;
        private GameObject target;
        /// <summary>
        /// Cleared on either ending, so drags stop being forwarded even before OnEnd detaches the
        /// handler.
        /// </summary>
        private bool canDrag = true;

        public SniperFindRight()
        {
        }

        private void OnAimedTarget(AbsItem item, bool aimed)
        {
            // Same check as NormalDrag: an aim-on event for the wrapped target object, while done
            // is false.
            if (!done && aimed && item is WrapperCombatantController
                    && ((WrapperCombatantController)item).item.gameObject == target)
            {
                done = true;
                canDrag = false;
                EndTutorial();

                SingletonScript<UIGuider>.Instance.blackBg.GetComponent<UISprite>().alpha = 0f;
                SingletonScript<UIGuider>.Instance.blackBg.GetComponent<UISprite>().alpha = 0.01f;
            }
        }

        private void OnDrag(GameObject go, Vector2 delta)
        {
            if (canDrag)
                SingletonScript<GameManager>.Instance.inputController.OnDrag(go, delta);
        }

        public override void OnEnd()
        {
            SingletonScript<UIGuider>.Instance.HideAll();
            UIEventListener.Get(SingletonScript<UIGuider>.Instance.blackBg).onDrag -= OnDrag;

            InputSoldierController player = GameObjectPool.Instance.FindComponent<InputSoldierController>("player");
            player.onAimedTarget -= OnAimedTarget;
            GameObjectPool.Instance.FindComponent<UIAnchor>("follow").enabled = false;
            GameObjectPool.Instance.FindComponent<UISprite>("follow").enabled = false;
            GameObjectPool.Instance.FindComponent<UISprite>("finger").enabled = false;
            GameObjectPool.Instance.FindComponent<TweenAnchor>("finger").enabled = false;
            GameObjectPool.Instance.FindComponent<UISprite>("finger_left").enabled = false;
            GameObjectPool.Instance.FindComponent<TweenAnchor>("finger_left").enabled = false;
            GameObjectPool.Instance.FindComponent<UISprite>("finger_right").enabled = false;
            GameObjectPool.Instance.FindComponent<TweenAnchor>("finger_right").enabled = false;
        }

        public override void OnStart()
        {
            SingletonScript<UIGuider>.Instance.blackBg.GetComponent<UISprite>().alpha = 0.01f;
            String[] names = new String[]{
                   string.Empty
                };
            HidePanelExcept(names);
            SingletonScript<UIGuider>.Instance.ShowContent(Localization.Get("tutorial_text14"));
            UIEventListener.Get(SingletonScript<UIGuider>.Instance.blackBg).onDrag += OnDrag;
            InputSoldierController player = GameObjectPool.Instance.FindComponent<InputSoldierController>("player");
            player.onAimedTarget += OnAimedTarget;
            // Enemies[1], the enemy SniperAimRight aims at and SniperFire hits.
            target = SingletonScript<GameCommander>.Instance.Enemies(player.camp)[1].gameObject;
            Singleton<TaskManager>.Instance.Submit(new UIFollowTask("follow", target.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head").gameObject, 0f));
            GameObjectPool.Instance.FindComponent<UISprite>("finger").enabled = true;
            GameObjectPool.Instance.FindComponent<TweenAnchor>("finger").enabled = true;
            GameObjectPool.Instance.FindComponent<UISprite>("finger_left").enabled = true;
            GameObjectPool.Instance.FindComponent<TweenAnchor>("finger_left").enabled = true;
            GameObjectPool.Instance.FindComponent<UISprite>("finger_right").enabled = true;
            GameObjectPool.Instance.FindComponent<TweenAnchor>("finger_right").enabled = true;

            SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message messages)
            {
                if (!done)
                {
                    done = true;
                    canDrag = false;
                    EndTutorial();
                }
            }, 5.0f);
        }

    }

    /// <summary>
    /// Same flow as SniperFindRight, but it targets Enemies[0] with text26, the enemy
    /// SniperAimWrong aims at next.
    /// </summary>
    private class SniperFindWrong : SniperTutorial
    {
        private bool done;
        private GameObject target;
        private bool canDrag = true;

        public SniperFindWrong()
        {
        }

        private void OnAimedTarget(AbsItem item, bool aimed)
        {
            if (!done && aimed && item is WrapperCombatantController
                    && ((WrapperCombatantController)item).item.gameObject == target)
            {
                done = true;
                canDrag = false;
                EndTutorial();

                SingletonScript<UIGuider>.Instance.blackBg.GetComponent<UISprite>().alpha = 0f;
                SingletonScript<UIGuider>.Instance.blackBg.GetComponent<UISprite>().alpha = 0.01f;
            }
        }

        private void OnDrag(GameObject go, Vector2 delta)
        {
            if (canDrag)
                SingletonScript<GameManager>.Instance.inputController.OnDrag(go, delta);
        }

        public override void OnEnd()
        {
            SingletonScript<UIGuider>.Instance.HideAll();
            UIEventListener.Get(SingletonScript<UIGuider>.Instance.blackBg).onDrag -= OnDrag;

            InputSoldierController player = GameObjectPool.Instance.FindComponent<InputSoldierController>("player");
            player.onAimedTarget -= OnAimedTarget;
            GameObjectPool.Instance.FindComponent<UIAnchor>("follow").enabled = false;
            GameObjectPool.Instance.FindComponent<UISprite>("follow").enabled = false;
            GameObjectPool.Instance.FindComponent<UISprite>("finger").enabled = false;
            GameObjectPool.Instance.FindComponent<TweenAnchor>("finger").enabled = false;
            GameObjectPool.Instance.FindComponent<UISprite>("finger_left").enabled = false;
            GameObjectPool.Instance.FindComponent<TweenAnchor>("finger_left").enabled = false;
            GameObjectPool.Instance.FindComponent<UISprite>("finger_right").enabled = false;
            GameObjectPool.Instance.FindComponent<TweenAnchor>("finger_right").enabled = false;
        }

        public override void OnStart()
        {
            SingletonScript<UIGuider>.Instance.blackBg.GetComponent<UISprite>().alpha = 0.01f;
            String[] names = new String[]{
                   string.Empty
                };
            HidePanelExcept(names);
            SingletonScript<UIGuider>.Instance.ShowContent(Localization.Get("tutorial_text26"));
            UIEventListener.Get(SingletonScript<UIGuider>.Instance.blackBg).onDrag += OnDrag;
            InputSoldierController player = GameObjectPool.Instance.FindComponent<InputSoldierController>("player");
            player.onAimedTarget += OnAimedTarget;
            // Enemies[0], the same index SniperAimWrong aims at.
            target = SingletonScript<GameCommander>.Instance.Enemies(player.camp)[0].gameObject;
            Singleton<TaskManager>.Instance.Submit(new UIFollowTask("follow", target.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head").gameObject, 0f));
            GameObjectPool.Instance.FindComponent<UISprite>("finger").enabled = true;
            GameObjectPool.Instance.FindComponent<TweenAnchor>("finger").enabled = true;
            GameObjectPool.Instance.FindComponent<UISprite>("finger_left").enabled = true;
            GameObjectPool.Instance.FindComponent<TweenAnchor>("finger_left").enabled = true;
            GameObjectPool.Instance.FindComponent<UISprite>("finger_right").enabled = true;
            GameObjectPool.Instance.FindComponent<TweenAnchor>("finger_right").enabled = true;
            SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message messages)
            {
                if (!done)
                {
                    done = true;
                    canDrag = false;
                    EndTutorial();
                }
            }, 5.0f);
        }

    }

    /// <summary>
    /// The first press of the fire guide ends the step, sets og_shot_count to 1 and calls
    /// GameManager.Attack with a ShooterGameObjectHit on a transform under Enemies[1] of Camp0;
    /// releases and later presses do nothing.
    /// </summary>
    private class SniperFire : SniperTutorial
    {
        private bool done;


        public override void OnEnd()
        {
            GameContext.Instance.tutorials_playing_sniper = true;

            UIActionHandler.Instance.onPressed -= OnPressed;
        }



        public virtual void OnPressed(GameObject go, bool pressed)
        {
            switch (go.name)
            {
                case "war_01_fire_01_guide":
                    {
                        // Limits the hit to one; the release of the same press also reaches
                        // OnPressed but finds done set.
                        if (!done)
                        {
                            done = true;

                            EndTutorial();

                            // OnEnd writes the same flag; both writes set it to true.
                            GameContext.Instance.tutorials_playing_sniper = true;
                            SingletonScript<UIGuider>.Instance.HideAll();
                            InputSoldierController player = GameObjectPool.Instance.FindComponent<InputSoldierController>("player");
                            AbsCombatantController target = SingletonScript<GameCommander>.Instance.Enemies(Camp.Camp0)[1];
                            AbsShooterHit hit = new ShooterGameObjectHit(target.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head").gameObject);

                            GameContext.Instance.og_shot_count = 1;

                            // No PlayerAttackTask is submitted: the hit goes straight to
                            // GameManager.Attack, with the target object first and the player
                            // object second.
                            SingletonScript<GameManager>.Instance.Attack(target.gameObject, player.gameObject, hit);


                        }
                        break;
                    }
            }


        }

        public override void OnStart()
        {
            String[] names = new String[]{
                   "war_01_fire_01"
                };
            HidePanelExcept(names);
            
            
                    UIActionHandler.Instance.onPressed += OnPressed;
                    SingletonScript<UIGuider>.Instance.ShowContent(Localization.Get("tutorial_text7"));
                    SingletonScript<UIGuider>.Instance.Show("war_01_fire_01", "war_01_fire_01_guide");
                    SingletonScript<UIGuider>.Instance.ShowArrow("war_01_fire_01", UIGuider.ArrowDirection.TopLeft);
        }
    }

    /// <summary>
    /// Base of the sniper steps; IsDone reads tutorials_playing_sniper, which SniperFire sets.
    /// </summary>
    private abstract class SniperTutorial : MainMenuTutorialManager.ShooterTutorial
    {
        protected SniperTutorial()
        {
        }

        public void HidePanelExcept(params string[] names)
        {
            GameObject war_01panel = GameObjectPool.Instance.Find("war_01panel");
            war_01panel.SetActiveRecursively(true);
            foreach (Transform child in war_01panel.GetComponentsInChildren<Transform>())
            {
                if (child.name.Equals("war_01panel"))
                {
                    child.gameObject.active = true;
                    continue;
                }
                bool in_array = false;
                for (int i = 0; i < names.Length; i++)
                {
                    if (child.name.Equals(names[i]))
                    {
                        in_array = true;

                    }
                }
                child.gameObject.active = in_array;

            }
        }

        public void ShowPanel()
        {
            GameObjectPool.Instance.Find("war_01panel").SetActiveRecursively(true);
        }

        public override bool IsDone
        {
            get
            {
                return GameContext.Instance.tutorials_playing_sniper;
            }
            set
            {
                base.IsDone = value;
            }
        }
    }


    /// <summary>
    /// Same flow as HostageCamera with text27: FOV zoomed to 15 and time slowed to 0.06, a click
    /// ends the step only after 3 s, a timer ends it at 5 s, and OnEnd restores time and FOV and
    /// sets tutorials_playing_tnt.
    /// </summary>
    private class TntCamera : TntTutorial
    {
        private float origFov;
        private float origTime;
        /// <summary>
        /// Becomes true 3 s after OnStart; clicks before that are ignored.
        /// </summary>
        private bool canEnd;

        private void OnClick(GameObject go)
        {
            if(canEnd)
                EndTutorial();
        }

        public override void OnEnd()
        {
            SingletonScript<ShooterGameTricker>.Instance.timeScale = 1.0f;

            UIEventListener.Get(SingletonScript<UIGuider>.Instance.blackBg).onClick -= OnClick;
            
            GameContext.Instance.tutorials_playing_tnt = true;
            // Submits the FOV and enter time saved in OnStart, replacing the zoom to 15.
            Singleton<TaskManager>.Instance.Submit(new UIFovTask(origFov, origTime));
            SingletonScript<UIGuider>.Instance.HideAll();
            ShowPanel();
        }

        public override void OnStart()
        {
            
            SingletonScript<UIGuider>.Instance.blackBg.GetComponent<UISprite>().alpha = 0.01f;
            SingletonScript<UIGuider>.Instance.ShowContent(Localization.Get("tutorial_text27"));
            SingletonScript<UIGuider>.Instance.blackBg.SetActiveRecursively(true);
            UIEventListener.Get(SingletonScript<UIGuider>.Instance.blackBg).onClick += OnClick;

            origFov = SingletonScript<CameraAction>.Instance.currentAction.cameraFov;
            origTime = SingletonScript<CameraAction>.Instance.currentAction.enterTime;
            Singleton<TaskManager>.Instance.Submit(new UIFovTask(15, 0.5f));

            SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message _)
            {
                canEnd = true;
            }, 3f);
            SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message _)
            {
                EndTutorial();
            }, 5f);

            SingletonScript<ShooterGameTricker>.Instance.timeScale = 0.06f;
        }
    }

    /// <summary>
    /// Base of the TNT steps; IsDone reads tutorials_playing_tnt, which TntCamera sets.
    /// </summary>
    private abstract class TntTutorial : MainMenuTutorialManager.ShooterTutorial
    {
        protected TntTutorial()
        {
        }

        public void HidePanelExcept(params string[] names)
        {
            GameObject war_01panel = GameObjectPool.Instance.Find("war_01panel");
            war_01panel.SetActiveRecursively(true);
            foreach (Transform child in war_01panel.GetComponentsInChildren<Transform>())
            {
                if (child.name.Equals("war_01panel"))
                {
                    child.gameObject.active = true;
                    continue;
                }
                bool in_array = false;
                for (int i = 0; i < names.Length; i++)
                {
                    if (child.name.Equals(names[i]))
                    {
                        in_array = true;

                    }
                }
                child.gameObject.active = in_array;

            }
        }

        public void ShowPanel()
        {
            GameObjectPool.Instance.Find("war_01panel").SetActiveRecursively(true);
        }

        public override bool IsDone
        {
            get
            {
                return GameContext.Instance.tutorials_playing_tnt;
            }
            set
            {
                base.IsDone = value;
            }
        }
    }

    /// <summary>
    /// Opening step of MissionInfo_01: hides the panel children, shows blackBg at alpha 0.01 with
    /// text4, and enables the Camera component of "UICamera" 0.1 later.
    /// </summary>
    private class WaitStart : PlayingTutorial
    {

        public override void OnEnd()
        {
        }

        public override void OnStart()
        {
            String[] names = new String[]{
                   string.Empty
                };
            HidePanelExcept(names);
            SingletonScript<UIGuider>.Instance.blackBg.SetActiveRecursively(true);
            SingletonScript<UIGuider>.Instance.blackBg.GetComponent<UISprite>().alpha = 0.01f;

            SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message _)
            {
                // No other wait step enables this camera.
                GameObjectPool.Instance.FindComponent<Camera>("UICamera").enabled = true;
            }, 0.1f);
            
            SingletonScript<UIGuider>.Instance.ShowContent(Localization.Get("tutorial_text4"));
            // WaitStartTask holds this step until the game has started and ends it the given time
            // later; the sniper mission waits 4 s instead of 3.
            Singleton<TaskManager>.Instance.Submit(new WaitStartTask(this, 3f));
        }

    }

    /// <summary>
    /// Hides the panel children and shows blackBg at 0.01, then waits through WaitStartTask with 3;
    /// HostageCamera's OnEnd shows the panel again.
    /// </summary>
    private class WaitStartHostage : HostageTutorial
    {
        public WaitStartHostage()
        {
        }

        public override void OnEnd()
        {
        }

        public override void OnStart()
        {
            String[] names = new String[]{
                   string.Empty
                };
            HidePanelExcept(names);
            SingletonScript<UIGuider>.Instance.blackBg.SetActiveRecursively(true);
            SingletonScript<UIGuider>.Instance.blackBg.GetComponent<UISprite>().alpha = 0.01f;
            Singleton<TaskManager>.Instance.Submit(new WaitStartTask(this, 3f));
        }
    }

    /// <summary>
    /// Only submits WaitStartTask with 3; unlike the other wait steps it leaves the panel and
    /// blackBg untouched.
    /// </summary>
    private class WaitStartOilDrum : OilDrumTutorial
    {
        public WaitStartOilDrum()
        {
        }

        public override void OnEnd()
        {
        }

        public override void OnStart()
        {
            Singleton<TaskManager>.Instance.Submit(new WaitStartTask(this, 3f));
        }

        
    }

    /// <summary>
    /// Same as WaitStartHostage but passes 4 to WaitStartTask.
    /// </summary>
    private class WaitStartSniper : SniperTutorial
    {
        public WaitStartSniper()
        {
        }

        public override void OnEnd()
        {
        }

        public override void OnStart()
        {
            String[] names = new String[]{
                   string.Empty
                };
            HidePanelExcept(names);
            SingletonScript<UIGuider>.Instance.blackBg.SetActiveRecursively(true);
            SingletonScript<UIGuider>.Instance.blackBg.GetComponent<UISprite>().alpha = 0.01f;
            Singleton<TaskManager>.Instance.Submit(new WaitStartTask(this, 4f));
        }
    }

    /// <summary>
    /// Same as WaitStartHostage; TntCamera's OnEnd shows the panel again.
    /// </summary>
    private class WaitStartTnt : TntTutorial
    {
        public WaitStartTnt()
        {
        }

        public override void OnEnd()
        {
        }

        public override void OnStart()
        {
            String[] names = new String[]{
                   string.Empty
                };
            HidePanelExcept(names);
            SingletonScript<UIGuider>.Instance.blackBg.SetActiveRecursively(true);
            SingletonScript<UIGuider>.Instance.blackBg.GetComponent<UISprite>().alpha = 0.01f;
            Singleton<TaskManager>.Instance.Submit(new WaitStartTask(this, 3f));
        }

    }

}
