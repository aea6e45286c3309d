using System;

namespace Com.ElroRia.CasualUI {
    [Serializable]
    public class ActionDesc {
        public string TemplateName;
        public string Name = string.Empty;
        public string Text = "Action";
        public string Sound = string.Empty;
    }
}
