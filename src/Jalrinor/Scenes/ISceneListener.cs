/*
 * Loading-progress callbacks, a source of prefabs to load, and a callback that takes scene
 * parameters.
 */
namespace Jalrinor.Scenes
{
	public interface ISceneListener
	{
		void OnStartLoading();

		void OnProgressLoading(float progress);
        	
		void OnStopLoading();

	}

	public interface LoadPrefab
	{
		PrefabInfo[] GetPrefabsToLoad();
	}

	public delegate void OnSceneParam(SceneParam sceneParam);
}
