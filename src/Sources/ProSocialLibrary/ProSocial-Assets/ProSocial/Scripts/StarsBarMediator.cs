/*
 * On Start it shows the star count from InitialSelectedLevelData at once, then after a half-second
 * wait animates to SelectedLevelData's count, for example the 1-to-3 transition when those are 1
 * and 3.
 */
using System.Collections;
using UnityEngine;
using strange.extensions.mediation.impl;

/// <summary>
/// Drives the stars bar view
/// </summary>
class StarsBarMediator : Mediator
{
	const float delay = 0.5f;

	[Inject]
	public ILevelDataModel LevelDataModel { get; set; }

	[Inject]
	public StarsBarView View { get; set; }

	#region Mediator support

	public override void OnRegister()
	{
		
	}

	public void Start()
	{
		View.ShowStars(LevelDataModel.InitialSelectedLevelData.Stars);

		StartCoroutine(ShowStarProgress());

	}
	#endregion

	IEnumerator ShowStarProgress()
	{
		yield return new WaitForSeconds(delay);

		var amount = LevelDataModel.SelectedLevelData.Stars;
		View.AnimateStars(amount);
	}
}
