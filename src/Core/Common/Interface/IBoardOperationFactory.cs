/*
 * Creates board operations from a generic or runtime type with loose object arguments, and
 * collects the operation stacks attached to one position or to a list of positions.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IBoardOperationFactory
	{
		T ProduceBoardOperation<T>(params object[] args) where T : BoardOperation;

		BoardOperation ProduceBoardOperation(Type type, params object[] args);

		BoardOperationStack GetAttachedOperations(Point position);

		BoardOperationStack GetAttachedOperations(List<Point> positions);
	}
}
