// Stand-in for DOTween (DG.Tweening.Core.Easing): EaseManager, the easing equations.
using System;

namespace DG.Tweening.Core.Easing
{
	public static class EaseManager
	{
		// Returns the eased fraction (0 at the start, 1 at the end) for a time within a duration.
		public static float Evaluate(Ease easeType, EaseFunction customEase, float time, float duration, float overshootOrAmplitude, float period)
		{
			if (customEase != null)
				return customEase(time, duration, overshootOrAmplitude, period);
			if (duration <= 0f)
				return 1f;
			float t = time / duration;
			switch (easeType)
			{
				case Ease.InQuad:
					return t * t;
				case Ease.OutQuad:
					return -t * (t - 2f);
				case Ease.InOutQuad:
					t *= 2f;
					if (t < 1f)
						return 0.5f * t * t;
					t -= 1f;
					return -0.5f * (t * (t - 2f) - 1f);
				case Ease.InExpo:
					return t <= 0f ? 0f : (float)Math.Pow(2.0, 10.0 * (t - 1f));
				case Ease.OutExpo:
					return t >= 1f ? 1f : 1f - (float)Math.Pow(2.0, -10.0 * t);
				case Ease.OutElastic:
					return OutElastic(t, duration, overshootOrAmplitude, period);
				default:
					return t;
			}
		}

		private static float OutElastic(float t, float duration, float amplitude, float period)
		{
			if (t <= 0f)
				return 0f;
			if (t >= 1f)
				return 1f;
			if (period == 0f)
				period = duration * 0.3f;
			double s;
			if (amplitude < 1f)
			{
				amplitude = 1f;
				s = period / 4f;
			}
			else
			{
				s = period / (2.0 * Math.PI) * Math.Asin(1.0 / amplitude);
			}
			return (float)(amplitude * Math.Pow(2.0, -10.0 * t) * Math.Sin((t * duration - s) * (2.0 * Math.PI) / period) + 1.0);
		}
	}
}
