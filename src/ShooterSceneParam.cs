/*
 * Base type for shooter scene parameters, plus static helpers that store and fetch them in the
 * scene manager by scene name. When nothing is stored, GetSceneParamDebug builds a main-menu
 * parameter, but only for "ShooterMain". It stores that result, or null for any other name, and
 * returns it.
 */
using Jalrinor.Scenes;

public class ShooterSceneParam : SceneParam
{
    public ShooterSceneParam()
    {
        return;
    }
    
    public static T GetSceneParam<T>(string sceneName) where T : ShooterSceneParam
    {
        SceneParam sceneParam = Jalrinor.Scenes.SceneManager.Instance.GetSceneParam(sceneName);
        if (sceneParam != null) {
            // as T yields null when the stored parameter is of a different subclass. It does not
            // fall back to the debug path.
            return ( sceneParam as T);
        }
        return GetSceneParamDebug<T>(sceneName);
    }
    
    public static T GetSceneParamDebug<T>(string sceneName) where T : ShooterSceneParam
    {
        ShooterSceneParam sceneParam = null;
        string key;
        key = sceneName;
        if (key == "ShooterMain") {
            sceneParam = new MainSceneParam() { uiStateName = ShooterUIManager.STATE_MAIN };
        }
        // This stores the result even when it is null, for any name other than "ShooterMain".
        Jalrinor.Scenes.SceneManager.Instance.SetSceneParam(sceneName, sceneParam);
        return (sceneParam as T);
    }
    
    public static void SetSceneParam(string sceneName, ShooterSceneParam sceneParam)
    {
        Jalrinor.Scenes.SceneManager.Instance.SetSceneParam(sceneName, sceneParam);
        return;
    }
}
