/*
 * Signal and payload reporting a finished level's id and whether it was won.
 */
using strange.extensions.signal.impl;

public class FinishedLevelSignal : Signal<FinishedLevelVO> {}

public class FinishedLevelVO
{
    public int Id;
    public bool Won;
}
