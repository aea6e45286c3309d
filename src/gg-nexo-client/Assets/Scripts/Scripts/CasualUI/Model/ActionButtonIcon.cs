using UnityEngine.UI;

namespace Com.ElroRia.CasualUI {
    /// <summary>
    ///     An action button showing an icon (e.g. the sound and music toggles of the settings dialog).
    /// </summary>
    public class ActionButtonIcon : ActionButton {
        public Image IconHolder;
    }
}
