/*
 * Turns resource paths into loaded or instantiated objects through Resources; only the
 * asynchronous route also reads asset bundles from files under the persistent data folder.
 * Synchronous calls log a miss and return null, and the component overloads build on the generic
 * Instantiate. InstantiateAsync runs its work as a coroutine on the Handler singleton and hands
 * the result to a callback.
 */
using System;
using System.Collections;
using UnityEngine;
using Jalrinor.Cs;
using Object = UnityEngine.Object;

namespace Jalrinor.Res
{
    /// <summary>
    /// Loads and instantiates resources by path. A path "r://bundle.asset" names an asset inside a
    /// downloaded asset bundle; any other path is a Resources path. A missing resource is logged
    /// and gives null.
    /// </summary>
    public static class ResManager
    {
        private const string BUNDLE = "r://";

        public static T Load<T>(string path) where T : Object
        {
            T res = Resources.Load(path, typeof(T)) as T;
            if (res == null)
            {
                Debug.LogError("ResManager: no resource at " + path);
            }
            return res;
        }

        public static Object Instantiate(string path)
        {
            return Instantiate<Object>(path);
        }

        public static T Instantiate<T>(string path) where T : Object
        {
            // When the typed load finds nothing, an untyped load of the same path is tried; the
            // copy is then cast with as, so a copy that is not a T comes back as null instead of
            // throwing.
            Object res = Resources.Load(path, typeof(T)) ?? Resources.Load(path);
            if (res == null)
            {
                Debug.LogError("ResManager: no resource at " + path);
                return null;
            }
            return Object.Instantiate(res) as T;
        }

        public static T InstantiateComponent<T>(string path) where T : Component
        {
            return InstantiateComponent(path, typeof(T)) as T;
        }

        public static Component InstantiateComponent(string path, Type type)
        {
            GameObject go = Instantiate<GameObject>(path);
            // A missing prefab gives null here instead of a null dereference.
            return go != null ? go.GetComponent(type) : null;
        }

        public static T InstantiateComponent<T>(GameObject prefab) where T : Component
        {
            return (Object.Instantiate(prefab) as GameObject).GetComponent<T>();
        }

        /// <summary>
        /// The component on the prefab itself, not on a copy.
        /// </summary>
        public static T LoadComponent<T>(string path) where T : Component
        {
            return Load<T>(path);
        }

        public static void InstantiateAsync<T>(string path, Action<T> onLoaded) where T : Object
        {
            InstantiateAsync(path, obj => {
                if (onLoaded != null)
                {
                    onLoaded(obj as T);
                }
            });
        }

        /// <summary>
        /// Instantiates in a later frame and hands the copy to onLoaded, which may be null.
        /// </summary>
        public static void InstantiateAsync(string path, Action<Object> onLoaded)
        {
            SingletonScript<Handler>.Instance.StartCoroutine(InstantiateC(path, onLoaded));
        }

        private static IEnumerator InstantiateC(string path, Action<Object> onLoaded)
        {
            // Waiting one frame means onLoaded is never called within the InstantiateAsync call
            // itself.
            yield return null;
            Object obj = null;
            if (path.StartsWith(BUNDLE))
            {
                string name = path.Substring(BUNDLE.Length);
                int dot = name.IndexOf('.');
                WWW www = new WWW("file://" + Application.persistentDataPath + "/" + AssetBundleLoader.Instance.GetAssetBundleNameWithExt(name.Substring(0, dot)));
                yield return www;
                // A failed download leaves no bundle and is reported like a missing asset, with
                // the download error appended.
                Object res = www.assetBundle != null ? www.assetBundle.Load(name.Substring(dot + 1)) : null;
                if (res == null)
                {
                    Debug.LogError("ResManager: no asset at " + path + " " + www.error);
                }
                else
                {
                    obj = Object.Instantiate(res);
                }
            }
            else
            {
                obj = Instantiate(path);
            }
            // On any failure the callback still runs, with null.
            if (onLoaded != null)
            {
                onLoaded(obj);
            }
        }
    }
}
