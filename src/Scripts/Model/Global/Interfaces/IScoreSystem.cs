/*
 * Scoring contract for the board. It adds or shows scores at positions, computes scores for
 * matches and effects, and keeps a cascade count that can be reset.
 */
using UnityEngine;

public interface IScoreSystem {

    int CascadeCount { get; }

    void ResetCount();

    void AddScore(int score, PieceColorEnum color, Point position, bool delayed = false, bool objective = false);
    void ShowSingleScore(BoardPieceVO boardPieceVo, int multiplier = 1);
    void CalculateMatchScore(System.Collections.Generic.List<MatchTestResultBase> matchTestResultBase);
    void CalculateEffectScore(BoardEffectResultVO boardEffectResultVo);
}
