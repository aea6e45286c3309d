/*
 * Signal that carries the board's new state whenever BoardStateManager changes it.
 */
using strange.extensions.signal.impl;

public class BoardStateChangedSignal : Signal<BoardStateEnum>
{}
