using System.Collections.Generic;
using UnityEngine;

namespace Jalrinor.GameObjects
{
    /// <summary>
    /// Finds GameObjects by name, creating a root object when none is found, and sets layers down a
    /// hierarchy.
    /// </summary>
    public static class GameObjectHelper
    {
        /// <summary>
        /// GameObject.Find sees only active objects, so an inactive object of that name gets a new twin.
        /// </summary>
        public static GameObject FindOrNew(this string name)
        {
            GameObject go = GameObject.Find(name);
            if (go == null)
            {
                go = new GameObject(name);
            }
            return go;
        }

        /// <summary>
        /// The first object in the list with that name, or null.
        /// </summary>
        public static GameObject GetGameObject(string name, List<GameObject> gameObjects)
        {
            foreach (GameObject go in gameObjects)
            {
                if (go != null && go.name == name)
                {
                    return go;
                }
            }
            return null;
        }

        public static void SetLayerRecursively(this GameObject go, int layer)
        {
            go.layer = layer;
            foreach (Transform child in go.transform)
            {
                SetLayerRecursively(child.gameObject, layer);
            }
        }
    }
}
