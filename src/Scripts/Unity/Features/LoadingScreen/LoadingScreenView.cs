/*
 * Passive loading screen widget: shows the hint text and image and moves a slider to whatever
 * progress value it is given.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using TMPro;

public class LoadingScreenView : View
{
	[SerializeField]
	private TextMeshProUGUI _text;

	[SerializeField]
	private Image _image;

	[SerializeField]
	private Slider _slider;

	public void SetHintText(string text)
	{
		_text.text = text;
	}

	public void SetHintImage(Sprite sprite)
	{
		_image.sprite = sprite;
	}

	public void UpdateProgress(float progress)
	{
		_slider.value = progress;
	}
}
