/*
 * Groups the pieces chosen for a shuffle by colour and keeps lookups between each piece and the
 * tile it started on. Init records the initial positions and builds the colour groups. It then
 * gives every piece a random final position by permuting the list of initial positions, so the
 * random layout reuses exactly the starting tiles. Callers can store a locked-piece count per
 * group and reset all counts to zero between attempts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PieceMatchGroupCollectionVO
{
    /// <summary>
    /// Number of random pair swaps made when building the random final layout.
    /// </summary>
    private const int MixIndexListTimes = 100;

    /// <summary>
    /// Group ids in first-seen order; these are the valid keys for the group lookups.
    /// </summary>
    public List<int> MatchGroupIdList { get; set; }
    public List<BoardPieceVO> PieceList { get; set; }

    /// <summary>
    /// Same order as PieceList, so index i is the start tile of piece i.
    /// </summary>
    public List<Point> PieceInitialPositionList { get; set; }

    // dictionaries
    private Dictionary<int, List<BoardPieceVO>> _matchGroupDict;
    private Dictionary<int, int> _matchGroupLockedAmountDict;
    private Dictionary<BoardPieceVO, Point> _pieceInitialPositionDict;
    /// <summary>
    /// Keyed by the string BoardHelper builds from column and row; a later piece on the same tile
    /// would replace an earlier one.
    /// </summary>
    private Dictionary<string, BoardPieceVO> _piecesDictTaggedByInitialPosition;
    private Dictionary<BoardPieceVO, Point> _pieceDictFinalRandomPositionDict;

    // lists
    private List<Point> _pieceRandomFinalPositionList;


    public void Init(List<BoardPieceVO> pieceList)
    {
        PieceList = pieceList;
        MatchGroupIdList = new List<int>();

        _matchGroupDict = new Dictionary<int, List<BoardPieceVO>>();
        _matchGroupLockedAmountDict = new Dictionary<int, int>();
        _pieceInitialPositionDict = new Dictionary<BoardPieceVO, Point>();
        _piecesDictTaggedByInitialPosition = new Dictionary<string, BoardPieceVO>();
        PieceInitialPositionList = new List<Point>();
        _pieceDictFinalRandomPositionDict = new Dictionary<BoardPieceVO, Point>();
        _pieceRandomFinalPositionList = new List<Point>();

        var indexList = new List<int>();

        for (var i = 0; i < PieceList.Count; i++)
        {
            BoardPieceVO boardPiece = PieceList[i];

            // Point is built as (column, row), so X is the column and Y the row throughout.
            Point position = new Point(boardPiece.Column, boardPiece.Row);
            _pieceInitialPositionDict[boardPiece] = position;
            PieceInitialPositionList.Add(position);

            indexList.Add(i);

            var key = BoardHelper.GetKeyFromPosition(boardPiece.Column, boardPiece.Row);
            _piecesDictTaggedByInitialPosition[key] = boardPiece;

            int matchGroupId = GetMatchGroupIdByPiece(boardPiece);

            List<BoardPieceVO> pieceMatchList;

            // A new colour gets its list and its id is recorded once; later pieces of that colour
            // only append.
            if (!_matchGroupDict.ContainsKey(matchGroupId))
            {
                pieceMatchList = new List<BoardPieceVO>();
                _matchGroupDict[matchGroupId] = pieceMatchList;
                MatchGroupIdList.Add(matchGroupId);
            }

            pieceMatchList = _matchGroupDict[matchGroupId];
            pieceMatchList.Add(boardPiece);
        }

        // Mixing must happen before saving, because SaveRandomFinalPositions reads the permuted
        // indexes.
        MixIndexList(indexList);
        SaveRandomFinalPositions(indexList);
    }

    public int GetPiecesAmountInMatchGroup(int matchGroupId)
    {
        // The id must come from MatchGroupIdList; an unknown id throws KeyNotFoundException from
        // the indexer instead of giving 0.
        var pieceList = _matchGroupDict[matchGroupId];
        var amount = pieceList?.Count ?? 0;
        return amount;
    }

    public List<BoardPieceVO> GetPiecesInMatchGroup(int matchGroupId)
    {
        var pieceList = _matchGroupDict[matchGroupId];
        return pieceList;
    }

    public int GetLockedPiecesAmountInMatchGroup(int matchGroupId)
    {
        // Groups that were never locked report 0.
        int lockedAmount = _matchGroupLockedAmountDict.ContainsKey(matchGroupId) ? _matchGroupLockedAmountDict[matchGroupId] : 0;
        return lockedAmount;
    }

    public void SetLockedPiecesAmountInMatchGroup(int matchGroupId, int lockedPiecesAmount)
    {
        _matchGroupLockedAmountDict[matchGroupId] = lockedPiecesAmount;
    }

    /// <summary>
    /// Sets every known group back to 0 so that a new attempt can lock a different group.
    /// </summary>
    public void ReleaseLockedPiecesInMatchGroups()
    {
        foreach (int matchGroupId in MatchGroupIdList)
        {
            SetLockedPiecesAmountInMatchGroup(matchGroupId,0);
        }
    }

    /// <summary>
    /// Returns 0 when there are no groups.
    /// </summary>
    public int GetMatchGroupMaxLength()
    {
        var res = 0;

        foreach (int matchGroupId in MatchGroupIdList)
        {
            var amount = GetPiecesAmountInMatchGroup(matchGroupId);
            res = Mathf.Max(res, amount);
        }

        return res;
    }

    public Point GetPieceInitialPosition(BoardPieceVO boardPiece)
    {
        // Pieces outside this collection get (-1, -1).
        Point position = _pieceInitialPositionDict.ContainsKey(boardPiece) ? _pieceInitialPositionDict[boardPiece] : new Point(-1, -1);
        return position;
    }

    public Point GetPieceRandomFinalPosition(BoardPieceVO boardPiece)
    {
        Point position = _pieceDictFinalRandomPositionDict.ContainsKey(boardPiece) ? _pieceDictFinalRandomPositionDict[boardPiece] : new Point(-1, -1);
        return position;
    }

    public BoardPieceVO GetPieceByInitialPosition(int column, int row)
    {
        string key = BoardHelper.GetKeyFromPosition(column, row);

        // Null when no piece started on that tile.
        BoardPieceVO boardPiece = _piecesDictTaggedByInitialPosition.ContainsKey(key) ? _piecesDictTaggedByInitialPosition[key] : null;
        return boardPiece;
    }

    private void MixIndexList(List<int> indexList)
    {
        for (int i = 0; i < MixIndexListTimes; i++)
        {
            // The two indexes may coincide, and then the swap changes nothing; swapping always
            // keeps the list a permutation of 0..n-1.
            int indexA = UnityEngine.Random.Range(0, indexList.Count);
            int indexB = UnityEngine.Random.Range(0, indexList.Count);

            int value = indexList[indexA];
            indexList[indexA] = indexList[indexB];
            indexList[indexB] = value;
        }
    }

    private void SaveRandomFinalPositions(List<int> indexList)
    {
        for (var i = 0; i < PieceList.Count; ++i)
        {
            BoardPieceVO boardPiece = PieceList[i];

            // Example: pieces A, B and C starting at p0, p1 and p2, with mixed indexes [2, 0, 1],
            // get A p2, B p0 and C p1.
            var indexRandom = indexList[i];
            var position = PieceInitialPositionList[indexRandom];

            _pieceDictFinalRandomPositionDict[boardPiece] = position;
            _pieceRandomFinalPositionList.Add(position);
        }
    }

    private int GetMatchGroupIdByPiece(BoardPieceVO boardPiece)
    {
        // for now match group per color
        var matchGroupId = (int)boardPiece.BalancingPieceVo.Color;
        return matchGroupId;
    }
}
