using UnityEngine;

public static class MathUtils
{
	public static Vector3 TransformVector(Quaternion rotation, Vector3 vector)
	{
		return rotation * vector;
	}

	/// <summary>
	/// Eases t over 0 to 1: the speed rises evenly from 0, holds over the middle part linearPart
	/// long (0 to 1) and falls back to 0 at the end, so the result starts and stops smoothly and
	/// still runs from 0 to 1.
	/// </summary>
	public static float EaseBetween(float t, float linearPart)
	{
		float ease = (1f - Mathf.Clamp01(linearPart)) * 0.5f;
		if (ease <= 0f)
		{
			return t;
		}
		float speed = 1f / (1f - ease);
		if (t < ease)
		{
			return speed * t * t / (2f * ease);
		}
		if (t > 1f - ease)
		{
			return 1f - speed * (1f - t) * (1f - t) / (2f * ease);
		}
		return speed * (t - ease * 0.5f);
	}
}
