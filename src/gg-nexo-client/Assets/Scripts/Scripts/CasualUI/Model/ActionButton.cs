using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Com.ElroRia.CasualUI {
    /// <summary>
    ///     An action of a window shown as a button (on the same GameObject). A click plays the action's sound and
    ///     calls the one listener set by the window or its view.
    /// </summary>
    [RequireComponent(typeof(Button))]
    public class ActionButton : MonoBehaviour, IActionButton {
        [SerializeField] private TextMeshProUGUI text;

        private Button _button;
        private UnityAction _listener;
        private string _sound;

        public bool Enable {
            get { return gameObject.activeSelf; }
            set { gameObject.SetActive(value); }
        }

        public string Text {
            set {
                if (text != null) text.text = value;
            }
        }

        public UnityAction Listener { set { _listener = value; } }

        public bool Interactable { set { _button.interactable = value; } }

        private void Awake() {
            _button = GetComponent<Button>();
            _button.onClick.AddListener(Invoke);
        }

        public void Init(ActionDesc descriptor) {
            _sound = descriptor.Sound;
            Text = descriptor.Text;
        }

        public void Invoke() {
            if (!string.IsNullOrEmpty(_sound)) {
                CasualUIManager.Instance.UISoundSystem.PlayUISound(_sound);
            }

            if (_listener != null) {
                _listener();
            }
        }
    }
}
