/*
 * Bullet that each frame moves its transform forward by Speed units per second and takes that same
 * distance off Dist.
 */
using UnityEngine;

public class GunBullet : SimpleBullet
{
    public float Speed = 1f;
    public float Dist = 5f;
    public float MaxDist = 5f;
    RaycastHit hitInfo;
    Transform tr;
    private new void OnEnable()
    {
        tr = transform;
    }
    private void Update()
    {
        tr.position += tr.forward* Speed * Time.deltaTime;
        Dist -= Speed * Time.deltaTime;
    }
}
