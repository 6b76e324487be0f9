/*
 * Task that plays a named sound effect at a position when processed.
 */
using Jalrinor.Tasks;
using Jalrinor.Cs;
using UnityEngine;

public class SoundEffectTask : AbsNormalTask
{
    private string name;
    private Vector3 position;
    private bool isGetPosition;
    public SoundEffectTask(string name, Vector3 position, bool isGetPosition)
    {
        this.name = name;
        this.position = position;
        this.isGetPosition = isGetPosition;
    }

    public override void OnProccess()
    {
        // With isGetPosition set, the position comes from the task data under TaskKey.POSITION at
        // processing time, replacing the constructor value.
        if (this.isGetPosition)
            this.position = this.Get<Vector3>(TaskKey.POSITION);
        SingletonScript<ShooterSoundManager>.Instance.PlayEffect(this.name, this.position);
    }
}
