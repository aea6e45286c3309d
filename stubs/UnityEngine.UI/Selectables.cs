// Stand-in for UnityEngine.UI (Unity UI): Selectable, Button, Toggle, Slider and InputField as plain state; their events call the listeners.
using System.Runtime.CompilerServices;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Selectable : UIBehaviour
	{
		bool m_interactable = true;

		public bool interactable
		{
			get { return m_interactable; }
			set { m_interactable = value; }
		}
	}

	// Listeners are added at run time and belong to one component: a copy made by Instantiate starts
	// with an empty event, so the events are kept per instance here instead of in a copied field.
	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent
		{
		}

		static readonly ConditionalWeakTable<Button, ButtonClickedEvent> s_onClick = new ConditionalWeakTable<Button, ButtonClickedEvent>();

		public ButtonClickedEvent onClick
		{
			get { return s_onClick.GetValue(this, b => new ButtonClickedEvent()); }
		}
	}

	public class Toggle : Selectable
	{
		public class ToggleEvent : UnityEvent<bool>
		{
		}

		static readonly ConditionalWeakTable<Toggle, ToggleEvent> s_onValueChanged = new ConditionalWeakTable<Toggle, ToggleEvent>();

		bool m_isOn;

		public ToggleEvent onValueChanged
		{
			get { return s_onValueChanged.GetValue(this, t => new ToggleEvent()); }
		}

		// Setting a new value tells the listeners.
		public bool isOn
		{
			get { return m_isOn; }
			set
			{
				if (m_isOn == value)
					return;
				m_isOn = value;
				onValueChanged.Invoke(value);
			}
		}
	}

	// The range starts at 0; value is kept inside [0, maxValue].
	public class Slider : Selectable
	{
		float m_maxValue = 1f;
		float m_value;

		public float maxValue
		{
			get { return m_maxValue; }
			set
			{
				m_maxValue = value;
				this.value = m_value;
			}
		}

		public float value
		{
			get { return m_value; }
			set { m_value = Mathf.Clamp(value, 0f, m_maxValue); }
		}

		public float normalizedValue
		{
			get { return m_maxValue == 0f ? 0f : m_value / m_maxValue; }
			set { this.value = value * m_maxValue; }
		}
	}

	public class InputField : Selectable
	{
		public class OnChangeEvent : UnityEvent<string>
		{
		}

		static readonly ConditionalWeakTable<InputField, OnChangeEvent> s_onValueChange = new ConditionalWeakTable<InputField, OnChangeEvent>();

		string m_text = "";

		public OnChangeEvent onValueChange
		{
			get { return s_onValueChange.GetValue(this, f => new OnChangeEvent()); }
		}

		// Setting a new text tells the listeners.
		public string text
		{
			get { return m_text; }
			set
			{
				string v = value ?? "";
				if (m_text == v)
					return;
				m_text = v;
				onValueChange.Invoke(v);
			}
		}
	}
}
