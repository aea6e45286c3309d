/*
 * Searches for a board layout that contains a prepared match setup and no ready-made matches,
 * taking one step per Update call. Init locks one colour group and places pieces of that group at
 * the requirement's match points and at the chosen neighbour tile. It also takes all other shuffle
 * pieces off the board and creates one colour-selection state per remaining start tile. Update
 * fills those tiles in order, tests the board after each placement and backtracks to earlier tiles
 * when a tile runs out of colours. The pieces' Column and Row and the board itself are changed in
 * place.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ShuffleCalculatorFillPiecesNode
{
    private const bool MixPositions = true;
    private const int MixPositionsTimes = 100;
    /// <summary>
    /// Step limit; at this count the leftover pieces are dropped onto free tiles and the search is
    /// reported as successful.
    /// </summary>
    private const int IterationsMax = 10000;


    public bool Initialized { get; set; }
    public bool CalculationComplete { get; set; }
    public bool ResultAchieved { get; set; }

    private int _step;
    private BoardVO _boardVo;
    private PieceMatchGroupCollectionVO _pieceMatchGroupCollection;
    private IMatchTestCalculator _matchTestCalculator;

    private MatchHintRequirementVO _matchHintRequirement;
    /// <summary>
    /// Index into the requirement's AvailableNeighbourLocalPositionsToShapeMatch that chooses where
    /// the group's first piece goes.
    /// </summary>
    private int _neighbourToShapeMatchIndex;
    private Point _matchHeadPosition;
    private int _selectedMatchGroupId;

    /// <summary>
    /// Start tiles still to be filled, in mixed order; one selection state is built per entry.
    /// </summary>
    private List<Point> _positionList;
    /// <summary>
    /// Pieces not used by the match setup; these feed the colour selection.
    /// </summary>
    private List<BoardPieceVO> _piecesList;

    private ShufflePieceSelectionVO _pieceSelection;

    private List<TileColorSelectionStateVO> _tileColorSelectionStateList;
    /// <summary>
    /// Tile being filled; the tiles before this index hold pieces that produced no match when they
    /// were placed.
    /// </summary>
    private int _currentTileIndex;

    private int _updatedTimes;


    public void Init(int step, BoardVO board, PieceMatchGroupCollectionVO pieceMatchGroupCollection, IMatchTestCalculator matchTestCalculator,
        MatchHintRequirementVO matchHintRequirement, Point matchHeadPosition, int neighbourIndex, int matchGroupId)
    {
        _step = step;
        _boardVo = board;
        _pieceMatchGroupCollection = pieceMatchGroupCollection;
        _matchTestCalculator = matchTestCalculator;
        _matchHintRequirement = matchHintRequirement;
        _neighbourToShapeMatchIndex = neighbourIndex;
        _matchHeadPosition = matchHeadPosition;
        _selectedMatchGroupId = matchGroupId;

        // Example: a requirement with two local match points needs three pieces, the first on the
        // neighbour tile and two on the points.
        var piecesAmountPerMatch = _matchHintRequirement.LocalMatchPointList.Count + 1;

        // Only the selected group stays locked, and locks from earlier attempts are cleared.
        _pieceMatchGroupCollection.ReleaseLockedPiecesInMatchGroups();
        _pieceMatchGroupCollection.SetLockedPiecesAmountInMatchGroup(matchGroupId, piecesAmountPerMatch);
        // Order matters: positions and pieces are collected before the setup pieces are placed,
        // and the selection is built from what placing them leaves.
        ExtractPositionList();
        ExtractPiecesList();
        ResetBoard();
        FillBordWithRequiredForMatchPieces();
        ResetSelection();

        Initialized = true;
        CalculationComplete = false;
        ResultAchieved = false;
        _updatedTimes = 0;
    }

    public void Reset()
    {
        Initialized = false;
        CalculationComplete = false;
        ResultAchieved = false;
        _updatedTimes = 0;
    }

    public void Update()
    {
        _updatedTimes++;

        // The counter is checked before the completion flag, so this cap overrides any other
        // outcome.
        if (_updatedTimes >= IterationsMax)
        {
            ApplyRandomPositionsForUnprocessedPieces();
            CalculationComplete = true;
            ResultAchieved = true;
            return;
        }

        if (CalculationComplete)
            return;

        if (_currentTileIndex >= _tileColorSelectionStateList.Count)
        {
            CalculationComplete = true;
            ResultAchieved = true;
            return;
        }

        var currentTileState = _tileColorSelectionStateList[_currentTileIndex];

        // A piece on this tile came from an earlier step; it is taken back, returned to its start
        // coordinates and made available again before the next colour is tried.
        if (currentTileState.BoardPiece != null)
        {
            var tilePieceVo = currentTileState.BoardPiece;
            currentTileState.BoardPiece = null;

            var initialPosition = _pieceMatchGroupCollection.GetPieceInitialPosition(tilePieceVo);
            tilePieceVo.Column = initialPosition.X;
            tilePieceVo.Row = initialPosition.Y;

            _pieceSelection.UnSelectPiece(tilePieceVo);
            _boardVo.RemovePiece(tilePieceVo);

            // No colours are left here: this tile is reset and the index goes back one tile so
            // that tile's piece is replaced next; on the first tile the search fails.
            if (!currentTileState.ColorAdvanceEnable)
            {
                if (_currentTileIndex > 0)
                {
                    _currentTileIndex--;
                    currentTileState.Reset();
                    return;
                }
                else
                {
                    CalculationComplete = true;
                    ResultAchieved = false;
                    return;
                }
            }
        }

        bool needAdvanceColor = currentTileState.ColorAdvanceEnable;
        bool colorSelectionAdvanced = false;

        while (needAdvanceColor)
        {
            colorSelectionAdvanced = true;
            currentTileState.Advance();
            // Keep advancing past colours that are not selected or have no pieces left to place.
            needAdvanceColor = currentTileState.ColorAdvanceEnable && (!currentTileState.ColorSelected || _pieceSelection.GetAvailablePiecesAmountWithColor(currentTileState.CurrentColor) == 0);
        }

        if (colorSelectionAdvanced && currentTileState.ColorSelected && _pieceSelection.GetAvailablePiecesAmountWithColor(currentTileState.CurrentColor) > 0)
        {
            var currentTileColorSelected = currentTileState.CurrentColor;

            var tilePieceVo = _pieceSelection.GetPieceForSelection(currentTileColorSelected);
            var tilePosition = currentTileState.Position;

            tilePieceVo.Column = tilePosition.X;
            tilePieceVo.Row = tilePosition.Y;
            _pieceSelection.SelectPiece(tilePieceVo);

            currentTileState.BoardPiece = tilePieceVo;

            _boardVo.AddPiece(tilePieceVo);

            // Example: if a red piece here completes a row, the index stays, and the next Update
            // removes it and tries the next colour; if there is no match, the next tile is filled.
            List<MatchTestResultBase> matchTestResultBaseList = _matchTestCalculator.TestMatchesQuick(_boardVo, _step, null);
            if (matchTestResultBaseList.Count == 0)
            {
                _currentTileIndex++;
            }
        }
        else
        {
            // going back on Color selection list for previous tile state if it's possible
            if (_currentTileIndex > 0 && currentTileState.CurrentColorIndex >= 0)
            {
                currentTileState.Reset();
                _currentTileIndex--;
            }
            else
            {
                CalculationComplete = true;
                ResultAchieved = false;
                return;
            }
        }
    }

    private void ExtractPositionList()
    {
        // Copied, so the removals and mixing below leave the collection's list untouched.
        _positionList = _pieceMatchGroupCollection.PieceInitialPositionList.ToList();

        // removing known positions
        foreach (Point pointDelta in _matchHintRequirement.LocalMatchPointList)
        {
            var column = _matchHeadPosition.X + pointDelta.X;
            var row = _matchHeadPosition.Y + pointDelta.Y;

            var boardPiece = _pieceMatchGroupCollection.GetPieceByInitialPosition(column, row);
            var pieceInitialPosition = _pieceMatchGroupCollection.GetPieceInitialPosition(boardPiece);

            // Setup tiles are removed so that the selection never fills them.
            if (_positionList.Contains(pieceInitialPosition))
            {
                _positionList.Remove(pieceInitialPosition);
            }
        }

        // The neighbour tile is also excluded, since the setup's first piece goes there.
        Point localPoint = _matchHintRequirement.AvailableNeighbourLocalPositionsToShapeMatch[_neighbourToShapeMatchIndex];

        var headColumn = _matchHeadPosition.X + localPoint.X;
        var headRow = _matchHeadPosition.Y + localPoint.Y;
        var headPiece = _pieceMatchGroupCollection.GetPieceByInitialPosition(headColumn, headRow);
        var headPieceInitialPosition = _pieceMatchGroupCollection.GetPieceInitialPosition(headPiece);

        if (_positionList.Contains(headPieceInitialPosition))
        {
            _positionList.Remove(headPieceInitialPosition);
        }

        // mixing positions
        if (MixPositions)
        {
            // The mixed order decides which tiles are filled first and, at the step limit, where
            // leftover pieces land.
            for (int i = 0; i < MixPositionsTimes; ++i)
            {
                int indexA = UnityEngine.Random.Range(0, _positionList.Count);
                int indexB = UnityEngine.Random.Range(0, _positionList.Count);

                Point value = _positionList[indexA];
                _positionList[indexA] = _positionList[indexB];
                _positionList[indexB] = value;
            }
        }
    }

    private void ExtractPiecesList()
    {
        var piecesList = _pieceMatchGroupCollection.PieceList.ToList();
        _piecesList = piecesList;
    }

    private void ResetBoard()
    {
        // Every shuffle piece comes off the board, so the search starts from the setup pieces
        // alone.
        foreach (Point initialPosition in _pieceMatchGroupCollection.PieceInitialPositionList)
        {
            var boardPiece = _pieceMatchGroupCollection.GetPieceByInitialPosition(initialPosition.X, initialPosition.Y);
            _boardVo.RemovePiece(boardPiece);
        }
    }

    private void FillBordWithRequiredForMatchPieces()
    {
        var lockedPieceList = _pieceMatchGroupCollection.GetPiecesInMatchGroup(_selectedMatchGroupId);

        // The group must hold at least LocalMatchPointList.Count + 1 pieces;
        // ShuffleCalculatorSelectMatchHintColorNode only passes groups that do.
        var headPiece = lockedPieceList[0];

        Point localPoint = _matchHintRequirement.AvailableNeighbourLocalPositionsToShapeMatch[_neighbourToShapeMatchIndex];
        int positionColumn = _matchHeadPosition.X + localPoint.X;
        int positionRow = _matchHeadPosition.Y + localPoint.Y;

        headPiece.Column = positionColumn;
        headPiece.Row = positionRow;

        // Placed pieces leave the available list so the selection cannot use them again.
        if (_piecesList.Contains(headPiece))
        {
            _piecesList.Remove(headPiece);
        }

        _boardVo.AddPiece(headPiece);

        for (var i = 0; i < _matchHintRequirement.LocalMatchPointList.Count; i++)
        {
            BoardPieceVO boardPiece = lockedPieceList[i + 1];

            localPoint = _matchHintRequirement.LocalMatchPointList[i];
            positionColumn = _matchHeadPosition.X + localPoint.X;
            positionRow = _matchHeadPosition.Y + localPoint.Y;

            boardPiece.Column = positionColumn;
            boardPiece.Row = positionRow;

            if (_piecesList.Contains(boardPiece))
            {
                _piecesList.Remove(boardPiece);
            }

            _boardVo.AddPiece(boardPiece);
        }
    }

    private void ResetSelection()
    {
        _pieceSelection = new ShufflePieceSelectionVO();
        _pieceSelection.Init(_piecesList);

        var colorList = _pieceSelection.ColorList;
        _tileColorSelectionStateList = new List<TileColorSelectionStateVO>();
        _currentTileIndex = 0;

        foreach (Point tilePosition in _positionList)
        {
            var tileColorSelectionState = new TileColorSelectionStateVO();
            // Every tile starts with the same colour list, taken from the remaining pieces.
            tileColorSelectionState.Init(colorList, tilePosition);
            _tileColorSelectionStateList.Add(tileColorSelectionState);
        }
    }

    private void ApplyRandomPositionsForUnprocessedPieces()
    {
        // applying positions with - not matchable initial pieces
        var unprocessedPieceList = new List<BoardPieceVO>();

        // Pieces still available for selection are the ones not on any tile.
        foreach (PieceColorEnum color in _pieceSelection.ColorList)
        {
            _pieceSelection.GetPiecesForSelection(color, unprocessedPieceList);
        }

        var unprocessedPostionList = new List<Point>();

        foreach (TileColorSelectionStateVO tileState in _tileColorSelectionStateList)
        {
            if (tileState.BoardPiece == null)
            {
                var position = tileState.Position;
                unprocessedPostionList.Add(position);
            }
        }

        // Paired by index with the empty tiles in their mixed order, so the i-th leftover piece
        // takes the i-th empty tile.
        for (int i = 0; i < unprocessedPieceList.Count; i++)
        {
            var boardPieceVo = unprocessedPieceList[i];
            var tilePosition = unprocessedPostionList[i];

            _boardVo.AddPiece(boardPieceVo);

            boardPieceVo.Column = tilePosition.X;
            boardPieceVo.Row = tilePosition.Y;
        }
    }
}
