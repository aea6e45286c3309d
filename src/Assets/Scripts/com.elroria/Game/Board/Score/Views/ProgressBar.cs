using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Handles the visual representation of the progress bar
/// </summary>
[RequireComponent(typeof(UnityEngine.UI.Slider))]
public class ProgressBar : MonoBehaviour
{
	/// <summary>
	/// The speed at which the progress bar animates
	/// </summary>
	[SerializeField]
	private float _speed;

	/// <summary>
	/// The cached Slider component
	/// </summary>
	private UnityEngine.UI.Slider _slider;
	/// <summary>
	/// The current cached value of the progress bar
	/// </summary>
	private float _value;

	/// <summary>
	/// The list of value callbacks
	/// </summary>
	private List<ValueListener> _listeners = new List<ValueListener>();

	/// <summary>
	/// The UI.Slider component of this object
	/// </summary>
	private UnityEngine.UI.Slider Slider
	{
		get
		{
			// Uses Unity's overloaded bool, so a destroyed Slider is fetched again.
			if (!_slider)
			{
				_slider = GetComponent<UnityEngine.UI.Slider>();
			}
			return _slider;
		}
	}

	/// <summary>
	/// The max value of the progress bar
	/// </summary>
	public float Max
	{
		get { return Slider.maxValue; }
		set { Slider.maxValue = value; }
	}

	/// <summary>
	/// The value of the progress bar. This will cause the progress bar to animate to the new value
	/// </summary>
	public float Value
	{
		get { return _value; }
		// Only stores the target. Update moves the slider toward it.
		set { _value = value; }
	}

	public void Start() {
		Reset();
    }

	/// <summary>
	/// Add a value callback
	/// </summary>
	public void AddListener(float triggerValue, Action<float> callBack) {
		_listeners.Add(new ValueListener() {value = triggerValue , callBack = callBack });
    }

	/// <summary>
	/// Frame update
	/// </summary>
	public void Update()
	{
		var lastValue = Slider.value;
		// Rises by at most _speed per frame. Downward moves happen in one frame: from 10 toward 4
		// at speed 1, Min picks -6.
		Slider.value += Mathf.Min(_speed, _value - Slider.value);
		RespondToListeners(lastValue, Slider.value);
	}

	/// <summary>
	/// Snaps to zero without animating, so no listener fires.
	/// </summary>
	public void Reset() {
		_value = 0f;
		Slider.value = _value;
    }

	private void RespondToListeners(float from, float to) {
		foreach (ValueListener listener in _listeners) {
			// The half-open range (from, to] fires each threshold once as the bar passes it
			// upward. A downward step never fires. The callback receives the slider value, not the
			// trigger value.
			if (listener.value > from && listener.value <= to && listener.callBack != null) {
				listener.callBack(to);
            }
        }
    }

	private struct ValueListener {
		public float value;
		public Action<float> callBack;
    }
}
