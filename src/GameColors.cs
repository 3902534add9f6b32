/*
 * Two shared UI colours as RGB fractions, with alpha left at 1.
 */
using UnityEngine;

public static class GameColors
{
	public static readonly Color Orange = new Color(1f, 0.55f, 0f);
	public static readonly Color BlueBright = new Color(0.2f, 0.65f, 1f);
}
