using System.Collections.Generic;
using UnityEngine;

namespace Jalrinor.GameObjects
{
    /// <summary>
    /// Keeps the items it has handed out and hands back a released one before making a new one.
    /// </summary>
    public abstract class AbsRecycle<T> where T : AbsRecycleItem
    {
        public List<T> items = new List<T>();

        public abstract T NewRecycleItem(GameObject newGo);

        /// <summary>
        /// The first item not in use, or else a new item around a copy of prefab; either way it is
        /// retained before it is returned.
        /// </summary>
        public T Retain(GameObject prefab)
        {
            foreach (T item in items)
            {
                if (!item.IsUsing())
                {
                    item.Retain();
                    return item;
                }
            }
            T newItem = NewRecycleItem((GameObject)Object.Instantiate(prefab));
            items.Add(newItem);
            newItem.Retain();
            return newItem;
        }
    }
}
