/*
 * Plays a one-off particle effect. It clones a pooled prototype object under the same parent,
 * places the clone at a stored position, activates the loader's instance one frame later, and
 * destroys the clone after the given number of seconds. Nothing is spawned unless SysInfoManager
 * reports a high system level.
 */
using System.Collections;
using UnityEngine;
using Jalrinor.Tasks;

public class UIParticleTask : AbsCoroutineTask
{
	private string particleName;

	private UIAnchor sourceAnchor;

	private Vector3 position;

	private string sourceName;

	private float time;

	public UIParticleTask(string sourceName, string particleName, float time)
	{
		this.sourceName = sourceName;
		this.particleName = particleName;
		this.time = time;
		// The source object's position is read here, when the task is built, not when it runs.
		this.position = GameObjectPool.Instance.Find(sourceName).transform.position;
	}

	public UIParticleTask(Vector3 sourcePosition, string particleName, float time)
	{
		this.position = sourcePosition;
		this.particleName = particleName;
		this.time = time;
	}

	public override IEnumerator OnProccess()
	{
		if (!SysInfoManager.IsSysLevelHigh)
		{
			yield break;
		}
		GameObject orig = GameObjectPool.Instance.Find(this.particleName);
		GameObject particleGo = UnityEngine.Object.Instantiate(orig) as GameObject;
		particleGo.transform.parent = orig.transform.parent;
		particleGo.transform.position = this.position;
		particleGo.transform.rotation = orig.transform.rotation;
		yield return null;
		particleGo.GetComponent<GameObjectLoader>().instance.SetActiveRecursively(true);
		yield return new WaitForSeconds(this.time);
		UnityEngine.Object.Destroy(particleGo);
	}
}
