using UnityEngine.Events;

namespace Com.ElroRia.CasualUI
{
    public class OpenDialogVO
    {
        public string DialogName;
        public IUIPropertiesVO propertiesVO;
        public bool disableHWButtons;
        public UnityAction CloseCallback;

        public OpenDialogVO(string dialogName, IUIPropertiesVO propertiesVO, bool disableHWButtons = true)
        {
            DialogName = dialogName;
            this.propertiesVO = propertiesVO;
            this.disableHWButtons = disableHWButtons;

            CloseCallback = null;
        }

        public OpenDialogVO(string dialogName)
            : this(dialogName, null)
        {
        }

        public OpenDialogVO(string dialogName, IUIPropertiesVO propertiesVO, UnityAction closeCallback)
        {
            DialogName = dialogName;
            this.propertiesVO = propertiesVO;
            disableHWButtons = true;
            CloseCallback = closeCallback;
        }
    }
}
