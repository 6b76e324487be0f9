using UnityEngine;
using Jalrinor.Tasks;

/// <summary>
/// Starts the particle systems under an object: the one given, or else the one an earlier task of
/// the chain made (TaskKey.OBJECT).
/// </summary>
public class EnableParticleTask : AbsNormalTask
{
    private GameObject go;

    public EnableParticleTask(GameObject go)
    {
        this.go = go;
    }

    public override void OnProccess()
    {
        if (go == null)
        {
            go = Get<GameObject>(TaskKey.OBJECT);
        }
        foreach (ParticleSystem particle in go.GetComponentsInChildren<ParticleSystem>())
        {
            particle.Play();
        }
    }
}
