using UnityEngine;

namespace Com.ElroRia.CasualUI
{
    /// <summary>
    ///     Put on a dialog prefab that carries its own window description (see CasualUIManager.AddDialog): the prefab is
    ///     the content, the descriptor says how the window around it looks.
    /// </summary>
    public class VisualWindowDesc : MonoBehaviour
    {
        [SerializeField] private WindowDesc descriptor = new WindowDesc(string.Empty, true);

        public WindowDesc Descriptor
        {
            get { return descriptor; }
        }
    }
}
