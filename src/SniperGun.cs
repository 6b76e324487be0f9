/*
 * Sniper gun with a laser sight. Use turns the line on, LateUpdate stretches it from the muzzle to
 * the raycast hit, and the line is turned off once the base use coroutine finishes.
 */
using UnityEngine;
using System.Collections;
using Jalrinor.Cs;
using Jalrinor.Events;
using System.Collections.Generic;
using Jalrinor.Res;

public class SniperGun : AbsGun
{
    public LineRenderer laserLine;
    public AbsShooterHit hit;

    public override void Awake()
    {
        base.Awake();
        // The laser is created only when none is assigned, the system level is high, and the
        // loaded scene is not ShooterMain.
        if (laserLine == null && SysInfoManager.IsSysLevelHigh && Application.loadedLevelName != "ShooterMain")
        {
            laserLine = ResManager.InstantiateComponent<LineRenderer>("Prefabs/Weapon/Laser");
            laserLine.transform.parent = this.transform;
            laserLine.enabled = false;
        }
    }

    public override void Fire(IWeaponHolder holder)
    {
        base.Fire(holder);
        
    }

    public override void LateUpdate()
    {
        base.LateUpdate();
        if (laserLine != null)
            if (laserLine.enabled)
            {
                Ray r = new Ray(firePosition.transform.position, firePosition.transform.forward);
                // On a miss, the line keeps its previous end points.
                if (ShooterHitHelper.Raycast(r, out hit))
                {
                    laserLine.SetPosition(0, firePosition.transform.position);
                    laserLine.SetPosition(1, hit.point);
                }
            }
    }

    public override void Recoil(IWeaponHolder holder)
    {
        base.Recoil(holder);
    }

    public override IEnumerator Use(IWeaponHolder holder)
    {
        var play = base.Use(holder);
        if (laserLine != null)
            laserLine.enabled = true;
        // AI holders wait one second with the laser on before the base use steps run.
        if (holder is AISoldierController)
            yield return new WaitForSeconds(1);
        while (play != null && play.MoveNext())
            yield return play.Current;
        if (laserLine != null)
            laserLine.enabled = false;
    }
}
