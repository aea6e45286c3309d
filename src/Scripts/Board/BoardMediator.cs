/*
 * Drives BoardSystems every frame with the frame's delta time, and destroys them when the mediator
 * is removed.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

public class BoardMediator : Mediator
{
	[Inject]
	public BoardSystems BoardSystems { get; set; }

	void Update()
	{
		BoardSystems.Update (Time.deltaTime);
	}

	public override void OnRemove ()
	{
		BoardSystems.Destroy ();
	}
}
