/*
 * Gates sound playback on two flags, setting_sound for effects and setting_music for music. Start
 * copies both from GameContext and registers listeners that keep them current. Turning effects off
 * stops all effects. Turning music off stops all music, and turning it back on restarts
 * "m_startmenu". Start also passes a fixed list of clip names to the base Loop and WarmUp methods.
 */
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Sounds;

public class ShooterSoundManager : AbsSoundManager<ShooterSoundManager>
{
    public bool setting_sound;
    public bool setting_music;
    
    public ShooterSoundManager()
    {
        return;
    }
    
    /// <summary>
    /// Shared by both registered keys; any other key is ignored.
    /// </summary>
    private void OnSettingChange(string key, bool oldValue, bool newValue, object[] messages)
    {
        string settingKey;
        settingKey = key;
        if (settingKey == "setting_sound") {
            setting_sound = newValue;
            if (!setting_sound) {
                StopAllEffect();
            }
        }
        else if (settingKey == "setting_music") {
            setting_music = newValue;
            if (!setting_music) {
                StopAllMusic();
            } else {
                // Re-enabling music always restarts the start-menu track, whatever scene is
                // loaded.
                PlayMusic("m_startmenu");
            }
        }
        return;
    }
    
    /// <summary>
    /// With effects off, the call is dropped without playing anything or reporting it.
    /// </summary>
    public override void PlayEffect(AudioSource audioSource, bool restart = false)
    {
        if (setting_sound) {
            base.PlayEffect(audioSource, restart);
        }
        return;
    }
    
    public override void PlayEffect(AudioSource audioSource, Vector3 position)
    {
        if (setting_sound) {
            base.PlayEffect(audioSource, position);
        }
        return;
    }
    
    /// <summary>
    /// With music off, the request is dropped, just as with effects.
    /// </summary>
    public override void PlayMusic(AudioSource audioSource)
    {
        if (setting_music) {
            base.PlayMusic(audioSource);
        }
        return;
    }
    
    public void Start()
    {
        // Needs an AudioListener on the same GameObject; GetComponent would return null otherwise.
        GetComponent<AudioListener>().enabled = true;
        setting_sound = Singleton<GameContext>.Instance.setting_sound;
        setting_music = Singleton<GameContext>.Instance.setting_music;
        // Without these listeners the flags would keep the values read at Start.
        Singleton<GameContext>.Instance.RegisterKvListener<bool>("setting_sound", OnSettingChange);
        Singleton<GameContext>.Instance.RegisterKvListener<bool>("setting_music", OnSettingChange);
        Loop("fx_heart");
        Loop("fx_lottery");
        Loop("fx_uav");
        Loop("fx_vehicle");
        Loop("m_startmenu");
        Loop("m_startmenu2");
        Loop("fx_bullettime1");
        WarmUp("fx_assualt1");
        WarmUp("fx_assualt2");
        WarmUp("fx_assualt3");
        WarmUp("fx_assualt4");
        WarmUp("fx_assualt5");
        WarmUp("fx_sniper1");
        WarmUp("fx_sniper2");
        WarmUp("fx_sniper3");
        WarmUp("fx_gatlinshot");
        WarmUp("fx_hit1");
        WarmUp("fx_hit2");
        WarmUp("fx_bullet");
        WarmUp("fx_explode1");
        WarmUp("fx_explode2");
        return;
    }
}
