/*
 * Provides get-or-add helpers for components on a GameObject, keyed by generic type, by type name
 * or by Type. Each helper looks for an existing component first and adds one only when none is
 * found. Repeated calls therefore return the same component instead of stacking duplicates.
 */
using System;
using UnityEngine;
namespace yX.Core
{
    /// <summary>
    /// 类扩赞
    /// </summary>
    internal static class GameObjectExtensions
    {
        /// <summary>
        /// 返回Go对象上类型为T的Comment，如果没有，则Add到go对象上，典型用法GetMonoBehaiour。
        /// </summary>
        /// <param name="go">对象go</param>
        internal static T GetComponentOrNew<T>(this GameObject go)
            where T:UnityEngine.Component
        {
            var component = go.GetComponent<T>();
            if (component == null) {
                component = go.AddComponent<T>();
            }
            return component;
        }



        /// <summary>
        /// 返回Go对象上类型为typeName的UnityEnging.Component，如果没有，则Add到go对象上。
        /// </summary>
        /// <param name="go">对象go</param>
        internal static T GetComponentOrNew<T>(this GameObject go, string typeName)
            where T : UnityEngine.Component
        {
            var component= go.GetComponent(typeName);
            if (component == null)
            {
                component = go.AddComponent(typeName);
            }
            
            // The lookup is by name, so if the component found or added is not a T, the result is
            // null while the component stays on the object.
            return component as T;
        }

        /// <summary>
        /// 返回Go对象上类型为typeName的UnityEnging.Component，如果没有，则Add到go对象上。
        /// </summary>
        /// <param name="go">对象go</param>
        internal static UnityEngine.Component GetComponentOrNew(this GameObject go, string typeName)
        {
            var component = go.GetComponent(typeName);
            if (component == null)
            {
                component = go.AddComponent(typeName);
            }

            return component;
        }

        internal static T GetComponentOrNew<T>(this GameObject go, Type type)
            where T : UnityEngine.Component
        {
            var component = go.GetComponent(type);
            if (component == null)
            {
                component = go.AddComponent(type);
            }

            // Likewise, a type that is not T gives null, although the component is still found or
            // added.
            return component as T;
        }

        internal static UnityEngine.Component GetComponentOrNew(this GameObject go, Type type)
        {
            var component = go.GetComponent(type);
            if (component == null)
            {
                component = go.AddComponent(type);
            }

            return component;
        }
    }
}
