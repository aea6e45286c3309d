/*
 * An operation holding child operations sorted by Priority, which skips any operation whose type
 * it already contains and runs the children in order. Setting Position or Piece pushes the value
 * down to the children present at that moment; children added later do not get it.
 */
using System;
using System.Collections.Generic;

public class BoardOperationStack : BoardOperation
{
	/// <summary>
	/// List of operations.
	/// </summary>
	public List<BoardOperation> Operations = new List<BoardOperation>();

	public BoardOperationStack()
	{
	}

	/// <summary>
	/// Position where operation should be executed.
	/// </summary>
	private Point _position;

	public override Point Position
	{
		get { return _position; }
		set
		{
			_position = value;

			foreach (BoardOperation operation in Operations)
			{
				if (operation != null)
				{
					operation.Position = value;
				}
			}

			HasPosition = true;
		}
	}

	/// <summary>
	/// Piece to operate on.
	/// </summary>
	private BoardPieceVO _piece;

	public override BoardPieceVO Piece
	{
		get { return _piece; }
		set
		{
			_piece = value;

			foreach (BoardOperation operation in Operations)
			{
				if (operation != null)
				{
					operation.Piece = value;
				}
			}
		}
	}

	/// <summary>
	/// Runs the children in list order, lowest priority first.
	/// </summary>
	public override void Execute()
	{
		foreach (var operation in Operations)
		{
			if (operation != null)
			{
				operation.Execute();
			}
		}
	}

	public BoardOperationStack AddOperations(List<BoardOperation> operations)
	{
		foreach (var boardOperation in operations)
		{
			AddOperation(boardOperation);
		}

		return this;
	}

	/// <summary>
	/// Add an operation to the operation list.
	/// </summary>
	public BoardOperationStack AddOperation(BoardOperation operation)
	{
		if (operation != null)
		{
			if (operation.GetType() == typeof(BoardOperationStack))
			{
				BoardOperationStack operationStack = (BoardOperationStack)operation;

				foreach (BoardOperation stackOperation in operationStack.Operations)
				{
					AddOperation(stackOperation);
				}
			}
			else if (!Contains(operation.GetType()))
			{
				// Inserts before the first child whose priority is equal or higher. With children
				// at underlying priorities 1 and 3, a new 3 lands at index 1, ahead of the
				// existing 3.
				var i = 0;
				while (i < Operations.Count && Operations[i].Priority < operation.Priority) i++;

				Operations.Insert(i, operation);
			}
		}

		return this;
	}

	/// <summary>
	/// Remove an operation from the operation list.
	/// </summary>
	public BoardOperationStack RemoveOperation(BoardOperation operation)
	{
		Operations.Remove(operation);

		return this;
	}

	public override bool Contains<T>() 
	{
		return Contains(typeof(T));
	}

	/// <summary>
	/// Checks the children only, never this stack's own type, so a nested stack subclass is matched
	/// by what it holds rather than by its class.
	/// </summary>
	public override bool Contains(Type type)
	{
		foreach (BoardOperation operation in Operations)
		{
			if (operation.Contains(type))
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Unlike the base version, this adds to the stack itself and returns it, so a + b changes a
	/// when a is a stack.
	/// </summary>
	public override BoardOperationStack Plus(BoardOperation operation)
	{
		AddOperation(operation);
		return this;
	}

    /// <summary>
    /// Rebuilds the list from clones of each child, re-added through AddOperation, so the copy
    /// shares no child instances.
    /// </summary>
    public override BoardOperation Clone()
    {
        BoardOperationStack newOperation = (BoardOperationStack)base.Clone();
        newOperation.Operations = new List<BoardOperation>();
        foreach (BoardOperation operation in Operations)
        {
            newOperation.AddOperation(operation.Clone());
        }
        return newOperation;
    }
}
