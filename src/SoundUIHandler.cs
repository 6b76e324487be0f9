/*
 * Plays the button click sound on every UI press, except for the listed buttons.
 */
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.UI;
using Jalrinor.Res;

public class SoundUIHandler : ShooterUIHandler
{
    public virtual void OnHandlePressed(GameObject go, bool pressed)
    {
        if (pressed)
        {
            // These gameplay and ready buttons stay silent; releases never play a sound.
            switch (go.name)
            {
                case "war_01_btn51":
                case "war_01_btn52":
                case "war_01_crouch_01":
                case "war_01_fire_01":
                case "war_01_item_bg_01":
                case "war_01_item_bg_02":
                case "war_01_item_bg_03":
                case "war_01_reload_01":
                case "ready_01_btn10":
                    return;
            }
            SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_button1", false);
        }
    }

    public void Start()
    {
        // Hooks into the global press event, so every pressed UI object reaches this handler.
        UIActionHandler.Instance.onPressed += OnHandlePressed;
    }
}
