using System;
using System.Collections.Generic;
using System.Reflection;
using Jalrinor.Cs;
using Jalrinor.Events;
using Jalrinor.Excel;
using Jalrinor.Scenes;
using Jalrinor.Shooter.Messages;
using Jalrinor.Shooter.Skills;
using Jalrinor.Tasks;
using UnityEngine;
using Xunit;

/// <summary>
/// A mission as the playing scene holds it, built the way the game builds it: the data opened,
/// the mission handed over as the scene parameter, the HUD widgets the scripts look up by name,
/// the game manager and the camp commanders, the main camera, and the player's gatling carrier
/// (its prefab's objects and serialized values set before it wakes). Enemies are wandering
/// carriers whose bones carry mesh colliders that pass hits on to them.
/// </summary>
public abstract class MissionTest : EngineTest
{
    protected GameManager manager;
    protected CampCommander playerCamp;
    protected CampCommander enemyCamp;
    protected Camera mainCamera;
    protected InputCarrierController player;
    protected GatlingGun gun;
    protected readonly List<CombatantStateType> playerStates = new List<CombatantStateType>();

    protected static GameContext Context { get { return Singleton<GameContext>.Instance; } }

    protected MissionTest()
    {
        ForgetSingletons();
        ShooterData.Instance.Prepare();
        Context.player_hp = 100;
        Context.player_shield_cold = 10;
        Context.player_shield_def = 0.75f;
        Context.player_shield_time = 3;

        Singleton<SceneManager>.Instance.SetSceneParam("ShooterPlaying", new PlayingSceneParam { missionInfo = ShooterData.Instance.GetMissionInfos()[0] });

        // The HUD widgets the scripts find by name; the components are added as they are asked for.
        foreach (string name in new[] {
            "pause_01_progress01", "pause_01_nub101", "UICamera", "combo_01_headshot", "combo_01_combotxt01", "drop_item", "drop_item_txt",
            "war_01_health_03", "war_01_healthnub01", "war_01_crouch_01", "war_01_shield_01", "crosshair", "crosshair_point", "crosshair_point_normal",
            "reticle_01", "reticle_02", "reticle_03", "reticle_04", "war_01_ring_02", "war_01_time02", "war_01_bg04", "war_01_btn51", "war_01_btn52",
            "war_01_btn51box", "war_01_btn52box", "war_01_change_01", "war_01_bg01", "war_01_bg02", "war_01_time01", "PlayerCamera", "blood", "crosshair_hitted" })
        {
            Pooled(name);
        }
        foreach (string prefix in new[] { "war_01_item_0", "war_01_item_bg_0", "num_bg0", "war_01_item_ring_0", "war_01_itemnub0" })
        {
            for (int i = 1; i <= 3; i++)
            {
                Pooled(prefix + i);
            }
        }
        for (int i = 1; i <= 3; i++)
        {
            Pooled("war_01_itemnub0" + i + "extra");
        }
        DamageLabel().SetActive(false);

        // The game starts from the mission dialog, so the manager does not spawn the player itself.
        new GameObject("MissionDialog");
        GameObject cameraGo = new GameObject("Camera");
        cameraGo.tag = "MainCamera";
        mainCamera = cameraGo.AddComponent<Camera>();

        GameObject cameraRig = new GameObject("_CameraAction");
        cameraRig.SetActive(false);
        cameraRig.AddComponent<CameraAction>().cameraActions = new List<AbsCameraAction>();
        cameraRig.SetActive(true);

        GameObject commander = new GameObject("_GameCommander");
        commander.SetActive(false);
        commander.AddComponent<GameObjectPoolRegister>();
        GameCommander gameCommander = commander.AddComponent<GameCommander>();
        playerCamp = commander.AddComponent<PlayerCampCommader>();
        playerCamp.camp = Camp.Camp0;
        enemyCamp = commander.AddComponent<AICampCommander>();
        enemyCamp.camp = Camp.Camp1;
        gameCommander.campCommanders.Add(playerCamp);
        gameCommander.campCommanders.Add(enemyCamp);
        commander.SetActive(true);

        GameObject terrain = new GameObject("_MissionTerrain");
        terrain.SetActive(false);
        terrain.AddComponent<MissionTerrain>().missionPoints = new List<MissionPoint>();
        new GameObject("point").AddComponent<MissionPoint>().transform.parent = terrain.transform;
        terrain.SetActive(true);
        Content();

        manager = SingletonScript<GameManager>.Instance;
        Host.Frame();
        manager.gameTimer.StartTimer();
    }

    /// <summary>
    /// The mission's own content (spawn points, the prefabs it loads), put in place before the
    /// scene's scripts start.
    /// </summary>
    protected virtual void Content()
    {
    }

    public override void Dispose()
    {
        ShooterData.Instance.CloseConnection();
        base.Dispose();
        ForgetSingletons();
    }

    static void ForgetSingletons()
    {
        foreach (Type type in new[] { typeof(Singleton<GameContext>), typeof(Singleton<EventManager>), typeof(Singleton<SceneManager>) })
        {
            type.GetField("sInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }
    }

    protected static GameObject Pooled(string name)
    {
        GameObject go = new GameObject(name);
        go.AddComponent<GameObjectPoolRegister>();
        return go;
    }

    /// <summary>
    /// The HUD's label that the floating hp numbers are copied from.
    /// </summary>
    public static GameObject DamageLabel()
    {
        GameObject damage = Pooled("damage");
        damage.AddComponent<UILabel>();
        damage.AddComponent<UIAnchor>();
        damage.AddComponent<TweenAnchor>();
        damage.AddComponent<TweenStretchRelative>();
        damage.AddComponent<TweenAlpha>();
        return damage;
    }

    /// <summary>
    /// One triangle facing -z around the origin of go, with the mesh collider on it.
    /// </summary>
    protected static void MeshCollider(GameObject go)
    {
        Mesh mesh = new Mesh();
        mesh.vertices = new[] { new Vector3(-1, -1, 0), new Vector3(0, 1, 0), new Vector3(1, -1, 0) };
        mesh.uv = new[] { new Vector2(0, 0), new Vector2(0, 1), new Vector2(1, 0) };
        mesh.triangles = new[] { 0, 1, 2 };
        go.AddComponent<MeshFilter>().sharedMesh = mesh;
        go.AddComponent<StaticMeshCollider>();
    }

    protected static WeaponInfo Gun(int cart, float dmg, float cri)
    {
        WeaponInfo info = new WeaponInfo
        {
            ID = "gun", type = 1, cart = cart, dmg_range = 0, dmg_list = dmg.ToString(System.Globalization.CultureInfo.InvariantCulture),
            dmg_extra_list = "0", cri_list = cri.ToString(System.Globalization.CultureInfo.InvariantCulture), rld_list = "0.5", acc_list = "50",
            up_time = "0", up_price = "0", up_price_type = "item02", up_option_price = "0", quick_price = "0",
        };
        return info;
    }

    /// <summary>
    /// The gatling gun of the carrier prefab, with its muzzle and tracer points.
    /// </summary>
    protected static GatlingGun GatlingGun(Transform parent, WeaponInfo weaponInfo)
    {
        GameObject go = new GameObject("gatling");
        go.SetActive(false);
        go.transform.parent = parent;
        GatlingGun gun = go.AddComponent<GatlingGun>();
        gun.weaponInfo = weaponInfo;
        gun.firePosition = new GameObject("fire");
        gun.firePosition.transform.parent = go.transform;
        gun.trajectoryPosition = new GameObject("trajectory");
        gun.trajectoryPosition.transform.parent = go.transform;
        go.SetActive(true);
        return gun;
    }

    /// <summary>
    /// The player's carrier ("_PlayerCarrier/player"), fighting with a gatling gun, handed to the
    /// manager as the game start does.
    /// </summary>
    protected void Player(WeaponInfo weaponInfo)
    {
        GameObject rig = new GameObject("_PlayerCarrier");
        rig.AddComponent<PlayerCarrier>();
        GameObject go = new GameObject("player");
        go.SetActive(false);
        go.transform.parent = rig.transform;
        new GameObject("carrier_body").transform.parent = go.transform;
        GameObject shield = new GameObject("shield");
        shield.AddComponent<Animation>();
        shield.transform.parent = go.transform;
        go.AddComponent<Animation>();
        go.AddComponent<CombatantAnimation>();
        go.AddComponent<NavMeshAgent>();
        player = go.AddComponent<InputCarrierController>();
        go.AddComponent<InputBehaviorTree>();
        player.camp = Camp.Camp0;
        player.characterInfo = new CharacterInfo { hp = 100, power = 100 };
        player.shieldGo = shield;
        player.rotater = go.AddComponent<Rotater>();
        gun = GatlingGun(go.transform, weaponInfo);
        player.weapon = gun;
        player.weapons.Add(gun);
        go.SetActive(true);
        player.onItemEvent += (item, state) => playerStates.Add(state);
        manager.inputController = player;
        Host.Frame();
    }

    /// <summary>
    /// A wandering enemy carrier of the enemy camp, its AI tree on it. Its head and spine bones
    /// carry mesh colliders that pass hits on to it; the head faces the player from position, the
    /// spine sits two units lower.
    /// </summary>
    protected CarrierCombatantController Enemy(Vector3 position, int hp)
    {
        GameObject go = new GameObject("enemy");
        go.SetActive(false);
        go.transform.position = position;
        go.AddComponent<Animation>();
        go.AddComponent<CombatantAnimation>();
        go.AddComponent<NavMeshAgent>();
        CarrierCombatantController enemy = go.AddComponent<CarrierCombatantController>();
        go.AddComponent<AISoldierBehaviorTree>();
        enemy.characterInfo = new CharacterInfo { hp = hp, currentHp = hp, power = 100, exp = 7, money = 3 };
        enemy.weapon = GatlingGun(go.transform, Gun(30, 10, 0));
        foreach (string bone in new[] { "Bip001 Head", "Bip001 Spine1" })
        {
            GameObject part = new GameObject(bone);
            part.transform.parent = go.transform;
            part.transform.localPosition = bone == "Bip001 Head" ? Vector3.zero : new Vector3(0, -2, 0);
            part.AddComponent<WrapperCombatantController>().item = enemy;
            MeshCollider(part);
        }
        go.SetActive(true);
        enemyCamp.AddCombatant(enemy);
        Host.Frame();
        return enemy;
    }

    /// <summary>
    /// Points the main camera (and with it the crosshair) at a point.
    /// </summary>
    protected void AimAt(Vector3 point)
    {
        mainCamera.transform.LookAt(point);
    }

    protected static void Frames(float seconds)
    {
        Host.Run(seconds);
    }

    /// <summary>
    /// Runs frames until the condition holds, for at most the given seconds.
    /// </summary>
    protected static void Until(Func<bool> condition, float seconds)
    {
        float end = Time.time + seconds;
        while (!condition() && Time.time < end)
        {
            Host.Frame();
        }
        Assert.True(condition());
    }
}

public class CombatStagedTests : MissionTest
{
    [Fact]
    public void FiringSpendsTheMagazineReloadRefillsItAndTheSwitchedWeaponIsTheOneUsed()
    {
        Player(Gun(3, 10, 0));
        Enemy(new Vector3(0, 0, 10), 1000);
        Enemy(new Vector3(20, 0, 10), 1000);
        AimAt(new Vector3(0, 0, 10));

        // While fire is held each round is spent and counted as a shot.
        Jalrinor.Tasks.TaskManager.Instance.Submit(new PlayerAttackTask(true));
        Until(() => Context.og_shot_count == 3, 2f);
        Assert.Equal(0, gun.weaponInfo.currentCart);
        Assert.Equal(0, Context.GetKv<int>("og_cart_current"));

        // The empty gun asks for a reload, which leaves the attack and refills after rld (0.5 s).
        Until(() => player.CurrentEnum == CombatantStateType.Reload, 1f);
        Assert.False(player.Attacking);
        Frames(0.3f);
        Assert.Equal(0, gun.weaponInfo.currentCart);
        Frames(0.3f);
        Assert.Equal(3, gun.weaponInfo.currentCart);
        Assert.Equal(3, Context.GetKv<int>("og_cart_current"));
        Assert.Equal(3, Context.og_shot_count);
        Assert.Equal(new[] { CombatantStateType.Attack, CombatantStateType.Reload }, playerStates.GetRange(0, 2).ToArray());

        // After a switch the attack fires the new gun; releasing fire stops it.
        GatlingGun second = GatlingGun(player.transform, Gun(5, 10, 0));
        player.ChangeWeapon(second);
        Jalrinor.Tasks.TaskManager.Instance.Submit(new PlayerAttackTask(true));
        Until(() => Context.og_shot_count == 5, 2f);
        Jalrinor.Tasks.TaskManager.Instance.Submit(new PlayerAttackTask(false));
        Frames(0.5f);
        Assert.Equal(3, gun.weaponInfo.currentCart);
        Assert.Equal(3, second.weaponInfo.currentCart);
        Assert.Equal(5, Context.og_shot_count);
    }

    [Fact]
    public void AHeadShotTakesAtkAndAHalfThenACritDoublesItAndAKillIsCountedWithTheCombo()
    {
        Player(Gun(30, 10, 0));
        CarrierCombatantController first = Enemy(new Vector3(0, 0, 10), 40);
        CarrierCombatantController second = Enemy(new Vector3(20, 0, 10), 100);
        CarrierCombatantController third = Enemy(new Vector3(-20, 0, 10), 100);
        AimAt(first.transform.position);

        // Three head shots of 10 x 1.5: 40 -> 25 -> 10 -> dead.
        player.Damage(gun);
        Assert.Equal(25, first.characterInfo.currentHp);
        player.Damage(gun);
        player.Damage(gun);
        Host.Frame();
        Assert.True(first.characterInfo.currentHp <= 0);
        Assert.Equal(CombatantStateType.Die, first.CurrentEnum);
        Assert.DoesNotContain(first, enemyCamp.combatants);
        Assert.Equal(1, Context.GetKv<int>("og_enemy_killed"));
        Assert.Equal(1, Context.og_combo_count);
        Assert.Equal(1, Context.og_head_shot);
        Assert.Equal(7, Context.player_exp_tmp);

        // A sure crit doubles the damage: 2 x 15 off the second enemy's 100.
        gun.weaponInfo.criList = new[] { 100f };
        AimAt(second.transform.position);
        player.Damage(gun);
        Assert.Equal(70, second.characterInfo.currentHp);

        // A shot from the same camp does nothing.
        AbsShooterHit hit;
        Assert.True(InputSoldierController.GetAimHit(out hit));
        manager.Attack(hit.gameObject, third.gameObject, hit);
        Assert.Equal(70, second.characterInfo.currentHp);
    }

    [Fact]
    public void TheTreeRunsAStateByItsTickerThenTheNextOneHoldsWhilePausedAndDeathTakesOver()
    {
        Player(Gun(30, 10, 0));
        CarrierCombatantController enemy = Enemy(new Vector3(0, 0, 10), 100);
        var states = new List<CombatantStateType>();
        enemy.onItemEvent += (item, state) => states.Add(state);

        // Reload's ticker hands over to Crouch when its tick is done.
        enemy.Reload(enemy.weapon);
        Until(() => states.Contains(CombatantStateType.Crouch), 1f);
        Assert.Equal(new[] { CombatantStateType.Reload, CombatantStateType.Crouch }, states.ToArray());

        // While the game clock stands, the tree only waits.
        manager.gameTimer.Pause();
        enemy.Reload(enemy.weapon);
        Frames(0.5f);
        Assert.Equal(2, states.Count);
        manager.gameTimer.Continue();
        Until(() => states.Count == 4, 1f);
        Assert.Equal(CombatantStateType.Reload, states[2]);

        // Death takes over, and a state asked for after it is dropped.
        enemy.RestartWithState(CombatantStateType.Die);
        enemy.RestartWithState(CombatantStateType.Reload, enemy.weapon);
        Frames(0.1f);
        Assert.Equal(CombatantStateType.Die, states[4]);
        Assert.DoesNotContain(CombatantStateType.Reload, states.GetRange(4, states.Count - 4));
    }

    [Fact]
    public void StoppingThePlayersTreePausesItsTickAndStartingItGoesOnWhereItWas()
    {
        Player(Gun(3, 10, 0));
        gun.weaponInfo.currentCart = 0;
        player.Reload(gun);
        Until(() => player.CurrentEnum == CombatantStateType.Reload, 1f);

        Frames(0.2f);
        player.behaviorTree.StopBt();
        Frames(1f);
        Assert.Equal(0, gun.weaponInfo.currentCart);

        // The 0.5 s reload had 0.3 s left when it was stopped.
        player.behaviorTree.StartBt();
        Frames(0.36f);
        Assert.Equal(3, gun.weaponInfo.currentCart);
        Assert.Equal(1, playerStates.FindAll(state => state == CombatantStateType.Reload).Count);
    }

    [Fact]
    public void ACoverIsReservedWhenAFighterHeadsForItAndFreedWhenItLeavesForAnother()
    {
        CarrierCombatantController enemy = Enemy(new Vector3(0, 0, 10), 100);
        Blindage near = MissionPrefabs.CoverAt(new Vector3(0, 0, 12));
        Blindage middle = MissionPrefabs.CoverAt(new Vector3(0, 0, 15));
        Blindage far = MissionPrefabs.CoverAt(new Vector3(0, 0, 30));
        BlindageManager covers = SingletonScript<BlindageManager>.Instance;

        Assert.Same(near, covers.FindNearestAvailableBlindage(enemy.gameObject));

        enemy.ChangeState(CombatantStateType.Goto, near);
        Until(() => enemy.CurrentEnum == CombatantStateType.Goto, 1f);
        Assert.False(near.IsAvailable);
        Assert.Same(enemy, near.CurrentShirker);
        Assert.Same(near, enemy.CurrentBlindage);
        Assert.Same(middle, covers.FindNearestAvailableBlindage(enemy.gameObject));
        Assert.Same(near, covers.FindNearestBlindage(enemy.gameObject));
        for (int i = 0; i < 20; i++)
        {
            Assert.NotSame(near, covers.RandomAvailbleBlindage());
        }

        // Heading for another cover gives the first one back.
        enemy.RestartWithState(CombatantStateType.Goto, far);
        Frames(0.1f);
        Assert.True(near.IsAvailable);
        Assert.Null(near.CurrentShirker);
        Assert.False(far.IsAvailable);
        Assert.Same(near, covers.FindNearestAvailableBlindage(enemy.gameObject));
    }

    [Fact]
    public void AGrenadeHurtsTheOtherCampAroundItByThePowerOfItsThrowerAndSendsTheExplosion()
    {
        Player(Gun(30, 10, 0));
        CarrierCombatantController hit = Enemy(new Vector3(0, 2, 10), 100);
        CarrierCombatantController killed = Enemy(new Vector3(4, 2, 10), 40);
        CarrierCombatantController away = Enemy(new Vector3(40, 2, 10), 100);
        player.transform.position = new Vector3(0, 0, -5);

        GrenadeSkill grenade = (GrenadeSkill)AbsSkill.CreateSkill("SkillInfo_03");
        player.AddSkill(grenade);
        grenade.target = new Vector3(0, 0, 10);
        grenade.Start();
        Host.Frame();

        // num 0.5 of the thrower's power (100), on the spines within the radius (10).
        Assert.Equal(50, hit.characterInfo.currentHp);
        Assert.True(killed.characterInfo.currentHp <= 0);
        Assert.Equal(100, away.characterInfo.currentHp);
        Assert.Equal(100, player.characterInfo.currentHp);
        Assert.Equal(1, Context.og_grenade_killed);
        // The player feels the blast 15 units away.
        Assert.Equal(0.25f, SingletonScript<ShooterGameTricker>.Instance.shakeScale, 3);
    }

    [Fact]
    public void AHealGivesBackItsShareOfFullHealthButNoMore()
    {
        Player(Gun(30, 10, 0));
        player.characterInfo.currentHp = 30;

        HealSkill heal = (HealSkill)AbsSkill.CreateSkill("SkillInfo_02");
        heal.target = player;
        heal.Start();
        Assert.Equal(80, player.characterInfo.currentHp);
        heal.Start();
        Assert.Equal(100, player.characterInfo.currentHp);
    }

    [Fact]
    public void ARocketFliesToItsPointAndBlowsUpThereShakingThePlayerByDistance()
    {
        Player(Gun(30, 10, 0));
        CarrierCombatantController enemy = Enemy(new Vector3(0, 0, 30), 100);

        GameObject go = new GameObject("rocket");
        RpgItem rocket = go.AddComponent<RpgItem>();
        rocket.srcPosition = enemy.transform.position;
        rocket.dstPosition = new Vector3(0, 0, 10);
        rocket.Use(enemy);
        Frames(0.3f);
        Assert.True(rocket != null);
        Assert.Equal(0f, SingletonScript<ShooterGameTricker>.Instance.shakeScale);

        // 20 units at 30 a second: it bursts after about 0.67 s, 10 units from the player.
        Frames(0.5f);
        Assert.True(rocket == null);
        Assert.Equal(0.5f, SingletonScript<ShooterGameTricker>.Instance.shakeScale, 3);
    }

    /// <summary>
    /// Blasts of the enemy at its own place, one a frame, until the condition holds (twenty at
    /// most); each tells the player it was hit.
    /// </summary>
    static void Blasts(AbsItem enemy, Func<bool> condition)
    {
        for (int i = 0; i < 20 && !condition(); i++)
        {
            TaskManager.Instance.Submit(new ExplodeTask(enemy, enemy.transform.position, 4f, false));
            Host.Frame();
        }
    }

    [Fact]
    public void NowAndThenAHitOnThePlayerBlursItsCameraFromFullToNoneInASecond()
    {
        Player(Gun(30, 10, 0));
        CarrierCombatantController enemy = Enemy(new Vector3(0, 0, 30), 100);
        GameObject camera = GameObjectPool.Instance.Find("PlayerCamera");

        Blasts(enemy, () => camera.GetComponent<BlurEffect>() != null);
        BlurEffect blur = camera.GetComponent<BlurEffect>();
        Assert.True(blur.enabled);
        Assert.InRange(blur.iterations, 2, 3);
        Frames(1f);
        Assert.False(blur.enabled);
        Assert.Equal(0, blur.iterations);

        // The next blur starts again from full.
        Blasts(enemy, () => blur.enabled);
        Assert.True(blur.enabled);
        Assert.InRange(blur.iterations, 2, 3);
    }

    [Fact]
    public void ADeviceOfTheLowModelListIsRatedLowAndAHitOnThePlayerBlursNothingThere()
    {
        FieldInfo rated = typeof(SysInfoManager).GetField("sInited", BindingFlags.NonPublic | BindingFlags.Static);
        Host.DeviceModel = "samsung GT-S5360";
        rated.SetValue(null, false);
        try
        {
            Assert.False(SysInfoManager.IsSysLevelHigh);
            Player(Gun(30, 10, 0));
            CarrierCombatantController enemy = Enemy(new Vector3(0, 0, 30), 100);
            GameObject camera = GameObjectPool.Instance.Find("PlayerCamera");
            Blasts(enemy, () => camera.GetComponent<BlurEffectWrapper>() != null);
            Assert.NotNull(camera.GetComponent<BlurEffectWrapper>());
            Blasts(enemy, () => false);
            Assert.Null(camera.GetComponent<BlurEffect>());
        }
        finally
        {
            Host.DeviceModel = null;
            rated.SetValue(null, false);
        }
        Assert.True(SysInfoManager.IsSysLevelHigh);
    }

    [Fact]
    public void AnOilDrumBlowsUpOnItsThirdHitAndHurtsTheEnemiesAroundIt()
    {
        Player(Gun(30, 10, 0));
        CarrierCombatantController near = Enemy(new Vector3(3, 2, 10), 100);
        CarrierCombatantController killed = Enemy(new Vector3(-3, 2, 10), 20);
        CarrierCombatantController away = Enemy(new Vector3(30, 2, 10), 100);

        GameObject go = new GameObject("drum");
        go.SetActive(false);
        go.transform.position = new Vector3(0, 0, 10);
        OilDrumController drum = go.AddComponent<OilDrumController>();
        drum.characterInfo = new CharacterInfo { power = 30 };
        drum.recycleItem = new GameObjectRecycle.GoRecycleItem { go = go, isUsing = true };
        MeshCollider(go);
        go.SetActive(true);
        Host.Frame();
        AimAt(go.transform.position);

        player.Damage(gun);
        player.Damage(gun);
        Assert.Equal(100, near.characterInfo.currentHp);
        Assert.True(go.activeSelf);

        player.Damage(gun);
        // The whole of the drum's power (30) off everything of the other camp within 8.
        Assert.Equal(70, near.characterInfo.currentHp);
        Assert.True(killed.characterInfo.currentHp <= 0);
        Assert.Equal(100, away.characterInfo.currentHp);
        Assert.Equal(100, player.characterInfo.currentHp);
        Assert.False(go.activeSelf);
        Assert.False(drum.recycleItem.IsUsing());
        Host.Frame();
        Assert.Equal(1, Context.og_oildrum_killed);
    }

    [Fact]
    public void TheCameraSwitchesActionsTakesTheirFieldOfViewAndShakesTheCurrentOne()
    {
        CameraAction cameraAction = SingletonScript<CameraAction>.Instance;
        GameObject rig = new GameObject("PlayerCamera");
        rig.SetActive(false);
        Camera camera = rig.AddComponent<Camera>();
        Transform reference = new GameObject("reference").transform;
        Transform lever = new GameObject("lever").transform;
        Transform target = new GameObject("target").transform;
        target.position = new Vector3(0, 0, 20);
        IdleAction idle = rig.AddComponent<IdleAction>();
        SniperAction sniper = rig.AddComponent<SniperAction>();
        foreach (IdleAction action in new IdleAction[] { idle, sniper })
        {
            action.targetCamera = camera;
            action.refrenceTrans = reference;
            action.leverTransform = lever;
            action.targetTransform = target;
            action.eulerXRange = new Vector2(-30, 30);
            action.eulerYRange = new Vector2(-60, 60);
            action.enabled = false;
            cameraAction.cameraActions.Add(action);
        }
        rig.SetActive(true);

        cameraAction.SetCurrentAction(typeof(IdleAction), target.position);
        Frames(1f);
        Assert.True(idle.enabled);
        Assert.Equal(SingletonScript<ShooterGameTricker>.Instance.idleFov, camera.fieldOfView, 1);

        cameraAction.SetCurrentAction(typeof(SniperAction), target.position);
        Assert.True(cameraAction.IsCameraAction(typeof(SniperAction)));
        Assert.False(idle.enabled);
        Assert.True(sniper.enabled);
        Frames(1f);
        Assert.Equal(SingletonScript<ShooterGameTricker>.Instance.sniperFov, camera.fieldOfView, 1);

        // A shake asked of the tricker goes to the current action only, and dies down.
        SingletonScript<ShooterGameTricker>.Instance.shakeScale = 0.5f;
        SingletonScript<ShooterGameTricker>.Instance.startShake = true;
        Host.Frame();
        Assert.False(SingletonScript<ShooterGameTricker>.Instance.startShake);
        Assert.InRange(sniper.shakeTime, 0.4f, 0.5f);
        Assert.True(idle.shakeTime <= 0);
        Frames(0.6f);
        Assert.True(sniper.shakeTime <= 0);
    }
}
