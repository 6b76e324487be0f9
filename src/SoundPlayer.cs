/*
 * Plays the named sound effect when the object starts.
 */
using UnityEngine;
using Jalrinor.Cs;

public class SoundPlayer : MonoBehaviour
{
    public string soundName;

    void Start()
    {
        SingletonScript<ShooterSoundManager>.Instance.PlayEffect(this.soundName, false);
    }
}
