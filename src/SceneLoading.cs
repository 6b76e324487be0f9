/*
 * Starts the level load for a loading scene: on Awake it asks the shared SceneManager to load the
 * target level asynchronously and registers itself for the progress, start and stop callbacks,
 * which subclasses override to drive the display.
 */
using Jalrinor.Scenes;
using UnityEngine;

/// <summary>
/// 加载基础
/// </summary>
public class SceneLoading : MonoBehaviour, ISceneListener
{
    public string defaultLoading;

    public virtual void Awake()
    {
        // Subclasses return true here to skip the automatic load. An empty target name falls back
        // to defaultLoading.
        if (!LoadingHandled())
        {
            SceneManager sceneManager = SceneManager.Instance;
            if (string.IsNullOrEmpty(sceneManager.targetLevelName))
            {
                sceneManager.LoadLevelAsync(defaultLoading, this, this);
            }
            else
            {
                sceneManager.LoadLevelAsync(sceneManager.targetLevelName, this, this);
            }
        }
    }

    public virtual bool LoadingHandled()
    {
        return false;
    }

    public virtual void OnProgressLoading(float progress)
    {
    }

    public virtual void OnStartLoading()
    {
    }

    public virtual void OnStopLoading()
    {
    }
}
