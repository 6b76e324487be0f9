using System;
using System.Reflection;
using UnityEngine;
using Jalrinor;
using Jalrinor.Cs;

namespace Jalrinor.Components
{
    /// <see cref="ComponentHelper"/>
    public static class ComponentHelper
    {
        /// <see cref="Get&lt;T&gt;(GameObject)"/>
        public static T Get<T>(this GameObject gameObject) where T : Component
        {
            // Looks up the component by type, and adds it by type.
            T component = gameObject.GetComponent(typeof(T)) as T;
            if (component == null)
            {
                // Adding by type works for namespaced components too.
                component = gameObject.AddComponent(typeof(T)) as T;
            }
            return component;
        }

        public static Component Get(GameObject gameObject, string name)
        {
            Component component = gameObject.GetComponent(name);
            if (component == null)
            {
                component = gameObject.AddComponent(name);
            }
            return component;
        }

        /// <summary>
        /// 获取组件，组件不存在，则添加
        /// </summary>
        /// <returns>
        /// </returns>
        /// <param name='gameObject'>
        /// Game object.
        /// </param>
        /// <param name='type'>
        /// Type.
        /// </param>
        public static Component Get(this GameObject gameObject, Type type)
        {
            Component component = gameObject.GetComponent(type);
            if (component == null)
            {
                component = gameObject.AddComponent(type);
            }
            return component;
        }


        /// <summary>
        /// 获取子节点的组件，组件不存在，则返回空
        /// </summary>
        /// <returns>The child.</returns>
        /// <param name="go">Go.</param>
        /// <param name="path">Path.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T GetChild<T>(GameObject go, string path) where T : Component
        {
            // Throws if the path is missing; returns null if the component is missing.
            return go.transform.Find(path).GetComponent<T>();
        }

        public static GameObject GetChild(GameObject go, string path)
        {
            return go.transform.Find(path).gameObject;
        }

        /// <summary>
        /// 获取子节点的组件，组件不存在，则使用Get<T>获取，如果不存在，则创建
        /// </summary>
        /// <returns>The or new.</returns>
        /// <param name="go">Go.</param>
        /// <param name="path">Path.</param>
        public static T GetChildOrNew<T>(GameObject go, string path) where T : Component
        {
            // Missing child gives null; a present child gets T added if needed.
            Transform childTransform = go.transform.Find(path);
            if (childTransform != null)
            {
                return ComponentHelper.Get<T>(childTransform.gameObject);
            }
            return null;
        }

        /// <summary>
        /// 设置GameObject中的所有某个类的对象的fieldInfoName变量为value
        /// </summary>
        /// <param name="gameObject">Game object.</param>
        /// <param name="fieldInfoName">Field info name.</param>
        /// <param name="value">Value.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static void SetFieldInChildren<T>(GameObject gameObject, string fieldInfoName, object value)
        {
            try
            {
                // get the type of specific class
                Type type = typeof(T);

                // use this type with GetComponents extension method
                Component[] components = gameObject.GetComponentsInChildren(type);

                // use the type for other reflection needs:
                FieldInfo info = type.GetField(fieldInfoName);

                //轮询全部组件，为他们设置某个值
                foreach (Component component in components)
                {
                    // Any exception stops the loop, leaving the remaining components unset.
                    info.SetValue(component, value);
                }
            }
            catch (Exception e)
            {
                Dev.Log.E(e.ToString());
            }
        }

        /// <summary>
        /// 设置GameObject的某个T类型组件中的属性
        /// </summary>
        /// <param name="gameObject">Game object.</param>
        /// <param name="propertyName">Property name.</param>
        /// <param name="value">Value.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static void SetProperty<T>(GameObject gameObject, string propertyName, object value)
        {
            try
            {
                // get the type of specific class
                Type type = typeof(T);
                // Only the first component of T on this object, not its children.
                Component component = gameObject.GetComponent(type);
                PropertyInfo propertyInfo = type.GetProperty(propertyName);
                propertyInfo.SetValue(component, value, null);
            }
            catch (Exception e)
            {
                Dev.Log.E(e.ToString());
            }
        }

        /// <summary>
        /// 设置GameObject中的所有类型T的组件的propertyName属性为value
        /// </summary>
        /// <param name="gameObject">Game object.</param>
        /// <param name="propertyName">Property name.</param>
        /// <param name="value">Value.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static void SetPropertyInChildren<T>(GameObject gameObject, string propertyName, object value)
        {
            try
            {
                // get the type of specific class
                Type type = typeof(T);

                // use this type with GetComponents extension method
                Component[] components = gameObject.GetComponentsInChildren(type);

                // use the type for other reflection needs:
                PropertyInfo propertyInfo = type.GetProperty(propertyName);

                //轮询全部组件，为他们设置某个值
                foreach (Component component in components)
                {
                    // Exceptions are logged, so a partial update is possible.
                    propertyInfo.SetValue(component, value, null);
                }
            }
            catch (Exception e)
            {
                Dev.Log.E(e.ToString());
            }
        }
    }
}
