using TMPro;
using UnityEngine;

namespace Com.ElroRia.CasualUI {
    /// <summary>
    ///     An action button with a second text and its icon (e.g. the price beside the buy button of the get-lives dialog).
    /// </summary>
    public class ActionButtonSecondaryText : ActionButton, IActionButtonSecondaryText {
        [SerializeField] private TextMeshProUGUI secondaryText;
        [SerializeField] private GameObject secondaryIcon;

        public string SecondaryText {
            set {
                if (secondaryText != null) secondaryText.text = value;
            }
        }

        public bool EnableSecondaryTextAndIcon {
            set {
                if (secondaryText != null) secondaryText.gameObject.SetActive(value);
                if (secondaryIcon != null) secondaryIcon.SetActive(value);
            }
        }
    }
}
