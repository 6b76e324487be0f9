/*
 * Keeps a sprite's visibility in step with the setting_moregames flag in GameContext: Awake
 * applies the current value and registers a listener for changes, and OnDestroy removes that
 * listener.
 */
using UnityEngine;
using Jalrinor.Cs;

public class MoreGameBadge : MonoBehaviour
{
    public UISprite us;

    void Awake(){
        bool enabled = Singleton<GameContext>.Instance.setting_moregames;
        us.enabled = enabled;
        Singleton<GameContext>.Instance.RegisterKvListener<bool>("setting_moregames", OnChange);
    }

    private void OnChange(string key, bool oldValue, bool newValue, object[] messages){
        us.enabled = newValue;
    }

    void OnDestroy () {
        Singleton<GameContext>.Instance.UnregisterKvListener<bool>("setting_moregames", OnChange);
    }
}
