#region

using System;
using System.Collections;
using System.Collections.ObjectModel;
using com.elroria.cyleNor;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

#endregion

// ReSharper disable CheckNamespace

namespace Com.ElroRia.CasualUI {
    // ReSharper restore CheckNamespace

    [RequireComponent(typeof(Canvas))]
    [ExecuteInEditMode]
    public class Window : MonoBehaviour, IWindow {
        [SerializeField] private GameObject blocker;
        [SerializeField] private RectTransform title;
        [SerializeField] private TextMeshProUGUI titleText;
        [SerializeField] private ActionButton closeButton;
        [SerializeField] private ContentHandler contentHandler;
        [SerializeField] private AspectRatioFitter aspectRatioFitter;
        [SerializeField] private Animator animator;
        [SerializeField] private AttachmentEntry[] attachments;

        [Serializable]
        private struct AttachmentEntry {
            [SerializeField] public string name;

            [SerializeField] public GameObject attachment;
        }


        private WindowDesc _descriptor;
        private IWindowListener _windowListener;
        private SimpleOrientationEnum _orientation;
        private bool _isOriented;

        private Vector2 _defaultTitleSize;
        private Vector2 _defaultTitlePivot;

        private RectTransform _defaultContent;


        #region Public properties

        public bool Enable { set { gameObject.SetActive(value); } }

        public bool IsBlockerEnabled {
            get {
                if (blocker != null) {
                    if (blocker.activeSelf) {
                        var image = blocker.GetComponent<Image>();
                        if (image != null) {
                            return image.color.a > 0;
                        }
                    }
                }
                return false;
            }
        }

        public string Title {
            set {
                if (string.IsNullOrEmpty(value)) {
                    if (title != null) title.gameObject.SetActive(false);
                    if (titleText != null) titleText.text = string.Empty;
                } else {
                    if (title != null) title.gameObject.SetActive(true);
                    if (titleText != null) titleText.text = value;
                }
            }
        }

        public IActionButton CloseButton { get { return closeButton == null ? null : closeButton; } }
        #endregion

        #region Unity Hooks

        private void Awake() {
            if (closeButton != null) closeButton.Listener = OnCloseButtonClicked;
            if (title != null) {
                _defaultTitleSize = new Vector2(title.anchorMax.x - title.anchorMin.x,
                    title.anchorMax.y - title.anchorMin.y);
                _defaultTitlePivot = new Vector2(title.anchorMin.x + _defaultTitleSize.x * 0.5f,
                    title.anchorMin.y + _defaultTitleSize.y * 0.5f);
            }
        }

        private void OnDestroy() {
            if (_windowListener != null) _windowListener.OnCloseWindow();

            if (_descriptor != null && !_descriptor.OrientedTemplate)
                OrientationHelper.Listeners -= AdjustToOrientation;
        }

        private void OnEnable() {
            if (_descriptor != null && _descriptor.Autoplay) {
                CasualUIManager.Instance.UISoundSystem.PlayUISound(CasualUIManager.Instance.UISoundSystem.SoundDialogOpen);
                PlayWithDelay(0);
            }
        }

        #endregion

        public void Init(WindowDesc descriptor, int layer, bool loadContent = true) {
            if (descriptor == null) {
                CyleNor.LogError("Descriptor cannot be nul!", LogMessageType.UI_SYSTEM);
                return;
            }

            // Only once
            if (_descriptor == null) {
                _descriptor = descriptor;
                _isOriented = false;
                contentHandler.IsOriented = false;

                CommonInit();

                if (descriptor.LoadedContent == null) {
                    if (loadContent) {
                        SetContentFromPrefab(_descriptor.GetContentPrefabPath(), _descriptor.Name);
                    }
                } else {
                    SetContent(_descriptor.LoadedContent, false);
                }
            }

            if (!_descriptor.Name.Equals(descriptor.Name)) {
                CyleNor.LogError("Window initialized twice with different descriptors!", LogMessageType.UI_SYSTEM);
            } else {
                AdjustToOrientation(OrientationHelper.ActiveOrientation);
                if (_descriptor.Autoplay) {
                    Play();
                }
            }

            // setting the layer at last, so the animation won't overwrite the layer for spine animations
            Canvas canvas = GetComponent<Canvas>();
            if (canvas) {
                canvas.sortingOrder = layer;
            } else {
                CyleNor.LogWarning("Window initialized without 'Canvas' component. In order to work with spine animation, make sure to at this component.", LogMessageType.UI_SYSTEM);
            }
        }

        public void InitWithOrientation(WindowDesc descriptor, SimpleOrientationEnum orientation, bool loadContent = true) {
            if (descriptor == null) {
                CyleNor.LogError("Descriptor cannot be nul!", LogMessageType.UI_SYSTEM);
                return;
            }
            _descriptor = descriptor;
            _orientation = orientation;
            contentHandler.Orientation = orientation;
            _isOriented = true;
            contentHandler.IsOriented = true;

            CommonInit();

            if (loadContent) {
                SetContentFromPrefab(_descriptor.GetContentPrefabPathFromOrientation(orientation), _descriptor.Name);
            }

            if (!_descriptor.Name.Equals(descriptor.Name)) {
                CyleNor.LogError("Window initialized twice with different descriptors!", LogMessageType.UI_SYSTEM);
                return;
            }

            AdjustToOrientation(orientation);
            if (_descriptor.Autoplay) {
                Play();
            }
        }

        public void AdjustToOrientation(SimpleOrientationEnum orientation) {
            if (aspectRatioFitter != null) {
                var rectTransform = aspectRatioFitter.gameObject.GetComponent<RectTransform>();
                var aspectRatioChanged = _descriptor.AspectRatioChangedFromOrientation(orientation);
                var sizeChanged = _descriptor.SizeChangedFromOrientation(orientation);
                if (aspectRatioChanged) {
                    aspectRatioFitter.aspectRatio = _descriptor.GetAspectRatioFromOrientation(orientation);

                    if (sizeChanged) {
                        switch (orientation) {
                            case SimpleOrientationEnum.Portrait:
                                aspectRatioFitter.aspectMode = AspectRatioFitter.AspectMode.WidthControlsHeight;
                                break;
                            case SimpleOrientationEnum.Landscape:
                                aspectRatioFitter.aspectMode = AspectRatioFitter.AspectMode.HeightControlsWidth;
                                break;
                        }
                    }
                    if (sizeChanged) {
                        var width = _descriptor.GetSizeFromOrientation(orientation);
                        switch (orientation) {
                            case SimpleOrientationEnum.Portrait:
                                rectTransform.anchorMin = new Vector2(rectTransform.pivot.x - width * 0.5f, rectTransform.pivot.y);
                                rectTransform.anchorMax = new Vector2(rectTransform.pivot.x + width * 0.5f, rectTransform.pivot.y);
                                break;
                            case SimpleOrientationEnum.Landscape:
                                rectTransform.anchorMin = new Vector2(rectTransform.pivot.x, rectTransform.pivot.y - width * 0.5f);
                                rectTransform.anchorMax = new Vector2(rectTransform.pivot.x, rectTransform.pivot.y + width * 0.5f);
                                break;
                        }
                    }
                } else {
                    switch (orientation) {
                        case SimpleOrientationEnum.Portrait:
                            aspectRatioFitter.aspectMode = AspectRatioFitter.AspectMode.WidthControlsHeight;
                            break;
                        case SimpleOrientationEnum.Landscape:
                            aspectRatioFitter.aspectMode = AspectRatioFitter.AspectMode.HeightControlsWidth;
                            break;
                    }

                    rectTransform.anchorMin = new Vector2(0, 0);
                    rectTransform.anchorMax = new Vector2(1, 1);
                }
                rectTransform.sizeDelta = new Vector2(0, 0);
            }

            var orientListeners = GameObjectUtils.FindComponents<IOrientationListener>(contentHandler.gameObject);

            for (var i = 0; i < orientListeners.Length; ++i) {
                orientListeners[i].OnOrientationChanged(orientation);
            }
        }

        public GameObject GetAttachment(string attachmentName) {
            for (var i = 0; i < attachments.Length; ++i) {
                var entry = attachments[i];
                if (entry.name.Equals(attachmentName)) {
                    return entry.attachment;
                }
            }
            CyleNor.LogError("There is no attachment named '" + attachmentName + "'.", LogMessageType.UI_SYSTEM);
            return null;
        }


        public void Play() {
            PlayWithDelay(_descriptor.AnimationTriggerDelay);
        }

        public void SetTrigger(string triggerName) {
            if (animator != null) {
                animator.SetTrigger(triggerName);
            }
        }

        private void PlayWithDelay(float delay) {
            if (_descriptor != null && animator != null) {
                if (delay > 0) {
                    StartCoroutine(PlayDelayed(delay));
                } else {
                    TriggerAnimations();
                }
            }
        }

        private IEnumerator PlayDelayed(float delay) {
            yield return new WaitForSeconds(delay);
            TriggerAnimations();
        }

        private void TriggerAnimations() {
            ReadOnlyCollection<String> triggerNames;
            if (_isOriented) {
                triggerNames = _descriptor.GetAnimationTriggerNamesFromOrientation(_orientation);
            } else {
                triggerNames = _descriptor.GetAnimationTriggerNames();
            }

            for (var i = 0; i < triggerNames.Count; ++i) {
                animator.SetTrigger(triggerNames[i]);
            }
        }

        #region Actions

        public void Close() {
            if (closeButton == null) {
                OnCloseButtonClicked();
            } else {
                closeButton.Invoke();
            }
        }

        public T GetAction<T>(string actionName) {
            bool actionNotExistent;
            var value = contentHandler.GetAction<T>(actionName, out actionNotExistent);
            if (actionNotExistent) {
                CyleNor.LogError("There is no action in window '" + _descriptor.Name + "' named '" + actionName + "'.", LogMessageType.UI_SYSTEM);
            }
            return value;
        }

        #endregion

        #region Setup

        public void SetContent(RectTransform contentRectTrans, bool destroyPrevious = false) {
            contentHandler.SetContent(contentRectTrans, destroyPrevious);

            _windowListener = contentRectTrans.GetComponent<IWindowListener>();

            if (_windowListener != null) {
                _windowListener.OnAttachToWindow(this);
            }
        }

        private void CommonInit() {
            if (_descriptor == null) {
                CyleNor.LogError("Descriptor cannot be null!!!", LogMessageType.UI_SYSTEM);
                return;
            }

            gameObject.name = _descriptor.Name;

            if (!_descriptor.OrientedTemplate)
                OrientationHelper.Listeners += AdjustToOrientation;

            if (blocker != null) {
                blocker.SetActive(_descriptor.ShowBlocker);
            }

            contentHandler.ResizeContent = _descriptor.ResizeContent;
            Title = _descriptor.Title;

            if (title != null) {
                float x, y;
                if (_isOriented) {
                    x = _descriptor.TitleWidthChangedFromOrientation(_orientation)
                        ? _descriptor.GetTitleWidthFromOrientation(_orientation)
                        : _defaultTitleSize.x;
                    y = _descriptor.TitleHeightChangedFromOrientation(_orientation)
                        ? _descriptor.GetTitleHeightFromOrientation(_orientation)
                        : _defaultTitleSize.y;
                } else {
                    x = _descriptor.TitleWidthChanged() ? _descriptor.GetTitleWidth() : _defaultTitleSize.x;
                    y = _descriptor.TitleHeightChanged() ? _descriptor.GetTitleHeight() : _defaultTitleSize.y;
                }

                title.anchorMin = new Vector2(_defaultTitlePivot.x - x * 0.5f, _defaultTitlePivot.y - y * 0.5f);
                title.anchorMax = new Vector2(_defaultTitlePivot.x + x * 0.5f, _defaultTitlePivot.y + y * 0.5f);
            }

            if (closeButton != null) {
                closeButton.Enable = _descriptor.EnableCloseButton;
            }

            contentHandler.SetMargins(_descriptor.Margins, _descriptor.Offsets);
            InitAttachments();
            contentHandler.CreateActions(_descriptor);
        }

        private void InitAttachments() {
            var found = 0;
            for (var i = 0; i < attachments.Length; ++i) {
                var entry = attachments[i];
                bool active = _descriptor.IsAttachmentActive(entry.name);
                entry.attachment.SetActive(active);
                if (active) {
                    ++found;
                }
            }
            var notActiveCount = _descriptor.ActiveAttachmentsCount - found;
            if (notActiveCount != 0) {
                CyleNor.LogWarning(string.Empty + notActiveCount + " attachments haven't been activated in '" +
                          _descriptor.Name + "'", LogMessageType.UI_SYSTEM);
            }
        }

        private void SetContentFromPrefab(String path, String nameInstance) {
            var contentGo = GameObjectUtils.InstantiateGameObjectFromPrefabPath(path, nameInstance);
            var contentRectTrans = contentGo.GetComponent<RectTransform>();
            SetContent(contentRectTrans, true);
        }

        public void RecalculateActions() {
            contentHandler.RecalculateActions(_descriptor);
        }

        #endregion

        #region Listeners

        public void OnAnimationEvent(string eventText) {
            if (_windowListener != null) {
                _windowListener.OnAnimationEvent(eventText);
            }
        }

        #endregion

        #region Internal Handlers

        private void OnCloseButtonClicked() {
            CasualUIManager.Instance.DestroyWindow(gameObject.name);
        }

        #endregion

        #region Special attachment helpers

        public T GetAttachmentComponent<T>(string attachmentName) {
            var attachment = GetAttachment(attachmentName);
            if (attachment != null) {
                return GetAttachment(attachmentName).GetComponentInChildren<T>(true);
            }
            return default(T);
        }

        #endregion
    }
}
