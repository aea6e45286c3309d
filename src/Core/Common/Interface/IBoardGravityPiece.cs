/*
 * Falling-piece state handled through IBoardGravitySystem. It holds a grid position, a vector
 * position, a destination and a move vector, along with velocity, optional acceleration and the
 * Moving and Locked flags.
 */
using System;
using UnityEngine;

namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IBoardGravityPiece
	{
		event Action<IBoardGravityPiece> OnReachedDestination;

		Point Position { get; set; }

		Vector2 PositionVector { get; set; }

		bool Moving { get; set; }

		bool Locked { get; set; }

		bool IsHole { get; }

		float Velocity { get; set; }

		float UnprocessedTime { get; set; }

		/// <summary>
		/// Null means no acceleration is set, so readers must check HasValue before using it.
		/// </summary>
		float? Acceleration { get; set; }

		Vector2 Destination { get; set; }

		Vector2 MoveVector { get; set; }

		/// <summary>
		/// Raises OnReachedDestination; C# lets only the declaring type invoke an event, so outside
		/// code needs this method to fire it.
		/// </summary>
		void InvokeOnReachedDestination();
	}
}
