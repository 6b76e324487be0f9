/*
 * Keeps a carrier wandering: whenever it is within 2.4 of its navigation target, or has no
 * transform, it is sent to a random mission point.
 */
using UnityEngine;
using Jalrinor.Cs;

public class CarrierCombatantController : AbsCarrierController
{
	public override void Update()
	{
		if (selfTransform == null || navMeshAgent.remainingDistance <= 2.4f || (navMeshAgent.remainingDistance != float.PositiveInfinity && navMeshAgent.pathStatus == NavMeshPathStatus.PathComplete && navMeshAgent.remainingDistance == 0f))
		{
			navMeshAgent.SetDestination(SingletonScript<MissionTerrain>.Instance.RandomMissionPoint().transform.position);
		}
	}
}
