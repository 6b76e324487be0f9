/*
 * Parses a game-context bool expression once, then times 100000 evaluations of it inside a
 * profiler trace.
 */
using UnityEngine;
namespace Jalrinor.Cs
{
    using Jalrinor.Devs;
	public class ValueExpressionTest : MonoBehaviour
	{
		private const string LE = ">=";

		private void Start()
		{
			GameContextBoolExpression gameContextBoolExpression = new GameContextBoolExpression("og_time_used>-1");
			// Parse must run before Value is called in the loop.
			gameContextBoolExpression.Parse();
			Profiler.StartTrace("ValueExpressionTest func");
			for (int i = 0; i < 100000; i++)
			{
				gameContextBoolExpression.Value();
			}
			Profiler.StopTrace("ValueExpressionTest func");
		}

		private void Update()
		{
		}
	}
}
