using UnityEngine;
using Jalrinor.Cs;

/// <summary>
/// Shows the control sensitivity of the settings dialog; the add buttons change the value and then
/// call Reset.
/// </summary>
public class SettingAdapter : MonoBehaviour
{
    public UIProgressBar controll;

    public void Reset()
    {
        controll.value = Singleton<GameContext>.Instance.setting_controll;
    }
}
