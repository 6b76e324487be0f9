/*
 * Runs a single shooter mission from set-up to result screen. Awake wires the mission timer, the
 * event manager, the enemy-killed counter, the mission's win and lose listeners and the pause-menu
 * slider, and Start then posts GameInit and GameStart. Every phase change travels as a GameEvent
 * through Post and comes back through OnGameEvent, which calls the matching Game* method. Hits and
 * explosions reach targets as messages through Attack, GrenadeExplode and RpgExplode. Time-up,
 * player death, mission listeners and a killing last shot all end in a GameOver post. GameOver and
 * GameOverLater play the ending and record results in the shared GameContext before the UI moves
 * on.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Events;
using Jalrinor.Excel;
using Jalrinor.Res;
using Jalrinor.Shooter.Messages;
using Jalrinor.Tasks;

public class GameManager : SingletonScript<GameManager>
{
    /// <summary>
    /// OnGameEvent sets this to the type of every GameEvent it receives, including types its switch
    /// has no case for.
    /// </summary>
    public GameEvent.GameEventType currentEvent;
    public PlayingSceneParam playingSceneParam;
    /// <summary>
    /// Mission countdown. Awake sets its target from the mission time, and GameStart, Pause,
    /// Continue and the end paths start, pause, resume or stop it.
    /// </summary>
    public Timer gameTimer;
    /// <summary>
    /// GameStart assigns the player's controller, which is an InputSoldierController or an
    /// InputCarrierController depending on the mission type. Several methods here cast it to
    /// AbsCombatantController, so it must also be one of those.
    /// </summary>
    public IInputController inputController;

    /// <summary>
    /// The last whole second of the timer that Update has handled. Comparing against it lets the
    /// per-second work run only when the integer second changes, not on every frame.
    /// </summary>
    private int lastTime;
    /// <summary>
    /// Becomes true once a killing shot starts its finishing sequence. From then on, Attack's guard
    /// skips all further damage, so later hits cannot start a second ending.
    /// </summary>
    private bool bulleted;
    /// <summary>
    /// Real time of the last GameOver that was processed. The start value of -10 lets the first
    /// GameOver pass the 10-second guard even at time 0, because 0 - (-10) = 10.
    /// </summary>
    private float lastOver = -10f;

    /// <summary>
    /// Toggles only the UIPanel components of the three HUD panels and leaves their GameObjects
    /// active. The carrier intro uses this to hide the HUD and later show it again.
    /// </summary>
    private static void SetPlayingPanel(bool enabled)
    {
        GameObjectPool.Instance.FindComponent<UIPanel>("combo_01panel").enabled = enabled;
        GameObjectPool.Instance.FindComponent<UIPanel>("testpanel").enabled = enabled;
        GameObjectPool.Instance.FindComponent<UIPanel>("war_01panel").enabled = enabled;
    }

    /// <summary>
    /// Applies one hit from source to target. A normal hit subtracts ATK from the target's HP. When
    /// the game commander judges a player-camp hit to be the last shot, the hit instead starts a
    /// finishing sequence that ends in a win post.
    /// </summary>
    public void Attack(GameObject target, GameObject source, AbsShooterHit hit)
    {
        AbsItem targetItem = target.GetComponent<AbsItem>();
        AbsItem sourceItem = source.GetComponent<AbsItem>();

        // Damage is applied only when both objects carry an AbsItem, they belong to different
        // camps, and no finishing sequence has started yet.
        if (targetItem != null && sourceItem != null && targetItem.camp != sourceItem.camp && !bulleted)
        {
            // This cast throws if the source item is not an AbsCombatantController, so every
            // attacker that passes the guard must be a combatant.
            AbsCombatantController sourceController = (AbsCombatantController)sourceItem;
            // The target is passed on only when it is a combatant-state item controller. Any other
            // target reaches IsLastShoot as null.
            AbsItem targetController = targetItem is AbsItemController<CombatantStateType> ? targetItem : null; 

            // ATK is read with the hit as a parameter, so the value can depend on the hit.
            int atk = sourceController.GetWithParams<int>("ATK", hit);

            // Only Camp0 attackers are checked for a killing last shot. All other hits, and Camp0
            // hits that are not last shots, take the plain damage path in the else branch.
            if (sourceItem.camp == Camp.Camp0 && SingletonScript<GameCommander>.Instance.IsLastShoot(sourceController, targetController, atk))
            {
                // The ending must not be interrupted, so this disables the pause state, stops the
                // player's behavior tree and turns off view dragging before any effect plays.
                SingletonScript<ShooterUIManager>.Instance.Get("STATE_PAUSE").IsAvailable = false;
                ((AbsCombatantController)inputController).behaviorTree.StopBt();
                inputController.CanDrag = false;

                // The cinematic bullet-time ending needs a mission type other than 2 and a high
                // system level. Otherwise the short path below applies the damage at once and
                // posts the win after one second.
                if (playingSceneParam.missionInfo.type != 2 && SysInfoManager.IsSysLevelHigh)
                {
                    // Bullet time follows the weapon of the input-controlled attacker. If the
                    // source is not the input controller or has no weapon, this branch does
                    // nothing and the method returns.
                    if (sourceItem is IInputController && sourceController.weapon != null)
                    {
                        if (UnityEngine.Random.value > 0)
                        {
                            bulleted = true;
                            // The BulletTime prefab is created per use. Night-vision missions
                            // switch on night vision on its follow camera so the look matches the
                            // player view.
                            BulletTime bulletTime = ResManager.InstantiateComponent<BulletTime>("Prefabs/BulletTime");
                            if (playingSceneParam.missionInfo.night_vision)
                            {
                                bulletTime.followCamera.GetComponent<NightVision>().enabled = true;
                            }

                            AbsWeapon weapon = ((AbsCombatantController)sourceItem).weapon;
                            // Shoot receives three callbacks plus a duration of 2 seconds if the
                            // target's name contains "Bip", otherwise 0.5. The first slows time,
                            // the second restores time and applies the lethal damage, and the
                            // third restores the cameras and posts the win.
                            bulletTime.Shoot(weapon, hit.point, delegate(BulletTime bt)
                            {
                                SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_bullettime", false);
                                Transform transform = SingletonScript<UIToaster>.Instance.transform.Find("Camera");
                                if (transform != null)
                                {
                                    transform.GetComponent<Camera>().enabled = false;
                                }
                                GameObjectPool.Instance.FindComponent<Camera>("PlayerCamera").enabled = false;
                                bt.followCamera.fieldOfView = SingletonScript<CameraAction>.Instance.currentAction.cameraFov;
                                // Time scale drops to 0.03, then to 0.01 after 0.3 seconds, and a
                                // second sound starts after 0.1 seconds. Both delays are scheduled
                                // through Handler.
                                SingletonScript<ShooterGameTricker>.Instance.timeScale = .03f;
                                SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message _)
                                {
                                    SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_bullettime1", false);
                                }, .1f);
                                SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message _)
                                {
                                    SingletonScript<ShooterGameTricker>.Instance.timeScale = .01f;
                                }, .3f);
                            }, delegate(BulletTime bt)
                            {
                                // Time scale returns to 1 before damage, so the hit reactions play
                                // at normal speed.
                                SingletonScript<ShooterGameTricker>.Instance.timeScale = 1;
                                // ATK is multiplied by 1000 for the finishing hit, so an ATK of 35
                                // changes CURRENT_HP by -35000, far beyond a normal hit. The last
                                // argument passes true where a normal hit passes IS_CRI.
                                new IntOperator("CURRENT_HP", -atk * 1000, ValueTypeTest.Value, hit, true).Operate(targetItem);
                                targetItem.Handle(sourceItem, MessageType.Hitted, sourceItem, hit);
                                targetItem.Handle(sourceItem, MessageType.Damaged, sourceItem, hit);
                                // Hides the bullet's particles and the bullet itself once it has
                                // struck. The second bullet-time sound is also stopped here.
                                bt.GetComponentInChildren<ParticleTimer>().gameObject.SetActiveRecursively(false);
                                SingletonScript<ShooterSoundManager>.Instance.StopEffect("fx_bullettime1");
                                bulletTime.bulletTrans.gameObject.SetActiveRecursively(false);
                            }, delegate(BulletTime bt)
                            {
                                SingletonScript<ShooterSoundManager>.Instance.StopEffect("fx_bullettime");
                                SingletonScript<ShooterSoundManager>.Instance.StopEffect("fx_bullettime1");

                                Transform transform = SingletonScript<UIToaster>.Instance.transform.Find("Camera");
                                if (transform != null)
                                {
                                    transform.GetComponent<Camera>().enabled = true;
                                }
                                // Turns off the bullet-time camera and turns the player and
                                // toaster cameras back on. sniperFov is reset to aimFov so the
                                // restored view does not keep the sniper zoom.
                                bulletTime.followCamera.enabled = false;
                                SingletonScript<ShooterGameTricker>.Instance.sniperFov = SingletonScript<ShooterGameTricker>.Instance.aimFov;
                                GameObjectPool.Instance.FindComponent<Camera>("PlayerCamera").enabled = true;

                                // Type 5 missions report a PVP win, and every other type reports a
                                // normal win. The same split recurs at each win and lose post in
                                // this class.
                                if (playingSceneParam.missionInfo.type != 5)
                                {
                                    Post(GameEvent.GameEventType.GameOver, "STATE_WIN");
                                }
                                else
                                {
                                    Post(GameEvent.GameEventType.GameOver, "STATE_PVP_WIN");
                                }
                            }, targetItem.name.Contains("Bip") ? 2f : .5f);
                        }
                        else
                        {
                            // This branch applies the lethal damage at once and gives a
                            // slow-motion close-up instead of bullet time. The field of view
                            // narrows to 10/10/5 and time runs at 0.1 for 3 seconds before the win
                            // is posted.
                            new IntOperator("CURRENT_HP", -atk * 1000, ValueTypeTest.Value, hit, true).Operate(targetItem);
                            targetItem.Handle(sourceItem, MessageType.Hitted, sourceItem, hit);
                            targetItem.Handle(sourceItem, MessageType.Damaged, sourceItem, hit);
                            GameObjectPool.Instance.FindComponent<BlurEffectWrapper>("PlayerCamera").Enabled = false;

                            // These narrow field-of-view values and the 0.1 time scale are the
                            // same ones GameOver uses for the hostage-loss slowdown.
                            SingletonScript<ShooterGameTricker>.Instance.aimFov = 10;
                            SingletonScript<ShooterGameTricker>.Instance.strafeFov = 10;
                            SingletonScript<ShooterGameTricker>.Instance.sniperFov = 5;
                            SingletonScript<ShooterGameTricker>.Instance.timeScale = .1f;

                            // After 3 seconds, time scale and the player camera blur are restored,
                            // and only then is the win posted, so GameOver starts at normal speed.
                            SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message a)
                            {
                                SingletonScript<ShooterGameTricker>.Instance.timeScale = 1;
                                GameObjectPool.Instance.FindComponent<BlurEffectWrapper>("PlayerCamera").Enabled = true;

                                if (playingSceneParam.missionInfo.type != 5)
                                {
                                    Post(GameEvent.GameEventType.GameOver, "STATE_WIN");
                                }
                                else
                                {
                                    Post(GameEvent.GameEventType.GameOver, "STATE_PVP_WIN");
                                }
                            }, 3f);
                        }
                    }
                }
                else
                {
                    // This path is for mission type 2 or a low system level. bulleted is set here
                    // too, so later hits are ignored during the 1-second wait before the win is
                    // posted.
                    bulleted = true;
                    new IntOperator("CURRENT_HP", -atk * 1000, ValueTypeTest.Value, hit, true).Operate(targetItem);
                    targetItem.Handle(sourceItem, MessageType.Hitted, sourceItem, hit);
                    targetItem.Handle(sourceItem, MessageType.Damaged, sourceItem, hit);

                    SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message message)
                    {
                        if (playingSceneParam.missionInfo.type != 5)
                        {
                            Post(GameEvent.GameEventType.GameOver, "STATE_WIN");
                        }
                        else
                        {
                            Post(GameEvent.GameEventType.GameOver, "STATE_PVP_WIN");
                        }
                    }, 1f);
                }
                // Returning here skips the Warning message at the end, so a last shot does not
                // notify the commander.
                return;
            }
            else
            {
                try
                {
                    // A normal hit lowers CURRENT_HP by ATK, using the source's IS_CRI flag. If
                    // the operator throws, the exception is swallowed and the Hitted and Damaged
                    // messages below are still sent.
                    new IntOperator("CURRENT_HP", -atk, ValueTypeTest.Value, hit, sourceItem.Get<bool>("IS_CRI")).Operate(targetItem);
                }
                catch (Exception)
                {
                }

                targetItem.Handle(sourceItem, MessageType.Hitted, sourceItem, hit);
                targetItem.Handle(sourceItem, MessageType.Damaged, sourceItem, hit);
            }
        }

        // Reached by every call that does not take the last-shot path, including calls that fail
        // the guard. The source must therefore carry an AbsItem, or reading its camp throws.
        SingletonScript<GameCommander>.Instance.Handle<int>(sourceItem.camp, sourceItem, MessageType.Warning);
    }

    /// <summary>
    /// Wires the manager before Start runs. Start's GameInit and GameStart posts depend on the
    /// listeners registered here.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
        // The mission parameters come from the scene parameter stored under "ShooterPlaying".
        // Nearly every other method reads missionInfo from it.
        playingSceneParam = ShooterSceneParam.GetSceneParam<PlayingSceneParam>("ShooterPlaying");
        gameTimer = Timer.GetInstance(gameObject.name);
        // Low system levels get twice the mission time. For example, a 90-second mission runs for
        // 180 seconds.
        if (SysInfoManager.IsSysLevelHigh)
        {
            gameTimer.targetTime = playingSceneParam.missionInfo.time;
        }
        else
        {
            gameTimer.targetTime = playingSceneParam.missionInfo.time * 2;
        }
        // When the timer reports time-up, OnTimerEvent turns it into a loss.
        gameTimer.onTimerEvent += OnTimerEvent;
        // register OnGameEvent as Post listener
        EventManager.Instance.Register<GameEvent>(OnGameEvent);
        // HandleGameEvent is also registered. It returns false for every event.
        EventManager.Instance.RegisterHandler<GameEvent>(HandleGameEvent);

        // listen enemy killed count changed
        Singleton<GameContext>.Instance.RegisterKvListener<int>("og_enemy_killed", OnEneymyKilledChange);

        // listen mission win
        playingSceneParam.missionInfo.StartListeningWin(OnWin);

        // listen mission lose
        playingSceneParam.missionInfo.StartListeningLose(OnLose);

        // Moving the sensitivity slider in the pause menu calls OnControllChange.
        EventDelegate.Add(GameObjectPool.Instance.FindComponent<UISlider>("pause_01_progress01").onChange, OnControllChange);

        // On low system levels, all baked lightmaps are removed by assigning an empty array.
        if (!SysInfoManager.IsSysLevelHigh)
        {
            LightmapSettings.lightmaps = new LightmapData[0];
        }

        // Pause is allowed from the start of play. The end paths and the last shot set it back to
        // false.
        SingletonScript<ShooterUIManager>.Instance.Get("STATE_PAUSE").IsAvailable = true;

        UISlider slider = GameObjectPool.Instance.FindComponent<UISlider>("pause_01_progress01");
        Camera camera = GameObjectPool.Instance.FindComponent<Camera>("UICamera");
        // Assigns the UICamera to the slider's non-public mCam field through reflection, because
        // the field has no public setter.
        typeof(UISlider).GetField("mCam", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(slider, camera);

        // Drags on the HUD's drag area turn the view through the player's input controller, as
        // the tutorials pass their overlay's drags on.
        UIEventListener.Get(GameObjectPool.Instance.Find("player_drag")).onDrag += (go, delta) => inputController.OnDrag(go, delta);
    }

    /// <summary>
    /// Returns the elapsed mission time as the timer reports it.
    /// </summary>
    public float CurrentTime()
    {
        return gameTimer.CurrentTime;
    }

    /// <summary>
    /// Resumes play after a pause. It reverses GamePause, except that music restarts only on high
    /// system levels.
    /// </summary>
    private void GameContinue()
    {
        gameTimer.Continue();
        SingletonScript<ShooterGameTricker>.Instance.timeScale = 1;
        
        if (SysInfoManager.IsSysLevelHigh)
        {
            SingletonScript<ShooterSoundManager>.Instance.PlayMusic("m_startmenu2");
        }
    }

    /// <summary>
    /// Prepares the shared GameContext for a new mission. It is posted before GameStart.
    /// </summary>
    private void GameInit()
    {
        Singleton<GameContext>.Instance.Prepare();
    }

    /// <summary>
    /// Ends the mission once and chooses a win or lose ending from messages[0], which must be one
    /// of the four STATE_ strings. The endings with animations or slowdowns call GameOverLater
    /// after their delay, and the rest call it at once.
    /// </summary>
    private void GameOver(object[] messages)
    {
        // Repeated GameOver posts within 10 real seconds are ignored. If death and time-up both
        // fire, only the first is handled. For example, an over at 100 s blocks every post until
        // 110 s.
        if (Time.realtimeSinceStartup - lastOver >= 10)
        {
            // Stops looping sounds and music and submits a PlayerAttackTask(false) so no sound or
            // attack continues into the result screen.
            SingletonScript<ShooterSoundManager>.Instance.StopEffect("fx_vehicle");
            SingletonScript<ShooterSoundManager>.Instance.StopEffect("fx_uav");
            SingletonScript<ShooterSoundManager>.Instance.StopEffect("fx_heart");
            SingletonScript<ShooterSoundManager>.Instance.StopMusic("m_startmenu2");
            Singleton<TaskManager>.Instance.Submit(new PlayerAttackTask(false));

            if (SysInfoManager.IsSysLevelHigh)
            {
                SingletonScript<ShooterSoundManager>.Instance.StopMusic("m_startmenu2");
            }

            // The timer stops so Update no longer advances the used time or the countdown.
            gameTimer.Stop();

            // If the game is paused, the UI manager goes back one state first, then pause is
            // disabled so it cannot be reopened.
            if ("STATE_PAUSE".Equals(SingletonScript<ShooterUIManager>.Instance.currentStateName))
            {
                SingletonScript<ShooterUIManager>.Instance.Last();
            }

            // Hides the HUD and combo panels by deactivating their GameObjects.
            SingletonScript<ShooterUIManager>.Instance.Get("STATE_PAUSE").IsAvailable = false;
            GameObjectPool.Instance.Find("war_01panel").SetActiveRecursively(false);
            GameObjectPool.Instance.Find("testpanel").SetActiveRecursively(false);

            GameObjectPool.Instance.Find("combo_01panel").SetActiveRecursively(false);
            GameObjectPool.Instance.Find("new_combo").SetActiveRecursively(false);

            // Records the time of this GameOver for the 10-second guard above.
            lastOver = Time.realtimeSinceStartup;

            // The played counter increases on every accepted GameOver, whether won or lost.
            Singleton<GameContext>.Instance.tmp_played++;

            GameObjectPool.Instance.FindComponent<AICampCommander>("_GameCommander").Disable();
            SingletonScript<ShooterGameTricker>.Instance.timeScale = 1;

            // A string other than the four handled cases falls through the switch, so no result
            // screen follows.
            switch ((string)messages[0])
            {
                case "STATE_WIN":
                case "STATE_PVP_WIN":
                    // A win sets og_win and counts one more completed mission before any animation
                    // plays.
                    Singleton<GameContext>.Instance.og_win = true;
                    Singleton<GameContext>.Instance.st_mission_complete++;

                    // A soldier player gets a win pose after 2 seconds. GameOverLater runs after a
                    // further 4.2 seconds, about 6.2 seconds in total. Any other player type goes
                    // straight to GameOverLater.
                    if (inputController is InputSoldierController)
                    {
                        SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message a)
                        {
                            SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_win", false);
                            // An "Over" object is created at the player's position, turned 90
                            // degrees about Y, and made the parent of both the player and the
                            // camera at zero local offset. This lets the win animations play
                            // relative to a fixed frame.
                            GameObject over = new GameObject("Over");
                            GameObject go = GameObjectPool.Instance.Find("PlayerCamera");
                            GameObjectPool.Instance.FindComponent<Camera>("PlayerCamera").fieldOfView =
                                SingletonScript<ShooterGameTricker>.Instance.idleFov;
                            go.GetComponent<BlurEffectWrapper>().Enabled = false;
                            SingletonScript<CameraAction>.Instance.currentAction.enabled = false;
                            InputSoldierController controller = (InputSoldierController)inputController;
                            over.transform.position = controller.transform.position;
                            over.transform.localEulerAngles = new Vector3(0, 90, 0);
                            controller.transform.parent = over.transform;
                            controller.transform.localPosition = Vector3.zero;
                            controller.transform.localEulerAngles = Vector3.zero;

                            go.transform.parent = over.transform;
                            go.transform.localPosition = Vector3.zero;
                            go.transform.localEulerAngles = Vector3.zero;

                            // Moves the current weapon into the right hand at zero local offset so
                            // it follows the win animation.
                            AbsWeapon currentWeapon = (AbsWeapon)controller.CurrentWeapon();
                            currentWeapon.gameObject.transform.parent = controller.rightInfo.handTrans;
                            currentWeapon.gameObject.transform.localPosition = Vector3.zero;
                            currentWeapon.gameObject.transform.localEulerAngles = Vector3.zero;
                            controller.animation.Play("win_01");
                            go.animation.Play("camera_win_01");
                            // Blur returns only when the win animation is done, just before the
                            // results are handed to GameOverLater.
                            SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message __)
                            {
                                go.GetComponent<BlurEffectWrapper>().Enabled = true;
                                GameOverLater(messages);
                            }, 4.2f);
                        }, 2f);
                    }
                    else
                    {
                        SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_win", false);
                        GameOverLater(messages);
                    }

                    // Only PVP results are reported to the server and to Flurry, with the
                    // opponent's PublicId and "Win" or "Lose".
                    if ((string)messages[0] == "STATE_PVP_WIN")
                    {
                        ShooterClientPool.Instance.SendRequest(ShooterClientPool.Instance.Fight(playingSceneParam.enemyInfo.PublicId, "Win"));

                        Singleton<FlurryLogger>.Instance.PVP_Total(Singleton<GameContext>.Instance.player_weapon1, Singleton<GameContext>.Instance.player_weapon2, Singleton<GameContext>.Instance.st_mission_max, "Win");
                    }
                    break;
                case "STATE_LOSE":
                case "STATE_PVP_LOSE":
                    // A loss clears og_win and resets tmp_failed_showed.
                    Singleton<GameContext>.Instance.og_win = false;
                    Singleton<GameContext>.Instance.tmp_failed_showed = false;

                    // A hostage loss arrives from OnLose as { state, "Hostage", ... }. It needs at
                    // least three entries, so the mission's lose call must pass at least two
                    // messages for this slowdown to play.
                    if (messages.Length >= 3 && "Hostage".Equals(messages[1]))
                    {
                        SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_lose", false);
                        GameObject go = GameObjectPool.Instance.Find("PlayerCamera");
                        go.GetComponent<BlurEffectWrapper>().Enabled = false;

                        // The hostage loss narrows the field of view and runs at 0.1 speed for 3
                        // seconds, then restores speed and blur before GameOverLater.
                        SingletonScript<ShooterGameTricker>.Instance.aimFov = 10;
                        SingletonScript<ShooterGameTricker>.Instance.strafeFov = 10;
                        SingletonScript<ShooterGameTricker>.Instance.sniperFov = 5;
                        SingletonScript<ShooterGameTricker>.Instance.timeScale = .1f;

                        // These 3 seconds of wait count against the 10-second GameOver guard, so a
                        // second loss post in that window is dropped.
                        SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message a)
                        {
                            SingletonScript<ShooterGameTricker>.Instance.timeScale = 1;
                            go.GetComponent<BlurEffectWrapper>().Enabled = true;
                            GameOverLater(messages);
                        }, 3f);
                    }
                    else
                    {
                        // A soldier player gets a lose animation inside an "Over" frame, built the
                        // same way as the win frame, and GameOverLater runs after 3 seconds.
                        if (inputController is InputSoldierController)
                        {
                            SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_lose", false);
                            GameObject over = new GameObject("Over");
                            GameObject go = GameObjectPool.Instance.Find("PlayerCamera");
                            go.GetComponent<BlurEffectWrapper>().Enabled = false;
                            SingletonScript<CameraAction>.Instance.currentAction.enabled = false;
                            InputSoldierController controller = (InputSoldierController)inputController;
                            // Stops the player's behavior tree so it cannot move the player out of
                            // the lose pose.
                            controller.behaviorTree.StopBt();
                            over.transform.position = controller.transform.position;
                            over.transform.localEulerAngles = new Vector3(0, 90, 0);
                            controller.transform.parent = over.transform;
                            controller.transform.localPosition = Vector3.zero;
                            controller.transform.localEulerAngles = Vector3.zero;

                            go.transform.parent = over.transform;
                            go.transform.localPosition = Vector3.zero;
                            go.transform.localEulerAngles = Vector3.zero;
                            controller.animation.Play("lose_01");
                            go.animation.Play("camera_lose_01");

                            SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message a)
                            {
                                go.GetComponent<BlurEffectWrapper>().Enabled = true;
                                GameOverLater(messages);
                            }, 3f);
                        }
                        else
                        {
                            SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_lose", false);
                            GameOverLater(messages);
                        }
                    }

                    // The PVP loss is reported the same way as the PVP win, with "Lose".
                    if ((string)messages[0] == "STATE_PVP_LOSE")
                    {
                        ShooterClientPool.Instance.SendRequest(ShooterClientPool.Instance.Fight(playingSceneParam.enemyInfo.PublicId, "Lose"));

                        Singleton<FlurryLogger>.Instance.PVP_Total(Singleton<GameContext>.Instance.player_weapon1, Singleton<GameContext>.Instance.player_weapon2, Singleton<GameContext>.Instance.st_mission_max, "Lose");
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Records end-of-mission statistics, then switches the UI to the result state named in
    /// messages[0] after one second.
    /// </summary>
    private void GameOverLater(object[] messages)
    {
        List<MissionInfo> missionInfos = ShooterData.Instance.GetMissionInfos();
        
        // Completing the last mission in the list sets st_mission_complete_all, for a win or a
        // loss alike. The list must not be empty.
        if (missionInfos[missionInfos.Count - 1].ID == playingSceneParam.missionInfo.ID)
        {
            Singleton<GameContext>.Instance.st_mission_complete_all = 1;
        }

        // Counts a close finish when 1 to 5 seconds remain. For example, 60 s of time with 57 s
        // used leaves 3 and counts, while 60 used leaves 0 and does not.
        int timeLeft = (int)playingSceneParam.missionInfo.time - Singleton<GameContext>.Instance.og_time_used;

        if (timeLeft <= 5 && timeLeft > 0)
        {
            Singleton<GameContext>.Instance.st_time_left_min++;
        }

        // Takes the star total from ShooterData at this point in the ending.
        Singleton<GameContext>.Instance.st_star_count = ShooterData.Instance.GetMissionStarCount();

        AbsCombatantController controller = (AbsCombatantController)inputController;
        // The factor 1f forces float division. For example, 25 HP of 100 gives 0.25, where integer
        // division would give 0.
        Singleton<GameContext>.Instance.og_hp_left = controller.characterInfo.currentHp * 1f / controller.Get<int>("HP");
        GameObjectPool.Instance.FindComponent<UISprite>("blood_low").enabled = false;
        GameObjectPool.Instance.FindComponent<Camera>("UICamera").enabled = false;
        GameObjectPool.Instance.FindComponent<UIPanel>("war_01panel").gameObject.SetActiveRecursively(false);

        // The HUD panels and the UICamera stay hidden for one second. Then the UICamera returns
        // and the UI manager moves to the result state.
        SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message message)
        {
            GameObjectPool.Instance.Find("war_01panel").SetActiveRecursively(false);
            GameObjectPool.Instance.Find("testpanel").SetActiveRecursively(false);
            GameObjectPool.Instance.FindComponent<Camera>("UICamera").enabled = true;
            SingletonScript<ShooterUIManager>.Instance.Next((string)messages[0]);
            
            // Drops are added only for a normal win. A PVP win gets none.
            if ((string)messages[0] == "STATE_WIN")
            {
                playingSceneParam.missionInfo.AddDroped();
            }
        }, 1f);

       // Player camera blur is turned back on at once, before the delayed UI switch.
       GameObjectPool.Instance.FindComponent<BlurEffectWrapper>("PlayerCamera").Enabled = true;
    }

    /// <summary>
    /// Freezes play by pausing the timer and setting the game time scale to 0. It stops the same
    /// looping sounds and music that GameOver stops.
    /// </summary>
    private void GamePause()
    {
        gameTimer.Pause();
        // With time scale 0 and the timer paused, DeltaTimeGame returns 0, so the combo window
        // also stops counting down.
        SingletonScript<ShooterGameTricker>.Instance.timeScale = 0f;

        SingletonScript<ShooterSoundManager>.Instance.StopEffect("fx_vehicle");
        SingletonScript<ShooterSoundManager>.Instance.StopEffect("fx_uav");
        SingletonScript<ShooterSoundManager>.Instance.StopEffect("fx_heart");
        SingletonScript<ShooterSoundManager>.Instance.StopMusic("m_startmenu2");
    }

    /// <summary>
    /// Creates the player for the mission type and starts the timer, then resets per-mission state.
    /// Types 1 and 3 to 7 spawn the player at once. Type 2 first plays a carrier intro, and other
    /// types spawn nothing.
    /// </summary>
    private void GameStart()
    {
        switch (playingSceneParam.missionInfo.type)
        {
            case 1:
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
                {
                    // Normal missions load the PlayerWithCamera prefab. Night vision is switched
                    // on for its player camera when the mission asks for it.
                    GameObject obj = ResManager.Instantiate("Prefabs/NormalMission/PlayerWithCamera") as GameObject;

                    if (playingSceneParam.missionInfo.night_vision)
                    {
                        obj.transform.Find("Camera/PlayerCamera").GetComponent<NightVisionWrapper>().Enabled = true;
                    }

                    InputSoldierController controller = obj.transform.Find("player").GetComponent<InputSoldierController>();

                    // Player state changes go to OnPlayerEvent, which turns a Die state into a
                    // loss.
                    controller.onItemEvent += OnPlayerEvent;

                    inputController = controller;
                    // The timer starts as soon as the player exists, and the camera starts in its
                    // idle action.
                    gameTimer.StartTimer();
                    SingletonScript<CameraAction>.Instance.SetCurrentAction(typeof(IdleAction));
                    SingletonScript<ShooterGameTricker>.Instance.Reset();

                    // The UI camera comes back on after 2 seconds.
                    SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message message)
                    {
                        GameObjectPool.Instance.FindComponent<Camera>("UICamera").enabled = true;
                    }, 2f);

                    // Type 3 missions show the sniper warning panel, fading in from the start of
                    // its tween, and hide it after 5 seconds.
                    if (3.Equals(playingSceneParam.missionInfo.type))
                    {
                        UIPanel panel = GameObjectPool.Instance.FindComponent<UIPanel>("warningsniperpanel");
                        TweenAlpha ta = GameObjectPool.Instance.FindComponent<TweenAlpha>("warningsniperpanel");
                        panel.enabled = true;
                        ta.ResetToBeginning();
                        ta.enabled = true;

                        SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message message)
                        {
                            panel.enabled = false;
                            ta.enabled = false;
                        }, 5f);
                    }

                    break;
                }
            // Carrier missions hide four war_01 buttons and their boxes. They spawn the carrier
            // player with its camera off, then play the CarrierIn intro with all UI cameras off.
            case 2:
                {
                    Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_btn52", false));
                    Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_btn51", false));
                    Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_btn52box", false));
                    Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_btn51box", false));
                    GameObject playerWithCamera1 = ResManager.Instantiate("Prefabs/CarrierMission/PlayerWithCamera") as GameObject;
                    playerWithCamera1.transform.Find("Camera/PlayerCamera").GetComponent<Camera>().enabled = false;
                    GameObject obj = ResManager.Instantiate("Prefabs/CarrierMission/CarrierIn") as GameObject;
                    Transform carrierTrans = obj.transform.Find("Carrier");
                    Transform cameraTrans = obj.transform.Find("Camera");
                    SingletonScript<CarrierIn>.Instance.carrierTrans = carrierTrans;
                    SingletonScript<CarrierIn>.Instance.cameraTrans = cameraTrans;
                    SingletonScript<CarrierIn>.Instance.StartCarrierIn();

                    // UI input and rendering are both off during the intro, including the toaster
                    // camera.
                    GameObjectPool.Instance.FindComponent<Camera>("UICamera").enabled = false;
                    GameObjectPool.Instance.FindComponent<UICamera>("UICamera").enabled = false;
                    SingletonScript<UIToaster>.Instance.transform.Find("Camera").GetComponent<Camera>().enabled = false;
                    
                    // At the intro's totalTime, the HUD panels are hidden, the UI cameras return,
                    // and a black overlay fades to 0.15 alpha.
                    SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message message)
                    {
                        SetPlayingPanel(false);
                        GameObjectPool.Instance.FindComponent<Camera>("UICamera").enabled = true;
                        GameObjectPool.Instance.FindComponent<UICamera>("UICamera").enabled = true;
                        GameObjectPool.Instance.FindComponent<UISprite>("black").enabled = true;
                        TweenAlpha ta = GameObjectPool.Instance.FindComponent<TweenAlpha>("black");
                        ta.from = 0f;
                        ta.to = .15f;
                        ta.ResetToBeginning();
                        ta.enabled = true;
                    }, SingletonScript<CarrierIn>.Instance.totalTime);

                    // This callback runs 0.15 s after the fade-in and must come after it. It
                    // destroys the intro, fades the black overlay back out and turns on the player
                    // camera. Only here are the controller set, the player placed at the default
                    // blindage, the timer started and the HUD shown.
                    SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message message)
                    {
                        SingletonScript<UIToaster>.Instance.transform.Find("Camera").GetComponent<Camera>().enabled = true;
                        // inputController is not assigned until this callback, so for carrier
                        // missions it is unset during the intro.
                        Destroy(obj);
                        TweenAlpha ta = GameObjectPool.Instance.FindComponent<TweenAlpha>("black");
                        ta.from = .15f;
                        ta.to = 0f;
                        ta.ResetToBeginning();
                        ta.enabled = true;

                        if (playingSceneParam.missionInfo.night_vision)
                        {
                            playerWithCamera1.transform.Find("Camera/PlayerCamera").GetComponent<NightVisionWrapper>().Enabled = true;
                        }

                        playerWithCamera1.transform.Find("Camera/PlayerCamera").GetComponent<Camera>().enabled = true;
                        InputCarrierController controller = playerWithCamera1.transform.Find("_PlayerCarrier/player").GetComponent<InputCarrierController>();

                        controller.onItemEvent += OnPlayerEvent;
                        // The carrier player starts by moving to its blindage.
                        controller.ChangeState(CombatantStateType.Goto, controller.blindage);

                        inputController = controller;
                        PlayerCarrier.Instance.transform.position = PlayerBlindageGroup.Instance.defaultBlindage.transform.position;
                        PlayerCarrier.Instance.transform.rotation = PlayerBlindageGroup.Instance.defaultBlindage.transform.rotation;
                        gameTimer.StartTimer();
                        SetPlayingPanel(true);
                        SingletonScript<CameraAction>.Instance.SetCurrentAction(typeof(StrafeAction));
                        SingletonScript<ShooterGameTricker>.Instance.Reset();
                    }, SingletonScript<CarrierIn>.Instance.totalTime + .15f);

                    break;
                }
        }

        // Runs for every mission type, straight after the switch, so the mission and og_ state are
        // reset before any delayed carrier callback.
        playingSceneParam.missionInfo.Reset();
        Singleton<GameContext>.Instance.OgReset();

        if (SysInfoManager.IsSysLevelHigh)
        {
            SingletonScript<ShooterSoundManager>.Instance.PlayMusic("m_startmenu2");
        }
        else
        {
            GameObjectPool.Instance.Find("new_combo").SetActiveRecursively(false);
        }

        // Type 5 counts a PVP play and logs its start with the highest mission reached.
        if (playingSceneParam.missionInfo.type == 5)
        {
            Singleton<GameContext>.Instance.st_pvp_play++;
            Singleton<FlurryLogger>.Instance.PVP_Start(Singleton<GameContext>.Instance.st_mission_max);
        }

        // Going back in the UI is allowed only 3 seconds after start.
        SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message _)
        {
            SingletonScript<ShooterUIManager>.Instance.canBack = true;
        }, 3f);
    }

    /// <summary>
    /// Applies a grenade blast. Every item in the radius from another camp receives Damaged and
    /// then Explode. The player controller always receives Explode, whatever its camp or distance.
    /// </summary>
    public void GrenadeExplode(GrenadeItem grenade)
    {
        SingletonScript<EffectsManager>.Instance.Effect(grenade.selfTransform.position, grenade.selfTransform.rotation, EffectsManager.EffectType.FX_Explosion_01, 4f);
        SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_explode2", grenade.selfTransform.position);
        // The overlap is measured from the grenade GameObject's position, while the effect and
        // sound use selfTransform.
        AbsShooterHit[] shooterHits = ShooterHitHelper.OverlapSphere(grenade.gameObject.transform.position, grenade.radius);

        for (int i = 0; i < shooterHits.Length; i++)
        {
            AbsItem item = shooterHits[i].gameObject.GetComponent<AbsItem>();
            if (item != null && item.camp != grenade.camp)
            {
                item.Handle(grenade, MessageType.Damaged, grenade);
                item.Handle(grenade, MessageType.Explode, grenade);
            }
        }

        // inputController must be set, or this throws.
        inputController.Handle(grenade, MessageType.Explode, grenade);
    }

    /// <summary>
    /// Sends a message through the manager. A null target returns default(T), so 0 for int, and
    /// sends nothing.
    /// </summary>
    public virtual T Handle<T>(IMessageHandler source, IMessageHandler target, MessageType messageType, params object[] messages)
    {
        T result = default(T);

        if (target != null)
        {
            result = target.Handle<T>(source, messageType, messages);
        }

        return result;
    }

    /// <summary>
    /// Forwards to the generic form with int and discards the result.
    /// </summary>
    public virtual void Handle(IMessageHandler source, IMessageHandler target, MessageType messageType, params object[] messages)
    {
        Handle<int>(source, target, messageType, messages);
    }

    private bool HandleGameEvent(GameEvent gameEvent)
    {
        return false;
    }

    /// <summary>
    /// Applies the pause menu's sensitivity slider. It shows the value as a whole percentage, saves
    /// it, and sets the rotation scale to 1 + 1.99 × (value − 0.2). For example, 0.2 gives 1.0, 1.0
    /// gives 2.592 and 0 gives 0.602.
    /// </summary>
    public void OnControllChange()
    {
        float value = GameObjectPool.Instance.FindComponent<UISlider>("pause_01_progress01").value;
        // The percentage is truncated, so 0.456 shows as 45.
        GameObjectPool.Instance.FindComponent<UILabel>("pause_01_nub101").text = ((int)(value * 100)).ToString();
        Singleton<GameContext>.Instance.setting_controll = value;
        SingletonScript<ShooterGameTricker>.Instance.allRotateScale = 1 + 1.99f * (value - 0.2f);
    }

    /// <summary>
    /// Removes every listener Awake added. The mission listeners are stopped only when the scene
    /// parameters and mission info exist.
    /// </summary>
    private void OnDestroy()
    {
        EventManager.Instance.Unregister<GameEvent>(OnGameEvent);
        EventManager.Instance.UnregisterHandler<GameEvent>(HandleGameEvent);

        Singleton<GameContext>.Instance.UnregisterKvListener<int>("og_enemy_killed", OnEneymyKilledChange);

        if (playingSceneParam != null && playingSceneParam.missionInfo != null)
        {
            playingSceneParam.missionInfo.StopListeningWin();
            playingSceneParam.missionInfo.StopListeningLose();
        }
    }

    /// <summary>
    /// Updates combo state and statistics for each kill. Only newKilled is checked. Each kill
    /// refills the combo window, and Update clears the combo once that window runs out.
    /// </summary>
    public void OnEneymyKilledChange(string key, int oldKilled, int newKilled, object[] messages)
    {
        if (newKilled > 0)
        {
            // The combo count rises per kill, and both the per-mission and overall maximum combos
            // are updated from it.
            Singleton<GameContext>.Instance.og_combo_count++;
            Singleton<GameContext>.Instance.tmp_combo_time_current = Singleton<GameContext>.Instance.tmp_combo_time_once;
            Singleton<GameContext>.Instance.og_combo_count_max = Mathf.Max(Singleton<GameContext>.Instance.og_combo_count, Singleton<GameContext>.Instance.og_combo_count_max);
            Singleton<GameContext>.Instance.st_combo_count_max = Mathf.Max(Singleton<GameContext>.Instance.og_combo_count, Singleton<GameContext>.Instance.st_combo_count_max);
            Singleton<GameContext>.Instance.st_enemy_killed_total++;

            // Combo statistics add 2 at the second kill and 1 for each kill after that. A chain of
            // 4 kills therefore adds 2 + 1 + 1 = 4.
            if (Singleton<GameContext>.Instance.og_combo_count == 2)
            {
                Singleton<GameContext>.Instance.st_combo_count += 2;
            }
            else if (Singleton<GameContext>.Instance.og_combo_count > 2)
            {
                Singleton<GameContext>.Instance.st_combo_count++;
            }

            // inputController must be set, or this throws.
            inputController.OnComboTrigger();

            TweenScale tsr = GameObjectPool.Instance.FindComponent<TweenScale>("combo_01_combotxt01");
            tsr.ResetToBeginning();
            tsr.enabled = true;

            // The combo text pops with a scale tween. Once the tween's duration has passed, its
            // scale is set back to one.
            SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message message)
            {
                if (tsr != null)
                {
                    GameObjectPool.Instance.Find("combo_01_combotxt01").transform.localScale = Vector3.one;
                }
            }, tsr.duration);

            // Announcer sounds play only on high system levels and never over a playing headshot
            // sound: double at 2, triple at 3, ultra at 4, and rampage from 5 up.
            if (SysInfoManager.IsSysLevelHigh && !SingletonScript<ShooterSoundManager>.Instance.IsPlaying("fx_headshot"))
            {
                if (Singleton<GameContext>.Instance.og_combo_count == 2)
                {
                    SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_double", false);
                }
                else if (Singleton<GameContext>.Instance.og_combo_count == 3)
                {
                    SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_triple", false);
                }
                else if (Singleton<GameContext>.Instance.og_combo_count == 4)
                {
                    SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_ultra", false);
                }
                else if (Singleton<GameContext>.Instance.og_combo_count >= 5)
                {
                    SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_rampage", false);
                }
            }
        }
    }

    /// <summary>
    /// Dispatches each posted GameEvent to its handler by type. GameOver receives the event's
    /// messages.
    /// </summary>
    private void OnGameEvent(GameEvent gameEvent)
    {
        currentEvent = gameEvent.gameEventType;

        switch (gameEvent.gameEventType)
        {
            case GameEvent.GameEventType.GameInit:
                GameInit();
                break;
            case GameEvent.GameEventType.GameStart:
                GameStart();
                break;
            case GameEvent.GameEventType.GamePause:
                GamePause();
                break;
            case GameEvent.GameEventType.GameContinue:
                GameContinue();
                break;
            case GameEvent.GameEventType.GameOver:
                GameOver(gameEvent.messages);
                break;
        }
    }

    /// <summary>
    /// Turns a mission loss into a GameOver. The posted messages are the state string followed by
    /// all of the mission's messages, so a call with ("Hostage", x) posts ("STATE_LOSE", "Hostage",
    /// x). messages must hold at least one string, or the toast switch throws.
    /// </summary>
    public void OnLose(object[] messages)
    {
        object[] parameters = new object[messages.Length + 1];
        // The timer stops before the post, so time stops being counted in the frame of the loss.
        gameTimer.Stop();

        if (playingSceneParam.missionInfo.type == 5)
        {
            parameters[0] = "STATE_PVP_LOSE";
            messages.CopyTo(parameters, 1);
            Post(GameEvent.GameEventType.GameOver, parameters);
        }
        else
        {
            parameters[0] = "STATE_LOSE";
            messages.CopyTo(parameters, 1);
            Post(GameEvent.GameEventType.GameOver, parameters);
        }

        // Known loss reasons also show a toast. Any other first message shows none.
        switch ((string)messages[0])
        {
            case "Disappear_failed":
                SingletonScript<UIToaster>.Instance.Toast("Target has been escaped");
                break;
            case "Hostage":
                SingletonScript<UIToaster>.Instance.Toast("Hostage has been killed");
                break;
            case "TNT":
                SingletonScript<UIToaster>.Instance.Toast("Bomb was detonated");
                break;
        }
    }

    /// <summary>
    /// Turns the player's Die state into a PVP or normal loss after half a second. Other state
    /// changes are ignored.
    /// </summary>
    public void OnPlayerEvent(AbsItemController<CombatantStateType> item, CombatantStateType itemStateType)
    {
        if (itemStateType == CombatantStateType.Die)
        {
            SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message messages)
            {
                if (playingSceneParam.missionInfo.type == 5)
                {
                    Post(GameEvent.GameEventType.GameOver, "STATE_PVP_LOSE");
                }
                else
                {
                    Post(GameEvent.GameEventType.GameOver, "STATE_LOSE");
                }
            }, .5f);
        }
    }

    /// <summary>
    /// A time-up is a loss. A PVP mission gets STATE_PVP_LOSE and any other mission gets
    /// STATE_LOSE.
    /// </summary>
    private void OnTimerEvent(Timer.TimerEvent timerEvent)
    {
        if (timerEvent == Timer.TimerEvent.OnTimeUp)
        {
            // The timer stops itself in the frame it runs out, so Update never writes the last
            // second; all of the time is used.
            Singleton<GameContext>.Instance.og_time_used = (int)gameTimer.targetTime;

            if (playingSceneParam.missionInfo.type == 5)
            {
                Post(GameEvent.GameEventType.GameOver, "STATE_PVP_LOSE");
            }
            else
            {
                Post(GameEvent.GameEventType.GameOver, "STATE_LOSE");
            }
        }
    }

    /// <summary>
    /// Stops the timer and posts a win. A PVP win is posted at once, and a normal win 2 seconds
    /// later.
    /// </summary>
    public void OnWin(object[] messages)
    {
        gameTimer.Stop();

        if (playingSceneParam.missionInfo.type == 5)
        {
            Post(GameEvent.GameEventType.GameOver, "STATE_PVP_WIN");
        }
        else
        {
            SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message _)
            {
                Post(GameEvent.GameEventType.GameOver, "STATE_WIN");
            }, 2f);
        }
    }

    /// <summary>
    /// Packs the event type and any messages into a GameEvent and posts it to the EventManager.
    /// OnGameEvent receives it there.
    /// </summary>
    public static void Post(GameEvent.GameEventType gameEventType, params object[] messages)
    {
        GameEvent ge = new GameEvent();
        ge.gameEventType = gameEventType;
        ge.messages = messages;
        EventManager.Instance.Post<GameEvent>(ge);
    }

    /// <summary>
    /// Applies an RPG blast the same way GrenadeExplode does: Damaged and Explode go to other-camp
    /// items in the radius, and Explode always goes to the player controller.
    /// </summary>
    public void RpgExplode(RpgItem rpg)
    {
        SingletonScript<EffectsManager>.Instance.Effect(rpg.selfTransform.position, rpg.selfTransform.rotation, EffectsManager.EffectType.FX_Explosion_01, 4f);
        SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_explode2", rpg.selfTransform.position);
        AbsShooterHit[] shooterHits = ShooterHitHelper.OverlapSphere(rpg.gameObject.transform.position, rpg.radius);
        
        for (int i = 0; i < shooterHits.Length; i++)
        {
            AbsItem item = shooterHits[i].gameObject.GetComponent<AbsItem>();
            if (item != null && item.camp != rpg.camp)
            {
                item.Handle(rpg, MessageType.Damaged, rpg);
                item.Handle(rpg, MessageType.Explode, rpg);
            }
        }
        
        inputController.Handle(rpg, MessageType.Explode, rpg);
    }

    /// <summary>
    /// Posts GameInit and then GameStart when no MissionDialog object exists. Otherwise the two
    /// events are not posted here. It then restores the saved sensitivity to the slider, its label
    /// and the rotation scale.
    /// </summary>
    private void Start()
    {
        if (GameObject.Find("MissionDialog") == null)
        {
            Post(GameEvent.GameEventType.GameInit);
            Post(GameEvent.GameEventType.GameStart);
        }

        float value = Singleton<GameContext>.Instance.setting_controll;
        GameObjectPool.Instance.FindComponent<UISlider>("pause_01_progress01").value = value;
        GameObjectPool.Instance.FindComponent<UILabel>("pause_01_nub101").text = ((int)(value * 100)).ToString();
        // Uses the same formula as OnControllChange, so the saved setting takes effect before the
        // slider is touched.
        SingletonScript<ShooterGameTricker>.Instance.allRotateScale = 1 + 1.99f * (value - 0.2f);
    }

    /// <summary>
    /// Once per whole second, writes the used time and the countdown string to GameContext. On
    /// every frame, it runs down the combo window by game time.
    /// </summary>
    private void Update()
    {
        if (lastTime != (int)gameTimer.CurrentTime)
        {
            // While the timer runs, the whole seconds go to og_time_used. When it stops, lastTime
            // jumps to the target time, so the countdown is written with all of the time used.
            if (gameTimer.isRunning)
            {
                lastTime = (int)gameTimer.CurrentTime;
                Singleton<GameContext>.Instance.og_time_used = lastTime;
                // The time label turns red once 30 seconds or fewer remain. For example, a
                // 120-second target turns red when 90 seconds have been used.
                var timeLeft = gameTimer.targetTime - lastTime;

                if (timeLeft <= 30)
                {
                    GameObjectPool.Instance.FindComponent<UILabel>("war_01_time01").color = Color.red;
                }
            }
            else
            {
                lastTime = (int)gameTimer.targetTime;
            }

            // The countdown string is written only when the whole second changes.
            Singleton<GameContext>.Instance.SetKv("og_time_left_str", StringUtils.ToMinutesCountDown(gameTimer.targetTime, lastTime));
        }

        // Combo time passes only while the timer runs. When tmp_combo_time_current reaches 0 or
        // below, the combo count is cleared on every frame.
        Singleton<GameContext>.Instance.tmp_combo_time_current -= DeltaTimeGame;

        if (Singleton<GameContext>.Instance.tmp_combo_time_current <= 0)
        {
            Singleton<GameContext>.Instance.og_combo_count = 0;
        }
    }

    /// <summary>
    /// Frame time in real engine time, whatever state the timer is in.
    /// </summary>
    public float DeltaTime
    {
        get
        {
            return Time.deltaTime;
        }
    }

    /// <summary>
    /// Frame time that counts only while the mission timer runs, and 0 while the timer is paused or
    /// stopped.
    /// </summary>
    public float DeltaTimeGame
    {
        get
        {
            return gameTimer.isRunning ? Time.deltaTime : 0;
        }
    }
}
