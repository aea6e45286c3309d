using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One booster button on the board: the toggle turns the booster on or off, the add button shows the count and buys more.
/// </summary>
public class BoosterView : MonoBehaviour
{
	public BoosterKindEnum BoosterKind;

	public Toggle Toggle;

	public Image Highlight;

	public Button AddButton;

	public Text AddButtonText;

	private BoostersView _boostersView;

	private void Start()
	{
		_boostersView = GetComponentInParent<BoostersView>();

		Toggle.onValueChanged.AddListener(OnToggleValueChanged);
		AddButton.onClick.AddListener(OnAddButtonClicked);
	}

	private void OnToggleValueChanged(bool isOn)
	{
		_boostersView.OnBoosterClicked(this);
	}

	private void OnAddButtonClicked()
	{
		_boostersView.OnBoosterAddClicked(this);
	}

	public void SetToggle(bool isOn)
	{
		Toggle.isOn = isOn;
	}
}
