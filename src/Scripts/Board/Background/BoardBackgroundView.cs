/*
 * Holds the serialized Image and swaps its sprite when the mediator supplies a new background.
 */
using strange.extensions.mediation.impl;
using UnityEngine.UI;
using UnityEngine;

public class BoardBackgroundView : View
{
	[SerializeField]
	private Image _background;

	public void UpdateBackground(Sprite background){
		_background.sprite = background;
	}
}
