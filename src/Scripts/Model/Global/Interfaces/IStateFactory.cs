/*
 * Produces states of a struct, enum-like type for a stack state machine.
 */
using System;

internal interface IStateFactory<T> where T:struct, IConvertible, IComparable
{
    StackStateMachine<T> StackStateMachine { get; set; }
    State<T> Produce(T type);
}
