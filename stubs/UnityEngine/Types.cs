// Stand-in for the Unity engine (UnityEngine): its values, log, time and input, as far as this project
// calls them. Written for this project, not Unity's code.
using System;

namespace UnityEngine
{
	public record struct Vector2(float x, float y)
	{
		public float sqrMagnitude => x * x + y * y;
		public Vector2 normalized => sqrMagnitude > 0 ? this * (1 / MathF.Sqrt(sqrMagnitude)) : this;

		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		/// <summary>
		/// Drops trailing zeros, where Unity prints fixed decimals.
		/// </summary>
		public override string ToString() => $"({x:0.##}, {y:0.##})";
	}

	public record struct Vector3(float x, float y, float z);

	public record struct Color(float r, float g, float b, float a = 1);

	public class Sprite : Object
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Mathf
	{
		/// <summary>
		/// Near zero this allows a difference of up to 1e-6, while Unity's tolerance there falls to
		/// a few multiples of float epsilon.
		/// </summary>
		public static bool Approximately(float a, float b) => MathF.Abs(a - b) <= 1e-6f * MathF.Max(1, MathF.Max(MathF.Abs(a), MathF.Abs(b)));
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Input
	{
		public static Vector3 mousePosition { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
		public static void LogWarningFormat(string format, params object[] args) => Log("Warning: " + string.Format(format, args));
		public static void LogError(object message) => Log("Error: " + message);
		public static void LogErrorFormat(string format, params object[] args) => LogError(string.Format(format, args));
	}
}
