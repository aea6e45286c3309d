/*
 * Creates board operations through the injection binder, and gathers the operations attached to
 * tiles into a stack for one board position or for a list of positions.
 */
using System;
using System.Collections.Generic;

using Puzzler;

using strange.extensions.injector.api;

public class BoardOperationFactory : IBoardOperationFactory
{

    #region Properties

    [Inject]
    public IInjectionBinder InjectionBinder { get; set; }

    [Inject]
    public BoardDataModel BoardDataModel { get; set; }

    #endregion

    #region Public methods

    public T ProduceBoardOperation<T>(params object[] args) where T : BoardOperation
    {
        return Utils.CreateAndInject<T>(InjectionBinder, args);
    }

    public BoardOperation ProduceBoardOperation(Type type, params object[] args)
    {
        // Because of as, a type that is not a BoardOperation returns null instead of throwing.
        return Utils.CreateAndInject(InjectionBinder, type, args) as BoardOperation;
    }

    public BoardOperationStack GetAttachedOperations(Point position)
    {
        BoardOperationStack boardOperationStack = new BoardOperationStack();
        
        // Walks from the tile at the position upward through TopTile links. If there is no tile at
        // the position, the loop never runs and the stack stays empty.
        for (var tile = BoardDataModel.BoardVo.GetTileAt(position); tile != null; tile = tile.TopTile)
        {
            if (tile.AttachedOperation != null)
            {
                // Adds the Clone() of each attached operation rather than the instance the tile
                // holds.
                boardOperationStack.AddOperation(tile.AttachedOperation.Clone());
            }
        }

        return boardOperationStack;
    }

    public BoardOperationStack GetAttachedOperations(List<Point> positions)
    {
        BoardOperationStack stack = new BoardOperationStack();

        // Per-position stacks are joined in list order. An empty list gives an empty stack, and a
        // repeated position adds its operations again.
        positions.ForEach(position => stack += GetAttachedOperations(position));

        return stack;
    }

    #endregion

}
