/*
 * Task that calls Next on the MissionGroupAdapter found on the pooled "_UI" object, or Last when
 * constructed with false.
 */
using UnityEngine;

public class UIMissionGroupNext : AbsShooterNormalTask
{
	private bool next = true;

	public UIMissionGroupNext(bool next)
	{
		this.next = next;
	}

	public override void OnProccess()
	{
		if (next)
		{
			goPool.FindComponent<MissionGroupAdapter>("_UI").Next();
		}
		else
		{
			goPool.FindComponent<MissionGroupAdapter>("_UI").Last();
		}
	}
}
