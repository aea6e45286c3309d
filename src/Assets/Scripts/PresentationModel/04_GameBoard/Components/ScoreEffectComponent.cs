/*
 * Shows a floating score text. Activate applies the colours and text, starts the text at half
 * scale and runs a tween sequence; OnTweenComplete then hides the object and restores the scale
 * captured at activation.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;

public class ScoreEffectComponent : MonoBehaviour
{
	private const float Duration = 1.2f;
	private const float OffsetY = 0.2f;
	private TextMeshProUGUI _text;
	private RectTransform _rectTransform;
	private Vector3 _originalScale;

	public Color Color { get; set; }
	public Color OutlineColor { get; set; }
	public string DisplayText { get; set; }

	public void Awake()
	{
		_text = GetComponent<TextMeshProUGUI>();
		_rectTransform = GetComponent<RectTransform>();
		_originalScale = _rectTransform.localScale;
	}

	public void Activate()
	{
		// The scale is captured again on each activation, and OnTweenComplete restores to it.
		_originalScale = _rectTransform.localScale;
		gameObject.SetActive(true);

		_text.color = Color;
		_text.outlineColor = OutlineColor;
		_text.underlayColor = OutlineColor;
		_text.text = DisplayText;

		_rectTransform.localScale = new Vector3(_originalScale.x/2, _originalScale.y/2, _originalScale.z);

		Sequence sequence = DOTween.Sequence();
		// Rises by OffsetY times the original y scale over 0.6 s, so at scale 2 it rises 0.4
		// units.
		sequence.Append(transform.DOMoveY(transform.position.y + OffsetY * _originalScale.y, 0.6f).SetEase(Ease.Linear));
		sequence.OnComplete(OnTweenComplete);
		sequence.Insert(0.0f, _rectTransform.DOScale(new Vector3(_originalScale.x, _originalScale.y, _originalScale.z), .24f).SetEase(Ease.OutElastic));
		// The pop back to full size ends at 0.24 s, and this shrink to zero runs from 0.48 s to
		// 0.72 s, so the whole sequence lasts 0.72 s.
		sequence.Insert(.48f, _rectTransform.DOScale(new Vector3(0.0f, 0.0f, 1), .24f).SetEase(Ease.Linear));
		sequence.Play();
	}

	private void OnTweenComplete()
	{
		gameObject.SetActive(false);
		_rectTransform.localScale = _originalScale;
	}
}
