/*
 * Indexes pieces by tile. Each tile key from GetNumericKeyFromPosition maps to a list of pieces
 * ordered by CurrentState ascending, and a reverse dictionary keeps the key each piece was stored
 * under. The last element of a list is the top piece that GetPieceAtTile returns and
 * RemovePieceAtTile removes. UpdatePieceCache moves a piece after its Column or Row changes by
 * using the stored key, because the piece's new position no longer gives its old one.
 */
using System.Collections.Generic;

namespace Match3.Candy.Features.Refill.DataModel
{
    public class BoardPieceCacheVO
    {
        /// <summary>
        /// Tile key to the pieces on that tile, kept sorted by AddPieceToList.
        /// </summary>
        private Dictionary<int, List<BoardPieceVO>> _pieceListDict = new Dictionary<int, List<BoardPieceVO>>();
        /// <summary>
        /// Piece to the key it was filed under; this is needed to find it again after it moves.
        /// </summary>
        private Dictionary<BoardPieceVO, int> _piecePositionKeyDict = new Dictionary<BoardPieceVO, int>();

        public BoardVO BoardVo { get; set; }

        public void AddPieceToCache(BoardPieceVO value)
        {
            // A piece already cached is inserted again and its stored key overwritten;
            // UpdatePieceCache avoids that duplicate.
            int index = BoardHelper.GetNumericKeyFromPosition(value.Column, value.Row);
            AddPieceToList(index, value);
            _piecePositionKeyDict[value] = index;
        }

        public void RemovePieceFromCache(BoardPieceVO value)
        {
            if (_piecePositionKeyDict.ContainsKey(value))
            {
                int index = _piecePositionKeyDict[value];
                RemovePieceFromList(index, value);
                _piecePositionKeyDict.Remove(value);
            }
            else
            {
                // Unknown piece: every tile list is scanned as a fallback.
                foreach (List<BoardPieceVO> list in _pieceListDict.Values)
                {
                    list?.Remove(value);
                }
            }
        }

        public void RemovePieceAtTile(Point position)
        {
            RemovePieceAtTile(position.X, position.Y);
        }

        public void RemovePieceAtTile(int column, int row)
        {
            int index = BoardHelper.GetNumericKeyFromPosition(column, row);

            List<BoardPieceVO> list = _pieceListDict.ContainsKey(index) ? _pieceListDict[index] : null;

            if (list != null && list.Count > 0)
            {
                // In case a piece is above another, we remove the on that is on top
                BoardPieceVO pieceVo = list[list.Count - 1];
                list.Remove(pieceVo);
                // Keeps the reverse dictionary consistent with the tile lists.
                _piecePositionKeyDict.Remove(pieceVo);
            }
        }

        public void UpdatePieceCache(BoardPieceVO value)
        {
            int index = BoardHelper.GetNumericKeyFromPosition(value.Column, value.Row);

            if (_piecePositionKeyDict.ContainsKey(value))
            {
                int oldKey = _piecePositionKeyDict[value];
                // Same tile returns early, so the piece's place in the list is not re-sorted even
                // if its CurrentState changed.
                if (index == oldKey)
                {
                    return;
                }
                RemovePieceFromList(oldKey, value);
            }
            // A piece not cached yet is simply added here.
            _piecePositionKeyDict[value] = index;
            AddPieceToList(index, value);
        }

        public BoardPieceVO GetPieceAtTile(int column, int row)
        {
            int index = BoardHelper.GetNumericKeyFromPosition(column, row);
            List<BoardPieceVO> list = _pieceListDict.ContainsKey(index) ? _pieceListDict[index] : null;
            // The top piece is the last one, which has the highest CurrentState.
            BoardPieceVO pieceVo = list != null && list.Count > 0 ? list[list.Count - 1] : null;
            return pieceVo;
        }

        public int GetPieceAmountAtTile(int column, int row)
        {
            int index = BoardHelper.GetNumericKeyFromPosition(column, row);
            List<BoardPieceVO> list = _pieceListDict.ContainsKey(index) ? _pieceListDict[index] : null;
            int pieceAmount = list != null ? list.Count : 0;
            return pieceAmount;
        }

        /// <summary>
        /// Insertion sort: the piece goes after every entry whose state is lower or equal; states
        /// [0,1,1,2] plus a new 1 insert at index 3, so among equal states the newest lies on top.
        /// </summary>
        void AddPieceToList(int key, BoardPieceVO pieceVo)
        {
            List<BoardPieceVO> pieceList = null;
            // Tile lists are created on first use and never removed, even when they become empty.
            if (!_pieceListDict.ContainsKey(key))
            {
                pieceList = new List<BoardPieceVO>();
                _pieceListDict[key] = pieceList;
            }
            pieceList = _pieceListDict[key];

            int i = 0;
            while (i < pieceList.Count && pieceVo.CurrentState >= pieceList[i].CurrentState)
            {
                i++;
            }
            pieceList.Insert(i, pieceVo);
        }

        void RemovePieceFromList(int key, BoardPieceVO pieceVo)
        {
            if (_pieceListDict.ContainsKey(key))
            {
                List<BoardPieceVO> pieceList = _pieceListDict[key];
                // List.Remove drops only the first occurrence.
                pieceList.Remove(pieceVo);
            }
        }
    }
}
