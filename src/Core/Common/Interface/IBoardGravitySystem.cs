/*
 * Gravity driver for board pieces. It is set up through InitializeGravity, moves pieces toward
 * destinations and starts shockwaves, and it raises events when a piece lands or the idle state
 * changes.
 */
using System;
using UnityEngine;

namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IBoardGravitySystem : IUpdatable
	{
		event Action<bool> OnIdleStateChanged;

		event Action OnBecameIdle;

		event Action<IBoardGravityPiece> OnPieceLanded;

		void InitializeGravity();

		/// <summary>
		/// When callers pass only center and radius, velocity defaults to 2.1016216.
		/// </summary>
		void StartShockwave(Point center, int radius, float velocity = 2.1016216f);

		void MovePiece(IBoardGravityPiece piece, Vector2 destination);

		bool Disabled { get; set; }

		bool Idle { get; }
	}
}
