// Stand-ins for Unity's value types and small static services.
using System;

namespace UnityEngine
{
	public record struct Vector2(float x, float y);

	public record struct Vector4(float x, float y, float z, float w);

	public record struct Color(float r, float g, float b, float a = 1f);

	/// <summary>
	/// Equality is exact here; Unity's == treats very close vectors as equal.
	/// </summary>
	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
	}

	public class Sprite : Object { }

	public class ScriptableObject : Object { }

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	public class WaitForEndOfFrame { }

	public class WaitForSeconds
	{
		public readonly float Seconds;
		public WaitForSeconds(float seconds) { Seconds = seconds; }
	}

	public static class Mathf
	{
		public static float Floor(float f) { return MathF.Floor(f); }
		public static int Min(int a, int b) { return Math.Min(a, b); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed here; Unity reports the real screen height.
		/// </summary>
		public static int height { get { return 1080; } }
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime;
		public static float time;
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}
}
