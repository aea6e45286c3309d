/*
 * Bundles a dialog name with its properties, an optional close callback and two flags for how the
 * dialog is opened.
 */
using UnityEngine.Events;

namespace Com.ElroRia.CasualUI
{
    public class OpenDialogVO
    {
        public string DialogName;
        public IUIPropertiesVO propertiesVO;
        public bool disableHWButtons;
        public UnityAction CloseCallback;
        public bool enqueue;

        public OpenDialogVO(string dialogName, IUIPropertiesVO propertiesVO, bool disableHWButtons = true, bool enqueue = false)
        {
            DialogName = dialogName;
            this.propertiesVO = propertiesVO;
            this.disableHWButtons = disableHWButtons;
            this.enqueue = enqueue;

            CloseCallback = null;
        }

        /// <summary>
        /// Chains with null properties, so disableHWButtons becomes true and enqueue stays false.
        /// </summary>
        public OpenDialogVO(string dialogName)
            : this(dialogName, null)
        {
        }

        /// <summary>
        /// Does not chain to the main constructor: disableHWButtons is set to true here, and
        /// enqueue keeps its field default of false.
        /// </summary>
        public OpenDialogVO(string dialogName, IUIPropertiesVO propertiesVO, UnityAction closeCallback)
        {
            DialogName = dialogName;
            this.propertiesVO = propertiesVO;
            disableHWButtons = true;
            CloseCallback = closeCallback;
        }
    }
}
