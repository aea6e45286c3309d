/*
 * Tracks which pieces from a given list are selected, grouped by color. Init must run first: it
 * indexes each piece, builds a total list per color in input order with an empty selected list
 * beside it, and records colors in first-seen order in ColorList. The selection getters index each
 * total list by that color's selected count. They therefore return the unselected pieces only
 * while pieces are selected in total-list order. SelectPiece and UnSelectPiece keep the per-color
 * selected lists and the state dictionary in step.
 */
using System.Collections.Generic;

public class ShufflePieceSelectionVO
{
    private List<BoardPieceVO> _pieceList;
    private Dictionary<BoardPieceVO, BoardPieceVO> _pieceDict; // only to have more optimized table in order not to iterate all tables for finding specific board piece
    /// <summary>
    /// Per color, the pieces currently selected; it is created empty for each color found by Init.
    /// </summary>
    private Dictionary<PieceColorEnum, List<BoardPieceVO>> _colorBasedSelectedPieceGroupDict;
    /// <summary>
    /// Per color, every registered piece in input order; its count is the color's total.
    /// </summary>
    private Dictionary<PieceColorEnum, List<BoardPieceVO>> _colorBasedTotalPieceGroupDict;
    /// <summary>
    /// Selected flag per registered piece; it is the source IsPieceSelected reads, so a duplicate
    /// SelectPiece cannot add a piece twice.
    /// </summary>
    private Dictionary<BoardPieceVO, bool> _pieceSelectedStateDict;

    public List<PieceColorEnum> ColorList { get; set; }

    public void Init(List<BoardPieceVO> pieceList)
    {
        _pieceList = pieceList;
        _pieceDict = new Dictionary<BoardPieceVO, BoardPieceVO>();

        ColorList = new List<PieceColorEnum>();
        _colorBasedSelectedPieceGroupDict = new Dictionary<PieceColorEnum, List<BoardPieceVO>>();
        _colorBasedTotalPieceGroupDict = new Dictionary<PieceColorEnum, List<BoardPieceVO>>();
        _pieceSelectedStateDict = new Dictionary<BoardPieceVO, bool>();

        foreach (BoardPieceVO pieceVo in pieceList)
        {
            PieceColorEnum pieceColor = pieceVo.BalancingPieceVo.Color;
            // A piece listed twice is indexed once here but is added twice to its color's total
            // list below.
            _pieceDict[pieceVo] = pieceVo;
            _pieceSelectedStateDict[pieceVo] = false;

            // The first piece of a color creates both of that color's lists and appends the color
            // to ColorList.
            if (!_colorBasedTotalPieceGroupDict.ContainsKey(pieceColor))
            {
                _colorBasedTotalPieceGroupDict[pieceColor] = new List<BoardPieceVO>();
                _colorBasedSelectedPieceGroupDict[pieceColor] = new List<BoardPieceVO>();

                ColorList.Add(pieceColor);
            }

            List<BoardPieceVO> targetList = _colorBasedTotalPieceGroupDict[pieceColor];
            targetList.Add(pieceVo);
        }
    }

    public int GetTotalPiecesAmountWithColor(PieceColorEnum pieceColor)
    {
        // An unregistered color counts as 0 rather than throwing.
        int amount = _colorBasedTotalPieceGroupDict.ContainsKey(pieceColor) ? _colorBasedTotalPieceGroupDict[pieceColor].Count : 0;
        return amount;
    }

    public int GetSelectedPiecesAmountWithColor(PieceColorEnum pieceColor)
    {
        int amount = _colorBasedSelectedPieceGroupDict.ContainsKey(pieceColor) ? _colorBasedSelectedPieceGroupDict[pieceColor].Count : 0;
        return amount;
    }

    public int GetAvailablePiecesAmountWithColor(PieceColorEnum pieceColor)
    {
        int totalPiecesAmount = GetTotalPiecesAmountWithColor(pieceColor);
        int selectedPiecesAmount = GetSelectedPiecesAmountWithColor(pieceColor);
        // For example, 5 red pieces with 2 selected leaves 3 available.
        int result = totalPiecesAmount - selectedPiecesAmount;
        return result;
    }

    public BoardPieceVO GetPieceForSelection(PieceColorEnum pieceColor)
    {
        // Unlike the amount getters, an unregistered color makes the dictionary indexer throw
        // here.
        List<BoardPieceVO> selectedPieceList = _colorBasedSelectedPieceGroupDict[pieceColor];
        List<BoardPieceVO> totalPieceList = _colorBasedTotalPieceGroupDict[pieceColor];
        // With 5 total and 2 selected this returns the total list's item at index 2; once all are
        // selected it returns null.
        BoardPieceVO result = selectedPieceList != null && totalPieceList != null && selectedPieceList.Count < totalPieceList.Count ? totalPieceList[selectedPieceList.Count] : null;
        return result;
    }

    public List<BoardPieceVO> GetPiecesForSelection(PieceColorEnum pieceColor, List<BoardPieceVO> resultList = null)
    {
        // Appends to a caller-supplied list so it can be reused; entries already in that list are
        // kept.
        resultList = resultList ?? new List<BoardPieceVO>();

        List<BoardPieceVO> selectedPieceList = _colorBasedSelectedPieceGroupDict[pieceColor];
        List<BoardPieceVO> totalPieceList = _colorBasedTotalPieceGroupDict[pieceColor];

        int selectedBasedIndex = selectedPieceList != null ? selectedPieceList.Count : 0;
        int totalBasedIndex = totalPieceList != null ? totalPieceList.Count : 0;

        if (totalPieceList != null)
        {
            // Copies total-list indexes from selected count to end; for example 5 total with 2
            // selected adds indexes 2, 3 and 4.
            for (int i = selectedBasedIndex; i < totalBasedIndex; i++)
            {
                BoardPieceVO pieceVo = totalPieceList[i];
                resultList.Add(pieceVo);
            }
        }

        return resultList;
    }

    public void SelectPiece(BoardPieceVO boardPiece)
    {
        // Pieces not given to Init are ignored.
        if (!IsPieceRegistered(boardPiece))
            return;

        if (IsPieceSelected(boardPiece)) // if piece is already selected
            return;

        // The piece's current color picks the group, so it must match the color it had at Init.
        List<BoardPieceVO> selectedGroup = _colorBasedSelectedPieceGroupDict[boardPiece.BalancingPieceVo.Color];
        selectedGroup.Add(boardPiece);
        _pieceSelectedStateDict[boardPiece] = true;
    }

    public void UnSelectPiece(BoardPieceVO boardPiece)
    {
        if (!IsPieceRegistered(boardPiece))
            return;

        if (!IsPieceSelected(boardPiece)) // if piece is not selected
            return;

        List<BoardPieceVO> selectedGroup = _colorBasedSelectedPieceGroupDict[boardPiece.BalancingPieceVo.Color];
        // List.Remove drops the first matching entry in that color's selected list.
        selectedGroup.Remove(boardPiece);
        _pieceSelectedStateDict[boardPiece] = false;
    }

    public bool IsPieceRegistered(BoardPieceVO boardPiece)
    {
        bool dictContains = _pieceDict.ContainsKey(boardPiece);
        return dictContains;
    }

    public bool IsPieceSelected(BoardPieceVO boardPiece)
    {
        // An unregistered piece reports as not selected.
        bool pieceAlreadySelected = _pieceSelectedStateDict.ContainsKey(boardPiece) && _pieceSelectedStateDict[boardPiece];
        return pieceAlreadySelected;
    }
}
