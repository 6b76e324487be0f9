using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Jalrinor.GameObjects
{
    /// <summary>
    /// A row of game objects, one per item, shown in front of goCamera: the current one sits at
    /// positionOffset from the camera turned by eulerOffset, and the others lie gameObjectGap apart
    /// per index. Indices wrap around at both ends of the list.
    /// </summary>
    public abstract class AbsGameObjectList<T> : MonoBehaviour
    {
        public List<T> items;

        public GameObject[] gameObjects;

        public int currentIndex;

        public Camera goCamera;

        public Vector3 positionOffset;

        public Vector3 eulerOffset;

        public Vector3 gameObjectGap = Vector3.right;

        /// <summary>
        /// Seconds a scroll from one index to another takes.
        /// </summary>
        public float scrollTime = 0.3f;

        /// <summary>
        /// Makes the game object that shows t.
        /// </summary>
        public abstract GameObject Load(T t);

        public abstract void Goto(int index);

        public void Next()
        {
            ScrollTo(currentIndex + 1);
        }

        public void Last()
        {
            ScrollTo(currentIndex - 1);
        }

        public virtual void ScrollTo(int index)
        {
            StartCoroutine(ScrollToC(index));
        }

        /// <summary>
        /// Moves the row so the object at index comes to the current spot, then makes it current.
        /// </summary>
        public virtual IEnumerator ScrollToC(int index)
        {
            index = CalcIndex(index);
            float from = currentIndex;
            float usedTime = 0f;
            while (usedTime < scrollTime)
            {
                usedTime += Time.deltaTime;
                Place(Mathf.Lerp(from, index, usedTime / scrollTime));
                yield return null;
            }
            currentIndex = index;
        }

        /// <summary>
        /// Wraps index into the list, so one past the end is 0 and -1 is the last.
        /// </summary>
        public int CalcIndex(int index)
        {
            int count = items.Count;
            return (index % count + count) % count;
        }

        private void Place(float position)
        {
            Transform cameraTransform = goCamera.transform;
            for (int i = 0; i < gameObjects.Length; i++)
            {
                if (gameObjects[i] != null)
                {
                    gameObjects[i].transform.position = cameraTransform.position + cameraTransform.rotation * (positionOffset + (i - position) * gameObjectGap);
                    gameObjects[i].transform.eulerAngles = cameraTransform.eulerAngles + eulerOffset;
                }
            }
        }
    }
}
