/*
 * Stateless helpers the colour effects use to choose a target, to gather and order affected
 * pieces, and to bundle the operations attached to two board positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ColorBoardEffectHelper
{
	public class EffectPiece
	{
		public BoardPieceVO Piece;

		public float Distance;

		public Vector2 Vector;
	}

	public delegate bool AffectedPiece(BoardPieceVO piece);

	/// <summary>
	/// Draws random indices from a copy and drops each pick that does not qualify. Every piece is
	/// therefore tried at most once, and the caller's list is left untouched. Returns null when no
	/// piece qualifies.
	/// </summary>
	public static BoardPieceVO GetRandomAffectedPiece(List<BoardPieceVO> pieceList, AffectedPiece affectedPiece)
	{
		BoardPieceVO boardPieceVO = null;
		List<BoardPieceVO> list = new List<BoardPieceVO>(pieceList);
		while (list.Count > 0)
		{
			int index = UnityEngine.Random.Range(0, list.Count);
			if (list[index] != null && affectedPiece(list[index]))
			{
				boardPieceVO = list[index];
				break;
			}
			list.RemoveAt(index);
		}
		return boardPieceVO;
	}

	/// <summary>
	/// Buckets qualifying pieces by the integer value of their colour, one bucket per enum name.
	/// The buckets are then ordered largest first, and the stable sort keeps enum order among
	/// buckets of equal size.
	/// </summary>
	public static List<List<BoardPieceVO>> GetColorSortedAffectedPieces(List<BoardPieceVO> pieceList, AffectedPiece affectedPiece)
	{
		List<BoardPieceVO> list = new List<BoardPieceVO>(pieceList);
		List<List<BoardPieceVO>> list2 = new List<List<BoardPieceVO>>();
		for (int i = 0; i < Enum.GetNames(typeof(PieceColorEnum)).Length; i++)
		{
			list2.Add(new List<BoardPieceVO>());
		}
		foreach (BoardPieceVO item in list)
		{
			if (affectedPiece(item))
			{
				int color = (int)item.BalancingPieceVo.Color;
				if (color >= 0)
				{
					list2[color].Add(item);
				}
			}
		}
		list2 = (from colorList in list2
			orderby colorList.Count descending
			select colorList).ToList();
		return list2;
	}

	/// <summary>
	/// Each result keeps the offset from center to the piece's display position, plus its length.
	/// The list is sorted nearest first.
	/// </summary>
	public static List<EffectPiece> GetDistanceSortedAffectedPieces(List<BoardPieceVO> pieceList, PieceColorEnum color, Vector2 center, AffectedPiece affectedPiece)
	{
		List<EffectPiece> list = new List<EffectPiece>();
		foreach (BoardPieceVO piece in pieceList)
		{
			if (piece.BalancingPieceVo.Color == color && affectedPiece(piece))
			{
				EffectPiece effectPiece = new EffectPiece();
				effectPiece.Piece = piece;
				effectPiece.Vector = piece.PositionDisplay - center;
				effectPiece.Distance = effectPiece.Vector.magnitude;
				list.Add(effectPiece);
			}
		}
		return (from piece in list
			orderby piece.Distance
			select piece).ToList();
	}

	/// <summary>
	/// Merges the operations attached at both positions into one stack and calls Execute on it for
	/// each position. The stack is then handed back so it can be run again per piece.
	/// </summary>
	public static BoardOperation GetAttachedOperations(IBoardOperationFactory boardOperationFactory, Point pos1, Point pos2)
	{
		BoardOperationStack boardOperationStack = boardOperationFactory.ProduceBoardOperation<BoardOperationStack>();
		boardOperationStack.AddOperations(boardOperationFactory.GetAttachedOperations(pos1).Operations);
		boardOperationStack.AddOperations(boardOperationFactory.GetAttachedOperations(pos2).Operations);
		boardOperationStack.Execute(pos1);
		boardOperationStack.Execute(pos2);
		return boardOperationStack;
	}
}
