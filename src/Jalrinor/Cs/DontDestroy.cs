/*
 * Keeps one persistent MonoBehaviour per subclass type, since each closed generic type has its own
 * static slot. The first instance to Awake is registered, and later ones destroy their whole
 * GameObject. GetInstance adds the component to the object returned for "_DontDestroy" when
 * nothing is registered yet.
 */
using UnityEngine;
using Jalrinor.Components;
using Jalrinor.GameObjects;
using static Dev;

namespace Jalrinor.Cs
{
    /// <summary>
    /// Dont destroy.
    /// </summary>
    public class DontDestroy<Instance> : MonoBehaviour where Instance : DontDestroy<Instance>
    {
        private static Instance sInstance;

        /// <summary>
        /// Awake this instance.
        /// </summary>
        public virtual void Awake()
        {
            // The check against this lets Awake run again on the registered instance without
            // destroying it.
            if (sInstance == null || sInstance == this)
            {
                sInstance = this as Instance;
            }
            else
            {
                Log.D("Destroy:" + gameObject.name + ":" + this.GetType().Name);
                GameObject.DestroyObject(gameObject);
            }
            GameObject.DontDestroyOnLoad(gameObject);
        }

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <returns>The instance.</returns>
        public static Instance GetInstance()
        {
            if (sInstance == null)
            {
                Instance instance = ComponentHelper.Get<Instance>(GameObjectHelper.FindOrNew("_DontDestroy"));
                sInstance = instance;
                return instance;
            }

            return sInstance;
        }
    }
}
