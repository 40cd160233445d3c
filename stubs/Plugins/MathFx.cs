// Stand-in for the community helper MathFx: eased interpolation of floats (Hermite smoothstep, Sinerp sine ease-out,
// Berp bouncing ease-out that overshoots and settles).
using System;

public static class MathFx
{
	static float Clamp01(float t) { return t < 0f ? 0f : (t > 1f ? 1f : t); }

	static float Lerp(float start, float end, float t) { return start + (end - start) * Clamp01(t); }

	public static float Hermite(float start, float end, float value)
	{
		return Lerp(start, end, value * value * (3f - 2f * value));
	}

	public static float Sinerp(float start, float end, float value)
	{
		return Lerp(start, end, (float)Math.Sin(value * Math.PI * 0.5));
	}

	public static float Berp(float start, float end, float value)
	{
		double t = Clamp01(value);
		double eased = (Math.Sin(t * Math.PI * (0.2 + 2.5 * t * t * t)) * Math.Pow(1.0 - t, 2.2) + t) * (1.0 + 1.2 * (1.0 - t));
		return start + (end - start) * (float)eased;
	}
}
