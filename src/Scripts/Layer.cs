/*
 * Keeps a stack of named windows under one layer GameObject, in the order they were added, with
 * the last entry as the top window. On an exclusive layer, adding a window hides the previous top
 * and asks the handler to disable lower-priority layers. Removing a window shows the new top again
 * and asks the handler to re-enable those layers. Visibility changes reach windows through the
 * IWindowListener components found when each entry is created. A static canvas, shared by every
 * layer, lets CalculatePosZ place and scale the layer between the canvas and the main camera.
 */
using System.Collections.Generic;
using com.elroria.ggLog;
using UnityEngine;
using UnityEngine.Events;

namespace Com.ElroRia.CasualUI
{
    public class Layer : ILayer
    {
        /// <summary>
        /// Ordered oldest to newest, so the last element is the top window. Remove and GetWindow
        /// scan from the end, so if two entries share a name the newest one is found first.
        /// </summary>
        private readonly List<WindowEntry> _windows = new List<WindowEntry>();
        private readonly GameObject _layerGO;
        private readonly CanvasGroup _canvasGroup;
        private readonly LayersHandler _handler;
        private readonly bool _exclusive;
        private readonly bool _allowAnonymous;
        private readonly float _zOffset;
        private readonly int _sortingLayer;
        /// <summary>
        /// Static, so one assignment through the Canvas setter serves every layer. CalculatePosZ
        /// does nothing while it is null.
        /// </summary>
        private static Canvas _canvas;

        public Layer(GameObject layerGO, LayersHandler handler, bool exclusive, bool allowAnonymous, float zOffset, int order)
        {
            _layerGO = layerGO;
            _canvasGroup = _layerGO.GetComponent<CanvasGroup>();
            _handler = handler;
            _exclusive = exclusive;
            _allowAnonymous = allowAnonymous;
            _zOffset = zOffset;
            _sortingLayer = order;
            // Positioned once at construction. If the canvas or main camera is not yet available,
            // the layer keeps its position until a later CalculatePosZ call.
            CalculatePosZ();
        }

        private struct WindowEntry
        {
            public string Name;
            public GameObject Obj;
            public readonly List<IWindowListener> WindowListeners;
            public readonly UnityAction CloseCallback;
            public readonly int SortingLayer;

            public WindowEntry(string name, GameObject obj, int sortingLayer, UnityAction closeCallback)
            {
                Name = name;
                SortingLayer = sortingLayer;
                Obj = obj;
                CloseCallback = closeCallback;
                // Listeners are gathered only here, so components added to the window afterwards
                // are not told about visibility changes.
                IWindowListener[] listeners = GameObjectUtils.FindComponents<IWindowListener>(obj);
                WindowListeners = new List<IWindowListener>();
                for (int i = 0; i < listeners.Length; i++)
                {
                    WindowListeners.Add(listeners[i]);
                }
            }
        }

        public static Canvas Canvas
        {
            set { _canvas = value; }
        }

        public bool Enable
        {
            set
            {
                bool changed;

                // Without a CanvasGroup the whole GameObject is toggled. With one, the object
                // stays active and is hidden through alpha, raycasts and interactivity instead.
                if (_canvasGroup == null)
                {
                    changed = _layerGO.activeSelf != value;
                    _layerGO.SetActive(value);
                }
                else
                {
                    // Compares against exactly 1 or 0, so a group at alpha 0.5 counts as changed
                    // whether it is enabled or disabled.
                    changed = _canvasGroup.alpha != (value ? 1 : 0);
                    _canvasGroup.alpha = value ? 1 : 0;
                    _canvasGroup.blocksRaycasts = value;
                    _canvasGroup.interactable = value;
                }

                if (changed)
                {
                    // Only the top entry is notified, because Add has already deactivated the
                    // earlier windows of an exclusive layer.
                    if (_exclusive)
                    {
                        //Only affect the last window on an exclusive layer

                        if (_windows.Count > 0)
                        {
                            WindowEntry entry = _windows[_windows.Count - 1];
                            for (int i = 0; i < entry.WindowListeners.Count; i++)
                            {
                                entry.WindowListeners[i].OnWindowVisibilityChanged(value);
                            }
                        }
                    }
                    else
                    {
                        //Otherwise visualisation is applied to all windows on it

                        for (int i = _windows.Count - 1; i >= 0; i--)
                        {
                            WindowEntry entry = _windows[i];
                            for (int j = 0; j < entry.WindowListeners.Count; j++)
                            {
                                entry.WindowListeners[j].OnWindowVisibilityChanged(value);
                            }
                        }
                    }
                }
            }
        }

        public Vector2 Center
        {
            get
            {
                RectTransform rt = _layerGO.GetComponent<RectTransform>();
                return new Vector2(rt.rect.width * rt.pivot.x, rt.rect.height * rt.pivot.y);
            }
        }

        public GameObject WindowOnTop
        {
            get
            {
                return _windows.Count > 0 ? _windows[_windows.Count - 1].Obj : null;
            }
        }

        public bool IsVisuallyBlocking
        {
            get
            {
                //It's visually blocking if it's an exclusive layer and it's either
                //inactive in hierarchy (to take into account grandparents) or it has at least one visible window

                return _exclusive && (!_layerGO.activeInHierarchy || VisibleWindowsCount > 0);
            }
        }

        public int VisibleWindowsCount
        {
            get
            {
                int count = 0;
                for (int i = 0; i < _windows.Count; i++)
                {
                    if (_windows[i].Obj.activeInHierarchy)
                    {
                        count++;
                    }
                }

                return count;
            }
        }

        public int InputBlockingWindowsCount
        {
            get
            {
                int count = 0;
                for (int i = 0; i < _windows.Count; i++)
                {
                    WindowEntry entry = _windows[i];
                    if (entry.Obj.activeInHierarchy)
                    {
                        // The WindowContainer is checked first. A Window is only checked when
                        // there is no container or its blocker is off, so each entry adds at most
                        // one to the count.
                        WindowContainer window;
                        bool container = GameObjectUtils.ExistComponent(entry.Obj, out window);
                        if (container && window.IsBlockerEnabled)
                        {
                            count++;
                        }
                        else
                        {
                            Window dialogWindow;
                            bool hasWindow = GameObjectUtils.ExistComponent(entry.Obj, out dialogWindow);
                            if (hasWindow && dialogWindow.IsBlockerEnabled)
                            {
                                count++;
                            }
                        }
                    }
                }

                return count;
            }
        }

        public void CalculatePosZ()
        {
            if (_canvas != null
              && Camera.main != null)
            {
                // A zOffset of 0 keeps the canvas z, 1 reaches the camera z, and 0.25 lies a
                // quarter of the way. The point is then converted into the canvas's local space.
                float zPos = Mathf.Lerp(_canvas.transform.position.z, Camera.main.transform.position.z, _zOffset);
                Vector3 newPos = _canvas.transform.InverseTransformPoint(new Vector3(_canvas.transform.position.x, _canvas.transform.position.y, zPos));
                _layerGO.transform.localPosition = new Vector3(newPos.x, newPos.y, newPos.z);

                if (Camera.main.orthographic)
                {
                    _layerGO.transform.localScale = Vector3.one;
                }
                else
                {
                    // With a perspective camera the scale is 1 - zOffset, so a zOffset of 0.25
                    // gives 0.75 on every axis.
                    _layerGO.transform.localScale = new Vector3(1.0f - _zOffset, 1.0f - _zOffset, 1.0f - _zOffset);
                }
            }
        }

        public void AddAnonymous(GameObject go, UnityAction closeCallback = null)
        {
            if (_allowAnonymous)
            {
                // An anonymous window is registered under its GameObject name. Remove and
                // GetWindow later match it by that name.
                Add(go.name, go, closeCallback);
            }
            else
            {
                GGLog.LogError("Trying to add an anonymously the GameObject '" + go.name + "' but this layer [" + _layerGO.name + "] doesn't allow it. Check your configuration.", LogMessageType.UI_SYSTEM);
            }
        }

        public void Add(string name, GameObject go, UnityAction closeCallback)
        {
            // Passing false keeps the window's local layout relative to the layer rather than its
            // world position.
            go.transform.SetParent(_layerGO.transform, false);

            if (_exclusive)
            {
                if (_windows.Count > 0)
                {
                    WindowEntry entry = _windows[_windows.Count - 1];
                    for (int i = 0; i < entry.WindowListeners.Count; i++)
                    {
                        entry.WindowListeners[i].OnWindowVisibilityChanged(false);
                    }
                    // The previous top is deactivated, so only the newest window of an exclusive
                    // layer is shown.
                    entry.Obj.SetActive(false);
                }

                _handler.SetLowerPriorityLayers(this, false);
            }

            // Values are the highest existing value plus one and are never renumbered. With
            // entries 1 and 2, removing 2 and then adding a window gives 2 again.
            int nextSortingLayer = GetHighestWindowLayer() + 1;

            _windows.Add(new WindowEntry(name, go, nextSortingLayer, closeCallback));
        }

        public GameObject Remove(string windowName)
        {
            for (int i = _windows.Count - 1; i >= 0; i--)
            {
                WindowEntry entry = _windows[i];

                if (entry.Name.Equals(windowName))
                {
                    // The entry is removed first, so that the last index afterwards points at the
                    // window that becomes the new top.
                    _windows.RemoveAt(i);

                    if (_exclusive)
                    {
                        if (_windows.Count > 0)
                        {
                            WindowEntry last = _windows[_windows.Count - 1];
                            last.Obj.SetActive(true);
                            for (int k = 0; k < last.WindowListeners.Count; k++)
                            {
                                last.WindowListeners[k].OnWindowVisibilityChanged(true);
                            }
                        }

                        // This call happens even when no windows remain, so lower layers are
                        // re-enabled once the stack is empty.
                        _handler.SetLowerPriorityLayers(this, true);
                    }

                    // The callback runs after the layer state has been restored. The GameObject is
                    // returned without being destroyed, and destroying it is left to the caller.
                    if (entry.CloseCallback != null)
                    {
                        entry.CloseCallback.Invoke();
                    }

                    return entry.Obj;
                }
            }

            return null;
        }

        public void RemoveAll()
        {
            // Only the entries are dropped. No GameObject is destroyed, no callback or listener
            // runs, and lower layers are not re-enabled.
            _windows.Clear();
        }

        public GameObject GetWindow(string windowName)
        {
            for (int i = _windows.Count - 1; i >= 0; i--)
            {
                WindowEntry entry = _windows[i];

                if (entry.Name.Equals(windowName))
                {
                    return entry.Obj;
                }
            }

            return null;
        }

        private int GetHighestWindowLayer()
        {
            int maxLayer = 0;
            for (int i = 0; i < _windows.Count; i++)
            {
                if (_windows[i].SortingLayer > maxLayer)
                {
                    maxLayer = _windows[i].SortingLayer;
                }
            }

            return maxLayer;
        }

        public int GetNextSortingLayer()
        {
            //Take the default layer for the new window within current layer

            int currentSortingLayer = GetHighestWindowLayer();
            // Windows count in hundreds and the layer order in thousands. With a highest window
            // value of 2 and an order of 3, the result is (2 + 1) * 100 + 3 * 1000 = 3300. An
            // empty layer with order 0 gives 100.
            return ((currentSortingLayer + 1) * 100) + (_sortingLayer * 1000);
        }
    }
}
