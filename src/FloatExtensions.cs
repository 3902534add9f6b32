/*
 * Float comparison through Mathf.Approximately, which allows a small tolerance.
 */
using UnityEngine;

public static class FloatExtensions
{
	public static bool Approximately(this float a, float b)
	{
		return Mathf.Approximately(a, b);
	}
}
