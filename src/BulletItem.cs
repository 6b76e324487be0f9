/*
 * Flings a small object from a point in a random direction with a random rotation, moves it each
 * frame on game time, and destroys it 1.5 s after launch.
 */
using UnityEngine;
using Jalrinor.Cs;

public class BulletItem : AbsItem
{
    public Vector3 origPosition;
    public Vector3 currentPosition;
    public Vector3 velocity;
    public bool started = false;
    public float currentTime = 0;
    public float velocityScale = 5;
    public float gravity = -9.8f;

    /// <summary>
    /// Unity calls this empty Start, so nothing moves until Start(Vector3) sets started.
    /// </summary>
    void Start()
    {
    }

    public void Start(Vector3 origPosition)
    {
        this.origPosition = origPosition;
        this.velocity = Random.onUnitSphere * velocityScale;
        currentTime = 0;
        started = true;

        SingletonScript<Handler>.Instance.HandleDelay(message =>
        {
            Destroy(gameObject);
        }, 1.5f);

        selfTransform.rotation = Random.rotation;
    }

    void Update()
    {
        if (started)
        {
            currentTime += SingletonScript<GameManager>.Instance.DeltaTimeGame;
            currentPosition = origPosition + velocity * currentTime;
            // Height drops by half gravity times elapsed time squared: at t = 0.5 the offset is
            // -1.225 on top of the velocity term.
            currentPosition.y += 0.5f * gravity * currentTime * currentTime;
            selfTransform.position = currentPosition;
        }
    }
}
