/*
 * Awake activates both the portrait and the landscape canvas group but makes them fully
 * transparent. SetInteractable switches whether both block raycasts, and a missing reference is
 * skipped.
 */
using UnityEngine;

public class CanvasManager : MonoBehaviour
{
	[SerializeField]
	private CanvasGroup portraitCanvas;
	[SerializeField]
	private CanvasGroup landscapeCanvas;

	private void Awake()
	{
		if (portraitCanvas != null)
		{
			portraitCanvas.gameObject.SetActive(true);
			portraitCanvas.alpha = 0f;
		}
		if (landscapeCanvas != null)
		{
			landscapeCanvas.gameObject.SetActive(true);
			landscapeCanvas.alpha = 0f;
		}
	}

	public void SetInteractable(bool interactable)
	{
		if (portraitCanvas != null)
		{
			portraitCanvas.blocksRaycasts = interactable;
		}

		if (landscapeCanvas != null)
		{
			landscapeCanvas.blocksRaycasts = interactable;
		}
	}
}
