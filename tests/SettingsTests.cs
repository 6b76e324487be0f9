/*
 * Checks the settings screen. The bar's up and down buttons change Context.setting_controll by
 * 0.1, held within 0 and 1, and keep the bar's value in step. Changing Context.setting_sound or
 * setting_music changes the ShooterSoundManager's flags at once. NGUIClick's static lastTime is
 * reset first, and clicks are spaced 0.6 s apart so throttling drops none of them.
 */
using System.Reflection;
using Jalrinor.Cs;
using UnityEngine;
using Xunit;

public class SettingsTests : DataTest
{
    [Fact]
    public void TheSensitivityButtonsStepByATenthWithinZeroAndOneAndTheSoundSwitchesReachTheSoundManager()
    {
        typeof(NGUIClick).GetField("lastTime", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, -1f);
        Start();
        Host.LoadScene("ShooterMain");
        GameObject settings = new GameObject("Settings");
        settings.AddComponent<GameObjectPoolRegister>();
        SettingAdapter adapter = settings.AddComponent<SettingAdapter>();
        adapter.controll = new GameObject("setting_01_bar").AddComponent<UIProgressBar>();
        GameObject up = new GameObject("setting_01_add01"), down = new GameObject("setting_01_add02");
        up.AddComponent<NGUIClick>();
        down.AddComponent<NGUIClick>();
        Host.Run(0.6f);

        Context.setting_controll = 0.85f;
        // 0.85 + 0.1 gives 0.95, the next up stops at 1 instead of 1.05, and down from 1 gives
        // 0.9; values are compared to three decimals.
        foreach (var step in new[] { new { button = up, value = 0.95f }, new { button = up, value = 1f }, new { button = down, value = 0.9f } })
        {
            step.button.SendMessage("OnClick");
            Assert.Equal(step.value, Context.setting_controll, 3);
            Assert.Equal(step.value, adapter.controll.value, 3);
            Host.Run(0.6f);
        }
        Context.setting_controll = 0.05f;
        down.SendMessage("OnClick");
        // 0.05 - 0.1 would be -0.05, so the value is held at 0.
        Assert.Equal(0f, Context.setting_controll);

        Context.setting_sound = true;
        Context.setting_music = true;
        ShooterSoundManager sounds = SingletonScript<ShooterSoundManager>.Instance;
        sounds.gameObject.AddComponent<AudioListener>();
        Host.Frame();
        Assert.True(sounds.setting_sound);
        Context.setting_sound = false;
        // The manager's flag follows Context without another frame.
        Assert.False(sounds.setting_sound);
        Context.setting_music = false;
        Assert.False(sounds.setting_music);
        Context.setting_sound = true;
        Assert.True(sounds.setting_sound);
    }
}
