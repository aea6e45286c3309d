using System.Collections.Generic;
using UnityEngine;

namespace Com.ElroRia.CasualUI
{
    /// <summary>
    ///     Part of a window template: holds the window's content and, below it, the row of actions the descriptor names.
    ///     The content area (content and actions together) takes the descriptor's margins and offsets.
    /// </summary>
    public class ContentHandler : MonoBehaviour
    {
        [SerializeField] protected RectTransform contentArea;
        [SerializeField] protected RectTransform contentContainer;
        [SerializeField] protected RectTransform actionsContainer;

        // Height (anchor) where the content ends and the actions begin, as laid out in the template.
        protected float _contentAndActionsSeparatorPos;

        private Dictionary<string, GameObject> _actions;

        public bool IsOriented { get; set; }

        public SimpleOrientationEnum Orientation { get; set; }

        public bool ResizeContent { get; set; }

        private void Awake()
        {
            if (contentContainer != null && actionsContainer != null)
            {
                _contentAndActionsSeparatorPos = (contentContainer.anchorMin.y + actionsContainer.anchorMax.y) * 0.5f;
            }
        }

        public void SetContent(RectTransform content, bool destroyPrevious)
        {
            if (destroyPrevious)
            {
                GameObjectUtils.ClearChildren(contentContainer);
            }

            content.SetParent(contentContainer, false);

            if (ResizeContent)
            {
                content.anchorMin = new Vector2(0, 0);
                content.anchorMax = new Vector2(1, 1);
                content.sizeDelta = new Vector2(0, 0);
            }
        }

        public void SetMargins(WindowMargins margins, WindowOffsets offsets)
        {
            if (contentArea == null)
            {
                return;
            }

            Vector2 anchorMin = contentArea.anchorMin;
            Vector2 anchorMax = contentArea.anchorMax;
            if (margins.LeftChanged) anchorMin.x = margins.Left;
            if (margins.BottomChanged) anchorMin.y = margins.Bottom;
            if (margins.RightChanged) anchorMax.x = 1 - margins.Right;
            if (margins.TopChanged) anchorMax.y = 1 - margins.Top;
            contentArea.anchorMin = anchorMin;
            contentArea.anchorMax = anchorMax;

            Vector2 offsetMin = contentArea.offsetMin;
            Vector2 offsetMax = contentArea.offsetMax;
            if (offsets.LeftChanged) offsetMin.x = offsets.Left;
            if (offsets.BottomChanged) offsetMin.y = offsets.Bottom;
            if (offsets.RightChanged) offsetMax.x = -offsets.Right;
            if (offsets.TopChanged) offsetMax.y = -offsets.Top;
            contentArea.offsetMin = offsetMin;
            contentArea.offsetMax = offsetMax;
        }

        /// <summary>
        ///     Instantiates one action template per action of the descriptor into the actions row, named as the action.
        /// </summary>
        public void CreateActions(WindowDesc descriptor)
        {
            _actions = new Dictionary<string, GameObject>();

            for (int i = 0; i < descriptor.Actions.Count; i++)
            {
                ActionDesc actionDesc = descriptor.Actions[i];
                GameObject actionGo = CasualUIManager.Instance.CreateActionFromDescriptor(actionDesc.TemplateName);
                if (actionGo == null)
                {
                    continue;
                }

                actionGo.name = actionDesc.Name;
                actionGo.transform.SetParent(actionsContainer, false);

                IAction action = GameObjectUtils.FindComponent<IAction>(actionGo);
                if (action != null)
                {
                    action.Init(actionDesc);
                }

                _actions[actionDesc.Name] = actionGo;
            }

            RecalculateActions(descriptor);
        }

        /// <summary>
        ///     Splits the content area between content (above) and actions (below). Without actions the content takes
        ///     the whole area if the descriptor asks so.
        /// </summary>
        public virtual void RecalculateActions(WindowDesc descriptor)
        {
            if (contentArea != null && contentContainer != null && actionsContainer != null)
            {
                if (descriptor.Actions.Count == 0 && descriptor.MaximizeContentAreaIfPossible)
                {
                    if (ResizeContent)
                    {
                        contentContainer.anchorMin = new Vector2(0, 0);
                    }
                }
                else
                {
                    float contBottom;
                    float actTop;
                    if (ResizeContent)
                    {
                        float both = IsOriented
                            ? (descriptor.ActionsSizeRatioChangedFromOrientation(Orientation)
                                ? descriptor.GetActionsSizeRatioFromOrientation(Orientation)
                                : _contentAndActionsSeparatorPos)
                            : (descriptor.ActionsSizeRatioChanged()
                                ? descriptor.GetActionsSizeRatio()
                                : _contentAndActionsSeparatorPos);
                        contBottom = actTop = both;
                    }
                    else
                    {
                        contBottom = contentContainer.anchorMin.y;
                        actTop = actionsContainer.anchorMax.y;
                    }
                    contentContainer.anchorMin = new Vector2(0, contBottom + descriptor.ContentAndActionsSpacing * 0.5f);
                    actionsContainer.anchorMax = new Vector2(1, actTop - descriptor.ContentAndActionsSpacing * 0.5f);
                }

                contentContainer.sizeDelta = new Vector2(0, 0);
                actionsContainer.sizeDelta = new Vector2(0, 0);
            }
        }

        /// <summary>
        ///     The component T of the action with the given name (default if that action has no such component).
        /// </summary>
        public T GetAction<T>(string actionName, out bool actionNotExistent)
        {
            GameObject actionGo;
            if (_actions == null || !_actions.TryGetValue(actionName, out actionGo))
            {
                actionNotExistent = true;
                return default(T);
            }

            actionNotExistent = false;
            T[] components = actionGo.GetComponentsInChildren<T>(true);
            return components.Length > 0 ? components[0] : default(T);
        }
    }
}
