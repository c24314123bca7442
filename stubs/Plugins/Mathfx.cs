// Stand-in for Mathfx, the easing helpers the game uses to move between two floats. Each takes a
// start, an end and a progress from 0 to 1 (clamped, so a progress that passes 1 gives the end
// exactly and a loop waiting for the end value stops) and returns the eased value between them.
using System;

public static class Mathfx
{
	/// <summary>
	/// Eases in and out: slow at both ends (smoothstep curve).
	/// </summary>
	public static float Hermite(float start, float end, float value)
	{
		float t = Clamp01(value);
		return Lerp(start, end, t * t * (3f - 2f * t));
	}

	/// <summary>
	/// Eases out: fast at first, slowing towards the end (quarter sine).
	/// </summary>
	public static float Sinerp(float start, float end, float value)
	{
		return Lerp(start, end, (float)Math.Sin(Clamp01(value) * Math.PI * 0.5));
	}

	/// <summary>
	/// Eases in: slow at first, speeding up towards the end (quarter cosine).
	/// </summary>
	public static float Coserp(float start, float end, float value)
	{
		return Lerp(start, end, 1f - (float)Math.Cos(Clamp01(value) * Math.PI * 0.5));
	}

	/// <summary>
	/// Moves linearly; exact at 0 and 1.
	/// </summary>
	public static float Lerp(float start, float end, float value)
	{
		float t = Clamp01(value);
		return (1f - t) * start + t * end;
	}

	private static float Clamp01(float value)
	{
		return value < 0f ? 0f : (value > 1f ? 1f : value);
	}
}
