/*
 * An empty StrangeIoC View that adds no members of its own.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

public class BoardView : View
{
}
