/*
 * Base for board operations, which act on a target given as a Position or a Piece, plus typed
 * values attached by key. Callers set the target and attachments and then call Execute, or use the
 * Execute overloads that do both. Operations combine with + or Plus into a BoardOperationStack.
 * Two operations compare equal under == whenever they have the same runtime type.
 */
using System;
using Helpers;

public abstract class BoardOperation : IBoardOperation
{
	protected BoardOperation()
	{
	}

	#region IBoardOperation

	public abstract void Execute();

	#endregion

	/// <summary>
	/// Turned on only by the Position setter and never cleared, so it separates a set position from
	/// an unset one.
	/// </summary>
	protected bool HasPosition;
	private Point _position;

	public virtual Point Position
	{
		get { return _position; }
		set
		{
			_position = value;
			HasPosition = true;
		}
	}

	public virtual BoardPieceVO Piece { get; set; }

	public virtual BoardOperationPriorityEnum Priority
	{
		get { return BoardOperationPriorityEnum.None; }
	}

	private Helpers.Attachable<BoardOperationAttachableEnum> _attachable = new Helpers.Attachable<BoardOperationAttachableEnum>();

	public virtual void Execute(Point position)
	{
		Position = position;
		Execute();
	}

	public virtual void Execute(BoardPieceVO piece)
	{
		Piece = piece;
		Execute();
	}

	/// <summary>
	/// Adds a key value pair to the defined context
	/// </summary>
	public BoardOperation Add<TValue>(BoardOperationAttachableEnum key, TValue value)
	{
		_attachable.Add(key, value);
		return this;
	}

	/// <summary>
	/// Determines whether the context contains the given key.
	/// </summary>
	public bool ContainsKey(BoardOperationAttachableEnum key)
	{
		return _attachable.ContainsKey(key);
	}

	/// <summary>
	/// Gets the value corresponding to the given key. If this is not present in the context then the default value will be
	/// returned.
	/// </summary>
	public T TryGet<T>(BoardOperationAttachableEnum key)
	{
		return _attachable.TryGet<T>(key);
	}

	public virtual bool Contains<T>() 
	{
		return Contains(typeof(T));
	}

	/// <summary>
	/// Matches the exact runtime type only; a subclass instance does not count as its base type.
	/// </summary>
	public virtual bool Contains(Type type)
	{
		return this.GetType() == type;
	}

	/// <summary>
	/// Always builds a new stack. If the other operation has the same type as this one,
	/// AddOperation drops it.
	/// </summary>
	public virtual BoardOperationStack Plus(BoardOperation operation)
	{
		var operationStack = new BoardOperationStack();

		operationStack.AddOperation(this);
		operationStack.AddOperation(operation);
		
		return operationStack;
	}

	/// <summary>
	/// MemberwiseClone copies HasPosition, the position and the Piece reference. The attachment
	/// store is cloned so the copies do not share it.
	/// </summary>
	public virtual BoardOperation Clone()
	{
		BoardOperation newOperation = (BoardOperation)this.MemberwiseClone();
		newOperation._attachable = _attachable.Clone();
		return newOperation;
	}

	public static BoardOperationStack operator +(BoardOperation operation1, BoardOperation operation2)
	{
		return operation1 != null ? operation1.Plus(operation2) : new BoardOperationStack().AddOperation(operation2);
	}

	/// <summary>
	/// Compares runtime types only, so two operations of the same class with different targets or
	/// attachments are equal.
	/// </summary>
	public static bool operator ==(BoardOperation operation1, BoardOperation operation2)
	{
		if (ReferenceEquals(operation1, operation2)) return true;

		if ((object)operation1 == null || (object)operation2 == null) return false;

		return operation1.GetType() == operation2.GetType();
	}

	public static bool operator !=(BoardOperation operation1, BoardOperation operation2)
	{
		return !(operation1 == operation2);
	}
}
