/*
 * MonoBehaviour singleton with one static instance per subclass type. Instance adds the component,
 * when none is registered, to the object returned for "_" plus the type name. Awake registers the
 * first instance it sees, and a later duplicate destroys either only itself or its whole
 * GameObject, depending on IsDestroyGameObject.
 */
using UnityEngine;
using Jalrinor.GameObjects;
using Jalrinor.Components;

namespace Jalrinor.Cs
{
    public class SingletonScript<TInstance> : MonoBehaviour where TInstance : SingletonScript<TInstance>
    {
        /// <summary>
        /// 当场景切换的时候是否销毁物体
        /// </summary>
        public bool IsDontDestroy = false;

        /// <summary>
        /// 如果是Destroy掉，是否同时Destroy掉Gameobject
        /// </summary>
        public bool IsDestroyGameObject = false;

        private static TInstance sInstance;

        public static TInstance Instance
        {
            get {
                if (sInstance == null)
                {
                    sInstance = ComponentHelper.Get<TInstance>(GameObjectHelper.FindOrNew("_" + typeof(TInstance).Name));
                }
                return sInstance;
            }
        }

        public virtual void Awake()
        {
            // The check against this lets Awake run again on the registered instance without
            // destroying it.
            if(sInstance == null || sInstance == this)
            {
                sInstance = this as TInstance;
            }
            else
            {
                if(IsDestroyGameObject)
                {
                    GameObject.Destroy(gameObject);
                }
                else
                {
                    GameObject.Destroy(this);
                }
            }
            // Duplicates reach this too, so each instance's own IsDontDestroy flag decides whether
            // its GameObject is kept across scene loads.
            if(IsDontDestroy)
            {
                GameObject.DontDestroyOnLoad(gameObject);
            }
        }
    }
}
