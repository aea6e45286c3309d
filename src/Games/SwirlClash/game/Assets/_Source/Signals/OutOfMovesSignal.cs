/*
 * Carries an int choice; LoseState treats 0 as giving up and 1 as continuing.
 */
using strange.extensions.signal.impl;
using UnityEngine;

public class OutOfMovesSignal : Signal<int>
{

}
