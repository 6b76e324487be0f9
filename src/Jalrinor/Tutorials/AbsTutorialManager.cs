using System.Collections.Generic;
using UnityEngine;

namespace Jalrinor.Tutorials
{
    /// <summary>
    /// Holds a scene's tutorial chain in the order Init adds the steps; a tutorial runs while
    /// currentTutorial is set.
    /// </summary>
    public abstract class AbsTutorialManager : MonoBehaviour
    {
        public AbsTutorial currentTutorial;

        private List<AbsTutorial> tutorials;

        /// <summary>
        /// Adds the steps with Add; called once, the first time the chain is needed.
        /// </summary>
        public abstract void Init();

        public void Add(AbsTutorial tutorial)
        {
            tutorial.tutorialManager = this;
            if (tutorials.Count > 0)
            {
                tutorials[tutorials.Count - 1].nextTutorial = tutorial;
            }
            tutorials.Add(tutorial);
        }

        /// <summary>
        /// The step of type T in the chain, or null.
        /// </summary>
        public T Get<T>() where T : AbsTutorial
        {
            return GetTutorials().Find(tutorial => tutorial is T) as T;
        }

        /// <summary>
        /// Starts the chain at its first step; an empty chain does nothing.
        /// </summary>
        public void StartTutorial()
        {
            if (GetTutorials().Count > 0)
            {
                tutorials[0].StartTutorial();
            }
        }

        public bool IsRunning()
        {
            return currentTutorial != null;
        }

        private List<AbsTutorial> GetTutorials()
        {
            if (tutorials == null)
            {
                tutorials = new List<AbsTutorial>();
                Init();
            }
            return tutorials;
        }
    }
}
