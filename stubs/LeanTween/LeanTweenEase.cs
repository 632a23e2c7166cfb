// Part of the stand-in for LeanTween: the easing curves named by LeanTweenType.
using System;

/// <summary>Maps the elapsed part of a tween (0 to 1) to the part of the way covered.</summary>
internal static class LeanTweenEase {
	/// <summary>
	/// Maps a tween's elapsed fraction to the distance covered. Input below 0 counts as 0. Input at
	/// 1 or above gives the end value, which is 0 for punch.
	/// </summary>
	const float Back = 1.70158f;
	const float BackInOut = Back * 1.525f;
	const float ElasticPeriod = (float)(2.0 * Math.PI / 3.0);
	const float ElasticInOutPeriod = (float)(2.0 * Math.PI / 4.5);

	// Punch: a sine of four whole cycles fading out, scaled so its first swing reaches 1.
	const double PunchDecay = 5.0;
	const double PunchFrequency = 8.0 * Math.PI;
	static readonly double PunchPeak = PunchRaw(Math.Atan(PunchFrequency / PunchDecay) / PunchFrequency);

	static double PunchRaw(double r) {
		return Math.Exp(-PunchDecay * r) * Math.Sin(PunchFrequency * r);
	}

	static float Pow(float b, float e) {
		return (float)Math.Pow(b, e);
	}

	static float Sqrt(float v) {
		return (float)Math.Sqrt(v < 0f ? 0f : v);
	}

	static float BounceOut(float r) {
		const float n = 7.5625f;
		const float d = 2.75f;
		if (r < 1f / d)
			return n * r * r;
		if (r < 2f / d) {
			r -= 1.5f / d;
			return n * r * r + 0.75f;
		}
		if (r < 2.5f / d) {
			r -= 2.25f / d;
			return n * r * r + 0.9375f;
		}
		r -= 2.625f / d;
		return n * r * r + 0.984375f;
	}

	public static float Evaluate(LeanTweenType ease, float r) {
		if (r <= 0f)
			r = 0f;
		if (r >= 1f)
			return ease == LeanTweenType.punch ? 0f : 1f;
		float q;
		switch (ease) {
		case LeanTweenType.easeInQuad:
			return r * r;
		case LeanTweenType.easeOutQuad:
			return r * (2f - r);
		case LeanTweenType.easeInOutQuad:
			q = -2f * r + 2f;
			return r < 0.5f ? 2f * r * r : 1f - q * q / 2f;
		case LeanTweenType.easeInCubic:
			return r * r * r;
		case LeanTweenType.easeOutCubic:
			q = 1f - r;
			return 1f - q * q * q;
		case LeanTweenType.easeInOutCubic:
			q = -2f * r + 2f;
			return r < 0.5f ? 4f * r * r * r : 1f - q * q * q / 2f;
		case LeanTweenType.easeInQuart:
			return r * r * r * r;
		case LeanTweenType.easeOutQuart:
			q = 1f - r;
			return 1f - q * q * q * q;
		case LeanTweenType.easeInOutQuart:
			q = -2f * r + 2f;
			return r < 0.5f ? 8f * r * r * r * r : 1f - q * q * q * q / 2f;
		case LeanTweenType.easeInQuint:
			return r * r * r * r * r;
		case LeanTweenType.easeOutQuint:
			q = 1f - r;
			return 1f - q * q * q * q * q;
		case LeanTweenType.easeInOutQuint:
			q = -2f * r + 2f;
			return r < 0.5f ? 16f * r * r * r * r * r : 1f - q * q * q * q * q / 2f;
		case LeanTweenType.easeInSine:
			return 1f - (float)Math.Cos(r * Math.PI / 2.0);
		case LeanTweenType.easeOutSine:
			return (float)Math.Sin(r * Math.PI / 2.0);
		case LeanTweenType.easeInOutSine:
			return (float)(-(Math.Cos(Math.PI * r) - 1.0) / 2.0);
		case LeanTweenType.easeInExpo:
			return r == 0f ? 0f : Pow(2f, 10f * r - 10f);
		case LeanTweenType.easeOutExpo:
			return 1f - Pow(2f, -10f * r);
		case LeanTweenType.easeInOutExpo:
			if (r == 0f)
				return 0f;
			return r < 0.5f ? Pow(2f, 20f * r - 10f) / 2f : (2f - Pow(2f, -20f * r + 10f)) / 2f;
		case LeanTweenType.easeInCirc:
			return 1f - Sqrt(1f - r * r);
		case LeanTweenType.easeOutCirc:
			q = r - 1f;
			return Sqrt(1f - q * q);
		case LeanTweenType.easeInOutCirc:
			if (r < 0.5f)
				return (1f - Sqrt(1f - 4f * r * r)) / 2f;
			q = -2f * r + 2f;
			return (Sqrt(1f - q * q) + 1f) / 2f;
		case LeanTweenType.easeInBounce:
			return 1f - BounceOut(1f - r);
		case LeanTweenType.easeOutBounce:
			return BounceOut(r);
		case LeanTweenType.easeInOutBounce:
			return r < 0.5f ? (1f - BounceOut(1f - 2f * r)) / 2f : (1f + BounceOut(2f * r - 1f)) / 2f;
		case LeanTweenType.easeInBack:
			return (Back + 1f) * r * r * r - Back * r * r;
		case LeanTweenType.easeOutBack:
			q = r - 1f;
			return 1f + (Back + 1f) * q * q * q + Back * q * q;
		case LeanTweenType.easeInOutBack:
			if (r < 0.5f) {
				q = 2f * r;
				return q * q * ((BackInOut + 1f) * q - BackInOut) / 2f;
			}
			q = 2f * r - 2f;
			return (q * q * ((BackInOut + 1f) * q + BackInOut) + 2f) / 2f;
		case LeanTweenType.easeInElastic:
			if (r == 0f)
				return 0f;
			return -Pow(2f, 10f * r - 10f) * (float)Math.Sin((10f * r - 10.75f) * ElasticPeriod);
		case LeanTweenType.easeOutElastic:
			if (r == 0f)
				return 0f;
			return Pow(2f, -10f * r) * (float)Math.Sin((10f * r - 0.75f) * ElasticPeriod) + 1f;
		case LeanTweenType.easeInOutElastic:
			if (r == 0f)
				return 0f;
			if (r < 0.5f)
				return -(Pow(2f, 20f * r - 10f) * (float)Math.Sin((20f * r - 11.125f) * ElasticInOutPeriod)) / 2f;
			return Pow(2f, -20f * r + 10f) * (float)Math.Sin((20f * r - 11.125f) * ElasticInOutPeriod) / 2f + 1f;
		// LeanTween takes punch from a keyframed AnimationCurve. This stub uses a formula with the
		// same kind of rise, overshoot and return to 0.
		case LeanTweenType.punch:
			// Swings out towards the end value and back past the start, fading to rest at the start.
			return (float)(PunchRaw(r) / PunchPeak);
		// A type with no case here moves linearly, whereas LeanTween gives some of its other
		// types, such as its spring ease, curves of their own.
		default:
			return r;
		}
	}
}
