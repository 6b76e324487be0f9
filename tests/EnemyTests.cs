using System.Collections.Generic;
using Jalrinor.Cs;
using Jalrinor.Excel;
using Jalrinor.Shooter.Messages;
using Jalrinor.Shooter.Skills;
using UnityEngine;
using Xunit;

/// <summary>
/// The prefabs a mission loads, built as their assets hold them: soldiers (the animation, the
/// controller and its tree, a machine gun, a head bone with a mesh collider that passes hits on)
/// and the RPG every soldier carries.
/// </summary>
public static class MissionPrefabs
{
    public static GameObject MeshBone(GameObject parent, string name, AbsCombatantController owner)
    {
        GameObject bone = new GameObject(name);
        bone.transform.parent = parent.transform;
        bone.transform.localPosition = Vector3.zero;
        bone.AddComponent<WrapperCombatantController>().item = owner;
        Mesh mesh = new Mesh();
        mesh.vertices = new[] { new Vector3(-1, -1, 0), new Vector3(0, 1, 0), new Vector3(1, -1, 0) };
        mesh.uv = new[] { new Vector2(0, 0), new Vector2(0, 1), new Vector2(1, 0) };
        mesh.triangles = new[] { 0, 1, 2 };
        bone.AddComponent<MeshFilter>().sharedMesh = mesh;
        bone.AddComponent<StaticMeshCollider>();
        return bone;
    }

    public static WeaponInfo GunInfo(int cart, float dmg)
    {
        WeaponInfo info = new WeaponInfo
        {
            ID = "gun", type = 1, cart = cart, currentCart = cart, dmg_range = 0, dmg_list = dmg.ToString(System.Globalization.CultureInfo.InvariantCulture),
            dmg_extra_list = "0", cri_list = "0", rld_list = "0.5", acc_list = "50",
            up_time = "0", up_price = "0", up_price_type = "item02", up_option_price = "0", quick_price = "0",
        };
        info.Init();
        return info;
    }

    public static T Gun<T>(GameObject holder, WeaponInfo info) where T : AbsGun
    {
        GameObject go = new GameObject("gun");
        go.transform.parent = holder.transform;
        T gun = go.AddComponent<T>();
        gun.weaponInfo = info;
        gun.firePosition = new GameObject("fire");
        gun.firePosition.transform.parent = go.transform;
        gun.trajectoryPosition = new GameObject("trajectory");
        gun.trajectoryPosition.transform.parent = go.transform;
        return gun;
    }

    /// <summary>
    /// Prefabs/Skill/WP_RPG_01, the RPG each soldier takes on waking, and the aim marker its rocket
    /// skill carries.
    /// </summary>
    public static void Rpg()
    {
        Host.AddResource("Prefabs/GrenadeProjector", () => new GameObject("GrenadeProjector"));
        Host.AddResource("Prefabs/Skill/WP_RPG_01", () =>
        {
            GameObject go = new GameObject("WP_RPG_01");
            Rpg rpg = go.AddComponent<Rpg>();
            rpg.firePosition = new GameObject("fire");
            rpg.firePosition.transform.parent = go.transform;
            rpg.trajectoryPosition = new GameObject("trajectory");
            rpg.trajectoryPosition.transform.parent = go.transform;
            rpg.missile = new GameObject("missile");
            rpg.missile.transform.parent = go.transform;
            return go;
        });
    }

    /// <summary>
    /// The animation, the controller T and the behaviour tree B of a combatant's prefab.
    /// </summary>
    public static T Combatant<T, B>(GameObject go) where T : AbsCombatantController where B : AbsCombatantBehaviorTree
    {
        go.AddComponent<Animation>();
        go.AddComponent<CombatantAnimation>();
        go.AddComponent<NavMeshAgent>();
        T combatant = go.AddComponent<T>();
        go.AddComponent<B>();
        return combatant;
    }

    /// <summary>
    /// A soldier as its prefab holds it, with the controller T and the behaviour tree B.
    /// </summary>
    public static T Soldier<T, B>(GameObject go, CharacterInfo characterInfo, WeaponInfo weaponInfo)
        where T : AbsSoldierController where B : AbsCombatantBehaviorTree
    {
        T soldier = Combatant<T, B>(go);
        soldier.characterInfo = characterInfo;
        soldier.leftInfo = new AbsSoldierController.AnimInfo();
        soldier.rightInfo = new AbsSoldierController.AnimInfo();
        soldier.weapon = Gun<MachineGun>(go, weaponInfo);
        soldier.weapons.Add(soldier.weapon);
        MeshBone(go, "Bip001 Head", soldier);
        return soldier;
    }

    /// <summary>
    /// A cover point of the mission, carrying the cover prefabs' own script.
    /// </summary>
    public static Blindage CoverAt(Vector3 position)
    {
        GameObject go = new GameObject("cover");
        go.SetActive(false);
        go.transform.position = position;
        Blindage cover = go.AddComponent<Blindage>();
        cover.shirkerPosition = go.transform;
        cover.blindageInfo = new AbsBlindage.BlindageInfo();
        go.SetActive(true);
        return cover;
    }

    /// <summary>
    /// An enemy soldier prefab at path, of the enemy camp's controller T; its character comes from
    /// the AIInfo row that spawns it.
    /// </summary>
    public static void Enemy<T>(string path) where T : AISoldierController
    {
        Host.AddResource(path, () =>
        {
            GameObject go = new GameObject(path);
            Soldier<T, AISoldierBehaviorTree>(go, null, GunInfo(2, 10));
            return go;
        });
    }
}

/// <summary>
/// Enemy spawning and side command (C9) and enemy soldiers (C10) in a mission staged as the
/// playing scene holds it (MissionTest), mission 01 with its AIInfo rows.
/// </summary>
public class EnemyTests : MissionTest
{
    OrderCombatantSpawn spawnPoint;

    protected override void Content()
    {
        // The HUD arrows that show where a hit on the player came from.
        for (int i = 1; i <= 4; i++)
        {
            Pooled("bloodarrow_0" + i);
        }
        MissionPrefabs.Rpg();
        MissionPrefabs.Enemy<AISoldierController>("Characters/Soldier_01");
        MissionPrefabs.Enemy<AISoldierController>("Characters/Sniper_01");
        // The soldier's character throws grenades and heals, at full rage.
        CharacterInfo soldier = ShooterData.Instance.GetCharacterInfo("CharacterInfo_01");
        soldier.power = 10;
        soldier.rage = 1;
        soldier.SkillInfo_ID_1 = "SkillInfo_03";
        soldier.SkillInfo_ID_2 = "SkillInfo_02";
        GameObject point = new GameObject("Spawn_01");
        point.transform.position = new Vector3(0, 0, 10);
        spawnPoint = point.AddComponent<OrderCombatantSpawn>();
        spawnPoint.spawnName = "Spawn_01";

        // Mission 01 gets two more rows, spawned after the first and the second kill.
        foreach (AIInfo row in ShooterData.Instance.SelectAll<AIInfo>())
        {
            if (row.ID == "AIInfo_02")
            {
                row.MissionInfo_ID = "MissionInfo_01";
                row.gen_condition = "og_enemy_killed >= 1";
            }
            else if (row.ID == "AIInfo_03")
            {
                row.MissionInfo_ID = "MissionInfo_01";
                row.gen_condition = "og_enemy_killed >= 2";
            }
        }
    }

    [Fact]
    public void TheEnemyCampSpawnsEachRowAtItsPointAtOnceOrWhenItsConditionTurnsTrue()
    {
        Player(Gun(30, 10, 0));
        AICampCommander commander = (AICampCommander)enemyCamp;
        GameCommander game = SingletonScript<GameCommander>.Instance;

        // The row without a condition is spawned at once, at its point, under the commander.
        AISoldierController first = Assert.IsType<AISoldierController>(Assert.Single(enemyCamp.combatants));
        Assert.Equal("AIInfo_01", first.gameObject.name);
        Assert.Same(commander.transform, first.transform.parent);
        Assert.Equal(spawnPoint.transform.position, first.transform.position);
        Assert.Equal(Camp.Camp1, first.camp);
        Assert.Same(first, game.RandomEnemy(Camp.Camp0));
        Assert.Same(enemyCamp.combatants, game.Enemies(Camp.Camp0));

        // It fights as its row's character; its death credits the character's exp and money and
        // brings on the row waiting for one kill only; the one waiting for two stays back, so the
        // camp is not done and no shot is the last one.
        first.RestartWithState(CombatantStateType.Die);
        Frames(0.1f);
        Assert.Equal(10, Context.player_exp_tmp);
        Assert.Equal(20, Context.player_money_tmp);
        AISoldierController second = Assert.IsType<AISoldierController>(Assert.Single(enemyCamp.combatants));
        Assert.Equal("AIInfo_02", second.gameObject.name);
        Assert.Equal(80, second.characterInfo.hp);
        Assert.False(commander.Done);
        Assert.False(game.IsLastShoot(player, second, 1000));

        // The second kill brings on the last row: now a shot that kills the only enemy left is
        // the last one, and one that does not kill is not.
        second.RestartWithState(CombatantStateType.Die);
        Frames(0.1f);
        AISoldierController third = Assert.IsType<AISoldierController>(Assert.Single(enemyCamp.combatants));
        Assert.Equal("AIInfo_03", third.gameObject.name);
        // Of the first one's character it has a copy of its own, for the hp it is left with.
        Assert.NotSame(first.characterInfo, third.characterInfo);
        Assert.True(commander.Done);
        Assert.False(game.IsClearOtherCamp(Camp.Camp0));
        Assert.True(game.IsLastShoot(player, third, third.characterInfo.currentHp));
        Assert.False(game.IsLastShoot(player, third, third.characterInfo.currentHp - 1));
        third.RestartWithState(CombatantStateType.Die);
        Frames(0.1f);
        Assert.True(game.IsClearOtherCamp(Camp.Camp0));
        Assert.Null(game.RandomEnemy(Camp.Camp0));
    }

    /// <summary>
    /// Records the states the combatant enters, with the game time.
    /// </summary>
    static List<KeyValuePair<float, CombatantStateType>> States(AbsCombatantController combatant)
    {
        var states = new List<KeyValuePair<float, CombatantStateType>>();
        combatant.onItemEvent += (item, state) => states.Add(new KeyValuePair<float, CombatantStateType>(Time.time, state));
        return states;
    }

    [Fact]
    public void AnEnemySoldierAimsShootsThePlayerReloadsAndUsesItsSkills()
    {
        Player(Gun(30, 10, 0));
        // Without a cover the soldier's move ends at once and it crouches. Its gun hangs at the
        // origin facing the player's body, five units off.
        MissionPrefabs.MeshBone(player.gameObject, "body", player).transform.position = new Vector3(0, 0, 5);
        AISoldierController soldier = (AISoldierController)enemyCamp.combatants[0];
        var states = States(soldier);
        Assert.IsType<GrenadeSkill>(soldier.GetSkill(0));
        Assert.IsType<HealSkill>(soldier.GetSkill(1));
        soldier.characterInfo.currentHp = 50;

        Until(() => soldier.weapon.weaponInfo.currentCart == 0, 5f);
        Assert.True(player.characterInfo.currentHp < 100);
        // The empty gun is reloaded (0.5 s) on the next attack, and then the soldier crouches.
        Until(() => soldier.CurrentEnum == CombatantStateType.Reload, 3f);
        Until(() => soldier.weapon.weaponInfo.currentCart == 2, 0.6f);
        Until(() => soldier.CurrentEnum == CombatantStateType.Crouch, 0.1f);

        // Each aim leads into an attack and back to crouching; it threw its grenade and healed
        // itself on the way.
        List<CombatantStateType> order = states.ConvertAll(s => s.Value);
        int aim = order.IndexOf(CombatantStateType.Aim);
        Assert.Equal(new[] { CombatantStateType.Crouch, CombatantStateType.Aim, CombatantStateType.Attack, CombatantStateType.Crouch }, order.GetRange(aim - 1, 4).ToArray());
        Assert.Equal(2, order.FindAll(s => s == CombatantStateType.UseSkill).Count);
        Assert.Equal(100, soldier.characterInfo.currentHp);
    }

    [Fact]
    public void TheCampLetsOneFighterHoldAnActionAndThenWaitsOutItsCooldown()
    {
        // The trees stand still while the game clock does; the camp's tickers run on.
        manager.gameTimer.Pause();
        AbsCombatantController first = enemyCamp.combatants[0];
        AbsCombatantController second = Enemy(new Vector3(20, 0, 10), 100);

        // An aim lock lets its holder only, and lapses by itself after 2 s.
        enemyCamp.Lock(MessageType.Aim, first);
        Assert.True(enemyCamp.CanDo(MessageType.Aim, first));
        Assert.False(enemyCamp.CanDo(MessageType.Aim, second));
        Frames(1.9f);
        Assert.False(enemyCamp.CanDo(MessageType.Aim, second));
        Frames(0.2f);
        Assert.True(enemyCamp.CanDo(MessageType.Aim, second));

        // Done aiming, the lock is given back and the whole camp waits 1 s.
        enemyCamp.Lock(MessageType.Aim, first);
        enemyCamp.Unlock(MessageType.Aim, first);
        enemyCamp.Do(MessageType.Aim);
        Assert.False(enemyCamp.CanDo(MessageType.Aim, first));
        Assert.False(enemyCamp.CanDo(MessageType.Aim, second));
        Frames(1.1f);
        Assert.True(enemyCamp.CanDo(MessageType.Aim, first));

        // A grenade holds the camp back 5 s, a heal and a rocket 15 s.
        enemyCamp.Do(MessageType.UseGrenade);
        enemyCamp.Do(MessageType.UseHeal);
        enemyCamp.Do(MessageType.UseRpg);
        Frames(4.9f);
        Assert.False(enemyCamp.CanDo(MessageType.UseGrenade, second));
        Frames(0.2f);
        Assert.True(enemyCamp.CanDo(MessageType.UseGrenade, second));
        Frames(9.7f);
        Assert.False(enemyCamp.CanDo(MessageType.UseHeal, second));
        Assert.False(enemyCamp.CanDo(MessageType.UseRpg, second));
        Frames(0.2f);
        Assert.True(enemyCamp.CanDo(MessageType.UseHeal, second));
        Assert.True(enemyCamp.CanDo(MessageType.UseRpg, second));

        // An action the camp has no ticker for is never allowed.
        Assert.False(enemyCamp.CanDo(MessageType.UseSkillPassive, first));
    }

    [Fact]
    public void AnEnemySoldierWaitsForTheCampsLockAndCooldownsBeforeAimingOrThrowing()
    {
        Player(Gun(30, 10, 0));
        AISoldierController soldier = (AISoldierController)enemyCamp.combatants[0];
        var thrown = new List<object>();
        var states = States(soldier);
        soldier.onItemEvent += (item, state) =>
        {
            if (state == CombatantStateType.UseSkill)
            {
                thrown.Add(soldier.behaviorTree.input.tags[0]);
            }
        };

        // Another fighter of the camp holds the aim, and the camp has just thrown and healed.
        enemyCamp.Lock(MessageType.Aim, new object());
        enemyCamp.Do(MessageType.UseGrenade);
        enemyCamp.Do(MessageType.UseHeal);
        Frames(1.9f);
        Assert.DoesNotContain(states, s => s.Value == CombatantStateType.Aim);
        Until(() => states.Exists(s => s.Value == CombatantStateType.Aim), 0.5f);

        // The grenade comes once the camp's 5 s are over (and every 5 s on); the heal waits for its
        // 15 s.
        Frames(4.8f - Time.time);
        Assert.Empty(thrown);
        Until(() => thrown.Count == 1, 1.5f);
        Assert.Equal(MessageType.UseGrenade, thrown[0]);
        Frames(14.7f - Time.time);
        Assert.DoesNotContain(MessageType.UseHeal, thrown);
        Until(() => thrown.Contains(MessageType.UseHeal), 1.5f);
    }

    [Fact]
    public void ABossAnswersThePlayerSoldierRunningForCoverByReloadingAndDrawsAnyOfItsSkills()
    {
        GameObject go = new GameObject("player");
        go.SetActive(false);
        go.transform.position = new Vector3(0, 0, -5);
        InputSoldierController soldier = MissionPrefabs.Soldier<InputSoldierController, InputBehaviorTree>(go, new CharacterInfo { hp = 100, power = 10, rage = 1 }, MissionPrefabs.GunInfo(30, 10));
        soldier.camp = Camp.Camp0;
        go.SetActive(true);
        playerCamp.AddCombatant(soldier);
        manager.inputController = soldier;

        // The boss's own covers.
        GameObject group = new GameObject("_BossBlindageGroup");
        group.SetActive(false);
        Blindage bossCover = MissionPrefabs.CoverAt(new Vector3(20, 0, 12));
        bossCover.transform.parent = group.transform;
        // A second one, for the boss's group picks a free cover other than the one it holds.
        MissionPrefabs.CoverAt(new Vector3(25, 0, 12)).transform.parent = group.transform;
        group.AddComponent<BossBlindageGroup>();
        group.SetActive(true);

        GameObject bossGo = new GameObject("boss");
        bossGo.SetActive(false);
        bossGo.transform.position = new Vector3(20, 0, 10);
        BossSoldierController boss = MissionPrefabs.Soldier<BossSoldierController, AISoldierBehaviorTree>(bossGo, new CharacterInfo { hp = 100, power = 10, rage = 0.0001f }, MissionPrefabs.GunInfo(30, 10));
        bossGo.SetActive(true);
        enemyCamp.AddCombatant(boss);
        var states = States(boss);
        Blindage cover = MissionPrefabs.CoverAt(new Vector3(5, 0, -5));

        // It runs to its cover and crouches there.
        Until(() => boss.CurrentEnum == CombatantStateType.Goto, 0.5f);
        Assert.Same(bossCover, boss.blindage);
        Until(() => boss.CurrentEnum == CombatantStateType.Crouch, 3f);

        // The boss watches the player from 5 s on; while the player stays put it does not reload.
        Frames(5.5f - Time.time);
        Assert.DoesNotContain(states, s => s.Value == CombatantStateType.Reload);

        soldier.ChangeState(CombatantStateType.Goto, cover);
        Until(() => boss.CurrentEnum == CombatantStateType.Reload, 0.5f);
        Assert.Equal(CombatantStateType.Goto, Context.playerState);

        // A boss with two skills draws either of them for its UseSkill.
        boss.AddSkill(AbsSkill.CreateSkill("SkillInfo_03"));
        boss.AddSkill(AbsSkill.CreateSkill("SkillInfo_02"));
        var drawn = new HashSet<AbsSkill>();
        for (int i = 0; i < 20; i++)
        {
            drawn.Add(boss.RandomSkill());
        }
        Assert.Equal(2, drawn.Count);

        // With every cover of its group taken, the group draws none and the game goes on.
        foreach (Blindage taken in group.GetComponentsInChildren<Blindage>())
        {
            taken.OnPreArrive(soldier);
        }
        var draw = System.Threading.Tasks.Task.Run(() => BossBlindageGroup.Instance.RandomAvailableBlindage());
        Assert.True(draw.Wait(1000));
        Assert.Null(draw.Result);
    }
}
