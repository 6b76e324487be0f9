/*
 * Attaches to the sound manager's transform, assigned before base Awake runs.
 */
using UnityEngine;
using Jalrinor.Cs;

public class SoundAttach : Attach
{
    public override void Awake()
    {
        this.itemTrans = SingletonScript<ShooterSoundManager>.Instance.transform;
        base.Awake();
    }
}
