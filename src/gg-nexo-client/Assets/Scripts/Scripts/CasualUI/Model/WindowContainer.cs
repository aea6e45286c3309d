using com.elroria.cyleNor;
using UnityEngine;

namespace Com.ElroRia.CasualUI {
    [ExecuteInEditMode]
    public class WindowContainer : MonoBehaviour, IWindowContainer {
        [SerializeField]
        private RectTransform containerPortrait;
        [SerializeField]
        private RectTransform containerLandscape;

        private IWindow _windowPortrait;
        private IWindow _windowLandscape;

        private RectTransform _contentRectTrans;
        private SimpleOrientationEnum _currentOrientation;
        private bool _uniqueContent;
        private WindowDesc _descriptor;

        public WindowDesc Descriptor {
            set {
                _descriptor = value;
                Load();
            }
        }

        public bool IsBlockerEnabled {
            get {
                switch (_currentOrientation) {
                    case SimpleOrientationEnum.Portrait:
                        return _windowPortrait.IsBlockerEnabled;
                    case SimpleOrientationEnum.Landscape:
                        return _windowLandscape.IsBlockerEnabled;
                }
                return false;
            }
        }

        private void Awake() {
            OrientationHelper.Listeners += OnOrientationChange;
        }

        private void OnDestroy() {
            OrientationHelper.Listeners -= OnOrientationChange;
        }

        private void Load() {
            _currentOrientation = OrientationHelper.ActiveOrientation;
            _windowPortrait = null;
            _windowLandscape = null;
            if (_descriptor == null) {
                CyleNor.LogError("No descriptor!!!", LogMessageType.UI_SYSTEM);
            } else {
                _uniqueContent = !_descriptor.OrientedContent;

                LoadContent(SimpleOrientationEnum.Portrait);
                LoadContent(SimpleOrientationEnum.Landscape);
            }

            if (_uniqueContent) {
                if (_descriptor.LoadedContent == null) {
                    var contentGo =
                        GameObjectUtils.InstantiateGameObjectFromPrefabPath(_descriptor.GetContentPrefabPath(),
                            _descriptor.Name);
                    _contentRectTrans = contentGo.GetComponent<RectTransform>();
                }
                else {
                    _contentRectTrans = _descriptor.LoadedContent;
                }
            }

            SetOrientation(OrientationHelper.ActiveOrientation, true);
        }

        private void LoadContent(SimpleOrientationEnum orientation) {
            RectTransform containerRectTrans = null;
            switch (orientation) {
                case SimpleOrientationEnum.Portrait:
                    containerRectTrans = containerPortrait;
                    break;
                case SimpleOrientationEnum.Landscape:
                    containerRectTrans = containerLandscape;
                    break;
            }

            GameObjectUtils.ClearChildren(containerRectTrans);

            var templateName = _descriptor.GetTemplateNameFromOrientation(orientation);

            GameObject contentGo = null;
            if (string.IsNullOrEmpty(templateName)) {
                if (CasualUIManager.Instance.HasDefaultWindowTemplate)
                    contentGo = CasualUIManager.Instance.InstantiateDefaultWindowTemplate();
            } else {
                contentGo = CasualUIManager.Instance.InstantiateWindowTemplate(templateName);
            }

            if (contentGo != null) {
                contentGo.transform.SetParent(containerRectTrans, false);

                IWindow window = null;

                switch (orientation) {
                    case SimpleOrientationEnum.Portrait:
                        _windowPortrait = GameObjectUtils.FindComponent<IWindow>(contentGo);
                        window = _windowPortrait;
                        break;
                    case SimpleOrientationEnum.Landscape:
                        _windowLandscape = GameObjectUtils.FindComponent<IWindow>(contentGo);
                        window = _windowLandscape;
                        break;
                }

                if (window == null) {
                    CyleNor.LogError("No window component!!", LogMessageType.UI_SYSTEM);
                    return;
                }
                window.InitWithOrientation(_descriptor, orientation, !_uniqueContent);
            }
        }

        private void OnOrientationChange(SimpleOrientationEnum orientation) {
            SetOrientation(orientation, false);
        }

        private void SetOrientation(SimpleOrientationEnum orientation, bool firstTime) {
            if (_descriptor == null) {
                CyleNor.LogError("No descriptor!!!", LogMessageType.UI_SYSTEM);
                return;
            }
            if (firstTime || _currentOrientation != orientation) {
                CanvasGroup containerShow = null;
                CanvasGroup containerHide = null;
                IWindow window = null;

                switch (orientation) {
                    case SimpleOrientationEnum.Portrait:
                        containerShow = containerPortrait.GetComponent<CanvasGroup>();
                        containerHide = containerLandscape.GetComponent<CanvasGroup>();
                        window = _windowPortrait;
                        break;
                    case SimpleOrientationEnum.Landscape:
                        containerShow = containerLandscape.GetComponent<CanvasGroup>();
                        containerHide = containerPortrait.GetComponent<CanvasGroup>();
                        window = _windowLandscape;
                        break;
                }
                if (window != null) {
                    if (_uniqueContent) {
                        window.SetContent(_contentRectTrans);
                    }
                    
                    window.AdjustToOrientation(orientation);
                }
                
                containerShow.alpha = 1;
                containerShow.interactable = true;
                containerShow.blocksRaycasts = true;

                containerHide.alpha = 0;
                containerHide.interactable = false;
                containerHide.blocksRaycasts = false;

                _currentOrientation = orientation;
            }
        }
    }
}
