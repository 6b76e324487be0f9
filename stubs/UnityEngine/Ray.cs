// Stand-in for UnityEngine.Ray and UnityEngine.RaycastHit (the engine is not rebuilt): ray values for the game's scripts.
namespace UnityEngine
{
    public struct Ray
    {
        private Vector3 m_Direction;

        /// <summary>A ray from origin along direction; the direction is stored normalized, as in Unity.</summary>
        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            m_Direction = direction.normalized;
        }

        public Vector3 origin { get; set; }

        public Vector3 direction
        {
            get { return m_Direction; }
            set { m_Direction = value.normalized; }
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
    }
}
