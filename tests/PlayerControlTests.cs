using System.Collections.Generic;
using Jalrinor.Cs;
using Jalrinor.Excel;
using UnityEngine;
using Xunit;

/// <summary>
/// The player's controls (C4): the HUD buttons of the playing scene, pressed as NGUI sends the
/// press, reach the game's own handler (PlayingUIHandler on _UI) and through its tasks the
/// player's soldier, built as the PlayerWithCamera prefab holds it, between three covers.
/// </summary>
public class PlayerControlTests : MissionTest
{
    InputSoldierController soldier;
    AbsBlindage left, here, right;

    /// <summary>
    /// A HUD button: NGUI's click and press go to the action handler, and its press state is kept.
    /// </summary>
    static GameObject Button(string name)
    {
        GameObject go = GameObjectPool.Instance.Find(name) ?? Pooled(name);
        go.AddComponent<NGUIClick>();
        go.AddComponent<UIStateInfo>();
        return go;
    }

    static void Press(GameObject button, bool pressed)
    {
        button.SendMessage("OnPress", pressed);
        Host.Frame();
    }

    protected override void Content()
    {
        // NGUI's click guard is shared by all buttons and outlives the engine of an earlier test.
        typeof(NGUIClick).GetField("lastTime", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, -1f);
        GameObject ui = new GameObject("_UI");
        ui.AddComponent<GameObjectPoolRegister>();
        ui.AddComponent<PlayingUIHandler>();
        foreach (string name in new[] { "war_01_fire_01", "war_01_btn51", "war_01_btn52", "war_01_crouch_01", "war_01_change_01", "war_01_gun2D_01", "war_01_reload_01", "war_01_item_bg_01", "war_01_shield_01" })
        {
            Button(name);
        }
    }

    void PlayerSoldier()
    {
        MissionPrefabs.Rpg();
        left = MissionPrefabs.CoverAt(new Vector3(-5, 0, -5));
        here = MissionPrefabs.CoverAt(new Vector3(0, 0, -5));
        right = MissionPrefabs.CoverAt(new Vector3(5, 0, -5));
        here.lastBlindage = left;
        here.nextBlindage = right;
        left.nextBlindage = here;

        GameObject go = new GameObject("player");
        go.SetActive(false);
        go.transform.position = new Vector3(0, 0, -5);
        go.AddComponent<GameObjectPoolRegister>();
        soldier = MissionPrefabs.Soldier<InputSoldierController, InputBehaviorTree>(go, new CharacterInfo { hp = 100, currentHp = 100, power = 100, rage = 1 }, MissionPrefabs.GunInfo(3, 10));
        soldier.camp = Camp.Camp0;
        new GameObject("_PlayerBlindageGroup").AddComponent<PlayerBlindageGroup>().defaultBlindage = here;
        here.IsAvailable = false;
        soldier.weapons.Add(MissionPrefabs.Gun<MachineGun>(go, MissionPrefabs.GunInfo(5, 10)));
        go.SetActive(true);
        playerCamp.AddCombatant(soldier);
        manager.inputController = soldier;
        Host.Frame();
    }

    /// <summary>
    /// Runs frames until the player's soldier is in the state, for at most the given seconds.
    /// </summary>
    void Reach(CombatantStateType state, float seconds)
    {
        float end = Time.time + seconds;
        while (soldier.CurrentEnum != state && Time.time < end)
        {
            Host.Frame();
        }
        Assert.Equal(state, soldier.CurrentEnum);
    }

    [Fact]
    public void EachHudButtonReachesThePlayersSoldier()
    {
        PlayerSoldier();
        CarrierCombatantController enemy = Enemy(new Vector3(0, 0, 10), 1000);
        var states = new List<CombatantStateType>();
        soldier.onItemEvent += (item, state) => states.Add(state);

        // Holding fire empties the gun shot by shot at the enemy, reloads and goes on.
        GameObject fire = GameObjectPool.Instance.Find("war_01_fire_01");
        Press(fire, true);
        Assert.True(soldier.Attacking);
        Reach(CombatantStateType.Reload, 2f);
        Assert.True(enemy.characterInfo.currentHp < 1000);
        Until(() => soldier.weapon.weaponInfo.currentCart == 3, 1f);
        Reach(CombatantStateType.Attack, 0.5f);
        Press(fire, false);
        Assert.False(soldier.Attacking);
        Reach(CombatantStateType.Aim, 0.5f);

        // Crouch drops back into cover.
        Press(GameObjectPool.Instance.Find("war_01_crouch_01"), true);
        Reach(CombatantStateType.Crouch, 1f);

        // The change button takes the next gun in hand, the reload button refills it.
        AbsWeapon first = soldier.weapon;
        Press(GameObjectPool.Instance.Find("war_01_change_01"), true);
        Assert.Same(soldier.weapons[1], soldier.weapon);
        Reach(CombatantStateType.Change, 1f);
        Reach(CombatantStateType.Crouch, 1f);
        soldier.weapon.weaponInfo.currentCart = 1;
        Press(GameObjectPool.Instance.Find("war_01_reload_01"), true);
        Until(() => soldier.weapon.weaponInfo.currentCart == 5, 1f);
        Press(GameObjectPool.Instance.Find("war_01_gun2D_01"), true);
        Assert.Same(first, soldier.weapon);

        // The first skill slot fires the first skill of the game context, the rocket.
        GameObjectPool.Instance.Find("war_01_item_bg_01").SendMessage("OnClick");
        Reach(CombatantStateType.UseSkill, 1f);
        Reach(CombatantStateType.Crouch, 1f);

        // The move buttons run to the cover on the left (btn52) and on the right (btn51).
        Press(GameObjectPool.Instance.Find("war_01_btn52"), true);
        Reach(CombatantStateType.Goto, 1f);
        Assert.Same(left, soldier.blindage);
        Assert.False(left.IsAvailable);
        Assert.True(here.IsAvailable);
        Reach(CombatantStateType.Crouch, 3f);
        Press(GameObjectPool.Instance.Find("war_01_btn51"), true);
        Reach(CombatantStateType.Goto, 1f);
        Assert.Same(here, soldier.blindage);
    }

    /// <summary>
    /// A blast takes the loss off the player's HP.
    /// </summary>
    void Hurt(int loss)
    {
        new IntOperator("CURRENT_HP", -loss, ValueTypeTest.Value).Operate(player);
    }

    [Fact]
    public void TheCarriersShieldButtonAndKeysRaiseATimedShieldThatCutsDamageAndCoolsDown()
    {
        Player(Gun(30, 10, 0));
        GameObject shield = GameObjectPool.Instance.Find("war_01_shield_01");

        // Up for player_shield_time (3 s): a loss of 40 is cut by player_shield_def (0.75) to 10.
        Press(shield, true);
        Hurt(40);
        Assert.Equal(90, player.characterInfo.currentHp);
        Frames(3f);
        Hurt(40);
        Assert.Equal(50, player.characterInfo.currentHp);

        // Its cooldown (player_shield_cold, 10 s) runs from when it went up: pressing again before
        // that, by button or by the space key, does nothing.
        Press(shield, true);
        Input.Press(KeyCode.Space);
        Frames(0.1f);
        Hurt(20);
        Assert.Equal(30, player.characterInfo.currentHp);
        Frames(7f);
        Input.Press(KeyCode.Space);
        Frames(0.1f);
        Hurt(20);
        Assert.Equal(25, player.characterInfo.currentHp);

        // F holds fire down and lets it go.
        Input.Press(KeyCode.F);
        Host.Frame();
        Assert.True(player.Attacking);
        Host.Frame();
        Assert.False(player.Attacking);
    }

    static UISprite Sprite(string name, Transform parent)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        return go.AddComponent<UISprite>();
    }

    /// <summary>
    /// The guide overlay of the playing scene: its dark layer, its text, its arrows and the point.
    /// </summary>
    internal static void Guider()
    {
        GameObject go = new GameObject("_UIGuider");
        go.SetActive(false);
        UIGuider guider = go.AddComponent<UIGuider>();
        guider.panelGo = new GameObject("guide_panel");
        guider.blackBg = Sprite("guide_black", go.transform).gameObject;
        guider.guideContent = new GameObject("guide_content").AddComponent<UILabel>();
        guider.guideContentFrame = Sprite("guide_frame", go.transform);
        guider.arrowBottomRight = Arrow(go);
        guider.arrowTopRight = Arrow(go);
        guider.arrowBottomLeft = Arrow(go);
        guider.arrowTopLeft = Arrow(go);
        guider.point = new UIGuider.Point { point = Sprite("point", go.transform), frame1 = Sprite("frame1", go.transform), frame2 = Sprite("frame2", go.transform), frame3 = Sprite("frame3", go.transform) };
        go.SetActive(true);
    }

    static UIGuider.Arrow Arrow(GameObject guider)
    {
        UISprite sprite = Sprite("arrow", guider.transform);
        return new UIGuider.Arrow { arrowSprite = sprite, arrowPosition = sprite.gameObject.AddComponent<TweenPosition>() };
    }

    /// <summary>
    /// The bone path of a soldier rig down to the head, under go.
    /// </summary>
    static void Rig(GameObject go)
    {
        Transform parent = go.transform;
        foreach (string bone in new[] { "Bip001", "Bip001 Pelvis", "Bip001 Spine", "Bip001 Spine1", "Bip001 Neck", "Bip001 Head" })
        {
            GameObject child = new GameObject(bone);
            child.transform.parent = parent;
            child.transform.localPosition = Vector3.zero;
            parent = child.transform;
        }
    }

    /// <summary>
    /// An enemy soldier of mission 01, rigged, the grenade its skill, slow to act on its own, at
    /// a cover of its own, and held by the recycler as the spawn point hands it out.
    /// </summary>
    AISoldierController Foe(Vector3 position)
    {
        MissionPrefabs.CoverAt(position);
        GameObject go = new GameObject("enemy");
        go.SetActive(false);
        go.transform.position = position;
        Rig(go);
        AISoldierController foe = MissionPrefabs.Soldier<AISoldierController, AISoldierBehaviorTree>(go, new CharacterInfo { hp = 20, power = 1, rage = 0.01f, SkillInfo_ID_1 = "SkillInfo_03", SkillInfo_ID_2 = "", SkillInfo_ID_3 = "" }, MissionPrefabs.GunInfo(30, 1));
        go.SetActive(true);
        foe.recycleItem = new GameObjectRecycle.GoRecycleItem { go = go, isUsing = true };
        enemyCamp.AddCombatant(foe);
        return foe;
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void MissionOnesTutorialTakesThePlayerThroughItsStepsInOrder(bool moveTappedBeforeTheFreeze)
    {
        Context.tutorials_all = true;
        Context.tutorials_playing = false;
        foreach (string name in new[] { "war_01panel", "finger", "finger_left", "finger_right", "player_drag",
            "lose_01_btn02", "lose_01_btn12", "lose_01_btn11", "win_01_btn02", "win_01_btn12", "win_01_btn03", "win_01_btn13" })
        {
            Pooled(name);
        }
        // The right move button holds its box, a button of its own.
        Button("war_01_btn51box").transform.parent = GameObjectPool.Instance.Find("war_01_btn51").transform;
        GameObject follow = Pooled("follow");
        follow.AddComponent<UISprite>();
        follow.AddComponent<TweenAlpha>();
        Guider();
        PlayerSoldier();
        AISoldierController target = Foe(new Vector3(0, 0, 10));
        AISoldierController sniped = Foe(new Vector3(-10, 0, 10));
        AISoldierController thrower = Foe(new Vector3(10, 0, 10));
        GameObject go = new GameObject("PlayingTutorialManager");
        go.AddComponent<GameObjectPoolRegister>();
        PlayingTutorialManager tutorials = go.AddComponent<PlayingTutorialManager>();
        var steps = new List<string>();
        var throws = new List<CombatantStateType>();
        thrower.onItemEvent += (item, state) => throws.Add(state);
        Host.Frame();
        System.Action note = () =>
        {
            string step = tutorials.currentTutorial == null ? "none" : tutorials.currentTutorial.GetType().Name;
            if (steps.Count == 0 || steps[steps.Count - 1] != step) steps.Add(step);
        };

        // The opening waits for the game's start, then 3 s; then the player is to turn the view
        // onto the first enemy.
        AimAt(new Vector3(0, 50, 10));
        note();
        Frames(1f);
        note();
        manager.currentEvent = GameEvent.GameEventType.GameStart;
        Frames(2.9f);
        note();
        Frames(0.2f);
        note();
        AimAt(target.transform.position);
        Host.Frame();
        note();

        // Standing up: the guide's copy of the fire button aims at the enemy.
        GameObject.Find("war_01_fire_01_guide").SendMessage("OnClick");
        Reach(CombatantStateType.Aim, 0.5f);
        Frames(0.5f);
        note();

        // Fire: holding the guide's fire button kills the enemy, which ends the step.
        Press(GameObject.Find("war_01_fire_01_guide"), true);
        Frames(1f);
        note();
        Assert.Equal(1, Context.GetKv<int>("og_enemy_killed"));
        Assert.False(soldier.Attacking);

        // Crouch: the guide's crouch button drops the player into cover.
        Frames(0.4f);
        GameObject.Find("war_01_crouch_01_guide").SendMessage("OnClick");
        Reach(CombatantStateType.Crouch, 0.5f);
        note();

        // Reload: half a second on, the guide's reload button refills the gun; then the third
        // enemy is made to throw grenades at the player, and 3 s on the step ends.
        Frames(0.6f);
        GameObject.Find("war_01_reload_01_guide").SendMessage("OnClick");
        Until(() => soldier.weapon.weaponInfo.currentCart == 3, 1f);
        Frames(3f);
        Assert.Contains(CombatantStateType.UseSkill, throws);
        Assert.Equal(0.01f, thrower.characterInfo.rage);
        Assert.Equal(1, thrower.characterInfo.power);
        note();

        // Skill: the guide's skill slot fires the player's first skill, the rocket.
        throws.Clear();
        GameObject.Find("war_01_item_bg_01_guide").SendMessage("OnClick");
        Reach(CombatantStateType.UseSkill, 0.5f);
        note();

        // Move: the thrower throws again and the game stands still until the guide's move button
        // (or its box) runs the player to the next cover; a tap before the freeze comes keeps the
        // game going.
        Frames(moveTappedBeforeTheFreeze ? 0.1f : 0.4f);
        if (!moveTappedBeforeTheFreeze)
        {
            Assert.Contains(CombatantStateType.UseSkill, throws);
            Assert.Equal(0f, Time.timeScale);
        }
        GameObject.Find("war_01_btn51box_guide").SendMessage("OnClick");
        Frames(moveTappedBeforeTheFreeze ? 0.4f : 0f);
        Assert.Equal(1f, Time.timeScale);
        Reach(CombatantStateType.Goto, 1f);
        Assert.Same(right, soldier.blindage);
        note();

        // The run ends crouching in the new cover.
        Reach(CombatantStateType.Crouch, 3f);

        // Weapon change: every gun is left two rounds; 2 s on, the guide's change button takes the
        // next gun in hand.
        Assert.Equal(2, soldier.weapons[1].weaponInfo.currentCart);
        Frames(2f);
        GameObject.Find("war_01_change_01_guide").SendMessage("OnClick");
        Host.Frame();
        Assert.Same(soldier.weapons[1], soldier.weapon);
        note();

        // Sniper: the view is turned onto the first enemy left, the player's gun turning with it
        // (as the aim rig of the player's prefab carries it; the test does not build that rig);
        // the guide's fire button, a moment later, aims at it and leaves the result screens only
        // a way on; holding fire kills it.
        AimAt(sniped.transform.position);
        soldier.transform.LookAt(sniped.transform.position);
        Host.Frame();
        note();
        Frames(0.2f);
        GameObject.Find("war_01_fire_01_guide").SendMessage("OnClick");
        Frames(0.3f);
        Assert.Equal(CombatantStateType.Aim, soldier.CurrentEnum);
        Assert.Equal("NEXT", GameObjectPool.Instance.FindComponent<UILabel>("lose_01_btn11").text);
        Assert.False(GameObjectPool.Instance.FindComponent<UIWidget>("win_01_btn02").enabled);
        note();
        Press(GameObject.Find("war_01_fire_01_guide"), true);
        Until(() => Context.GetKv<int>("og_enemy_killed") == 2, 1f);
        Host.Frame();
        Assert.Equal(CombatantStateType.Die, sniped.CurrentEnum);
        Assert.False(soldier.Attacking);
        note();

        // Crouch again, and the chain ends: the drag widget is back and the tutorial is stored as
        // done.
        Assert.False(GameObjectPool.Instance.FindComponent<UIWidget>("player_drag").enabled);
        Frames(0.4f);
        GameObject.Find("war_01_crouch_01_guide").SendMessage("OnClick");
        Reach(CombatantStateType.Crouch, 0.5f);
        note();

        Assert.Equal(new[] { "WaitStart", "NormalDrag", "NormalStandUp", "NormalFire", "NormalCrouch", "NormalReload", "NormalSkill", "NormalMove",
            "NormalChangeWeapon", "NormalSniperDrag", "NormalSniperAim", "NormalSniperFire", "NormalSniperCrouch", "none" }, steps.ToArray());
        Assert.True(GameObjectPool.Instance.FindComponent<UIWidget>("player_drag").enabled);
        Assert.True(Context.tutorials_playing);
    }

    static PlayingTutorialManager Tutorials(int mission)
    {
        Singleton<Jalrinor.Scenes.SceneManager>.Instance.SetSceneParam("ShooterPlaying", new PlayingSceneParam { missionInfo = ShooterData.Instance.GetMissionInfos()[mission] });
        GameObject go = new GameObject("PlayingTutorialManager");
        go.AddComponent<GameObjectPoolRegister>();
        PlayingTutorialManager tutorials = go.AddComponent<PlayingTutorialManager>();
        Host.Frame();
        return tutorials;
    }

    [Fact]
    public void AMissionsTutorialRunsOnlyWhileTutorialsAreOnAndItsOwnFlagIsNotSet()
    {
        Context.tutorials_all = true;
        Context.tutorials_playing = true;
        Assert.False(Tutorials(0).IsRunning());
        Context.tutorials_all = false;
        Context.tutorials_playing = false;
        Assert.False(Tutorials(0).IsRunning());

        // Mission 03 has the gatling steps under their own flag; mission 04 has none.
        Context.tutorials_all = true;
        Context.tutorials_playing = true;
        Context.tutorials_playing_gatling = false;
        PlayingTutorialManager gatling = Tutorials(2);
        Assert.True(gatling.IsRunning());
        Assert.Equal("GatlingDrag", gatling.currentTutorial.GetType().Name);
        Assert.False(Tutorials(3).IsRunning());
    }
}
