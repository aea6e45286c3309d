/*
 * Signal whose dispatch passes one GameStateModelUpdateEnum value to listeners.
 */
using strange.extensions.signal.impl;
using UnityEngine;

public class GameStateModelUpdatedSignal : Signal<GameStateModelUpdateEnum>
{

}
