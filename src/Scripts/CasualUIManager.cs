using System.Collections.Generic;
using com.elroria.ggLog;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Com.ElroRia.CasualUI
{
    /// <summary>
    ///     A static gateway into the UI management system of the game. Controls the layers, child handlers and the windows.
    /// </summary>
    [ExecuteInEditMode]
    public class CasualUIManager : MonoBehaviour
    {
        /// <summary>
        /// Name of the editor preview canvas that FindTargetCanvas deactivates.
        /// </summary>
        private static readonly string CANVAS_EDIT_MODE = "Canvas [CasualUI Editor]";
        /// <summary>
        /// The layer created by Init. GetLayer falls back to it for a null or empty name.
        /// </summary>
        private static readonly string DEFAULT_LAYER_NAME = "NO-LAYER";

        [SerializeField] private string canvasTag = "CasualUICanvas";
        [SerializeField] private GameObject defaultOrientedContainer;

        [SerializeField] private List<DialogEntry> dialogs = new List<DialogEntry>();

        [SerializeField] private GameObject windowDefaultTemplate;

        [SerializeField] private GameObject actionDefaultTemplate;

        [SerializeField] private TemplateEntry[] windowTemplates;

        [SerializeField] private TemplateEntry[] actionTemplates;

        private readonly Dictionary<string, WindowDesc> _descriptors = new Dictionary<string, WindowDesc>();

        private readonly LayersHandler _layersHandler = new LayersHandler();
        private readonly UIPropertiesModel _properties = new UIPropertiesModel();
        private readonly List<UnityAction<IWindow, IWindowContainer, WindowDesc, OpenDialogVO>> _onWindowCreated = new List<UnityAction<IWindow, IWindowContainer, WindowDesc, OpenDialogVO>>();
        private readonly List<UnityAction<IUIPropertiesVO>> _onWindowDestroyed = new List<UnityAction<IUIPropertiesVO>>();

        private Canvas _canvas;
        private static CasualUIManager _instance;
        public IUISoundSystem UISoundSystem;

        /// <summary>
        ///     A string with the prefab path to be loaded when instantiation is triggered by a singleton getter.
        /// </summary>
        public static string PrefabPath { private get; set; }

        /// <summary>
        ///     The singleton getter for the CasualUIManager, useful to allow multiple components to interact with it.
        /// </summary>
        public static CasualUIManager Instance
        {
            // Lazily creates the manager from the Resources prefab at PrefabPath when no instance
            // exists. If PrefabPath is null or empty, or the prefab lacks the component, an error
            // is logged and null is returned.
            get
            {
                if (_instance == null)
                {
                    if (string.IsNullOrEmpty(PrefabPath))
                    {
                        GGLog.LogError("No CasualUIManager has been created!", LogMessageType.UI_SYSTEM);
                    }
                    else
                    {
                        GameObject instance = GameObjectUtils.InstantiateGameObject(Resources.Load(PrefabPath), "CasualUIManager");
                        _instance = instance.GetComponent<CasualUIManager>();
                        if (_instance == null)
                        {
                            GGLog.LogError("The prefab '" + PrefabPath + "' doesn't have a CasualUIManager component!", LogMessageType.UI_SYSTEM);
                        }
                        else
                        {
                            // Keeps the loaded manager alive across scene loads, the same as one
                            // placed in a scene.
                            DontDestroyOnLoad(instance);
                        }
                    }
                }

                return _instance;
            }
        }

        private UIPropertiesModel Properties
        {
            get { return _properties; }
        }

        /// <summary>
        ///     The number of windows that are currently visible in the scene.
        /// </summary>
        public int VisibleWindowsCount
        {
            get { return _layersHandler.VisibleWindowsCount; }
        }

        /// <summary>
        ///     The number of windows that are blocking the input.
        /// </summary>
        public int InputBlockingWindowsCount
        {
            get { return _layersHandler.InputBlockingWindowsCount; }
        }

        /// <summary>
        ///     A pointer to the window that is on top (the last one which is currently open).
        /// </summary>
        public GameObject WindowOnTop
        {
            get { return _layersHandler.WindowOnTop; }
        }

        /// <summary>
        ///     Returns true there is a default template for windows
        /// </summary>
        public bool HasDefaultWindowTemplate
        {
            get { return windowDefaultTemplate != null; }
        }

        public Canvas Canvas
        {
            get { return _canvas; }
        }

        /// <summary>
        /// The first manager to wake claims the singleton. Any later one removes only its own
        /// component, leaving its GameObject in place.
        /// </summary>
        private void Awake()
        {
            if (_instance == null)
            {
                _instance = this;
                DontDestroyOnLoad(gameObject);
            }
            else
            {
                Destroy(this);
            }
        }

        /// <summary>
        /// Layers are repositioned every frame so they follow camera moves. With ExecuteInEditMode
        /// this also runs in the editor.
        /// </summary>
        private void Update()
        {
            _layersHandler.CalculateLayersPosZ();
        }

        /// <summary>
        ///     Initializes the handler using the configured canvasTag. Is mandatory that there is at least one
        ///     active canvas in the scene with the tag provided.
        /// </summary>
        public void Init()
        {
            // Order matters here. The canvas must be found first because its transform is used
            // right away, so a Canvas with canvasTag has to exist. Clearing the canvas children
            // and the layer list, then re-adding the default layer, resets the whole UI. Calling
            // Init again drops every open window.
            FindTargetCanvas();

            GameObjectUtils.ClearChildren(_canvas.transform);
            _layersHandler.ClearLayers();
            AddLayer(DEFAULT_LAYER_NAME, false, true);
        }

        /// <summary>
        ///     Add a new layer onto the visual hierarchy of components with a given name (always unique) and an exclusivity
        ///     attribute, being true the preferred option in order to enhance the stack behaviour.
        /// </summary>
        public void AddLayer(string layerName, bool exclusive, bool allowAnonymous, float zOffset = 0.0f)
        {
            // Without a canvas nothing is created, so layers must be added after Init has found
            // one.
            if (_canvas == null)
            {
                return;
            }

            // Concatenating string.Empty turns a null layer name into an empty GameObject name.
            GameObject layerGO = new GameObject(layerName + string.Empty);
            RectTransform rectTransform = layerGO.AddComponent<RectTransform>();
            // Corner anchors with a zero size delta make the layer stretch to exactly fill the
            // canvas.
            rectTransform.anchorMin = new Vector2(0, 0);
            rectTransform.anchorMax = new Vector2(1, 1);
            rectTransform.sizeDelta = new Vector2(0, 0);
            // The CanvasGroup lets Layer.Enable hide the layer and stop its input in one place.
            CanvasGroup canvasGroup = layerGO.AddComponent<CanvasGroup>();
            canvasGroup.alpha = 1.0f;
            canvasGroup.blocksRaycasts = true;
            canvasGroup.interactable = true;
            // Passing false keeps the local layout rather than the world position, so the stretch
            // anchors apply relative to the canvas.
            layerGO.transform.SetParent(_canvas.transform, false);

            _layersHandler.AddLayer(layerName, exclusive, allowAnonymous, zOffset, layerGO);
        }

        /// <summary>
        ///     Returns the layer object for a given layer name. Null if it doesn't exist.
        /// </summary>
        public ILayer GetLayer(string layerName)
        {
            // A null or empty name selects the default layer. The error still shows the name as it
            // was passed.
            string targetLayerName = string.IsNullOrEmpty(layerName)
                ? DEFAULT_LAYER_NAME
                : layerName;
            Layer layer = _layersHandler.GetLayer(targetLayerName);
            if (layer == null)
            {
                GGLog.LogError("There is no layer named '" + layerName + "'.", LogMessageType.UI_SYSTEM);
            }

            return layer;
        }

        public WindowDesc AddDialog(string dialogName, string dialogPrefabPath)
        {
            //Check if there is already a dialog with the same name

            for (int i = 0; i < dialogs.Count; i++)
            {
                // Matching is exact and case-sensitive. A duplicate name returns the existing
                // descriptor, and the new prefab path is never loaded.
                if (dialogs[i].name.Equals(dialogName))
                {
                    GGLog.LogError("There is already a dialog named '" + dialogName + "'. The previous one will be returned. Consider to change the name.", LogMessageType.UI_SYSTEM);
                    return dialogs[i].visualDesc.Descriptor;
                }
            }

            //If the dialog is not already existing, proceed to pick the visual description

            GameObject dialogGo = Resources.Load<GameObject>(dialogPrefabPath);
            if (dialogGo == null)
            {
                GGLog.LogError("Wrong prefab path '" + dialogPrefabPath + "'.", LogMessageType.UI_SYSTEM);
                return null;
            }

            // Inactive children are searched as well, and only the first description found is
            // used.
            VisualWindowDesc[] descriptions = dialogGo.GetComponentsInChildren<VisualWindowDesc>(true);
            if (descriptions.Length <= 0)
            {
                GGLog.LogError("There is no VisualWindowDesc component inside '" + dialogPrefabPath + "'.", LogMessageType.UI_SYSTEM);
                return null;
            }

            VisualWindowDesc visualDescription = descriptions[0];

            //Store in the BD that could be used via scene later

            DialogEntry entry;
            entry.name = dialogName;
            entry.visualDesc = visualDescription;
            // Adding to this list makes the dialog findable by GetDescriptor under this name.
            dialogs.Add(entry);

            return visualDescription.Descriptor;
        }

        public void AddDescriptor(WindowDesc descriptor)
        {
            // A descriptor needs a name because the name is the dictionary key. On a duplicate,
            // the first registration is kept.
            if (descriptor == null || descriptor.Name == null)
            {
                GGLog.LogError("Neither the name or the descriptor could be null!", LogMessageType.UI_SYSTEM);
                return;
            }

            if (_descriptors.ContainsKey(descriptor.Name))
            {
                GGLog.LogError("There is already a descriptor named '" + descriptor.Name + "'", LogMessageType.UI_SYSTEM);
                return;
            }

            _descriptors.Add(descriptor.Name, descriptor);
        }

        /// <summary>
        /// Registered dialogs are searched before standalone descriptors, so a name present in both
        /// resolves to the dialog. A dialog's descriptor gets its Name overwritten with the lookup
        /// name.
        /// </summary>
        private WindowDesc GetDescriptor(string descriptorName, bool instantiateContentIfNeeded)
        {
            WindowDesc desc = null;

            //It must be a visual window; find the VisualWindowDesc from the BD

            for (int i = 0; i < dialogs.Count; i++)
            {
                if (dialogs[i].name.Equals(descriptorName))
                {
                    VisualWindowDesc visualDescription = dialogs[i].visualDesc;
                    desc = visualDescription.Descriptor;
                    if (instantiateContentIfNeeded)
                    {
                        // Each call with instantiateContentIfNeeded builds a new copy of the
                        // dialog's GameObject and assigns it as the descriptor's LoadedContent.
                        GameObject contentGO = GameObjectUtils.InstantiateGameObject(visualDescription.gameObject, descriptorName);
                        desc.LoadedContent = contentGO.GetComponent<RectTransform>();
                    }
                    desc.Name = descriptorName;
                    break;
                }
            }

            //If you can't find it on the BD, search on the standalone descriptor BD

            if (desc != null)
            {
                return desc;
            }

            if (_descriptors.ContainsKey(descriptorName))
            {
                // Standalone descriptors are returned as registered. No content is instantiated
                // for them, even when requested.
                return _descriptors[descriptorName];
            }

            GGLog.LogError("There is no descriptor named '" + descriptorName + "'.", LogMessageType.UI_SYSTEM);
            return null;
        }

        public WindowDesc GetDescriptor(string descriptorName)
        {
            return GetDescriptor(descriptorName, false);
        }

        /// <summary>
        ///     Returns the cloned default GameObject Template that can be assigned in the Casual UI Manager Inspector
        /// </summary>
        public GameObject InstantiateDefaultWindowTemplate()
        {
            return GameObjectUtils.InstantiateGameObject(windowDefaultTemplate, null);
        }

        public GameObject InstantiateWindowTemplate(string templateName)
        {
            return InstantiateTemplate(templateName, windowTemplates);
        }

        public GameObject InstantiateActionTemplate(string templateName)
        {
            return InstantiateTemplate(templateName, actionTemplates);
        }

        /// <summary>
        ///     Returns a required dialog properties by its name. Returns null if it doesn't exist.
        /// </summary>
        /// <param name="propertiesName">The name of the dialog to search properties.</param>
        public IUIPropertiesVO GetProperties(string propertiesName)
        {
            return Properties.GetProperties(propertiesName);
        }

        /// <summary>
        ///     Returns a required dialog properties by its type. Returns null if it doesn't exist.
        /// </summary>
        /// <typeparam name="T">The type of properties' object to search.</typeparam>
        /// <param name="propertiesName">The name of the dialog to search properties.</param>
        public T GetProperties<T>(string propertiesName)
        {
            return Properties.GetProperties<T>(propertiesName);
        }

        /// <summary>
        ///     Returns the last opened dialog VO by its name. Returns null if it doesn't exist.
        /// </summary>
        /// <param name="dialogName">The name of the dialog to search VO.</param>
        public OpenDialogVO GetOpenDialogVo(string dialogName)
        {
            return Properties.GetOpenDialogVo(dialogName);
        }

        public void AddOnWindowCreatedListener(UnityAction<IWindow, IWindowContainer, WindowDesc, OpenDialogVO> listener)
        {
            _onWindowCreated.Add(listener);
        }

        public void AddOnWindowDestroyedListener(UnityAction<IUIPropertiesVO> listener)
        {
            _onWindowDestroyed.Add(listener);
        }

        public void RemoveOnWindowCreatedListener(UnityAction<IWindow, IWindowContainer, WindowDesc, OpenDialogVO> listener)
        {
            _onWindowCreated.Remove(listener);
        }

        public void RemoveOnWindowDestroyedListener(UnityAction<IUIPropertiesVO> listener)
        {
            _onWindowDestroyed.Remove(listener);
        }

        /// <summary>
        ///     Calling this method you'll receive the instantiation of a gameobject that fits the description
        ///     parameter name. The GameObject must be attached manually to the scene. In case the passed -descriptorName- is
        ///     "null" then the default container for command executors will return. In case the related prefab is not found,
        ///     a null will be returned.
        /// </summary>
        public GameObject CreateActionFromDescriptor(string descriptorName)
        {
            // A null or empty name selects the default action template. Any other name is looked
            // up among the action templates.
            if (string.IsNullOrEmpty(descriptorName))
            {
                if (actionDefaultTemplate == null)
                {
                    GGLog.LogError("No default action template in Casual UI Manager!", LogMessageType.UI_SYSTEM);
                    return null;
                }
                return GameObjectUtils.InstantiateGameObject(actionDefaultTemplate, null);
            }

            return InstantiateActionTemplate(descriptorName);
        }

        public GameObject CreateWindowFromDescriptor(string descriptorName, bool attachToCanvas = true)
        {
            return CreateWindowFromDescriptor(descriptorName, null, attachToCanvas);
        }

        public GameObject CreateWindowFromDescriptor(OpenDialogVO dialogVo, bool attachToCanvas = true)
        {
            // dialogVo must not be null, since its DialogName is read here.
            return CreateWindowFromDescriptor(dialogVo.DialogName, dialogVo, attachToCanvas);
        }

        /// <summary>
        ///     Calling this method you'll receive the destruction of a window that fits the description
        ///     argument windowName name. Always commands or operations should use this method to remove the pointer to the
        ///     window, instead of destroy (though a destroy will also trigger removal of the pointer. In case there is no window
        ///     registered with name equal to the provided windowDescriptor name, a false is returned.
        /// </summary>
        public bool DestroyWindow(string windowName)
        {
            // Removing from the layer first runs the window's close callback and, on an exclusive
            // layer, reactivates the window beneath it, all before the GameObject is destroyed.
            // UISoundSystem must be assigned, because it is used here and on creation without a
            // check.
            GameObject window = _layersHandler.RemoveWindow(windowName);
            if (window != null)
            {
                UISoundSystem.PlayUISound(UISoundSystem.SoundDialogClose);
                Destroy(window);
            }
            else
            {
                GGLog.LogWarning("No window named '" + windowName + "' has been found.", LogMessageType.UI_SYSTEM);
            }

            if (window != null)
            {
                // a really removed window

                IUIPropertiesVO windowProperties = Properties.GetProperties(windowName);
                // Listeners run before the open dialog VO is removed, so they can still read the
                // properties of the window being closed.
                for (int i = 0; i < _onWindowDestroyed.Count; i++)
                {
                    _onWindowDestroyed[i].Invoke(windowProperties);
                }

                // remove properties object
                Properties.RemoveOpenDialogVo(windowName);
            }

            return window != null;
        }

        public bool ExistOpenWindow(string windowName)
        {
            GameObject window;
            return ExistOpenWindow(windowName, out window);
        }

        public bool ExistOpenWindow(string windowName, out GameObject window)
        {
            window = _layersHandler.GetWindow(windowName);
            return window != null;
        }

        public GameObject GetOpenWindow(string windowName)
        {
            GameObject window = _layersHandler.GetWindow(windowName);

            if (window == null)
            {
                GGLog.LogError("No window named '" + windowName + "' has been found.", LogMessageType.UI_SYSTEM);
            }

            return window;
        }

        private GameObject CreateWindowFromDescriptor(string descriptorName, OpenDialogVO dialogVo, bool attachToCanvas)
        {
            // A canvas is only required when attaching. Detached windows can be built without one.
            if (attachToCanvas && _canvas == null)
            {
                GGLog.LogError("Error trying to create a window without Canvas assigned.", LogMessageType.UI_SYSTEM);
                return null;
            }

            // True so a visual dialog gets its own fresh content instance for this window.
            WindowDesc desc = GetDescriptor(descriptorName, true);
            if (desc == null)
            {
                return null;
            }

            return CreateWindowFromDescriptor(desc, dialogVo, attachToCanvas);
        }

        private GameObject CreateWindowFromDescriptor(WindowDesc desc, OpenDialogVO dialogVo, bool attachToCanvas)
        {
            string descriptorName = desc.Name;

            GameObject go = null;
            // If a unique descriptor's window is already open, that instance is returned. No new
            // object is built and no created listener is notified.
            if (desc.IsUnique)
            {
                go = _layersHandler.GetWindow(descriptorName);
                if (go != null)
                {
                    return go;
                }
            }

            // These stay null on paths that don't produce them. The oriented path sets only the
            // container, the template path only the window, and the prefab-path fallback neither,
            // so created listeners must accept nulls.
            IWindow window = null;
            IWindowContainer container = null;

            //Create window

            if (desc.OrientedTemplate)
            {
                //If we are on an oriented window type, then we instantiate the default portrait or landscape one depending on the orientation
                go = GameObjectUtils.InstantiateGameObject(defaultOrientedContainer, null);

                if (go != null)
                {
                    go.name = descriptorName; //Set the name, since the content is empty
                    container = GameObjectUtils.FindComponent<IWindowContainer>(go);
                    container.Descriptor = desc;
                    // Windows built without attaching are left inactive so they don't show until
                    // the caller places them.
                    go.SetActive(attachToCanvas);
                    if (attachToCanvas)
                    {
                        // The close callback from the VO is stored with the layer entry and runs
                        // when the window is removed.
                        AttachToCanvas(desc, go, dialogVo == null ? null : dialogVo.CloseCallback);
                    }
                }
            }
            else
            {
                //Instantiate the base window container
                GameObject contentGo = null;

                // A descriptor without a template name uses the default window template when one
                // is set.
                if (desc.GetTemplateName() == null)
                {
                    if (windowDefaultTemplate != null)
                    {
                        contentGo = GameObjectUtils.InstantiateGameObject(windowDefaultTemplate, null);
                    }
                }
                else
                {
                    contentGo = InstantiateWindowTemplate(desc.GetTemplateName());
                }

                // This is reached both when no template applies and when a named template is not
                // found, since InstantiateTemplate returns null in that case. The descriptor's
                // content prefab path is then tried.
                if (contentGo == null)
                {
                    //You can raise specific casual windows from code

                    go = GameObjectUtils.InstantiateGameObjectFromPrefabPath(desc.GetContentPrefabPath(), null);
                    if (go != null)
                    {
                        go.name = descriptorName; //Set the name, since the content is empty
                        go.SetActive(attachToCanvas);
                        if (attachToCanvas)
                        {
                            AttachToCanvas(desc, go, dialogVo == null ? null : dialogVo.CloseCallback);
                        }
                    }
                }
                else
                {
                    //Inject the log content into the base container

                    window = GameObjectUtils.FindComponent<IWindow>(contentGo);
                    if (window == null)
                    {
                        GGLog.LogError("No IWindow component!", LogMessageType.UI_SYSTEM);
                    }
                    else
                    {
                        // The sorting order comes from the layer the window is about to join,
                        // taken before it is added, so it sits above that layer's current windows.
                        int nextSortingLayer = _layersHandler.GetNextSortingLayer(desc.LayerName);

                        window.Init(desc, nextSortingLayer, true);
                        go = contentGo;
                        go.name = descriptorName; //Set the name after we've initialized the window since the container will override it into "base"
                        go.SetActive(attachToCanvas);
                        if (attachToCanvas)
                        {
                            AttachToCanvas(desc, go, dialogVo == null ? null : dialogVo.CloseCallback);
                        }
                    }
                }
            }

            if (go == null)
            {
                GGLog.LogError("Dialog with name \"" + descriptorName + "\" can not be created!", LogMessageType.UI_SYSTEM);
            }
            else
            {
                // The VO is stored under the descriptor name, which is what GetOpenDialogVo and
                // DestroyWindow look up.
                if (dialogVo != null)
                {
                    //save dialog properties object in the local model

                    Properties.SaveOpenDialogVo(descriptorName, dialogVo);
                }

                //Answer the creation to everyone who where listening

                for (int i = 0; i < _onWindowCreated.Count; i++)
                {
                    _onWindowCreated[i].Invoke(window, container, desc, dialogVo);
                }
            }

            UISoundSystem.PlayUISound(UISoundSystem.SoundDialogOpen);

            return go;
        }

        private GameObject InstantiateTemplate(string templateName, TemplateEntry[] templates)
        {
            if (templateName == null || templateName.Length <= 0)
            {
                GGLog.LogError("Null or empty descriptor name!", LogMessageType.UI_SYSTEM);
                return null;
            }

            GameObject go = null;
            // The first entry with a matching name wins. The stored template is cloned, never
            // returned itself.
            for (int i = 0; i < templates.Length; i++)
            {
                if (templates[i].name.Equals(templateName))
                {
                    go = templates[i].template;
                    break;
                }
            }

            if (go == null)
            {
                GGLog.LogError("No descriptor named '" + templateName + "'", LogMessageType.UI_SYSTEM);
                return null;
            }

            GameObject clone = GameObjectUtils.InstantiateGameObject(go, null);

            return clone;
        }

        /// <summary>
        /// Deactivates the editor-only canvas so it cannot stay visible next to the runtime one. If
        /// no object carries the tag, _canvas keeps its previous value.
        /// </summary>
        private void FindTargetCanvas()
        {
            GameObject aux = GameObject.Find(CANVAS_EDIT_MODE);
            if (aux != null)
            {
                aux.SetActive(false);
            }

            // A cached canvas whose tag no longer matches loses its Canvas component. Destroy
            // removes the component, not its GameObject.
            if (_canvas != null && !_canvas.CompareTag(canvasTag))
            {
                Destroy(_canvas);
            }

            GameObject canvasGo = GameObject.FindGameObjectWithTag(canvasTag);
            if (canvasGo != null)
            {
                _canvas = canvasGo.GetComponent<Canvas>();
                if (_canvas == null)
                {
                    GGLog.LogError("GameObject tagged '" + canvasTag + "' doesn't have a Canvas component!", LogMessageType.UI_SYSTEM);
                }
            }

            // Every Layer positions itself against this one static canvas. CalculatePosZ does
            // nothing while it is null.
            Layer.Canvas = _canvas;
        }

        private void AttachToCanvas(WindowDesc desc, GameObject obj, UnityAction closeCallback)
        {
            // The layer name may be empty to use the default layer. For an unknown layer, GetLayer
            // logs an error and the window joins no layer.
            ILayer layer = GetLayer(desc.LayerName);
            if (layer != null)
            {
                layer.Add(desc.Name, obj, closeCallback);
            }
        }

        #region Serialized

        /// <summary>
        /// Serialized so dialogs can be set up in the inspector alongside those added through
        /// AddDialog.
        /// </summary>
        [System.Serializable]
        private struct DialogEntry
        {
            [SerializeField]
            public string name;

            [SerializeField]
            public VisualWindowDesc visualDesc;
        }

        /// <summary>
        /// Maps a template name to the prefab that InstantiateTemplate clones.
        /// </summary>
        [System.Serializable]
        private struct TemplateEntry
        {
            [SerializeField]
            public string name;

            [SerializeField]
            public GameObject template;
        }

        #endregion
    }
}
