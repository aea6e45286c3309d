/*
 * Defines a configurable shape match test and the value objects it produces. SetSettings builds a
 * requirement of local cell offsets from the balancing shape. It then derives one hint requirement
 * per shape cell that has at least one orthogonal neighbour outside the shape. TestForMatches
 * slides the shape over the scroll rectangle, while GetHeadPieces and TestForHeadMatches anchor it
 * at head pieces. All three compare pieces with FromSameGroup and record claimed pieces in a
 * caller-owned locked dictionary. TestForHint and TestForHintWithPowerPieces use the hint
 * requirements to find one adjacent swap that would complete the shape.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scratch record for TestForHintWithPowerPieces that holds the best candidate found so far across
/// all scanned positions. Column and Row are the scan position to which the requirement's local
/// offsets are added, and PowerPieceAmount is the count used to rank candidates.
/// </summary>
public class LocalMatchHinTestResultVO
{
    public bool MatchFound { get; set; }

    public Point NeighbourPositionToShapeMatch { get; set; }

    public int PowerPieceAmount { get; set; }

    public MatchHintRequirementVO MatchHintRequirement { get; set; }

    public int Column { get; set; }

    public int Row { get; set; }
}

/// <summary>
/// Describes one way to complete a shape by a swap. LocalMatchBreakPosition is the shape cell that
/// must hold a different piece, and LocalMatchPointList lists the other cells, which must already
/// match. AvailableNeighbourLocalPositionsToShapeMatch lists the cells outside the shape, next to
/// the break cell, whose piece could be swapped in. All positions are offsets from the scan
/// position.
/// </summary>
public class MatchHintRequirementVO
{
    public int MatchGroupWidth { get; set; }

    public int MatchGroupHeight { get; set; }

    public List<Point> LocalMatchPointList { get; set; }

    public Point LocalMatchBreakPosition { get; set; }

    public List<Point> AvailableNeighbourLocalPositionsToShapeMatch { get; set; }
}

/// <summary>
/// Board-coordinate outcome of a hint search. TargetSwitchPosition is the break cell,
/// NeighbourPointToShapeMatch is the adjacent piece to swap into it, and MatchPointList lists the
/// cells that already match. MatchPriority is copied from the test's Priority.
/// </summary>
public class MatchHintTestResult
{
    public bool MatchFound { get; set; }

    public List<Point> MatchPointList { get; set; }

    public Point NeighbourPointToShapeMatch { get; set; }

    public Point TargetSwitchPosition { get; set; }

    public int MatchPriority { get; set; }

    public int PowerPiecesAmount { get; set; }
}

/// <summary>
/// One shape test. Assign BalancingShapeVo before calling SetSettings, because SetSettings builds
/// the requirement and the hint list from it. Id and the settings' ActivationEffectId are copied
/// into every match result.
/// </summary>
public class MatchTestBase
{
    public string Id { get; set; }

    public bool QuickMatchRequired { get; set; }

    public BalancingDefinitionsShapeVO BalancingShapeVo { get; set; }

    public int Priority { get; set; }

    public MatchTestSettingsBase MatchTestSettings { get; private set; }

    /// <summary>
    /// Holds the shape's cell offsets and bounding size; it is null until SetSettings runs with a
    /// shape assigned.
    /// </summary>
    private MatchTestRequirementVO _matchTestRequirement;

    /// <summary>
    /// Replaced with a fresh list on every SetSettings call.
    /// </summary>
    public List<MatchHintRequirementVO> MatchHintRequirementList { get; private set; }

    /// <summary>
    /// Order matters here: the requirement must exist before RegisterMatchHintRequirements reads
    /// it.
    /// </summary>
    public void SetSettings(MatchTestSettingsBase matchTestSettings)
    {
        MatchTestSettings = matchTestSettings;

        Priority = matchTestSettings.Priority;

        _matchTestRequirement = GetMatchTestRequirement();

        MatchHintRequirementList = new List<MatchHintRequirementVO>();

        RegisterMatchHintRequirements();
    }

    /// <summary>
    /// Copies the width, height and every local position of the shape; returns null when no shape
    /// is assigned.
    /// </summary>
    private MatchTestRequirementVO GetMatchTestRequirement()
    {
        MatchTestRequirementVO matchTestRequirement = null;

        if (BalancingShapeVo != null)
        {
            matchTestRequirement = new MatchTestRequirementVO();
            matchTestRequirement.BoundWidth = BalancingShapeVo.Width;
            matchTestRequirement.BoundHeight = BalancingShapeVo.Height;

            foreach (Point localPosition in BalancingShapeVo.LocalPositionList)
            {
                matchTestRequirement.AddLocalPosition(localPosition);
            }
        }

        return matchTestRequirement;
    }

    private void RegisterMatchHintRequirements()
    {
        // The four orthogonal directions. A hint swap moves a piece one cell horizontally or
        // vertically onto the break cell.
        List<Point> neighbourOffsetList = new List<Point>
        {
            new Point(-1, 0),
            new Point(1, 0),
            new Point(0, -1),
            new Point(0, 1)
        };

        List<Point> localAvailablePointList = new List<Point>();

        // For each shape cell, its orthogonal neighbours outside the shape become the places a
        // matching piece could be swapped in from. Example for the line (0,0),(1,0),(2,0): cell
        // (0,0) gets break (0,0), match points (1,0),(2,0) and neighbours (-1,0),(0,-1),(0,1). The
        // middle cell (1,0) gets only the neighbours (1,-1),(1,1).
        foreach (Point localPosition in _matchTestRequirement.LocalPositionList)
        {
            // This list is reused for every cell, which is why the requirement below takes a copy
            // of it.
            localAvailablePointList.Clear();

            foreach (Point neighbourOffset in neighbourOffsetList)
            {
                if (_matchTestRequirement.HasLocalPositionAt(localPosition.X + neighbourOffset.X, localPosition.Y + neighbourOffset.Y))
                {
                    continue;
                }
                else
                {
                    Point localAvailablePosition = new Point(localPosition.X + neighbourOffset.X, localPosition.Y + neighbourOffset.Y);
                    localAvailablePointList.Add(localAvailablePosition);
                }
            }

            if (localAvailablePointList.Count > 0)
            {
                MatchHintRequirementVO matchHintRequirement = new MatchHintRequirementVO();
                matchHintRequirement.MatchGroupWidth = _matchTestRequirement.BoundWidth;
                matchHintRequirement.MatchGroupHeight = _matchTestRequirement.BoundHeight;
                matchHintRequirement.LocalMatchBreakPosition = new Point(localPosition.X, localPosition.Y);
                matchHintRequirement.AvailableNeighbourLocalPositionsToShapeMatch = new List<Point>(localAvailablePointList);

                matchHintRequirement.LocalMatchPointList = new List<Point>();

                // Every shape cell except the break cell must already match.
                foreach (Point localPos in _matchTestRequirement.LocalPositionList)
                {
                    if (localPos == localPosition)
                    {
                        continue;
                    }

                    matchHintRequirement.LocalMatchPointList.Add(new Point(localPos.X, localPos.Y));
                }

                // Skips one-cell shapes, which leave no match points. Both hint searches read
                // LocalMatchPointList[0] without a check.
                if (matchHintRequirement.LocalMatchPointList.Count > 0)
                {
                    RegisterMatchHintRequirement(matchHintRequirement);
                }
            }
        }
    }

    private void RegisterMatchHintRequirement(MatchHintRequirementVO value)
    {
        MatchHintRequirementList.Add(value);
    }

    /// <summary>
    /// Tries every placement of the shape that fits inside the rectangle and records each one whose
    /// cells are all present, unlocked and in one group. The loop bounds keep the whole bounding
    /// box inside: with X = 0, Right = 8 and BoundWidth = 3, columns 0 to 5 are tried. A match
    /// locks its pieces, so overlapping placements later in this scan, or in later tests that share
    /// the dictionary, fail.
    /// </summary>
    public MatchTestResultBase TestForMatches(BoardVO boardVo, int step, BoardAreaVO scrollRectangle, System.Collections.Generic.Dictionary<BoardPieceVO, BoardPieceVO> lockedPieceDict)
    {
        MatchTestResultBase matchTestResult = new MatchTestResultBase
        {
            MatchTestId = Id,
            ActivationEffectId = MatchTestSettings.ActivationEffectId,
            BalancingShape = BalancingShapeVo
        };

        scrollRectangle = (scrollRectangle != null) ? (scrollRectangle) : (boardVo.ScrollRectangle);

        for (int column = scrollRectangle.X; column < scrollRectangle.Right - _matchTestRequirement.BoundWidth + 1; column++)
        {
            for (int row = scrollRectangle.Y; row < scrollRectangle.Bottom - _matchTestRequirement.BoundHeight + 1; row++)
            {
                if (TestMatchTestRequirementAt(boardVo, step, column, row, lockedPieceDict))
                {
                    matchTestResult.MatchFound = true;

                    RegisterMatchAt(column, row, matchTestResult, boardVo, lockedPieceDict);
                }
            }
        }

        return matchTestResult;
    }

    /// <summary>
    /// Each cell is compared against the first present cell rather than pairwise. Since
    /// FromSameGroup requires the same colour on both sides, this covers the whole group. Any
    /// missing or locked cell fails the placement at once.
    /// </summary>
    private bool TestMatchTestRequirementAt(BoardVO board, int step, int column, int row, System.Collections.Generic.Dictionary<BoardPieceVO, BoardPieceVO> lockedPieceDict)
    {
        bool componentMatches = true;

        BoardPieceVO originPiece = null;

        foreach (Point localPosition in _matchTestRequirement.LocalPositionList)
        {
            int testColumn = column + localPosition.X;
            int testRow = row + localPosition.Y;
            BoardPieceVO testPiece = board.GetPieceByCachedPosition(testColumn, testRow);

            if (testPiece == null || lockedPieceDict.ContainsKey(testPiece))
            {
                componentMatches = false;
                break;
            }
            else if (originPiece == null)
            {
                originPiece = testPiece;
            }
            else if (!FromSameGroup(originPiece, testPiece, step))
            {
                componentMatches = false;
                break;
            }
        }

        return componentMatches;
    }

    /// <summary>
    /// Adds one point list and one origin per placement, so MatchPointList and
    /// MatchOriginPositionList stay index-aligned. The origin is the scan position shifted by the
    /// shape's OriginX and OriginY.
    /// </summary>
    private void RegisterMatchAt(int column, int row, MatchTestResultBase matchTestResult, BoardVO boardVo, System.Collections.Generic.Dictionary<BoardPieceVO, BoardPieceVO> lockedPieceDict)
    {
        System.Collections.Generic.List<Point> matchPointList = new System.Collections.Generic.List<Point>();
        matchTestResult.MatchPointList.Add(matchPointList);

        Point matchOriginPosition = new Point();
        matchOriginPosition.X = column + BalancingShapeVo.OriginX;
        matchOriginPosition.Y = row + BalancingShapeVo.OriginY;
        matchTestResult.MatchOriginPositionList.Add(matchOriginPosition);

        foreach (Point localPosition in _matchTestRequirement.LocalPositionList)
        {
            Point matchPiecePosition = new Point();
            matchPiecePosition.X = column + localPosition.X;
            matchPiecePosition.Y = row + localPosition.Y;

            matchPointList.Add(matchPiecePosition);

            BoardPieceVO matchPiece = boardVo.GetPieceByCachedPosition(matchPiecePosition.X, matchPiecePosition.Y);

            // Both branches leave the piece as its own key and value, so the dictionary works as a
            // set.
            if (lockedPieceDict.ContainsKey(matchPiece))
            {
                lockedPieceDict[matchPiece] = matchPiece;
            }
            else
            {
                lockedPieceDict.Add(matchPiece, matchPiece);
            }
        }
    }

    /// <summary>
    /// Always returns a result object, with MatchFound false when nothing is found. Requirements
    /// are tried in registration order, and within each one the columns then the rows. The first
    /// hit ends every loop.
    /// </summary>
    public MatchHintTestResult TestForHint(int step, BoardVO boardVo, BoardAreaVO scrollRectangle = null)
    {
        MatchHintTestResult matchHintTestResult = new MatchHintTestResult();

        bool componentMatches = false;

        matchHintTestResult.MatchFound = false;

        scrollRectangle = (scrollRectangle != null) ? (scrollRectangle) : (boardVo.ScrollRectangle);

        foreach (MatchHintRequirementVO hintRequirement in MatchHintRequirementList)
        {
            // The range is clipped to the board size as well as to the rectangle. Example: Right
            // 9, board width 8 and group width 3 give maxColumn 6, so columns from Left to 5 are
            // tried.
            int maxColumn = System.Math.Min(scrollRectangle.Right, boardVo.BalancingVo.Width);
            maxColumn = maxColumn - hintRequirement.MatchGroupWidth + 1;

            int maxRow = System.Math.Min(scrollRectangle.Bottom, boardVo.BalancingVo.Height);
            maxRow = maxRow - hintRequirement.MatchGroupHeight + 1;

            for (int column = scrollRectangle.Left; column < maxColumn; column++)
            {
                for (int row = scrollRectangle.Top; row < maxRow; row++)
                {
                    // The first match point is the colour reference for the whole group.
                    Point localPosition = hintRequirement.LocalMatchPointList[0];

                    BoardPieceVO testPiece = boardVo.GetPieceByCachedPosition(column + localPosition.X, row + localPosition.Y);
                    BoardPieceVO targetPiece = boardVo.GetPieceByCachedPosition(column + hintRequirement.LocalMatchBreakPosition.X, row + hintRequirement.LocalMatchBreakPosition.Y);

                    // If the target were already in the test piece's group, no swap would be
                    // needed. So only a different, switchable piece at the break cell can produce
                    // a hint.
                    if (testPiece == null || targetPiece == null || !targetPiece.BalancingPieceVo.Switchable || FromSameGroup(testPiece, targetPiece, step))
                    {
                        continue;
                    }

                    if (!scrollRectangle.Contains(testPiece.Column, testPiece.Row) || !scrollRectangle.Contains(targetPiece.Column, targetPiece.Row))
                    {
                        continue;
                    }

                    BoardTileVO targetPieceTile = boardVo.GetTileAt(targetPiece.Column, targetPiece.Row);

                    if (targetPieceTile == null || !BoardHelper.IsTileSwitchable(targetPieceTile))
                    {
                        continue;
                    }

                    bool neighbourMatches = false;
                    // Sentinel value. It is replaced whenever neighbourMatches becomes true and is
                    // read only after that.
                    Point neighbourPosition = new Point(-2, -2);

                    // Takes the first qualifying neighbour, in the order the directions were
                    // registered.
                    foreach (Point localNeighbourPosition in hintRequirement.AvailableNeighbourLocalPositionsToShapeMatch)
                    {
                        BoardPieceVO neighbourPiece = boardVo.GetPieceByCachedPosition(column + localNeighbourPosition.X, row + localNeighbourPosition.Y);

                        if (neighbourPiece != null && neighbourPiece.BalancingPieceVo.Switchable && FromSameGroup(testPiece, neighbourPiece, step) &&
                            scrollRectangle.Contains(neighbourPiece.Column, neighbourPiece.Row))
                        {
                            BoardTileVO neighbourPieceTile = boardVo.GetTileAt(neighbourPiece.Column, neighbourPiece.Row);

                            if (neighbourPieceTile != null && BoardHelper.IsTileSwitchable(neighbourPieceTile))
                            {
                                neighbourMatches = true;
                                neighbourPosition = localNeighbourPosition;
                                break;
                            }
                        }
                    }

                    if (!neighbourMatches)
                    {
                        continue;
                    }

                    componentMatches = true;

                    // Starts at 1 because index 0 is testPiece, which was already checked above.
                    for (int localPositionIndex = 1; localPositionIndex < hintRequirement.LocalMatchPointList.Count; localPositionIndex++)
                    {
                        localPosition = hintRequirement.LocalMatchPointList[localPositionIndex];

                        BoardPieceVO testPiece2 = boardVo.GetPieceByCachedPosition(column + localPosition.X, row + localPosition.Y);

                        if (testPiece2 == null || !FromSameGroup(testPiece2, testPiece, step) || !scrollRectangle.Contains(testPiece2.Column, testPiece2.Row))
                        {
                            componentMatches = false;
                            break;
                        }
                    }

                    if (componentMatches)
                    {
                        matchHintTestResult.MatchFound = true;
                        matchHintTestResult.MatchPriority = Priority;
                        // Local offsets become board coordinates by adding the scan position.
                        matchHintTestResult.NeighbourPointToShapeMatch = new Point(column + neighbourPosition.X, row + neighbourPosition.Y);
                        matchHintTestResult.TargetSwitchPosition = new Point(column + hintRequirement.LocalMatchBreakPosition.X, row + hintRequirement.LocalMatchBreakPosition.Y);

                        matchHintTestResult.MatchPointList = new List<Point>();

                        foreach (Point localMatchPoint in hintRequirement.LocalMatchPointList)
                        {
                            Point testPoint = new Point(column + localMatchPoint.X, row + localMatchPoint.Y);
                            matchHintTestResult.MatchPointList.Add(testPoint);
                        }

                        break;
                    }
                }

                // Carries the found hint out of the column loop and then out of the requirement
                // loop.
                if (matchHintTestResult.MatchFound)
                {
                    break;
                }
            }

            if (matchHintTestResult.MatchFound)
            {
                break;
            }
        }

        return matchHintTestResult;
    }

    /// <summary>
    /// Unlike TestForHint, this scans every cell of the rectangle with every requirement and never
    /// stops early. It keeps the candidate that involves the most power pieces.
    /// </summary>
    public MatchHintTestResult TestForHintWithPowerPieces(BoardVO boardVo, int step, BoardAreaVO scrollRectangle = null)
    {
        scrollRectangle = (scrollRectangle != null) ? (scrollRectangle) : (boardVo.ScrollRectangle);

        LocalMatchHinTestResultVO localMatchHintTestResult = new LocalMatchHinTestResultVO();

        for (int column = scrollRectangle.Left; column < scrollRectangle.Right; column++)
        {
            for (int row = scrollRectangle.Top; row < scrollRectangle.Bottom; row++)
            {
                TestForHintWithPowerPiecesAtPosition(boardVo, step, scrollRectangle, column, row, localMatchHintTestResult);
            }
        }

        MatchHintTestResult matchHintTestResult = new MatchHintTestResult();

        // When nothing was found, the returned result is empty with MatchFound false, not null.
        if (localMatchHintTestResult.MatchFound)
        {
            matchHintTestResult.MatchFound = true;
            matchHintTestResult.MatchPriority = Priority;
            matchHintTestResult.NeighbourPointToShapeMatch = new Point(localMatchHintTestResult.Column + localMatchHintTestResult.NeighbourPositionToShapeMatch.X, localMatchHintTestResult.Row + localMatchHintTestResult.NeighbourPositionToShapeMatch.Y);
            matchHintTestResult.TargetSwitchPosition = new Point(localMatchHintTestResult.Column + localMatchHintTestResult.MatchHintRequirement.LocalMatchBreakPosition.X, localMatchHintTestResult.Row + localMatchHintTestResult.MatchHintRequirement.LocalMatchBreakPosition.Y);

            matchHintTestResult.MatchPointList = new List<Point>();

            foreach (Point localMatchPoint in localMatchHintTestResult.MatchHintRequirement.LocalMatchPointList)
            {
                Point testPoint = new Point(localMatchHintTestResult.Column + localMatchPoint.X, localMatchHintTestResult.Row + localMatchPoint.Y);
                matchHintTestResult.MatchPointList.Add(testPoint);
            }
        }

        return matchHintTestResult;
    }

    /// <summary>
    /// Evaluates every hint requirement anchored at one scan position and updates the shared best
    /// candidate.
    /// </summary>
    private void TestForHintWithPowerPiecesAtPosition(BoardVO boardVo, int step, BoardAreaVO scrollRectangle, int column, int row, LocalMatchHinTestResultVO localMatchHintTestResult)
    {
        bool componentMatches = false;

        foreach (MatchHintRequirementVO hintRequirement in MatchHintRequirementList)
        {
            // Counts power pieces among the test piece, the chosen neighbour and the other match
            // points. The target at the break cell is not counted, since it is the piece being
            // swapped out.
            int powerPieceAmount = 0;

            Point localPosition = hintRequirement.LocalMatchPointList[0];

            BoardPieceVO testPiece = boardVo.GetPieceByCachedPosition(column + localPosition.X, row + localPosition.Y);
            BoardPieceVO targetPiece = boardVo.GetPieceByCachedPosition(column + hintRequirement.LocalMatchBreakPosition.X, row + hintRequirement.LocalMatchBreakPosition.Y);

            if (testPiece == null || targetPiece == null || !targetPiece.BalancingPieceVo.Switchable || FromSameGroup(testPiece, targetPiece, step))
            {
                continue;
            }

            if (testPiece.BalancingPieceVo.IsPowerPiece())
            {
                powerPieceAmount++;
            }

            if (!scrollRectangle.Contains(testPiece.Column, testPiece.Row) || !scrollRectangle.Contains(targetPiece.Column, targetPiece.Row))
            {
                continue;
            }

            BoardTileVO targetPieceTile = boardVo.GetTileAt(targetPiece.Column, targetPiece.Row);

            if (targetPieceTile == null || !BoardHelper.IsTileSwitchable(targetPieceTile))
            {
                continue;
            }

            bool neighbourMatches = false;
            Point neighbourPosition = new Point(-2, -2);

            foreach (Point localNeighbourPosition in hintRequirement.AvailableNeighbourLocalPositionsToShapeMatch)
            {
                BoardPieceVO neighbourPiece = boardVo.GetPieceByCachedPosition(column + localNeighbourPosition.X, row + localNeighbourPosition.Y);

                if (neighbourPiece != null && neighbourPiece.BalancingPieceVo.Switchable && FromSameGroup(testPiece, neighbourPiece, step) &&
                    scrollRectangle.Contains(neighbourPiece.Column, neighbourPiece.Row))
                {
                    BoardTileVO neighbourPieceTile = boardVo.GetTileAt(neighbourPiece.Column, neighbourPiece.Row);

                    if (neighbourPieceTile != null && BoardHelper.IsTileSwitchable(neighbourPieceTile))
                    {
                        neighbourMatches = true;
                        neighbourPosition = localNeighbourPosition;

                        if (neighbourPiece.BalancingPieceVo.IsPowerPiece())
                        {
                            powerPieceAmount++;
                        }

                        break;
                    }
                }
            }

            if (!neighbourMatches)
            {
                continue;
            }

            componentMatches = true;

            for (int localPositionIndex = 1; localPositionIndex < hintRequirement.LocalMatchPointList.Count; localPositionIndex++)
            {
                localPosition = hintRequirement.LocalMatchPointList[localPositionIndex];

                BoardPieceVO testPiece2 = boardVo.GetPieceByCachedPosition(column + localPosition.X, row + localPosition.Y);

                if (testPiece2 == null || !FromSameGroup(testPiece2, testPiece, step) || !scrollRectangle.Contains(testPiece2.Column, testPiece2.Row))
                {
                    componentMatches = false;
                    break;
                }

                if (testPiece2.BalancingPieceVo.IsPowerPiece())
                {
                    powerPieceAmount++;
                }
            }

            if (componentMatches)
            {
                // Replaces the candidate only on a strictly higher count, so ties keep the
                // earliest candidate in scan order (columns outer, rows inner). Example: a hit
                // with 0 power pieces at (1,1) is replaced by one with 2 at (3,0), but not by
                // another with 2 at (4,2).
                if (!localMatchHintTestResult.MatchFound || localMatchHintTestResult.PowerPieceAmount < powerPieceAmount)
                {
                    localMatchHintTestResult.MatchFound = true;
                    localMatchHintTestResult.PowerPieceAmount = powerPieceAmount;
                    localMatchHintTestResult.NeighbourPositionToShapeMatch = neighbourPosition;
                    localMatchHintTestResult.MatchHintRequirement = hintRequirement;
                    localMatchHintTestResult.Column = column;
                    localMatchHintTestResult.Row = row;
                }
            }
        }
    }

    /// <summary>
    /// Collects every piece that can act as the shape's head. The head piece must exist, and every
    /// position relative to it must hold a piece of its group. Heads are added to the given set, or
    /// to a new set when none is given, and that set is returned. Rectangle containment of the
    /// other cells and locks are not checked here; TestForHeadMatches checks both.
    /// </summary>
    public System.Collections.Generic.HashSet<BoardPieceVO> GetHeadPieces(BoardVO boardVo, int step, BoardAreaVO scrollRectangle, System.Collections.Generic.HashSet<BoardPieceVO> headPieceSet = null)
    {
        headPieceSet = (headPieceSet != null) ? (headPieceSet) : (new System.Collections.Generic.HashSet<BoardPieceVO>());

        scrollRectangle = (scrollRectangle != null) ? (scrollRectangle) : (boardVo.ScrollRectangle);

        // Example: with X = 0, Right = 8, Width = 3 and HeadX = 1, heads are tried in columns 1 to
        // 6, which matches shape placements starting at columns 0 to 5.
        int columnStart = scrollRectangle.X + BalancingShapeVo.HeadX;
        int rowStart = scrollRectangle.Y + BalancingShapeVo.HeadY;

        int columnEnd = scrollRectangle.Right- BalancingShapeVo.Width + columnStart;
        int rowEnd = scrollRectangle.Bottom - BalancingShapeVo.Height + rowStart;

        System.Collections.Generic.List<BalancingShapeLocalPosition> relativeToHeadPositionList = BalancingShapeVo.RelativeToHeadPositionList;

        for (int column = columnStart; column <= columnEnd; column++)
        {
            for (int row = rowStart; row <= rowEnd; row++)
            {
                BoardPieceVO testHeadPiece = boardVo.GetPieceByCachedPosition(column, row);

                if(testHeadPiece != null)
                {
                    bool componentMatches = true;

                    for (int i = 0; i < relativeToHeadPositionList.Count; i++)
                    {
                        Point relativeToHeadPosition = relativeToHeadPositionList[i];

                        BoardPieceVO testPiece = boardVo.GetPieceByCachedPosition(column + relativeToHeadPosition.X, row + relativeToHeadPosition.Y);

                        if (testPiece == null || !FromSameGroup(testHeadPiece, testPiece, step))
                        {
                            componentMatches = false;
                            break;
                        }
                    }

                    if (componentMatches)
                    {
                        headPieceSet.Add(testHeadPiece);
                    }
                }
            }
        }

        return headPieceSet;
    }

    /// <summary>
    /// Tries the shape at each candidate head that is not yet locked. Every relative cell must
    /// exist, be unlocked, lie inside the rectangle and share the head's group, so scrollRectangle
    /// must be non-null. A successful head registers a match and locks its pieces, so later heads
    /// that overlap it fail.
    /// </summary>
    public MatchTestResultBase TestForHeadMatches(BoardVO boardVo, int step, BoardAreaVO scrollRectangle, System.Collections.Generic.Dictionary<BoardPieceVO, BoardPieceVO> lockedPieceDict, System.Collections.Generic.HashSet<BoardPieceVO> matchablePieces)
    {
        MatchTestResultBase matchTestResult = new MatchTestResultBase
        {
            MatchTestId = Id,
            ActivationEffectId = MatchTestSettings.ActivationEffectId,
            BalancingShape = BalancingShapeVo,
            MatchFound = false
        };

        foreach (BoardPieceVO boardPiece in matchablePieces)
        {
            if (!lockedPieceDict.ContainsKey(boardPiece))
            {
                bool componentMatches = true;

                // A set, so a piece reached more than once is recorded only once.
                System.Collections.Generic.HashSet<BoardPieceVO> involvedPieces = new System.Collections.Generic.HashSet<BoardPieceVO>();
                involvedPieces.Add(boardPiece);

                System.Collections.Generic.List<BalancingShapeLocalPosition> relativeToHeadPositionList = BalancingShapeVo.RelativeToHeadPositionList;

                for (int i = 0; i < relativeToHeadPositionList.Count; i++)
                {
                    Point relativeToHeadPosition = relativeToHeadPositionList[i];

                    BoardPieceVO testPiece = boardVo.GetPieceByCachedPosition(boardPiece.Column + relativeToHeadPosition.X, boardPiece.Row + relativeToHeadPosition.Y);

                    if (testPiece == null || lockedPieceDict.ContainsKey(testPiece) || !scrollRectangle.Contains(testPiece.Column, testPiece.Row) || !FromSameGroup(boardPiece, testPiece, step))
                    {
                        componentMatches = false;
                        break;
                    }

                    involvedPieces.Add(testPiece);
                }

                if (componentMatches)
                {
                    matchTestResult.MatchFound = true;

                    RegisterHeadMatchAt(boardPiece, involvedPieces, matchTestResult, lockedPieceDict);
                }
            }
        }

        // we can't in the for loop, since it was used to hold all piece containing specific shape, not only within scrollRectangle
        foreach (BoardPieceVO lockedPiece in lockedPieceDict.Keys)
        {
            // Removes every locked piece, including those locked by earlier tests, so later tests
            // sharing this set skip them. HashSet.Remove ignores pieces that are not present.
            matchablePieces.Remove(lockedPiece);
        }

        return matchTestResult;
    }

    private void RegisterHeadMatchAt(BoardPieceVO headPiece, System.Collections.Generic.HashSet<BoardPieceVO> involvedPieces, MatchTestResultBase matchTestResult, 
        System.Collections.Generic.Dictionary<BoardPieceVO, BoardPieceVO> lockedPieceDict)
    {
        System.Collections.Generic.List<Point> matchPointList = new System.Collections.Generic.List<Point>();
        matchTestResult.MatchPointList.Add(matchPointList);

        Point matchOriginPosition = new Point();
        // Turns the head's board position back into the scan position, then applies the origin
        // offset. Example: head (5,3) with HeadX 1, HeadY 0, OriginX 1 and OriginY 0 gives origin
        // (5,3).
        matchOriginPosition.X = headPiece.Column - BalancingShapeVo.HeadX + BalancingShapeVo.OriginX;
        matchOriginPosition.Y = headPiece.Row - BalancingShapeVo.HeadY + BalancingShapeVo.OriginY;
        matchTestResult.MatchOriginPositionList.Add(matchOriginPosition);

        // Point order follows the enumeration of involvedPieces, not the shape's position order.
        foreach (BoardPieceVO involvedPiece in involvedPieces)
        {
            matchPointList.Add(new Point(involvedPiece.Column, involvedPiece.Row));
            // The indexer adds or overwrites, so no ContainsKey check is needed.
            lockedPieceDict[involvedPiece] = involvedPiece;
        }
    }

    /// <summary>
    /// Two pieces group together only when both are active, matchable and not match-disabled and
    /// share a colour other than None. The check is symmetric, so argument order does not matter.
    /// </summary>
    private bool FromSameGroup(BoardPieceVO piece1, BoardPieceVO piece2, int step)
    {
        bool fromSameGroup = false;

        BalancingPieceVO balancingPiece1 = piece1.BalancingPieceVo;
        BalancingPieceVO balancingPiece2 = piece2.BalancingPieceVo;

        if (
            !balancingPiece1.Inactive &&
            !balancingPiece2.Inactive &&
            balancingPiece1.Matchable &&
            !piece1.MatchDisabled &&
            balancingPiece2.Matchable &&
            !piece2.MatchDisabled &&
            balancingPiece1.Color == balancingPiece2.Color &&
            balancingPiece1.Color != PieceColorEnum.None
            )
        {
            fromSameGroup = true;
        }

        return fromSameGroup;
    }

}
