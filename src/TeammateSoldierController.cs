/*
 * Drives a teammate soldier. Start fixes its stats, clones a head-tag panel and sends it to the
 * group's default blindage in the Goto state, and Update keeps that tag current. AttackC picks a
 * random enemy, eases the head and look-at targets onto the aim point, and then runs the weapon's
 * Use coroutine. Damage casts a ray from the weapon's fire point and passes any hit to
 * GameManager.Attack.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Jalrinor;
using Jalrinor.Cs;
using Jalrinor.Components;
using Jalrinor.Excel;
using Jalrinor.Shooter;
using Jalrinor.Shooter.Messages;
using Jalrinor.Shooter.Skills;
using Jalrinor.UI;

public class TeammateSoldierController :AbsSoldierController
{ 
    public TeammateTag teammateTag;

    //表情同步
    public DummyLookAt dummyLookAt;
    public LookAt      lookAt;

    UnityEngine.Camera UIcamera;

    public override IEnumerator AttackC()
    {
        //1 find Taget 
        Target = GameCommander.Instance.RandomEnemy(camp);
        // With no enemy in range of the camp, the attack ends at once and the look-at components
        // stay untouched.
        if (Target == null)
            yield break;


        dummyLookAt.enabled = true;
        lookAt.enabled = true;

        // Each frame closes 30% of the remaining gap, so a 1 m gap drops below 0.03 m after about
        // ten frames (0.7¹⁰ ≈ 0.028). Only dummyLookAt's distance ends the loop.
        while (Vector3.Distance(dummyLookAt.target, GetAimPosition()) > 0.03f)
        {
            dummyLookAt.target = Vector3.Lerp(dummyLookAt.target, GetAimPosition(), 0.3f);
            lookAt.target = Vector3.Lerp(lookAt.target, GetAimPosition(), 0.3f);
            yield return null;
        }

        if (weapon != null)
        {
            IEnumerator use = weapon.Use(this);
            // Steps the weapon's coroutine inline, so this attack waits until the weapon has
            // finished before releasing the look-at.
            while (use.MoveNext())
                yield return use.Current;
        }

        yield return new UnityEngine.WaitForSeconds(0.1f);

        dummyLookAt.enabled = false;
        lookAt.enabled = false;
    }
    
    //武器命中后计算伤害喝效果
    public override void Damage(IWeapon w)
    {
        AbsShooterHit shooterHit = null;
        // The ray starts at this soldier's own weapon fire point, not at the weapon passed in.
        Ray ray = new Ray(weapon.firePosition.transform.position, 
            weapon.firePosition.transform.forward);

        if (ShooterHitHelper.Raycast(ray, out shooterHit))
        {   
            GameManager.Instance.Attack(shooterHit.gameObject, gameObject, shooterHit);
        }
    }

    public override void OnDestroy()
    {
        teammateTag.OnDestroy();
    }

    public override void Start()
    {
        base.Start();

        // Takes the UI camera from the soldier's grandparent, so it relies on that hierarchy being
        // present.
        UIcamera = transform.parent.parent.GetComponent<UnityEngine.Camera>();

        messageTickers.AddTicker(MessageType.Aim, 1);
        characterInfo.hp = 10;
        characterInfo.currentHp = 10;
        characterInfo.atk = 1000;
        GameObject headGo = GameObjectPool.Instance.Find("enemy_info_02panel");
        // The pooled panel is cloned and placed beside the original, with rotation and scale reset
        // so it matches the UI root.
        GameObject headGoMark = UnityEngine.Object.Instantiate(headGo) as GameObject;
        headGoMark.transform.parent = headGo.transform.parent;
        headGoMark.transform.eulerAngles = Vector3.zero;
        headGoMark.transform.localScale = Vector3.one;
        teammateTag = new TeammateTag(this,
            UnityEngine.Camera.mainCamera,
            UIcamera,
            transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head/UITag"),
            headGoMark,
            characterInfo);
        teammateTag.Enabled = true;

        dummyLookAt = GetComponent<DummyLookAt>();
        lookAt      = GetComponent<LookAt>();

        blindage = TeammateBlindageGroup.Instance.defaultBlindage;
        object[] defaultState = new object[] { blindage };
        // Starts the soldier in the Goto state, heading to the default blindage.
        ChangeState(CombatantStateType.Goto, defaultState);

        // Registers with its camp's commander, which is presumably how RandomEnemy and other camp
        // queries come to include it.
        GameCommander.Instance.FindCampCommander(camp).AddCombatant(this);
    }

    public override void Update()
    {
        base.Update();
        teammateTag.Update();
    }

    public override IEnumerator UseSkillC(AbsSkill skill)
    {
        yield return null;
    }
}
