/*
 * Keeps at most one open-dialog record per dialog name and returns a record, or its properties, by
 * name. A later save replaces the earlier record after a warning.
 */
using System.Collections.Generic;
using com.elroria.ggLog;

namespace Com.ElroRia.CasualUI
{
    public class UIPropertiesModel
    {
        private readonly Dictionary<string, OpenDialogVO> vos;

        public UIPropertiesModel()
        {
            vos = new Dictionary<string, OpenDialogVO>();
        }

        public void SaveOpenDialogVo(string name, OpenDialogVO dialogVo)
        {
            // Remove followed by Add acts as an overwrite, because Add alone would throw on a
            // duplicate key.
            if (vos.ContainsKey(name))
            {
                GGLog.LogWarning("Property for '" + name + "' will be overridden!", LogMessageType.UI_SYSTEM);

                vos.Remove(name);
            }

            vos.Add(name, dialogVo);
        }

        public void RemoveOpenDialogVo(string name)
        {
            if (vos.ContainsKey(name))
            {
                vos.Remove(name);
            }
        }

        public OpenDialogVO GetOpenDialogVo(string name)
        {
            OpenDialogVO openDialogVo;
            // TryGetValue sets the out value to null when the name is missing, so an unknown name
            // returns null.
            if (vos.TryGetValue(name, out openDialogVo))
            {
            }

            return openDialogVo;
        }

        public IUIPropertiesVO GetProperties(string name)
        {
            OpenDialogVO openDialogVo = GetOpenDialogVo(name);
            return openDialogVo == null ? null : openDialogVo.propertiesVO;
        }

        public T GetProperties<T>(string name)
        {
            // Casts the stored properties: a missing name gives null for reference types, and a
            // stored object of another type throws InvalidCastException.
            return (T)GetProperties(name);
        }
    }
}
