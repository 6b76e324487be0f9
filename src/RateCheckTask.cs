using UnityEngine;
using Jalrinor.Cs;
using Jalrinor;
using Jalrinor.Tasks;
using Jalrinor.UI;
using Jalrinor.Excel;

/// <summary>
/// A task whose processing step does nothing.
/// </summary>
public class RateCheckTask : AbsShooterNormalTask
{
	public override void OnProccess()
	{
		
	}
}
