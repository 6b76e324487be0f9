using UnityEngine;
using Jalrinor.Shooter.Skills;
using Jalrinor.Cs;

/// <summary>
/// A rocket: once used it flies straight from srcPosition to dstPosition on game time and blows up
/// there, hurting everything of the other camps within radius.
/// </summary>
public class RpgItem : AbsSkillItem
{
    public bool started;

    public Vector3 srcPosition;
    public Vector3 dstPosition;

    public float velocity = 30f;
    public float radius = 4f;

    public float currentTime;
    public float totalTime;

    void Explode()
    {
        started = false;

        SingletonScript<GameManager>.Instance.RpgExplode(this);

        Destroy(gameObject);
    }

    void Update()
    {
        if (started)
        {
            currentTime += SingletonScript<GameManager>.Instance.DeltaTime;

            selfTransform.position = Vector3.Lerp(srcPosition, dstPosition, totalTime > 0 ? currentTime / totalTime : 1f);
            selfTransform.LookAt(dstPosition);

            if (currentTime >= totalTime)
            {
                Explode();
            }
        }
    }

    public override void Use(ISkillUser user)
    {
        AbsItem item = (AbsItem)user;

        camp = item.camp;

        started = true;

        totalTime = Vector3.Distance(srcPosition, dstPosition) / velocity;

        currentTime = 0;
    }
}
