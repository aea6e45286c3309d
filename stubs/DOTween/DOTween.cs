// Stand-in for DOTween (DG.Tweening): the DOTween static class (To, ToAxis, Sequence) and the list of live tweens the player loop advances.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public static class DOTween
	{
		// Tweens and sequences that are neither finished nor part of a sequence; a player loop may advance the playing ones.
		internal static readonly List<Tween> Live = new List<Tween>();

		// Moves every playing tween on by the frame's seconds (called by the player loop); finishing ones call OnComplete.
		internal static void Step(float deltaTime)
		{
			foreach (Tween t in Live.ToArray())
				if (t.Playing && !t.Completed && !t.InSequence)
					t.GotoPosition(t.Position + deltaTime);
		}

		public static Sequence Sequence()
		{
			return new Sequence();
		}

		public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float to, float duration)
		{
			float from = 0f;
			return new Tweener(duration, () => from = getter(), f => setter(from + (to - from) * f));
		}

		public static Tweener To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 to, float duration)
		{
			Vector2 from = new Vector2(0f, 0f);
			return new Tweener(duration, () => from = getter(), f => setter(new Vector2(from.x + (to.x - from.x) * f, from.y + (to.y - from.y) * f)));
		}

		public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration)
		{
			return new Tweener(duration, null, f => setter(startValue + (endValue - startValue) * f));
		}

		// Tweens one axis of a Vector3 to the given value, leaving the other axes as they were at the start.
		public static Tweener ToAxis(DOGetter<Vector3> getter, DOSetter<Vector3> setter, float to, float duration, AxisConstraint axisConstraint)
		{
			Vector3 from = new Vector3(0f, 0f, 0f);
			return new Tweener(duration, () => from = getter(), f =>
			{
				Vector3 v = from;
				if (axisConstraint == AxisConstraint.X)
					v.x = from.x + (to - from.x) * f;
				else
					v.y = from.y + (to - from.y) * f;
				setter(v);
			});
		}
	}
}
