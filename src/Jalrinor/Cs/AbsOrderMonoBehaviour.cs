using UnityEngine;

namespace Jalrinor.Cs
{
    /// <summary>
    /// A behaviour run by OrderMonoBehaviourManager in list order instead of by the engine: each
    /// Order method is called from the manager's message of the same name. Subclasses override the
    /// steps they need.
    /// </summary>
    public abstract class AbsOrderMonoBehaviour : MonoBehaviour
    {
        public virtual void OrderAwake()
        {
        }

        public virtual void OrderStart()
        {
        }

        public virtual void OrderUpdate()
        {
        }

        public virtual void OrderLateUpdate()
        {
        }

        public virtual void OrderOnDestroy()
        {
        }
    }
}
