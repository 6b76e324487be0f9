/*
 * Unity component holding a bullet's damage and force, both 20.
 */
using UnityEngine;

public class SimpleBullet : MonoBehaviour
{

    public float bulletDamage = 20.0f;
    protected float bulletForce = 20.0f;
}
