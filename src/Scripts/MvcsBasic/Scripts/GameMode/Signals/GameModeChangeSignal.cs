/*
 * Signal carrying a GameModePropertySignalVo for game mode changes.
 */
using strange.extensions.signal.impl;

public class GameModeChangeSignal : Signal<GameModePropertySignalVo>
{
}
