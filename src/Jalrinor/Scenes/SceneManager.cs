using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Jalrinor.Cs;

namespace Jalrinor.Scenes
{
    /// <summary>
    /// Loads scenes asynchronously with progress, start and stop callbacks, either directly or
    /// through a loading scene whose SceneLoading then loads targetLevelName, and keeps the
    /// parameters one scene leaves for another.
    /// </summary>
    public class SceneManager : Singleton<SceneManager>
    {
        /// <summary>
        /// The scene a loading scene goes on to.
        /// </summary>
        public string targetLevelName;

        private Dictionary<string, SceneParam> sceneParams = new Dictionary<string, SceneParam>();

        public SceneParam GetSceneParam(string sceneName)
        {
            SceneParam sceneParam;
            sceneParams.TryGetValue(sceneName, out sceneParam);
            return sceneParam;
        }

        public void SetSceneParam(string sceneName, SceneParam sceneParam)
        {
            sceneParams[sceneName] = sceneParam;
        }

        /// <summary>
        /// Loads loadingLevelName, whose SceneLoading goes on to targetLevelName.
        /// </summary>
        public void LoadLevelAsync(string loadingLevelName, string targetLevelName, MonoBehaviour runner)
        {
            LoadLevelAsync(loadingLevelName, targetLevelName, runner, null);
        }

        public void LoadLevelAsync(string loadingLevelName, string targetLevelName, MonoBehaviour runner, ISceneListener listener)
        {
            this.targetLevelName = targetLevelName;
            LoadLevelAsync(loadingLevelName, runner, listener);
        }

        /// <summary>
        /// The load runs as a coroutine on runner, so the callbacks stop if runner is destroyed
        /// with the old scene.
        /// </summary>
        public void LoadLevelAsync(string levelName, MonoBehaviour runner, ISceneListener listener)
        {
            runner.StartCoroutine(LoadLevelC(levelName, listener));
        }

        private IEnumerator LoadLevelC(string levelName, ISceneListener listener)
        {
            if (listener != null)
            {
                listener.OnStartLoading();
            }
            AsyncOperation operation = Application.LoadLevelAsync(levelName);
            while (!operation.isDone)
            {
                if (listener != null)
                {
                    listener.OnProgressLoading(operation.progress);
                }
                yield return null;
            }
            if (listener != null)
            {
                listener.OnProgressLoading(1f);
                listener.OnStopLoading();
            }
        }
    }
}
