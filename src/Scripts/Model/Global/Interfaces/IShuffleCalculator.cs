using System.Collections.Generic;

/// <summary>
/// Instances of this interface should shuffle the pieces on the board.
/// </summary>
public interface IShuffleCalculator
{
	/// <summary>
	/// Results come through onComplete rather than a return value.
	/// </summary>
	void ShuffleAsync(int step, BoardVO boardVo, IMatchTestCalculator matchTestCalculator, System.Action<List<ShufflePieceVO>> onComplete);

    List<BoardPieceVO> ExtractPiecesForShuffle(BoardVO boardVo);

    void TerminateCalculations();
}
