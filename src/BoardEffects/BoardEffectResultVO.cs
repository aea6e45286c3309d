/*
 * Carries an effect's outcome: its color, its start position and the pieces it hit, each with its
 * own delay.
 */
using System.Collections.Generic;
using UnityEngine;

public class BoardEffectResultVO
{
	public PieceColorEnum EffectColor = PieceColorEnum.None;
	public Vector2 StartPosition;

	public struct AffectedPiece
	{
		public BoardPieceVO Piece;
		public float Delay;
	}

	public List<AffectedPiece> AffectedPiecesList = new List<AffectedPiece>();
}
