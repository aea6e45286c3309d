/*
 * An updatable, attachable board effect that carries its target position, one or two pieces, the
 * operation it belongs to and a start delay. It reports its result through OnComplete and through
 * the settable Completed flag.
 */
using System;
using UnityEngine;

namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IBoardEffect : Helpers.IAttachable<BoardEffectAttachableEnum>, IUpdatable
	{
		bool Completed { get; set; }

		Point Position { get; set; }

		BoardPieceVO Piece { get; set; }

		BoardPieceVO SecondPiece { get; set; }

		BoardOperation Operation { get; set; }

		float Delay { get; set; }

		Action<BoardEffectResultVO> OnComplete { get; set; }
	}
}
