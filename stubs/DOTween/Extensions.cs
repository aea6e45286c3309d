// Stand-in for DOTween (DG.Tweening): TweenSettingsExtensions, TweenExtensions and ShortcutExtensions (Transform shortcuts).
using UnityEngine;

namespace DG.Tweening
{
	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			t.EaseType = ease;
			return t;
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.OnCompleteCallback = action;
			return t;
		}

		public static Sequence Append(this Sequence s, Tween t)
		{
			s.Add(s.Duration, t);
			return s;
		}

		public static Sequence Insert(this Sequence s, float atPosition, Tween t)
		{
			s.Add(atPosition, t);
			return s;
		}
	}

	public static class TweenExtensions
	{
		public static T Pause<T>(this T t) where T : Tween
		{
			t.Playing = false;
			return t;
		}

		public static T Play<T>(this T t) where T : Tween
		{
			if (!t.Completed && !t.InSequence)
				t.Playing = true;
			return t;
		}

		// Jumps to the given time and leaves the tween paused there.
		public static void Goto(this Tween t, float to)
		{
			t.Playing = false;
			t.GotoPosition(to);
		}

		public static bool IsComplete(this Tween t)
		{
			return t.Completed;
		}

		public static bool IsPlaying(this Tween t)
		{
			return t.Playing && !t.Completed;
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
		{
			Vector3 from = new Vector3(0f, 0f, 0f);
			return new Tweener(duration, () => from = target.localPosition, f => target.localPosition = from + (endValue - from) * f);
		}

		public static Tweener DOMoveY(this Transform target, float endValue, float duration)
		{
			float from = 0f;
			return new Tweener(duration, () => from = target.position.y, f =>
			{
				Vector3 p = target.position;
				p.y = from + (endValue - from) * f;
				target.position = p;
			});
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			Vector3 from = new Vector3(0f, 0f, 0f);
			return new Tweener(duration, () => from = target.localScale, f => target.localScale = from + (endValue - from) * f);
		}
	}
}
