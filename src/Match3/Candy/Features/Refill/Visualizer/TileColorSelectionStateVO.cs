/*
 * Steps one tile through a list of candidate colors, one Advance at a time. Reset starts before
 * the first color. With 2 colors, Advance gives index 0 and then index 1, and a third call reaches
 * index 2 with no color and ColorAdvanceEnable false.
 */
using System.Collections.Generic;

namespace Match3.Candy.Features.Refill.Visualizer
{
    public class TileColorSelectionStateVO
    {
        public BoardPieceVO BoardPiece { get; set; }
        private List<PieceColorEnum> _availableColorList;

        public PieceColorEnum CurrentColor { get; set; }
        public bool ColorSelected { get; set; }
        public bool ColorAdvanceEnable { get; set; }
        public Point Position { get; set; }

        public int CurrentColorIndex { get; set; }

        public void Init(List<PieceColorEnum> availableColorList, Point position)
        {
            _availableColorList = availableColorList;
            Position = position;
            Reset();
        }

        public void Reset()
        {
            CurrentColorIndex = -1;
            ColorSelected = false;
            CurrentColor = PieceColorEnum.None;
            // An empty list disables advancing from the start.
            ColorAdvanceEnable = _availableColorList.Count > 0;
        }

        public void Advance()
        {
            CurrentColorIndex++;
            // ColorSelected is true only while the index points inside the list.
            ColorSelected = CurrentColorIndex >= 0 &&
                            CurrentColorIndex < _availableColorList.Count;
            // Still true while the last color is selected; it turns false only one step past the
            // end.
            ColorAdvanceEnable = CurrentColorIndex < _availableColorList.Count;
            CurrentColor = ColorSelected ? _availableColorList[CurrentColorIndex] : PieceColorEnum.None;
        }
    }
}
