/*
 * When the object starts, plays or stops the start-menu track to match play, and does nothing if
 * the track is already in that state.
 */
using UnityEngine;
using Jalrinor.Cs;

public class MainMusic : MonoBehaviour {
	public bool play = true;
	void Start () {
		if (SingletonScript<ShooterSoundManager>.Instance.IsPlaying("m_startmenu"))
		{
			if (!play)
				SingletonScript<ShooterSoundManager>.Instance.StopMusic("m_startmenu");
		}
		else 
		{
			if (play&&!SingletonScript<ShooterSoundManager>.Instance.IsPlaying("m_startmenu")) {
				SingletonScript<ShooterSoundManager>.Instance.PlayMusic("m_startmenu");
			}
		}
	}
	
}
