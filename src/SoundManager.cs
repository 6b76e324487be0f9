/*
 * The game's sound manager; all of its behavior comes from the generic base.
 */
using UnityEngine;
using Jalrinor.Sounds;

public class SoundManager : AbsSoundManager<SoundManager>
{
	
}
