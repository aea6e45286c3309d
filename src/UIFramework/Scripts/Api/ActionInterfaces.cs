using UnityEngine.Events;

namespace Com.ElroRia.CasualUI
{
    /// <summary>
    /// Base of all actions inside a window
    /// </summary>
    public interface IAction
    {
        void Init(ActionDesc descriptor);

        bool Enable { get; set; }
    }

    /// <summary>
    /// An action shown as a button
    /// </summary>
    public interface IActionButton : IAction
    {
        /// <summary>
        /// Text, Listener and Interactable are write-only, so callers cannot read back what they
        /// set.
        /// </summary>
        string Text { set; }

        UnityAction Listener { set; }

        bool Interactable { set; }

        void Invoke();
    }

    /// <summary>
    /// A button with an additional secondary text and icon
    /// </summary>
    public interface IActionButtonSecondaryText : IAction, IActionButton
    {
        string SecondaryText { set; }

        bool EnableSecondaryTextAndIcon { set; }
    }

    /// <summary>
    /// An action shown as a toggle
    /// </summary>
    public interface IActionToggle : IAction
    {
        string Text { set; }

        UnityAction<bool> Listener { set; }

        /// <summary>
        /// Unlike Text, IsOn can be read, so callers can query the toggle's state.
        /// </summary>
        bool IsOn { get; set; }
    }

    /// <summary>
    /// The close button of a window
    /// </summary>
    public interface ICloseButton
    {
        IActionButton Action { get; }

        /// <summary>
        /// Inside this namespace the name resolves to Com.ElroRia.CasualUI.SimpleOrientationEnum,
        /// where Portrait is 0.
        /// </summary>
        void AdjustToOrientation(SimpleOrientationEnum orientation);
    }
}
