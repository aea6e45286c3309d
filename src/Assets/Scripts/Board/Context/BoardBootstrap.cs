/*
 * Unity scene entry point that creates the board's injection context on Awake.
 */
using UnityEngine;
using strange.extensions.context.impl;

public class BoardBootstrap : ContextView
{
	void Awake()
	{
		context = new BoardContext(this);
	}
}
