/*
 * Grenade skill item that flies along a ballistic arc from srcPosition to dstPosition, then
 * explodes. Use must come after both positions are set. It derives the flight time from the
 * horizontal distance and velocity.z, and the upward speed that lands it at dstPosition. Update
 * moves it while the flight lasts. Once the explode timer passes, it hands itself to
 * GameManager.GrenadeExplode and destroys its GameObject.
 */
using UnityEngine;
using Jalrinor.Shooter.Skills;
using Jalrinor.Cs;

public class GrenadeItem : AbsSkillItem
{
    public bool started;

    public Vector3 velocity = new Vector3(0, 19.6f, 10);

    public Vector3 srcPosition;
    public Vector3 dstPosition;

    public float currentTime;
    public float currentExplodeTime;

    public float totalTime = 2f;
    public float gravity = 9.8f;
    public float explodeTime = 8f;

    public float radius = 10f;

    Vector3 tempPosition = Vector3.zero;

    public GrenadeItem()
    {
    }

    public override void Awake()
    {
        base.Awake();

        selfTransform = transform;
    }

    void Explode()
    {
        started = false;

        SingletonScript<GameManager>.Instance.GrenadeExplode(this);

        Destroy(gameObject);
    }

    void Moving()
    {
        // Horizontal motion is linear in time, while height follows the parabola below; a flight
        // time of zero puts it straight at the target horizontally.
        float t = totalTime > 0 ? currentTime / totalTime : 1f;

        tempPosition.x = Mathf.Lerp(srcPosition.x, dstPosition.x, t);
        tempPosition.z = Mathf.Lerp(srcPosition.z, dstPosition.z, t);

        tempPosition.y = srcPosition.y + velocity.y * currentTime - 0.5f * gravity * Mathf.Pow(currentTime, 2);

        selfTransform.position = tempPosition;

        selfTransform.LookAt(dstPosition);

        currentTime += SingletonScript<GameManager>.Instance.DeltaTime;
    }

    void Update()
    {
        if (started && currentTime <= totalTime)
        {
            Moving();
        }

        if (started)
        {
            currentExplodeTime += SingletonScript<GameManager>.Instance.DeltaTime;

            // explodeTime is set equal to the flight time in Use, so the explosion comes on the
            // first frame after landing.
            if (currentExplodeTime > explodeTime)
            {
                Explode();
            }
        }
    }

    public override void Use(ISkillUser user)
    {
        // The cast throws if the user is not an AbsItem; the grenade takes over that item's camp.
        AbsItem item = (AbsItem)user;

        camp = item.camp;

        started = true;

        // Example: src (0,0,0), dst (0,0,20), velocity.z 10 gives totalTime 2.
        totalTime = Vector2.Distance(new Vector2(srcPosition.x, srcPosition.z), new Vector2(dstPosition.x, dstPosition.z)) / velocity.z;

        explodeTime = totalTime;

        currentTime = 0;
        currentExplodeTime = 0;

        if (totalTime > 0)
        {
            // Solves dst.y = src.y + vy·T − ½gT² for vy; for the example above, vy = (0 +
            // 0.5·9.8·4) / 2 = 9.8, so the height is 4.9 at one second and 0 at two seconds.
            velocity.y = (dstPosition.y - srcPosition.y + 0.5f * gravity * Mathf.Pow(totalTime, 2)) / totalTime;
        }
    }
}
