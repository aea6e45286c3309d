/*
 * State and actions of a board creature: its type, star counts, piece, charged flag and attached
 * operations. It can also be moved by a direction and can collect stars or the pieces around it.
 */
using UnityEngine;

namespace Com.Cytavik.Puzzler.Runtime
{
	public interface ICreatureManager
	{
		CreatureTypeEnum CreatureType { get; set; }

		int TotalStarsCollected { get; set; }

		int CurrentStarsCollected { get; set; }

		BoardPieceVO CreaturePiece { get; set; }

		bool Charged { get; set; }

		BoardOperationStack AttachedOperations { get; set; }

		/// <summary>
		/// Returns an int for a direction and can take a list of destroyed positions, which
		/// defaults to null.
		/// </summary>
		int MovesPossibleTo(Point direction, System.Collections.Generic.List<Point> destroyedPositions = null);

		void Move(Point direction);

		/// <summary>
		/// dispatchSignal defaults to true, so a caller must pass false to collect stars without
		/// it.
		/// </summary>
		void CollectStars(int count, bool dispatchSignal = true);

		void CollectPiecesAround();
	}
}
