/*
 * Goal evaluator with a graphic path, a graphic kind and a settable position, which raises
 * StatusUpdated with a string.
 */
using System;
using UnityEngine;

namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IGraphicGoal : IGoalEvaluator
	{
		event Action<string> StatusUpdated;

		string GraphicPath { get; }

		GraphicGoalType GraphicType { get; }

		Vector2 GraphicPosition { get; set; }
	}
}
