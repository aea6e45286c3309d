using System.Collections.Generic;
using com.elroria.ggLog;
using UnityEngine;

namespace Com.ElroRia.CasualUI
{
    /// <summary>
    /// Handles all active layers on the stage
    /// </summary>
    public class LayersHandler
    {
        /// <summary>
        /// Insertion order is priority order: the last added layer is the top, so searches run from
        /// the end.
        /// </summary>
        private readonly List<LayerEntry> _layers = new List<LayerEntry>();

        /// <summary>
        /// Get the total number of currently visible windows across all layers
        /// </summary>
        /// <value> The windows count. </value>
        public int VisibleWindowsCount
        {
            get
            {
                int count = 0;

                for (int i = 0; i < _layers.Count; i++)
                {
                    count += _layers[i].Layer.VisibleWindowsCount;
                }

                return count;
            }
        }

        public int InputBlockingWindowsCount
        {
            get
            {
                int count = 0;
                for (int i = 0; i < _layers.Count; i++)
                {
                    count += _layers[i].Layer.InputBlockingWindowsCount;
                }
                return count;
            }
        }

        public GameObject WindowOnTop
        {
            get
            {
                // Top layer first; the first layer with a window on top wins.
                for (int i = _layers.Count - 1; i >= 0; i--)
                {
                    GameObject go = _layers[i].Layer.WindowOnTop;
                    if (go != null)
                    {
                        return go;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// remove all layers from the UI
        /// </summary>
        public void ClearLayers()
        {
            // Each layer removes its windows before the list is emptied.
            for (int i = 0; i < _layers.Count; i++)
            {
                _layers[i].Layer.RemoveAll();
            }

            _layers.Clear();
        }

        public void AddLayer(string layerName,
                             bool exclusive,
                             bool allowAnonymous,
                             float zOffset,
                             GameObject layerGO)
        {
            // A duplicate name logs an error and keeps the existing layer unchanged.
            Layer layer = GetLayer(layerName);
            if (layer != null)
            {
                GGLog.LogError("Layer name '" + layerName + "' already exist!", LogMessageType.UI_SYSTEM);
                return;
            }

            // The index passed is 1-based, e.g. the first layer gets 1 and the third gets 3.
            _layers.Add(new LayerEntry(layerName, new Layer(layerGO, this, exclusive, allowAnonymous, zOffset, _layers.Count + 1)));
        }

        /// <summary>
        /// Get a handle on a layer instance using its name
        /// </summary>
        /// <param name="layerName">Name of layer</param>
        /// <returns>Layer handle</returns>
        public Layer GetLayer(string layerName)
        {
            for (int i = _layers.Count - 1; i >= 0; i--)
            {
                // Ordinal, case-sensitive comparison; a null layerName finds nothing.
                if (_layers[i].Name.Equals(layerName))
                {
                    return _layers[i].Layer;
                }
            }

            return null;
        }

        /// <summary>
        /// Enables or disables the layers below the pivot layer
        /// </summary>
        /// <param name="pivotLayer"> Layer were enable should apply. All below will be enabled/disabled </param>
        /// <param name="enable"> True for lowering priority layer enable </param>
        public void SetLowerPriorityLayers(ILayer pivotLayer, bool enable)
        {
            // Walks from the top down. If the pivot is visually blocking, nothing below changes.
            // Disabling reaches every layer below; enabling stops after the first visually
            // blocking layer below, e.g. [A, B blocking, C, pivot] enables C and B but leaves A.
            // An unknown pivot changes nothing.
            bool ignoreDisableEnable = false;
            bool pivotReached = false;

            for (int i = _layers.Count - 1; i >= 0; i--)
            {
                Layer layer = _layers[i].Layer;

                // Reference comparison with the given handle.
                if (layer == pivotLayer)
                {
                    pivotReached = true;
                    ignoreDisableEnable = layer.IsVisuallyBlocking;
                }
                else if (pivotReached)
                {
                    if (!ignoreDisableEnable)
                    {
                        layer.Enable = enable;

                        if (enable)
                        {
                            ignoreDisableEnable = layer.IsVisuallyBlocking;
                        }
                    }
                }
                else if (!ignoreDisableEnable)
                {
                    ignoreDisableEnable = layer.IsVisuallyBlocking;
                }
            }
        }

        /// <summary>
        /// Should be called before show-ing new window. This method recalculates Z-Position for all layers.
        /// </summary>
        public void CalculateLayersPosZ()
        {
            // Bottom layer first.
            for (int i = 0; i < _layers.Count; i++)
            {
                _layers[i].Layer.CalculatePosZ();
            }
        }

        /// <summary>
        ///  This methods returns the next sorting layer position required for the next window.
        /// </summary>
        /// <param name="layerName"></param>
        /// <returns> Next window sorting layer. </returns>
        public int GetNextSortingLayer(string layerName)
        {
            Layer layer = GetLayer(layerName);
            if (layer != null)
            {
                return layer.GetNextSortingLayer();
            }

            // An unknown layer name yields 0.
            return 0;
        }

        public GameObject GetWindow(string windowName)
        {
            for (int i = _layers.Count - 1; i >= 0; i--)
            {
                GameObject go = _layers[i].Layer.GetWindow(windowName);
                if (go != null)
                {
                    return go;
                }
            }

            return null;
        }

        public GameObject RemoveWindow(string windowName)
        {
            for (int i = _layers.Count - 1; i >= 0; i--)
            {
                // Only the first match, searching from the top layer, is removed.
                GameObject go = _layers[i].Layer.Remove(windowName);
                if(go != null)
                {
                    return go;
                }
            }

            return null;
        }

        private struct LayerEntry
        {
            public readonly string Name;
            public readonly Layer Layer;

            public LayerEntry(string name, Layer layer)
            {
                Name = name;
                Layer = layer;
            }
        }
    }
}
