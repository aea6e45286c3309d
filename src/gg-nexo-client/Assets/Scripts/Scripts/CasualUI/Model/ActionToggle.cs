using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Com.ElroRia.CasualUI {
    /// <summary>
    ///     An action of a window shown as a toggle (on the same GameObject): a change calls the one listener set by the view.
    /// </summary>
    [RequireComponent(typeof(Toggle))]
    public class ActionToggle : MonoBehaviour, IActionToggle {
        [SerializeField] private TextMeshProUGUI text;

        private Toggle _toggle;
        private UnityAction<bool> _listener;

        public bool Enable {
            get { return gameObject.activeSelf; }
            set { gameObject.SetActive(value); }
        }

        public string Text {
            set {
                if (text != null) text.text = value;
            }
        }

        public UnityAction<bool> Listener { set { _listener = value; } }

        public bool IsOn {
            get { return _toggle.isOn; }
            set { _toggle.isOn = value; }
        }

        private void Awake() {
            _toggle = GetComponent<Toggle>();
            _toggle.onValueChanged.AddListener(OnValueChanged);
        }

        public void Init(ActionDesc descriptor) {
            Text = descriptor.Text;
        }

        private void OnValueChanged(bool isOn) {
            if (_listener != null) {
                _listener(isOn);
            }
        }
    }
}
