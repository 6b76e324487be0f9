using UnityEngine;

namespace Jalrinor.Cs
{
    /// <summary>
    /// While enabled, advances the particle systems under its object by real time, so they play at
    /// full speed while the game is slowed down (as in the bullet-time shot).
    /// </summary>
    public class ParticleTimer : MonoBehaviour
    {
        private float lastTime;

        private void OnEnable()
        {
            lastTime = Time.realtimeSinceStartup;
        }

        private void Update()
        {
            float deltaTime = Time.realtimeSinceStartup - lastTime;
            lastTime = Time.realtimeSinceStartup;
            foreach (ParticleSystem particle in GetComponentsInChildren<ParticleSystem>())
            {
                particle.Simulate(deltaTime, false);
            }
        }
    }
}
