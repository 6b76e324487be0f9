using System;
using System.Collections.Generic;
using System.Reflection;
using com.veltevia.gameserver.shooter;
using Jalrinor.Cs;
using Jalrinor.Excel;
using Jalrinor.Scenes;
using UnityEngine;
using Xunit;

/// <summary>
/// A mission played in the program's own mission scene, from the main menu's start to the result
/// screen and back: the scene holds the HUD and result widgets the scripts find by name, and the
/// player prefab that GameManager spawns is registered as a resource.
/// </summary>
public class MissionFlowTests : DataTest
{
    static readonly string[] Widgets =
    {
        "pause_01_progress01", "pause_01_nub101", "UICamera", "player_drag", "war_01_time01", "war_01panel", "testpanel", "combo_01panel", "new_combo",
        "combo_01_combotxt01", "blood_low", "black", "pause_01panel",
        "win_01panel", "win_01_txt01", "win_01_txt02", "win_01_txt03", "win_01_star01", "win_01_star02", "win_01_star03",
        "win_01_card01", "win_01_card02", "win_01_card03", "win_01_lv01", "win_01_progress01", "win_01_nub01", "win_01_nub02",
        "lose_01panel", "lose_01_txt01", "lose_01_txt02", "lose_01_txt03", "lose_01_star01", "lose_01_star02", "lose_01_star03",
        "lose_01_lv01", "lose_01_progress01", "lose_01_nub01", "lose_01_nub02",
        "pvpwin_01panel", "pvplose_01panel", "pvplose_01_icon", "pvplose_01_name", "pvplose_01_rank",
        "pvplose_01_star01", "pvplose_01_star02", "pvplose_01_star03", "pvplose_01_txt01", "pvplose_01_txt02", "pvplose_01_txt03",
        "blood", "bloodarrow_01", "bloodarrow_02", "bloodarrow_03", "bloodarrow_04",
    };

    static readonly string[] Buttons = { "war_01_fire_01", "war_01_pause_01", "pause_01_btn01", "war_01_change_01", "win_01_btn01", "win_01_btn02", "win_01_btn03", "lose_01_btn01", "lose_01_btn02", "pause_01_btn03", "pvpwin_01_btn01", "pvplose_01_btn01", "war_01_item_bg_02" };

    /// <summary>The loads of a mission scene since Play began.</summary>
    int missionLoads;

    static GameManager Manager { get { return SingletonScript<GameManager>.Instance; } }

    static ShooterUIManager Ui { get { return SingletonScript<ShooterUIManager>.Instance; } }

    public MissionFlowTests()
    {
        // A new start inherits neither the scene manager's last target level nor the real times
        // of the last mission start and the last tap, which the engine's restarted clock would put
        // in the future.
        typeof(Singleton<SceneManager>).GetField("sInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        typeof(UIStartMission).GetField("lastTime", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0f);
        typeof(NGUIClick).GetField("lastTime", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0f);
    }

    static GameObject Pooled(string name)
    {
        GameObject go = new GameObject(name);
        go.AddComponent<GameObjectPoolRegister>();
        return go;
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>
    /// A script whose widget fields each hold a widget of their own, every one a button.
    /// </summary>
    static T Filled<T>(GameObject go) where T : Component
    {
        T script = go.AddComponent<T>();
        foreach (FieldInfo field in typeof(T).GetFields())
        {
            GameObject widget = Child(go, field.Name);
            field.SetValue(script, field.FieldType == typeof(GameObject) ? (object)widget : widget.AddComponent(field.FieldType));
            widget.AddComponent<NGUIClick>();
        }
        return script;
    }

    /// <summary>
    /// The player prefab as far as the scripts look into it: the camera rig with its idle camera
    /// action, and the soldier with its behaviour tree, holding the first of its two weapons.
    /// </summary>
    static GameObject PlayerWithCamera()
    {
        GameObject root = new GameObject("PlayerWithCamera");
        GameObject rig = Child(root, "Camera");
        GameObject camera = Child(rig, "PlayerCamera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<Animation>();
        camera.AddComponent<BlurEffectWrapper>();
        camera.AddComponent<GameObjectPoolRegister>();
        GameObject player = Child(root, "player");
        player.SetActive(false);
        IdleAction idle = rig.AddComponent<IdleAction>();
        idle.targetCamera = camera.GetComponent<Camera>();
        idle.refrenceTrans = rig.transform;
        idle.theTransform = camera.transform;
        idle.leverTransform = rig.transform;
        idle.targetTransform = Child(rig, "target").transform;
        rig.AddComponent<CameraAction>().cameraActions = new List<AbsCameraAction> { idle };
        InputSoldierController soldier = MissionPrefabs.Combatant<InputSoldierController, InputBehaviorTree>(player);
        soldier.camp = Camp.Camp0;
        soldier.characterInfo = new CharacterInfo { hp = 100, currentHp = 100 };
        soldier.leftInfo = new AbsSoldierController.AnimInfo();
        soldier.rightInfo = new AbsSoldierController.AnimInfo { handTrans = Child(player, "hand").transform };
        MachineGun gun = MissionPrefabs.Gun<MachineGun>(player, ShooterData.Instance.Weapon1());
        soldier.weapon = gun;
        soldier.weapons.Add(gun);
        MachineGun second = MissionPrefabs.Gun<MachineGun>(player, ShooterData.Instance.Weapon2());
        second.name = "gun2";
        soldier.weapons.Add(second);
        player.SetActive(true);
        return root;
    }

    /// <summary>
    /// Starts the program on a save past the main menu's mission tutorial and the first mission's
    /// playing tutorial, with the main menu, the ready screen and the mission scenes holding their
    /// widgets, and runs to the main menu.
    /// </summary>
    void Begin()
    {
        Start();
        Host.AddScene("ShooterMain", () =>
        {
            foreach (string name in new[] { "player", "mainmenu_01panel", "ready_01panel" })
            {
                Pooled(name);
            }
            Filled<SpecialSaleTime>(Pooled("SpecialSaleTime"));
            Filled<CollectionCount>(Pooled("CollectionCount"));
            Filled<CollectionCount>(Pooled("CollectionCountReady"));
            Filled<ReadyAdapter>(GameObject.Find("_UI"));
            GameObject black = Pooled("black");
            black.AddComponent<UISprite>();
            black.AddComponent<TweenAlpha>();
            Pooled("ready_01_start01").AddComponent<NGUIClick>();
            Pooled("loading_01panel").AddComponent<TweenAlpha>();
            // The mission dialog, kept through the scene loads, waits switched off until the
            // loading scene has loaded, then loads the mission and waits for the tap to start.
            GameObject dialog = Pooled("MissionDialog");
            GameObject.DontDestroyOnLoad(dialog);
            ShooterSceneLoadingMission loading = dialog.AddComponent<ShooterSceneLoadingMission>();
            loading.taskDescriptions = new List<UILabel> { Child(dialog, "1").AddComponent<UILabel>(), Child(dialog, "2").AddComponent<UILabel>(), Child(dialog, "3").AddComponent<UILabel>() };
            loading.tapToStart = Child(dialog, "tap").AddComponent<UILabel>();
            loading.loadingProgress = Child(dialog, "progress").AddComponent<UISprite>();
            loading.loadingProgress1 = Child(dialog, "progress1").AddComponent<UISprite>();
            loading.tweenBlack = Child(dialog, "fade").AddComponent<TweenAlpha>();
            loading.tweenAlpha = Child(dialog, "panel").AddComponent<TweenAlpha>();
            loading.bgLayer = Child(dialog, "bg");
            loading.enabled = false;
        });
        Context.tutorials_mission = true;
        Context.tutorials_playing = true;
        Host.AddResource("Prefabs/NormalMission/PlayerWithCamera", PlayerWithCamera);
        MissionPrefabs.Rpg();
        foreach (string scene in new[] { "Terrain_Cargo_2-Cargo_1", "Terrain_City_2-City_1" })
        {
            Host.AddScene(scene, () =>
            {
                missionLoads++;
                foreach (string name in Widgets)
                {
                    Pooled(name);
                }
                GameObject.Find("black").AddComponent<TweenAlpha>();
                Pooled("crosshair_hitted").AddComponent<TweenAlpha>();
                Pooled("combo_01_headshot").AddComponent<UISprite>();
                MissionTest.DamageLabel();
                foreach (string name in Buttons)
                {
                    Pooled(name).AddComponent<NGUIClick>();
                }
            });
        }
        Host.Run(1.5f);
        Assert.Equal("ShooterMain", Application.loadedLevelName);
    }

    /// <summary>
    /// Opens the ready screen from the main menu as a mission row or a duel's fire button does,
    /// taps its start button and runs until the game has started; the mission dialog has loaded the
    /// mission's scene once, or scene where that is not the mission's own.
    /// </summary>
    void Play(PlayingSceneParam param, string scene = null)
    {
        missionLoads = 0;
        SceneManager.Instance.SetSceneParam("ShooterPlaying", param);
        Ui.Next("STATE_READY", new object[] { param.missionInfo });
        Host.Run(0.5f);
        Assert.Equal("STATE_READY", Ui.currentStateName);
        Assert.True(Ui.currentState.IsAvailable);
        // The mission type's icon comes from the icon atlas, which loads blank.
        Assert.NotNull(GameObjectPool.Instance.FindComponent<ReadyAdapter>("_UI").missionTypeBg.atlas);
        Tap("ready_01_start01");
        // The mission dialog asks for the tap once the scene's LoadPlaying has brought the game.
        ShooterSceneLoadingMission dialog = GameObjectPool.Instance.FindComponent<ShooterSceneLoadingMission>("MissionDialog");
        for (int n = 0; n < 800 && (Application.loadedLevelName != (scene ?? param.missionInfo.mission_scene) || !dialog.tapToStart.enabled); n++)
        {
            Host.Frame();
        }
        Assert.Equal(1, missionLoads);
        dialog.bgLayer.SendMessage("OnClick");
        Host.Frame();
        Assert.Equal(GameEvent.GameEventType.GameStart, Manager.currentEvent);
        // A carrier mission hands the player its carrier after the intro.
        Host.Run(param.missionInfo.type == 2 ? SingletonScript<CarrierIn>.Instance.totalTime + 0.2f : 0);
        Assert.IsType(param.missionInfo.type == 2 ? typeof(InputCarrierController) : typeof(InputSoldierController), Manager.inputController);
    }

    [Fact]
    public void OnALowDeviceTheMissionDialogLoadsTheLighterTwinOfAHeavierScene()
    {
        FieldInfo rated = typeof(SysInfoManager).GetField("sInited", BindingFlags.NonPublic | BindingFlags.Static);
        Begin();
        Host.DeviceModel = "samsung GT-S5360";
        rated.SetValue(null, false);
        try
        {
            MissionInfo mission = Data.GetMissionInfos()[0];
            mission.mission_scene = "Terrain_Desert_1-Desert_1";
            Play(new PlayingSceneParam { missionInfo = mission }, "Terrain_Cargo_2-Cargo_1");
        }
        finally
        {
            Host.DeviceModel = null;
            rated.SetValue(null, false);
        }
    }

    static void Tap(string name)
    {
        GameObjectPool.Instance.Find(name).SendMessage("OnClick");
    }

    /// <summary>
    /// Runs until the loading scene has taken the game back to the main menu.
    /// </summary>
    static List<string> BackToMainMenu()
    {
        var loaded = new List<string>();
        for (int n = 0; n < 500 && (loaded.Count == 0 || Application.loadedLevelName != "ShooterMain"); n++)
        {
            Host.Frame();
            if (loaded.Count == 0 || loaded[loaded.Count - 1] != Application.loadedLevelName)
            {
                loaded.Add(Application.loadedLevelName);
            }
        }
        Host.Run(0.5f);
        return loaded;
    }

    [Fact]
    public void TheClockCountsDownStopsWhilePausedAndRunningOutOfTimeLosesTheMission()
    {
        Begin();
        MissionInfo mission = Data.GetMissionInfos()[0];
        mission.time = 33;
        Play(new PlayingSceneParam { missionInfo = mission });
        Assert.True(Manager.gameTimer.isRunning);

        Host.Run(2.1f);
        Assert.Equal(2, Context.og_time_used);
        Assert.Equal("00:31", Context.GetKv<string>("og_time_left_str"));
        UILabel time = GameObjectPool.Instance.FindComponent<UILabel>("war_01_time01");
        Assert.NotEqual(Color.red, time.color);
        Host.Run(1f);
        Assert.Equal(Color.red, time.color);

        // The scene's UIStateChanger has put the UI in STATE_PLAYING: the HUD's pause button
        // leaves it for the pause screen and the pause screen's button comes back.
        Assert.Equal("STATE_PLAYING", Ui.currentStateName);
        Tap("war_01_pause_01");
        Assert.Equal("STATE_PAUSE", Ui.currentStateName);
        Assert.Equal(0f, Time.timeScale);
        Host.Run(2f);
        Assert.Equal(3, Context.og_time_used);
        // The pause screen's sensitivity slider sets the turn speed.
        GameObjectPool.Instance.FindComponent<UISlider>("pause_01_progress01").value = 0.7f;
        Assert.Equal("70", GameObjectPool.Instance.FindComponent<UILabel>("pause_01_nub101").text);
        Assert.Equal(1 + 1.99f * 0.5f, SingletonScript<ShooterGameTricker>.Instance.allRotateScale, 3);
        Tap("pause_01_btn01");
        Assert.Equal("STATE_PLAYING", Ui.currentStateName);
        Assert.Equal(1f, Time.timeScale);
        Host.Run(1f);
        Assert.Equal(4, Context.og_time_used);

        // Time up: the lose ending plays for 3 s, then the lose screen opens.
        Host.Run(29f);
        Assert.Equal(GameEvent.GameEventType.GameOver, Manager.currentEvent);
        Assert.False(Context.og_win);
        Host.Run(4.5f);
        Assert.Equal("STATE_LOSE", Ui.currentStateName);
        Assert.Equal(1, Context.tmp_played);
        Assert.Equal(0, Context.st_mission_complete);
        // Running out of time is no near finish.
        Assert.Equal(33, Context.og_time_used);
        Assert.Equal(0, Context.st_time_left_min);
    }

    /// <summary>
    /// Prefabs/BulletTime: the follow camera with its motion blur, and the bullet with its particles.
    /// </summary>
    static GameObject BulletTimePrefab()
    {
        GameObject root = new GameObject("BulletTime");
        BulletTime bulletTime = root.AddComponent<BulletTime>();
        GameObject camera = Child(root, "camera");
        camera.tag = "MainCamera";
        bulletTime.followCamera = camera.AddComponent<Camera>();
        bulletTime.motionBlur = camera.AddComponent<MotionBlur>();
        bulletTime.bulletTrans = bulletTime.particleTrans = Child(root, "bullet").transform;
        bulletTime.particleTimers = new[] { bulletTime.bulletTrans.gameObject.AddComponent<ParticleTimer>() };
        return root;
    }

    [Fact]
    public void TheChangeButtonTakesTheOtherGunInHandWhoseShotThatKillsTheLastEnemyFliesInBulletTimeBeforeTheWinScreen()
    {
        Begin();
        MissionPrefabs.Enemy<AISoldierController>("Characters/Soldier_01");
        SpawnPoints("Terrain_Cargo_2-Cargo_1", "Spawn_01");
        Host.AddResource("Prefabs/BulletTime", BulletTimePrefab);
        Play(new PlayingSceneParam { missionInfo = Data.GetMissionInfos()[0] });
        InputSoldierController player = (InputSoldierController)Manager.inputController;
        // The copy's weapon list and hand point at the copy's own guns and bones.
        Assert.Same(player.transform.Find("hand"), player.rightInfo.handTrans);
        Assert.Same(player.transform.Find("gun2").GetComponent<MachineGun>(), player.weapons[1]);
        Assert.Same(player.weapons[0], player.weapon);

        // The mission's only enemy, just spawned, stands before the muzzle: the first gun, held,
        // hits it twice.
        AISoldierController enemy = Assert.IsType<AISoldierController>(Assert.Single(EnemyCamp.combatants));
        Transform muzzle = player.weapon.firePosition.transform;
        enemy.transform.position = muzzle.position + muzzle.forward * 10;
        GameObject fire = GameObjectPool.Instance.Find("war_01_fire_01");
        fire.SendMessage("OnPress", true);
        for (int n = 0; n < 50 && player.weapon.weaponInfo.currentCart > player.weapon.weaponInfo.cart - 2; n++)
        {
            Host.Frame();
        }
        fire.SendMessage("OnPress", false);
        Assert.Equal(player.weapon.weaponInfo.cart - 2, player.weapon.weaponInfo.currentCart);
        Assert.InRange(enemy.characterInfo.currentHp, 1, enemy.characterInfo.hp - 1);

        GameObjectPool.Instance.Find("war_01_change_01").SendMessage("OnPress", true);
        Host.Frame();
        Assert.Same(player.weapons[1], player.weapon);

        // The other gun (the rifle, a shot a press) fires on it: the shot that kills flies in
        // bullet time and the enemy dies as it lands.
        Host.Run(1f);
        for (int n = 0; n < 1000 && Time.timeScale == 1f; n++)
        {
            if (n % 50 == 0)
            {
                fire.SendMessage("OnPress", true);
            }
            Host.Frame();
        }
        Assert.True(player.weapon.weaponInfo.currentCart < player.weapon.weaponInfo.cart);
        Assert.True(enemy.characterInfo.currentHp > 0);
        for (int n = 0; n < 500 && enemy.CurrentEnum != CombatantStateType.Die; n++)
        {
            Host.Frame();
        }
        Assert.Equal(CombatantStateType.Die, enemy.CurrentEnum);
        Assert.Equal(1f, Time.timeScale);

        // The win is posted 2 s after the landing, the ending takes 6.2 s, the screen opens 1 s on.
        Host.Run(9.3f);
        Assert.Equal("STATE_WIN", Ui.currentStateName);
        Assert.Equal(1, Context.og_enemy_killed);
    }

    [Fact]
    public void WinningMissionOneByItsTriggerCreditsStarsDropsAndExpAndMissionTwoIsOpenAfterARestart()
    {
        Begin();
        MissionInfo mission = Data.GetMissionInfos()[0];
        Play(new PlayingSceneParam { missionInfo = mission });
        int cash = Data.GetItemInfo("item01").count;
        Host.Run(5.1f);

        // Three kills, with what they earn and the card one of them drops, as the enemy camp
        // counts them.
        Context.player_exp_tmp = 40;
        Context.player_money_tmp = 100;
        string dropped = null;
        for (int i = 0; i < 100 && dropped == null; i++)
        {
            dropped = mission.Drop();
        }
        int cards = Data.GetItemInfo(dropped).count;
        Context.og_enemy_killed = 3;
        Assert.False(Manager.gameTimer.isRunning);

        // The win is posted 2 s later, the soldier's ending takes 6.2 s and the screen opens 1 s
        // after it.
        Host.Run(9.3f);
        Assert.Equal("STATE_WIN", Ui.currentStateName);
        Assert.True(Context.og_win);
        Assert.Equal(1, Context.st_mission_complete);
        Assert.Equal(1f, Context.og_hp_left);
        Host.Run(4f);
        Saved();
        // og_win and og_hp_left >= 0.5 are met, three head shots are not.
        Assert.Equal(2, Data.GetMissionStarCount());
        Assert.Equal(2, Context.st_star_count);
        Assert.Equal(40, Context.player_exp);
        Assert.Equal(cash + 100, Data.GetItemInfo("item01").count);
        Assert.Equal(cards + 1, Data.GetItemInfo(dropped).count);

        Restart();
        Assert.False(Data.GetMissionInfos()[1].is_locked);
        Assert.True(Data.GetMissionInfos()[2].is_locked);
        Assert.Equal(2, Data.GetMissionStarCount());
        Assert.Equal(40, Context.player_exp);
        Assert.Equal(cards + 1, Data.GetItemInfo(dropped).count);
    }

    [Fact]
    public void LeavingAMissionReloadsTheMainMenuIntoTheStateItsButtonNames()
    {
        Begin();
        MissionInfo mission = Data.GetMissionInfos()[0];
        Play(new PlayingSceneParam { missionInfo = mission });
        Host.Run(1f);
        Tap("pause_01_btn03");
        Assert.Equal(new[] { "Terrain_Cargo_2-Cargo_1", "ShooterLoading", "ShooterMain" }, BackToMainMenu());
        Assert.Equal("STATE_MAIN", ShooterSceneParam.GetSceneParam<MainSceneParam>("ShooterMain").uiStateName);

        mission.time = 3;
        Play(new PlayingSceneParam { missionInfo = mission });
        Host.Run(3.1f + 4.5f);
        Assert.Equal("STATE_LOSE", Ui.currentStateName);
        Tap("lose_01_btn01");
        Assert.Equal(new[] { "Terrain_Cargo_2-Cargo_1", "ShooterLoading", "ShooterMain" }, BackToMainMenu());
        Assert.Equal("STATE_READY", ShooterSceneParam.GetSceneParam<MainSceneParam>("ShooterMain").uiStateName);

        // The third mission's next one starts a new group, whose star limit two stars fall short
        // of: it stays locked and the level screen opens on it.
        MissionInfo third = Data.GetMissionInfos()[2];
        MissionInfo fourth = Data.GetMissionInfos()[3];
        Play(new PlayingSceneParam { missionInfo = third });
        Context.og_enemy_killed = 3;
        Host.Run(9.3f);
        Assert.Equal("STATE_WIN", Ui.currentStateName);
        Tap("win_01_btn01");
        Assert.Equal(new[] { "Terrain_Cargo_2-Cargo_1", "ShooterLoading", "ShooterMain" }, BackToMainMenu());
        MainSceneParam main = ShooterSceneParam.GetSceneParam<MainSceneParam>("ShooterMain");
        Assert.Equal("STATE_LEVEL", main.uiStateName);
        Assert.Same(fourth, main.messages[0]);
        Assert.Same(fourth, ShooterSceneParam.GetSceneParam<PlayingSceneParam>("ShooterPlaying").missionInfo);
        Assert.Equal(2, Data.GetMissionStarCount());
        Assert.True(fourth.is_locked);
    }

    [Fact]
    public void AGameOverWithinTenSecondsOfTheLastIsDroppedAndAWinWithOneToFiveSecondsLeftIsANearFinish()
    {
        Begin();
        MissionInfo mission = Data.GetMissionInfos()[0];
        mission.time = 8;
        Play(new PlayingSceneParam { missionInfo = mission });
        Host.Run(4.1f);
        GameManager.Post(GameEvent.GameEventType.GameOver, "STATE_WIN");
        GameManager.Post(GameEvent.GameEventType.GameOver, "STATE_LOSE");
        Assert.Equal(1, Context.tmp_played);
        Assert.True(Context.og_win);
        Host.Run(7.3f);
        Assert.Equal("STATE_WIN", Ui.currentStateName);
        Assert.Equal(1, Context.st_mission_complete);
        Assert.Equal(1, Context.st_time_left_min);

        Host.Run(3f);
        GameManager.Post(GameEvent.GameEventType.GameOver, "STATE_LOSE");
        Assert.Equal(2, Context.tmp_played);
        Assert.False(Context.og_win);
    }

    [Fact]
    public void ThePlayerTakesTheSkillsOfTheGameContextAndItsSkillButtonsUseThem()
    {
        Begin();
        Play(new PlayingSceneParam { missionInfo = Data.GetMissionInfos()[0] });
        InputSoldierController player = (InputSoldierController)Manager.inputController;
        Assert.IsType<Jalrinor.Shooter.Skills.RpgSkill>(player.GetSkill(0));
        Assert.IsType<Jalrinor.Shooter.Skills.HealSkill>(player.GetSkill(1));
        Assert.IsType<Jalrinor.Shooter.Skills.GrenadeSkill>(player.GetSkill(2));

        // The second skill button heals the player by half its hp (the heal's num) and spends one
        // heal; with none left it heals no more.
        ItemInfo heals = Data.GetItemInfo(player.GetSkill(1).skillInfo.ID);
        int count = heals.count;
        player.characterInfo.currentHp = 40;
        Tap("war_01_item_bg_02");
        Host.Run(1f);
        Assert.Equal(90, player.characterInfo.currentHp);
        Assert.Equal(count - 1, heals.count);
        Data.UpdateItemInfo(ShooterData.TYPE_USE, heals, -heals.count);
        player.characterInfo.currentHp = 40;
        Host.Run(30f);
        Tap("war_01_item_bg_02");
        Host.Run(1f);
        Assert.Equal(40, player.characterInfo.currentHp);
    }

    static AICampCommander EnemyCamp { get { return GameObjectPool.Instance.FindComponent<AICampCommander>("_GameCommander"); } }

    /// <summary>
    /// Puts into the scene the spawn points of the given names, and the toaster.
    /// </summary>
    static void SpawnPoints(string scene, params string[] names)
    {
        Host.AddScene(scene, () =>
        {
            foreach (string name in names)
            {
                new GameObject(name).AddComponent<OrderCombatantSpawn>().spawnName = name;
            }
            UIToaster toaster = new GameObject("_UIToaster").AddComponent<UIToaster>();
            toaster.toastLabel = new GameObject("toast").AddComponent<UILabel>();
            toaster.toastAlpha = toaster.toastLabel.gameObject.AddComponent<TweenAlpha>();
            toaster.toastPosition = toaster.toastLabel.gameObject.AddComponent<TweenPosition>();
        });
    }

    /// <summary>
    /// An enemy carrier prefab as the mission code looks into it: the vehicle with its tree two
    /// levels below the camera of its tag, with the tag's anchor and a head bone that passes hits
    /// on to it.
    /// </summary>
    static GameObject Carrier()
    {
        GameObject root = new GameObject("Carrier_01");
        root.AddComponent<Camera>();
        GameObject go = Child(Child(root, "rig"), "carrier");
        go.SetActive(false);
        Child(go, "UITag");
        AICarrierController carrier = MissionPrefabs.Combatant<AICarrierController, AISoldierBehaviorTree>(go);
        carrier.characterInfo = new CharacterInfo { hp = 500, rage = 0.5f };
        MissionPrefabs.MeshBone(go, "Bip001 Head", carrier);
        go.SetActive(true);
        return root;
    }

    /// <summary>
    /// The content the TNT mission (41) loads: its carrier with the missile it parks, and in its
    /// scene the spawn point, the toaster and the enemy tag panels.
    /// </summary>
    static void TntMission()
    {
        Host.AddResource("Characters/Carrier_01", Carrier);
        Host.AddResource("Prefabs/Skill/WP_RPG_missle", () => new GameObject("missile"));
        SpawnPoints("Terrain_City_2-City_1", "Spawn_01");
        Host.AddScene("Terrain_City_2-City_1", () =>
        {
            Pooled("enemy_info_01panel");
            Pooled("enemy_info_02panel");
        });
    }

    /// <summary>
    /// The content the carrier mission (05) loads besides its enemy carrier: the player's gatling
    /// carrier under its camera rig, the intro with its own camera, and in its scene the player's
    /// starting cover and the carrier HUD. It follows TntMission, whose toaster it gives a camera.
    /// </summary>
    static void CarrierMission()
    {
        Host.AddResource("Prefabs/CarrierMission/PlayerWithCamera", () =>
        {
            GameObject root = new GameObject("PlayerWithCamera");
            GameObject camera = Child(Child(root, "Camera"), "PlayerCamera");
            camera.transform.parent.gameObject.AddComponent<CameraAction>().cameraActions = new List<AbsCameraAction>();
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            camera.AddComponent<BlurEffectWrapper>();
            camera.AddComponent<GameObjectPoolRegister>();
            GameObject player = Child(Child(root, "_PlayerCarrier"), "player");
            player.transform.parent.gameObject.AddComponent<PlayerCarrier>();
            player.SetActive(false);
            Child(player, "carrier_body");
            InputCarrierController carrier = MissionPrefabs.Combatant<InputCarrierController, InputBehaviorTree>(player);
            carrier.camp = Camp.Camp0;
            carrier.characterInfo = new CharacterInfo();
            carrier.shieldGo = Child(player, "shield");
            carrier.shieldGo.AddComponent<Animation>();
            carrier.rotater = player.AddComponent<Rotater>();
            carrier.weapon = MissionPrefabs.Gun<GatlingGun>(player, MissionPrefabs.GunInfo(30, 10));
            carrier.weapons.Add(carrier.weapon);
            player.SetActive(true);
            return root;
        });
        Host.AddResource("Prefabs/CarrierMission/CarrierIn", () =>
        {
            GameObject root = new GameObject("CarrierIn");
            CarrierIn intro = root.AddComponent<CarrierIn>();
            intro.carrierFromTrans = intro.carrierToTrans = Child(root, "Carrier").transform;
            GameObject camera = Child(root, "Camera");
            camera.AddComponent<Camera>();
            camera.tag = "MainCamera";
            intro.cameraFromTrans = intro.cameraToTrans = camera.transform;
            intro.cameraCurve = new AnimationCurve();
            return root;
        });
        Host.AddScene("Terrain_City_2-City_1", () =>
        {
            Child(GameObject.Find("_UIToaster"), "Camera").AddComponent<Camera>();
            new GameObject("_PlayerBlindageGroup").AddComponent<PlayerBlindageGroup>().defaultBlindage = MissionPrefabs.CoverAt(Vector3.zero);
            var names = new List<string> { "war_01_btn51", "war_01_btn52", "war_01_btn51box", "war_01_btn52box", "war_01_crouch_01", "war_01_shield_01", "war_01_bg01",
                "war_01_bg02", "war_01_health_03", "war_01_healthnub01", "crosshair", "crosshair_point", "crosshair_point_normal", "reticle_01", "reticle_02", "reticle_03", "reticle_04" };
            for (int i = 1; i <= 3; i++)
            {
                names.AddRange(new[] { "war_01_item_0" + i, "war_01_item_bg_0" + i, "num_bg0" + i, "war_01_item_ring_0" + i, "war_01_itemnub0" + i, "war_01_itemnub0" + i + "extra" });
            }
            names.ForEach(name => Pooled(name));
        });
    }

    [Fact]
    public void TheCombatantUnderTheCrosshairIsToldItIsAimedAtAndWhenTheCrosshairLeavesIt()
    {
        Begin();
        Context.tutorials_playing_tnt = true;
        TntMission();
        Play(new PlayingSceneParam { missionInfo = Data.GetMissionInfos().Find(m => m.ID == "MissionInfo_41") });
        AICarrierController carrier = Assert.IsType<AICarrierController>(Assert.Single(EnemyCamp.combatants));

        // The carrier's head faces the crosshair ten units off: its tag shows, its aim ticker runs.
        Transform view = Camera.main.transform;
        carrier.transform.position = view.position + view.forward * 10;
        carrier.transform.rotation = view.rotation;
        Host.Frame();
        Assert.True(carrier.infoTag.Enabled);
        Assert.True(carrier.messageTickers.IsRunning(Jalrinor.Shooter.Messages.MessageType.Aimed));

        // The crosshair leaves it: the tag hides.
        carrier.transform.position += view.right * 20;
        Host.Frame();
        Assert.False(carrier.infoTag.Enabled);
    }

    /// <summary>
    /// Runs until the lose screen opens, for at most the given number of frames.
    /// </summary>
    static void UntilLoseScreen(int frames)
    {
        for (int n = 0; n < frames && Ui.currentStateName != "STATE_LOSE"; n++)
        {
            Host.Frame();
        }
        Assert.Equal("STATE_LOSE", Ui.currentStateName);
    }

    [Fact]
    public void AKilledHostageADetonatedBombAndAnEscapedTargetLoseTheirMissionsWithTheirToasts()
    {
        Begin();
        Context.tutorials_playing_hostage = true;
        Context.tutorials_playing_tnt = true;
        MissionPrefabs.Enemy<AISoldierController>("Characters/Soldier_01");
        MissionPrefabs.Enemy<AIHostageController>("Characters/Hostage_01");
        SpawnPoints("Terrain_Cargo_2-Cargo_1", "Spawn_01", "Spawn_02");
        TntMission();
        CarrierMission();
        List<MissionInfo> missions = Data.GetMissionInfos();

        // Mission 21: the hostage is killed; the game slows down to a tenth for the ending.
        Play(new PlayingSceneParam { missionInfo = missions.Find(m => m.ID == "MissionInfo_21") });
        AIHostageController hostage = (AIHostageController)Assert.Single(EnemyCamp.combatants.FindAll(c => c is AIHostageController));
        hostage.RestartWithState(CombatantStateType.Die);
        Host.Frame();
        Assert.Equal("Hostage has been killed", SingletonScript<UIToaster>.Instance.toastLabel.text);
        Assert.Equal(GameEvent.GameEventType.GameOver, Manager.currentEvent);
        Assert.Equal(0.1f, SingletonScript<ShooterGameTricker>.Instance.timeScale);
        UntilLoseScreen(3000);
        Assert.False(Context.og_win);

        // Mission 41: the carrier's bomb goes off at its row's 30th second.
        Tap("lose_01_btn01");
        BackToMainMenu();
        Play(new PlayingSceneParam { missionInfo = missions.Find(m => m.ID == "MissionInfo_41") });
        Assert.IsType<AICarrierController>(Assert.Single(EnemyCamp.combatants));
        Host.Run(29.5f);
        Assert.Equal(GameEvent.GameEventType.GameStart, Manager.currentEvent);
        Host.Run(1f);
        Assert.Equal("Bomb was detonated", SingletonScript<UIToaster>.Instance.toastLabel.text);
        UntilLoseScreen(3000);

        // Mission 05, played in the player's carrier: the enemy carrier drives off at its row's
        // 60th second of game time, which runs from the intro's end.
        Tap("lose_01_btn01");
        BackToMainMenu();
        Play(new PlayingSceneParam { missionInfo = missions.Find(m => m.ID == "MissionInfo_05") });
        Host.Run(59.5f);
        Assert.Equal(GameEvent.GameEventType.GameStart, Manager.currentEvent);
        Host.Run(1f);
        Assert.Equal("Target has been escaped", SingletonScript<UIToaster>.Instance.toastLabel.text);
        UntilLoseScreen(3000);
    }

    [Fact]
    public void OnAFirstPlayTheTntTutorialWaitsForTheTapZoomsOntoTheBombIsStoredAndTheBombStillLosesTheMission()
    {
        Begin();
        TntMission();
        Host.AddScene("Terrain_City_2-City_1", PlayerControlTests.Guider);
        Play(new PlayingSceneParam { missionInfo = Data.GetMissionInfos().Find(m => m.ID == "MissionInfo_41") });

        // The opening step has held the HUD hidden until the tap, and holds 3 s on; then the
        // player's view zooms onto the bomb in slow motion.
        PlayingTutorialManager tutorials = PlayingTutorialManager.sInstance;
        Host.Run(2.9f);
        Assert.Equal("WaitStartTnt", tutorials.currentTutorial.GetType().Name);
        Host.Run(0.2f);
        Assert.Equal("TntCamera", tutorials.currentTutorial.GetType().Name);
        Assert.Equal(0.06f, SingletonScript<ShooterGameTricker>.Instance.timeScale);
        Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(CameraAction)));

        // It ends by itself 5 s on and is stored as done; the bomb goes off at its row's 30th second.
        Host.Run(5f);
        Assert.False(tutorials.IsRunning());
        Assert.True(Context.tutorials_playing_tnt);
        Assert.Equal(1f, SingletonScript<ShooterGameTricker>.Instance.timeScale);
        for (int n = 0; n < 2000 && Manager.currentEvent == GameEvent.GameEventType.GameStart; n++)
        {
            Host.Frame();
        }
        Assert.Equal("Bomb was detonated", SingletonScript<UIToaster>.Instance.toastLabel.text);
        UntilLoseScreen(3000);
    }

    [Fact]
    public void TheSoldierPlayerHoldsTheDefaultCoverAndTheMoveButtonsTakeItToTheNextAndThePreviousCover()
    {
        Begin();
        Host.AddScene("Terrain_Cargo_2-Cargo_1", () =>
        {
            Blindage left = MissionPrefabs.CoverAt(new Vector3(-5, 0, 0));
            Blindage here = MissionPrefabs.CoverAt(Vector3.zero);
            Blindage right = MissionPrefabs.CoverAt(new Vector3(5, 0, 0));
            left.nextBlindage = right.lastBlindage = here;
            here.lastBlindage = left;
            here.nextBlindage = right;
            new GameObject("_PlayerBlindageGroup").AddComponent<PlayerBlindageGroup>().defaultBlindage = here;
            foreach (string name in new[] { "war_01_btn51", "war_01_btn52", "war_01_crouch_01" })
            {
                Pooled(name).AddComponent<NGUIClick>();
            }
        });
        Play(new PlayingSceneParam { missionInfo = Data.GetMissionInfos()[0] });
        InputSoldierController player = (InputSoldierController)Manager.inputController;
        AbsBlindage start = PlayerBlindageGroup.Instance.defaultBlindage;
        Assert.Same(start, player.blindage);

        // The right button runs to the next cover and the player crouches there; the left button
        // runs back.
        GameObjectPool.Instance.Find("war_01_btn51").SendMessage("OnPress", true);
        Host.Run(0.5f);
        Assert.Equal(CombatantStateType.Goto, player.CurrentEnum);
        Assert.Same(start.nextBlindage, player.blindage);
        Host.Run(2.5f);
        Assert.Equal(CombatantStateType.Crouch, player.CurrentEnum);
        Assert.Equal(new Vector3(5, 0, 0), player.transform.position);
        GameObjectPool.Instance.Find("war_01_btn52").SendMessage("OnPress", true);
        Host.Run(0.5f);
        Assert.Same(start, player.blindage);
    }

    [Fact]
    public void AnEnemyGrenadesBlastShakesTheSoldierPlayersViewAndMarksItAttacked()
    {
        Begin();
        MissionPrefabs.Enemy<AISoldierController>("Characters/Soldier_01");
        SpawnPoints("Terrain_Cargo_2-Cargo_1", "Spawn_01");
        Play(new PlayingSceneParam { missionInfo = Data.GetMissionInfos()[0] });
        InputSoldierController player = PlayerWithBody();
        TweenAlpha blood = GameObjectPool.Instance.FindComponent<TweenAlpha>("blood");
        blood.enabled = false;
        int hp = player.characterInfo.currentHp;
        for (int n = 0; n < 3000 && player.characterInfo.currentHp == hp; n++)
        {
            Host.Frame();
        }
        Assert.True(blood.enabled);
        Assert.True(SingletonScript<ShooterGameTricker>.Instance.shakeScale >= 0.2f);
    }

    [Fact]
    public void ShotsOnOneOfTwoEnemiesOfOnePrefabRunDownItsOwnHpUntilItDiesAndTheOtherKeepsItsHp()
    {
        Begin();
        MissionPrefabs.Enemy<AISoldierController>("Characters/Soldier_01");
        MissionPrefabs.Enemy<AISoldierController>("Characters/Sniper_01");
        SpawnPoints("Terrain_City_2-City_1", "Spawn_01");
        Play(Duel(0));
        InputSoldierController player = (InputSoldierController)Manager.inputController;
        player.characterInfo.currentHp = 1000000;
        List<AbsCombatantController> soldiers = EnemyCamp.combatants.FindAll(c => c.characterInfo.ID == "CharacterInfo_01");
        AbsCombatantController shot = soldiers[0], other = soldiers[soldiers.Count - 1];
        Transform muzzle = player.weapon.firePosition.transform;
        foreach (AbsCombatantController enemy in EnemyCamp.combatants)
        {
            enemy.transform.position = muzzle.position + muzzle.right * 30;
        }
        shot.transform.position = muzzle.position + muzzle.forward * 10;
        int hp = other.characterInfo.currentHp;
        GameObject fire = GameObjectPool.Instance.Find("war_01_fire_01");
        for (int n = 0; n < 3000 && shot.CurrentEnum != CombatantStateType.Die; n++)
        {
            if (n % 50 == 0)
            {
                fire.SendMessage("OnPress", true);
            }
            Host.Frame();
        }
        Assert.Equal(CombatantStateType.Die, shot.CurrentEnum);
        Assert.True(shot.characterInfo.currentHp <= 0);
        Assert.Equal(hp, other.characterInfo.currentHp);
        Assert.NotEqual(CombatantStateType.Die, other.CurrentEnum);
    }

    [Fact]
    public void AnEnemySoldierRunsToItsCoverAndFromThereHurtsThePlayer()
    {
        Begin();
        MissionPrefabs.Enemy<AISoldierController>("Characters/Soldier_01");
        SpawnPoints("Terrain_Cargo_2-Cargo_1", "Spawn_01");
        Blindage cover = null;
        Host.AddScene("Terrain_Cargo_2-Cargo_1", () => cover = MissionPrefabs.CoverAt(new Vector3(0, 0, 4)));
        Play(new PlayingSceneParam { missionInfo = Data.GetMissionInfos()[0] });
        InputSoldierController player = PlayerWithBody();
        AISoldierController enemy = Assert.IsType<AISoldierController>(Assert.Single(EnemyCamp.combatants));
        int hp = player.characterInfo.currentHp;
        // The player's hp and the soldier's place as it crouches on arriving.
        var crouched = new List<KeyValuePair<int, Vector3>>();
        enemy.onItemEvent += (item, state) =>
        {
            if (state == CombatantStateType.Crouch)
            {
                crouched.Add(new KeyValuePair<int, Vector3>(player.characterInfo.currentHp, enemy.transform.position));
            }
        };
        for (int n = 0; n < 3000 && player.characterInfo.currentHp == hp; n++)
        {
            Host.Frame();
        }
        Assert.True(player.characterInfo.currentHp < hp);
        Assert.Equal(new KeyValuePair<int, Vector3>(hp, cover.shirkerPosition.position), crouched[0]);
        Assert.Same(cover, enemy.blindage);
    }

    [Fact]
    public void ADragOnTheHudsDragAreaTurnsThePlayersViewAtTheSavedSensitivity()
    {
        Begin();
        Context.setting_controll = 0.65f;
        Play(new PlayingSceneParam { missionInfo = Data.GetMissionInfos()[0] });
        IdleAction idle = (IdleAction)SingletonScript<CameraAction>.Instance.currentAction;
        idle.eulerYRange = new Vector2(-90, 90);
        idle.rotateT = 1;
        float yaw = idle.euler.y;
        GameObjectPool.Instance.Find("player_drag").SendMessage("OnDrag", new Vector2(200, 0));
        Assert.Equal(200 / (Screen.dpi * 1.5f) * 1.8955f * idle.rotateScale, idle.euler.y - yaw, 4);
    }

    /// <summary>
    /// Gives the player a body bone, as its prefab's model has, for the enemies to aim at and their
    /// blasts to find.
    /// </summary>
    static InputSoldierController PlayerWithBody()
    {
        InputSoldierController player = (InputSoldierController)Manager.inputController;
        player.bodies.Add(MissionPrefabs.MeshBone(player.gameObject, "Bip001 Spine1", player).transform);
        return player;
    }

    /// <summary>
    /// Plays the mission, whose one enemy soldier loses hurt of its hp as it starts, and runs until
    /// it has used each of its skills; gives for each skill what its first use took from the
    /// player's hp and gave the soldier's.
    /// </summary>
    Dictionary<Type, int[]> EnemySkillsUsed(MissionInfo mission, int hurt)
    {
        Play(new PlayingSceneParam { missionInfo = mission });
        InputSoldierController player = PlayerWithBody();
        AISoldierController enemy = Assert.IsType<AISoldierController>(Assert.Single(EnemyCamp.combatants));
        Host.Frame();
        enemy.characterInfo.currentHp -= hurt;
        var used = new Dictionary<Type, int[]>();
        Jalrinor.Shooter.Skills.AbsSkill skill = null;
        int playerHp = 0, enemyHp = 0;
        enemy.onItemEvent += (item, state) =>
        {
            if (skill != null && !used.ContainsKey(skill.GetType()))
            {
                used[skill.GetType()] = new[] { playerHp - player.characterInfo.currentHp, enemy.characterInfo.currentHp - enemyHp };
            }
            skill = state == CombatantStateType.UseSkill ? (Jalrinor.Shooter.Skills.AbsSkill)enemy.behaviorTree.input.messages[0] : null;
            playerHp = player.characterInfo.currentHp;
            enemyHp = enemy.characterInfo.currentHp;
        };
        for (int n = 0; n < 3000 && used.Count < enemy.skills.Count; n++)
        {
            Host.Frame();
        }
        return used;
    }

    [Fact]
    public void TheShippedSoldierThrowsAGrenadeThatHurtsThePlayerAndHealsItselfAndTheSniperFiresAnRpg()
    {
        Begin();
        MissionPrefabs.Enemy<AISoldierController>("Characters/Soldier_01");
        MissionPrefabs.Enemy<AISoldierController>("Characters/Sniper_01");
        SpawnPoints("Terrain_Cargo_2-Cargo_1", "Spawn_01");
        List<MissionInfo> missions = Data.GetMissionInfos();

        // Mission 01's soldier: its grenade takes half its power (100) from the player in the
        // blast, its heal gives it back half its hp (100).
        Dictionary<Type, int[]> soldier = EnemySkillsUsed(missions[0], 60);
        Assert.Equal(new[] { 50, 0 }, soldier[typeof(Jalrinor.Shooter.Skills.GrenadeSkill)]);
        Assert.Equal(new[] { 0, 50 }, soldier[typeof(Jalrinor.Shooter.Skills.HealSkill)]);

        // Mission 02's sniper: its rocket takes 0.3 of its power (150) from the player.
        Tap("pause_01_btn03");
        BackToMainMenu();
        Dictionary<Type, int[]> sniper = EnemySkillsUsed(missions[1], 0);
        Assert.Equal(new[] { 45, 0 }, sniper[typeof(Jalrinor.Shooter.Skills.RpgSkill)]);
    }

    /// <summary>
    /// The game-server stand-in, started on a free port, with the client pool pointed at it and
    /// its replies added to replies.
    /// </summary>
    static GameServer Server(List<ShooterResponse> replies)
    {
        GameServer server = new GameServer(0);
        server.Start();
        ShooterClientPool.host = "127.0.0.1";
        ShooterClientPool.port = server.Port;
        typeof(Singleton<ShooterClientPool>).GetField("sInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        ShooterClientPool.Instance.onRecv += replies.Add;
        return server;
    }

    [Fact]
    public void TheDuelSpawnsFiveEnemiesWhoKillThePlayerAndTheLossIsReported()
    {
        var replies = new List<ShooterResponse>();
        GameServer server = Server(replies);
        try
        {
            Begin();
            MissionPrefabs.Enemy<AISoldierController>("Characters/Soldier_01");
            MissionPrefabs.Enemy<AISoldierController>("Characters/Sniper_01");
            SpawnPoints("Terrain_City_2-City_1", "Spawn_01");
            Play(Duel(0));
            InputSoldierController player = PlayerWithBody();
            Assert.Equal(5, EnemyCamp.combatants.Count);

            // They fight the player until it dies, which loses the duel and reports the loss.
            for (int n = 0; n < 5000 && Ui.currentStateName != "STATE_PVP_LOSE"; n++)
            {
                Host.Frame();
            }
            Assert.True(player.characterInfo.currentHp <= 0);
            Assert.Equal("STATE_PVP_LOSE", Ui.currentStateName);
            Saved();
            Assert.Equal(new uint[] { ShooterClientPool.CODE_FIGHT }, replies.ConvertAll(r => r.Code));
        }
        finally
        {
            server.Stop();
        }
    }

    [Theory]
    [InlineData(5)]
    [InlineData(1)]
    public void EnemiesSpawnedTogetherEachTakeAFreeCoverOfTheirOwnAndWithoutOneFightWhereTheySpawned(int count)
    {
        Begin();
        MissionPrefabs.Enemy<AISoldierController>("Characters/Soldier_01");
        MissionPrefabs.Enemy<AISoldierController>("Characters/Sniper_01");
        SpawnPoints("Terrain_City_2-City_1", "Spawn_01");
        Host.AddScene("Terrain_City_2-City_1", () =>
        {
            for (int i = 0; i < count; i++)
            {
                MissionPrefabs.CoverAt(new Vector3(3 * i - 6, 0, 4));
            }
        });
        Play(Duel(0));
        PlayerWithBody().characterInfo.currentHp = 1000000;
        // Where each enemy first crouches and first attacks.
        var crouched = new Dictionary<AbsCombatantController, Vector3>();
        var attacked = new Dictionary<AbsCombatantController, Vector3>();
        foreach (AbsCombatantController enemy in EnemyCamp.combatants)
        {
            enemy.onItemEvent += (item, state) =>
            {
                var seen = state == CombatantStateType.Crouch ? crouched : state == CombatantStateType.Attack ? attacked : null;
                if (seen != null && !seen.ContainsKey(enemy))
                {
                    seen.Add(enemy, enemy.transform.position);
                }
            };
        }
        for (int n = 0; n < 5000 && attacked.Count < 5; n++)
        {
            Host.Frame();
        }
        Assert.Equal(5, attacked.Count);
        List<AbsCombatantController> covered = EnemyCamp.combatants.FindAll(enemy => enemy.blindage != null);
        Assert.Equal(count, covered.Count);
        Assert.Equal(count, new HashSet<AbsBlindage>(covered.ConvertAll(enemy => enemy.blindage)).Count);
        foreach (AbsCombatantController enemy in covered)
        {
            Assert.Equal(enemy.blindage.shirkerPosition.position, crouched[enemy]);
        }
        foreach (AbsCombatantController enemy in EnemyCamp.combatants.FindAll(enemy => enemy.blindage == null))
        {
            Assert.Equal(GameObject.Find("Spawn_01").transform.position, attacked[enemy]);
        }
    }

    /// <summary>
    /// A duel against the opponent at index, set up as the PvP list's fight button does.
    /// </summary>
    static PlayingSceneParam Duel(int index)
    {
        Temp_ShooterResponse response = new Temp_ShooterResponse();
        MissionInfo mission = new MissionInfo
        {
            ID = "MissionInfo_Pvp", name = "MissionInfo_Pvp", mission_scene = "Terrain_City_2-City_1", energy_cost = 3, time = 180, type = 5,
            win_trigger = string.Empty, lose_trigger = string.Empty, win_settlement = string.Empty, tasks = "TaskInfo_28,TaskInfo_29,TaskInfo_30",
        };
        mission.Init();
        return new PlayingSceneParam { missionInfo = mission, playerInfo = response.Player, enemyInfo = response._emeniesPlayer[index] };
    }

    [Fact]
    public void ADuelReportsItsResultToTheServerAndALossGrantsHalfTheOpponentsItemRewards()
    {
        var replies = new List<ShooterResponse>();
        GameServer server = Server(replies);
        try
        {
            Begin();
            // The main scene comes back with the lobby, and the reply action the duel's return
            // hands it is watched.
            var handed = new List<ShooterResponse>();
            Host.AddScene("ShooterMain", () =>
            {
                PvpTests.LobbyPanels();
                MainSceneParam main = ShooterSceneParam.GetSceneParam<MainSceneParam>("ShooterMain");
                var given = (Action<ShooterResponse>)Assert.Single(main.messages);
                main.messages = new object[] { new Action<ShooterResponse>(r => { handed.Add(r); given(r); }) };
            });

            // Lost on time: the loss is reported and half of each item reward is granted.
            PlayingSceneParam duel = Duel(0);
            duel.missionInfo.time = 3;
            Play(duel);
            Assert.Equal(1, Context.st_pvp_play);
            var before = new Dictionary<string, int>();
            foreach (var reward in duel.enemyInfo.Rewards.reward_)
            {
                before[reward.ItemId] = Data.GetItemInfo(reward.ItemId).count;
            }
            Host.Run(3.1f + 4.5f);
            Saved();
            Assert.Equal("STATE_PVP_LOSE", Ui.currentStateName);
            Assert.Equal(new uint[] { ShooterClientPool.CODE_FIGHT }, replies.ConvertAll(r => r.Code));
            foreach (var reward in duel.enemyInfo.Rewards.reward_)
            {
                Assert.Equal(before[reward.ItemId] + reward.ItemCount / 2, Data.GetItemInfo(reward.ItemId).count);
            }

            Tap("pvplose_01_btn01");
            Assert.Equal(new[] { "Terrain_City_2-City_1", "ShooterLoading", "ShooterMain" }, BackToMainMenu());
            Assert.Equal("STATE_PVP", ShooterSceneParam.GetSceneParam<MainSceneParam>("ShooterMain").uiStateName);
            // The lobby refreshes the player through the waiting screen, and the server's reply
            // reaches the action.
            NetworkTests.RunUntil(() => replies.Count == 2);
            Assert.Equal(ShooterClientPool.CODE_ADD_OR_UPDATE_USER, replies[1].Code);
            Assert.Same(replies[1], Assert.Single(handed));
            Host.Run(0.5f);
            Assert.Equal("STATE_PVP", Ui.currentStateName);

            // Won by the last shot: the win is reported and the win screen opens after the ending.
            Play(Duel(1));
            GameManager.Post(GameEvent.GameEventType.GameOver, "STATE_PVP_WIN");
            Host.Run(7.5f);
            Saved();
            Assert.Equal("STATE_PVP_WIN", Ui.currentStateName);
            Assert.Equal(new uint[] { ShooterClientPool.CODE_FIGHT, ShooterClientPool.CODE_ADD_OR_UPDATE_USER, ShooterClientPool.CODE_FIGHT }, replies.ConvertAll(r => r.Code));
            Assert.Equal(2, Context.st_pvp_play);
        }
        finally
        {
            server.Stop();
        }
    }
}
