// Stand-in for DOTween (DG.Tweening): Tween, Tweener, Sequence, delegates, Ease and AxisConstraint.
using System.Collections.Generic;
using DG.Tweening.Core.Easing;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public delegate T DOGetter<out T>();

	public delegate void DOSetter<in T>(T pNewValue);

	public delegate float EaseFunction(float time, float duration, float overshootOrAmplitude, float period);

	public enum Ease
	{
		Linear,
		InQuad,
		OutQuad,
		InOutQuad,
		InExpo,
		OutExpo,
		OutElastic
	}

	public enum AxisConstraint
	{
		X,
		Y
	}

	// A tween is a plain object holding its position on its timeline. Goto moves it, and the player loop
	// moves the playing ones in DOTween.Live on each frame.
	public abstract class Tween
	{
		internal float Duration;
		internal float Position;
		internal Ease EaseType;
		internal float OvershootOrAmplitude = 1.70158f;
		internal float Period;
		internal bool Playing = true;
		internal bool Started;
		internal bool Completed;
		internal bool InSequence;
		internal TweenCallback OnCompleteCallback;

		protected Tween()
		{
			DOTween.Live.Add(this);
		}

		// Moves the tween to the given time (clamped to its duration), applies its values and,
		// the first time it reaches the end, marks it complete, drops it from the live list and calls OnComplete.
		internal void GotoPosition(float to)
		{
			if (to < 0f)
				to = 0f;
			if (to > Duration)
				to = Duration;
			Position = to;
			Started = true;
			Apply(to);
			if (Position >= Duration && !Completed)
			{
				Completed = true;
				Playing = false;
				DOTween.Live.Remove(this);
				if (OnCompleteCallback != null)
					OnCompleteCallback();
			}
		}

		internal float EasedFraction(float position)
		{
			if (Duration <= 0f)
				return 1f;
			return EaseManager.Evaluate(EaseType, null, position, Duration, OvershootOrAmplitude, Period);
		}

		internal abstract void Apply(float position);
	}

	// A tween of one value: startup reads the start value the first time it is applied, apply writes the value for an eased fraction.
	public sealed class Tweener : Tween
	{
		private readonly System.Action _startup;
		private readonly System.Action<float> _apply;
		private bool _valueStarted;

		internal Tweener(float duration, System.Action startup, System.Action<float> apply)
		{
			Duration = duration;
			EaseType = Ease.OutQuad;
			_startup = startup;
			_apply = apply;
		}

		internal override void Apply(float position)
		{
			if (!_valueStarted)
			{
				_valueStarted = true;
				if (_startup != null)
					_startup();
			}
			_apply(EasedFraction(position));
		}
	}

	// A timeline of tweens, each placed at a start time.
	public sealed class Sequence : Tween
	{
		private struct Entry
		{
			public float Start;
			public Tween Tween;
		}

		private readonly List<Entry> _entries = new List<Entry>();

		internal Sequence()
		{
			EaseType = Ease.Linear;
		}

		internal void Add(float start, Tween tween)
		{
			tween.InSequence = true;
			tween.Playing = false;
			DOTween.Live.Remove(tween);
			_entries.Add(new Entry { Start = start, Tween = tween });
			if (start + tween.Duration > Duration)
				Duration = start + tween.Duration;
		}

		internal override void Apply(float position)
		{
			float time = EasedFraction(position) * Duration;
			foreach (Entry entry in _entries)
			{
				Tween tween = entry.Tween;
				if (time < entry.Start && !tween.Started)
					continue;
				float local = time - entry.Start;
				if (local < 0f)
					local = 0f;
				if (local > tween.Duration)
					local = tween.Duration;
				if (tween.Completed && local >= tween.Duration)
					continue;
				tween.GotoPosition(local);
			}
		}
	}
}
