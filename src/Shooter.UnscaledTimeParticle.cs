/*
 * Lets a particle effect play while the game is paused. At normal time scale it plays as usual.
 * When time scale is zero, it sets a countdown of the start lifetime plus 0.02 seconds, and Update
 * simulates by real elapsed time until the countdown runs out.
 */
using UnityEngine;

public class UnscaledTimeParticle : MonoBehaviour
{
	private float lastTime;

	private float playTime;

	private void Awake()
	{
		this.lastTime = Time.realtimeSinceStartup;
		this.PlayOnce();
	}

	public void Play()
	{
	}

	public void PlayOnce()
	{
		if (Time.timeScale != 0f)
		{
			base.particleSystem.Play();
		}
		else
		{
			this.playTime = base.particleSystem.startLifetime + 0.02f;
		}
	}

	private void Update()
	{
		if (Time.timeScale <= 0.01f && this.playTime > 0f)
		{
			float realElapsed = Time.realtimeSinceStartup - this.lastTime;
			this.playTime -= realElapsed;
			base.particleSystem.Simulate(realElapsed, false);
		}
		// Updated every frame, so each simulated step covers only the time since the last frame.
		this.lastTime = Time.realtimeSinceStartup;
	}
}
