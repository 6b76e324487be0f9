namespace Jalrinor.Tutorials
{
    /// <summary>
    /// One step of a tutorial chain; the manager links each step to the next one added after it.
    /// </summary>
    public abstract class AbsTutorial
    {
        public AbsTutorialManager tutorialManager;
        public AbsTutorial nextTutorial;

        private bool isDone;

        public virtual bool IsDone
        {
            get
            {
                return isDone;
            }
            set
            {
                isDone = value;
            }
        }

        public abstract void StartTutorial();

        public abstract void EndTutorial();

        public abstract void OnStart();

        public abstract void OnEnd();
    }
}
