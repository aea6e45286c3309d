using UnityEngine;
using UnityEngine.Events;

namespace Com.ElroRia.CasualUI
{
    /// <summary>
    /// A layer holding windows
    /// </summary>
    public interface ILayer
    {
        Vector2 Center { get; }

        int VisibleWindowsCount { get; }

        /// <summary>
        /// closeCallback is optional here, but Add requires it together with a window name.
        /// </summary>
        void AddAnonymous(GameObject go, UnityAction closeCallback = null);

        void Add(string name, GameObject go, UnityAction closeCallback);

        int GetNextSortingLayer();
    }

    /// <summary>
    /// Gets informed about orientation changes
    /// </summary>
    public interface IOrientationListener
    {
        /// <summary>
        /// Receives the Com.ElroRia.CasualUI orientation (Portrait 0, Landscape 1), not the global
        /// SimpleOrientationEnum.
        /// </summary>
        void OnOrientationChanged(SimpleOrientationEnum orientation);
    }

    /// <summary>
    /// Sounds played by a UI element
    /// </summary>
    public interface IUIPropertiesVO
    {
        string OpenSound { get; }

        string CloseSound { get; }
    }

    /// <summary>
    /// A window of the UI framework
    /// </summary>
    public interface IWindow
    {
        /// <summary>
        /// Enable and Title are write-only, so callers cannot read back the values they set.
        /// </summary>
        bool Enable { set; }

        bool IsBlockerEnabled { get; }

        string Title { set; }

        IActionButton CloseButton { get; }

        /// <summary>
        /// Init takes a layer and InitWithOrientation an orientation; loadContent defaults to true
        /// in both.
        /// </summary>
        void Init(WindowDesc descriptor, int layer, bool loadContent = true);

        void InitWithOrientation(WindowDesc descriptor, SimpleOrientationEnum orientation, bool loadContent = true);

        void AdjustToOrientation(SimpleOrientationEnum orientation);

        /// <summary>
        /// destroyPrevious defaults to false; pass true to have the earlier content destroyed.
        /// </summary>
        void SetContent(RectTransform contentRectTrans, bool destroyPrevious = false);

        void Play();

        void SetTrigger(string triggerName);

        void Close();

        /// <summary>
        /// T is unconstrained, so nothing checks at compile time that the named action has that
        /// type.
        /// </summary>
        T GetAction<T>(string actionName);

        void RecalculateActions();

        GameObject GetAttachment(string attachmentName);

        T GetAttachmentComponent<T>(string attachmentName);
    }

    /// <summary>
    /// The container of a window
    /// </summary>
    public interface IWindowContainer
    {
        WindowDesc Descriptor { set; }

        bool IsBlockerEnabled { get; }
    }

    /// <summary>
    /// Gets informed about the life cycle of a window
    /// </summary>
    public interface IWindowListener
    {
        void OnAttachToWindow(IWindow window);

        void OnWindowVisibilityChanged(bool visible);

        void OnCloseWindow();

        void OnAnimationEvent(string eventText);
    }
}
