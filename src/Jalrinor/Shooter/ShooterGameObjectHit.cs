using UnityEngine;

namespace Jalrinor.Shooter
{
    /// <summary>
    /// A hit on a whole object rather than on a surface: the point is the object's position, the
    /// normal its forward axis, and there is no ray, so the distance is 0.
    /// </summary>
    public class ShooterGameObjectHit : AbsShooterHit
    {
        private GameObject go;

        public ShooterGameObjectHit(GameObject go)
        {
            this.go = go;
        }

        public override float distance
        {
            get
            {
                return 0f;
            }
        }

        public override GameObject gameObject
        {
            get
            {
                return go;
            }
        }

        public override Vector3 normal
        {
            get
            {
                return go.transform.forward;
            }
        }

        public override Vector3 point
        {
            get
            {
                return go.transform.position;
            }
        }
    }
}
