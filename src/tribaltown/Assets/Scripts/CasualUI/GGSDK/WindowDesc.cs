/*
 * Describes one window's layout and behaviour for portrait and landscape: template names, title
 * size, content prefab path, aspect ratio, size, actions area ratio, the action list and closing
 * animation trigger names. Most values have two sources. One is the serialized inspector field
 * guarded by an overwrite flag; the other is a private runtime field written by a setter that also
 * raises a per-orientation changed flag. Orientation getters return the inspector value while its
 * overwrite flag is on and the runtime value otherwise. Orientation-free getters return the
 * portrait value and log a GGLog error when the two orientations disagree.
 */
using com.elroria.ggLog;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Com.ElroRia.CasualUI
{
    /// <summary>
    /// Serializable so Unity can store and edit the public and [SerializeField] fields; the plain
    /// private runtime fields below are not serialized and start from their initializers.
    /// </summary>
    [System.Serializable]
    public class WindowDesc
    {
        // ######################################################################################
        // ######################################################################################
        // ### VARs
        // ######################################################################################
        // ######################################################################################

        #region Template
        [Header("Template")]

        [SerializeField] private string templateNamePortrait;
        /// <summary>
        /// Read by OrientedTemplate and both template getters; SetTemplateName writes these
        /// inspector fields directly, with no changed flag.
        /// </summary>
        [SerializeField] private string templateNameLandscape;
        #endregion

        #region Window
        [Header("Window")]
        public string LayerName = null;
        public string Title = null;

        public bool IsUnique = true;
        public bool ShowBlocker = true;
        public bool EnableCloseButton = true;

        /// <summary>
        /// While true, GetAspectRatioFromOrientation returns the inspector aspectRatioPortrait
        /// instead of the value given to SetAspectRatio, and AspectRatioChangedFromOrientation
        /// reports true even if no setter was called.
        /// </summary>
        [SerializeField] private bool overwriteAspectRatioPortrait;
        [SerializeField] private float aspectRatioPortrait = 1f;

        [SerializeField] private bool overwriteAspectRatioLandscape;
        [SerializeField] private float aspectRatioLandscape = 1f;

        /// <summary>
        /// Same overwrite scheme as aspect ratio, read by GetSizeFromOrientation and
        /// SizeChangedFromOrientation.
        /// </summary>
        [SerializeField] private bool overwriteSizePortrait;
        /// <summary>
        /// Range only limits the inspector slider; SetSize stores any value, so runtime sizes may
        /// fall outside 0 to 1.
        /// </summary>
        [Range(0f, 1f)]
        [SerializeField] private float sizePortrait = 1f;

        [SerializeField] private bool overwriteSizeLandscape;
        [Range(0f, 1f)]
        [SerializeField] private float sizeLandscape = 1f;

        /// <summary>
        /// Defaults to true, so the MaximizeContentAreaIfPossible setter has no visible effect
        /// until this flag is turned off in the inspector.
        /// </summary>
        [SerializeField] private bool overwriteMaximizeContentAreaIfPossible = true;
        [SerializeField] private bool maximizeContentAreaIfPossible = true;
        #endregion

        #region Content
        public bool ResizeContent = true;

        // Content/Actions
        [Header("Content")]
        public float ContentAndActionsSpacing;

        // Content margin
        public WindowMargins Margins;
        public WindowOffsets Offsets;
        #endregion

        #region Actions
        [Header("Actions")]

        // Actions ratio and anchor
        [SerializeField] private bool overwriteActionsSizeRatioPortrait;
        /// <summary>
        /// Default .1 matches _actionsSizeRatioPortrait and _actionsSizeRatioLandscape, so on a
        /// fresh instance GetActionsSizeRatio finds both pairs equal and logs nothing.
        /// </summary>
        [Range(0f, 1f)]
        [SerializeField] private float actionsSizeRatioPortrait = .1f;

        [SerializeField] private bool overwriteActionsSizeRatioLandscape;
        [Range(0f, 1f)]
        [SerializeField] private float actionsSizeRatioLandscape = .1f;

        // Actions descriptors
        [SerializeField] private List<ActionDesc> actionDescriptors = new List<ActionDesc>();
        #endregion

        #region Animation
        [Header("Animation")]

        public bool Autoplay = true;

        // Closing
        public float AnimationTriggerDelay;

        /// <summary>
        /// Lists are reassigned in both constructors as well, so they are never null after
        /// construction; their counts and items are compared by GetAnimationTriggerNames.
        /// </summary>
        [SerializeField] private List<string> triggerAnimationNamesPortrait = new List<string>();
        [SerializeField] private List<string> triggerAnimationNamesLandscape = new List<string>();
        #endregion

        // changed by setters
        private bool _aspectRatioChangedPortrait;
        private bool _aspectRatioChangedLandscape;

        private bool _sizeChangedPortrait;
        private bool _sizeChangedLandscape;

        private bool _actionsSizeRatioChangedPortrait;
        private bool _actionsSizeRatioChangedLandscape;

        // Title
        private Vector2 _titleSizePortrait;
        private Vector2 _titleSizeLandscape;

        /// <summary>
        /// Raised only by the title setters, so a zero width reads differently from "never set"
        /// through TitleWidthChanged.
        /// </summary>
        private bool _titleWidthPortraitChanged;
        private bool _titleWidthLandscapeChanged;

        private bool _titleHeightPortraitChanged;
        private bool _titleHeightLandscapeChanged;

        // Content
        private string _contentPrefabPathPortrait;
        /// <summary>
        /// Set only through SetContentFromPrefabPath and compared, null-aware, by OrientedContent
        /// and GetContentPrefabPath.
        /// </summary>
        private string _contentPrefabPathLandscape;

        // Attachments
        private readonly List<string> _attachmentNames;

        // Name
        private string _name;

        /// <summary>
        /// Makes OrientedTemplate true even when both template names match.
        /// </summary>
        private bool _forceOrientedTemplate;

        // Animation
        private bool _maximizeContentAreaIfPossible = true;
        /// <summary>
        /// Runtime values used when the matching overwrite flag is false; their defaults equal the
        /// inspector defaults, so switching sources before any setter call gives the same numbers.
        /// </summary>
        private float _aspectRatioPortrait = 1f;
        private float _aspectRatioLandscape = 1f;
        private float _sizePortrait = 1f;
        private float _sizeLandscape = 1f;
        private float _actionsSizeRatioPortrait = .1f;
        private float _actionsSizeRatioLandscape = .1f;
        /// <summary>
        /// Starts true while ForceCaptureInputChanged starts false, so a caller can tell the
        /// default from an explicit assignment.
        /// </summary>
        private bool _forceCaptureInput = true;

        // ######################################################################################
        // ######################################################################################
        // ### CONSTRUCTORS
        // ######################################################################################
        // ######################################################################################

        public WindowDesc()
        {
            // initialize before reading calling lists
            triggerAnimationNamesPortrait = new List<string>();
            triggerAnimationNamesLandscape = new List<string>();
            _attachmentNames = new List<string>();

            // The parameterless constructor always makes the inspector aspect ratio and size win,
            // so SetAspectRatio and SetSize change stored values but not what the getters return
            // while these flags stay true.
            overwriteAspectRatioPortrait = true;
            overwriteAspectRatioLandscape = true;

            overwriteSizePortrait = true;
            overwriteSizeLandscape = true;

            // Gives _name an empty string, so Name starts empty rather than null.
            Init(string.Empty);
        }

        public WindowDesc(string name, bool visual = false)
        {
            // initialize before reading calling lists
            triggerAnimationNamesPortrait = new List<string>();
            triggerAnimationNamesLandscape = new List<string>();
            _attachmentNames = new List<string>();
            // The named constructor leaves the four overwrite flags false unless visual is true,
            // so setter values are what the getters return by default.
            if (visual)
            {
                overwriteAspectRatioPortrait = true;
                overwriteAspectRatioLandscape = true;

                overwriteSizePortrait = true;
                overwriteSizeLandscape = true;
            }

            Init(name);
        }

        // ######################################################################################
        // ######################################################################################
        // ### PROPERTIES
        // ######################################################################################
        // ######################################################################################

        public RectTransform LoadedContent { get; set; }

        // ### ATTACHMENTS

        public bool IsAttachmentActive(string attachmentName)
        {
            // Linear scan with string equality; a null attachmentName never matches a stored entry
            // and yields false.
            for (int a = 0; a < _attachmentNames.Count; a++)
            {
                if (_attachmentNames[a].Equals(attachmentName))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Falls back to 0 if the list is null, so it never throws.
        /// </summary>
        public int ActiveAttachmentsCount => _attachmentNames?.Count ?? 0;

        // ### NAME

        public string Name
        {
            get
            {
                // Guards against a null _name, so the getter never returns null.
                if (_name == null)
                    _name = string.Empty;

                return _name;
            }
            // Assigning null stores an empty string, so Name never returns null.
            set { _name = value ?? string.Empty; }
        }

        // ### ANIMATION

        public bool MaximizeContentAreaIfPossible
        {
            // Inspector value wins while overwriteMaximizeContentAreaIfPossible is true; otherwise
            // the value last given to the setter, default true.
            get { return overwriteMaximizeContentAreaIfPossible ? maximizeContentAreaIfPossible : _maximizeContentAreaIfPossible; }
            set { _maximizeContentAreaIfPossible = value; }
        }

        public bool ForceCaptureInputChanged { get; private set; }

        public bool ForceCaptureInput
        {
            get { return _forceCaptureInput; }
            set
            {
                _forceCaptureInput = value;
                // Raised on any assignment, even of the same value, and never reset here.
                ForceCaptureInputChanged = true;
            }
        }

        // ### ACTION

        public ReadOnlyCollection<ActionDesc> Actions => actionDescriptors.AsReadOnly();

        // ### OTHERS

        public enum WindowOrientation { Portrait, Landscape, Both }

        // Indicates if landscape and portrait descriptors use different templates (or it has been forced).
        // When true: <see cref="GetTemplateName"/> may log an error so try to use <see cref="GetTemplateNameFromOrientation"/> 
        public bool OrientedTemplate
        {
            // True when forced, or when exactly one name is null, or both are set and differ; for
            // example portrait set and landscape null gives true, both null gives false.
            get { return _forceOrientedTemplate || !(templateNamePortrait == null ? templateNameLandscape == null : templateNamePortrait.Equals(templateNameLandscape)); }
            set { _forceOrientedTemplate = value; }
        }

        // Indicates if landscape and portrait descriptors use different content prefabs.
        // When true: <see cref="GetContentPrefabPath"/> may log an error so try to use <see cref="GetContentPrefabPathFromOrientation"/> 
        public bool OrientedContent
        {
            // Same null-aware comparison as OrientedTemplate, on the content paths and without a
            // force flag.
            get { return !(_contentPrefabPathPortrait == null ? _contentPrefabPathLandscape == null : _contentPrefabPathPortrait.Equals(_contentPrefabPathLandscape)); }
        }

        // ######################################################################################
        // ######################################################################################
        // ### FUNCTIONS
        // ######################################################################################
        // ######################################################################################

        // called by entry constructors
        private void Init(string name)
        {
            _name = name ?? string.Empty;
        }

        #region Titles

        // ### GET

        // Returns the title width. Same for both orientations (or takes one arbitrary).
        public float GetTitleWidth()
        {
            // Exact float comparison; the portrait width is returned even when the error is
            // logged.
            if (_titleSizePortrait.x != _titleSizeLandscape.x)
                GGLog.LogError("The title width in portrait and the title width in landscape are different! Try to use GetTitleWidthFromOrientation(SimpleOrientationEnum orientation).", LogMessageType.UI_SYSTEM);

            return _titleSizePortrait.x;
        }

        // Returns the title width given an orientation
        public float GetTitleWidthFromOrientation(SimpleOrientationEnum orientation)
        {
            // Any orientation value other than Portrait or Landscape falls through to 0.
            switch (orientation)
            {
                case SimpleOrientationEnum.Portrait: return _titleSizePortrait.x;
                case SimpleOrientationEnum.Landscape: return _titleSizeLandscape.x;
            }

            return 0f;
        }

        // Returns the title height. Same for both orientations (or takes one arbitrary).
        public float GetTitleHeight()
        {
            if (_titleSizePortrait.y != _titleSizeLandscape.y)
                GGLog.LogError("The title height in portrait and the title height in landscape are different! Try to use GetTitleWidthFromOrientation(SimpleOrientationEnum orientation).", LogMessageType.UI_SYSTEM);

            // Returns the portrait height whatever the landscape value is.
            return _titleSizePortrait.y;
        }

        // Returns the title height given an orientation
        public float GetTitleHeightFromOrientation(SimpleOrientationEnum orientation)
        {
            switch (orientation)
            {
                case SimpleOrientationEnum.Portrait: return _titleSizePortrait.y;
                case SimpleOrientationEnum.Landscape: return _titleSizeLandscape.y;
            }

            return 0f;
        }

        // ### CHECK CHANGES

        public bool TitleWidthChanged()
        {
            // Compares the changed flags, not the widths, so setting the same width in each
            // orientation separately logs nothing.
            if (_titleWidthPortraitChanged != _titleWidthLandscapeChanged)
                GGLog.LogError("The title width in portrait and the title width in landscape are different! Try to use TitleWidthChangedFromOrientation(SimpleOrientationEnum orientation).", LogMessageType.UI_SYSTEM);

            return _titleWidthPortraitChanged;
        }

        public bool TitleWidthChangedFromOrientation(SimpleOrientationEnum orientation)
        {
            switch (orientation)
            {
                case SimpleOrientationEnum.Portrait: return _titleWidthPortraitChanged;
                case SimpleOrientationEnum.Landscape: return _titleWidthLandscapeChanged;
            }

            return false;
        }

        public bool TitleHeightChanged()
        {
            // Compares the two height-changed flags, not the heights, and returns the portrait
            // flag even after logging.
            if (_titleHeightPortraitChanged != _titleHeightLandscapeChanged)
                GGLog.LogError("The title width in portrait and the title width in landscape are different! Try to use TitleWidthChangedFromOrientation(SimpleOrientationEnum orientation).", LogMessageType.UI_SYSTEM);

            return _titleHeightPortraitChanged;
        }

        public bool TitleHeightChangedFromOrientation(SimpleOrientationEnum orientation)
        {
            switch (orientation)
            {
                case SimpleOrientationEnum.Portrait: return _titleHeightPortraitChanged;
                case SimpleOrientationEnum.Landscape: return _titleHeightLandscapeChanged;
            }

            return false;
        }
        #endregion

        #region Template
        // ### GET VALUE

        // If the template descriptor is the same for both orientations then return it.
        // Otherweise, try to use GetTemplateNameFromOrientation() instead.
        public string GetTemplateName()
        {
            // Logs only when at least one name is set and they differ: both null logs nothing, one
            // null logs, equal names log nothing; the portrait name is returned in every case.
            if ((templateNamePortrait != null || templateNameLandscape != null) && (templateNamePortrait == null || templateNameLandscape == null || !templateNamePortrait.Equals(templateNameLandscape)))
                GGLog.LogError("The template in portrait and the template in landscape are different! Try to use GetTemplateNameFromOrientation(SimpleOrientationEnum orientation).",
                               LogMessageType.UI_SYSTEM);

            return templateNamePortrait;
        }

        // If the template descriptor has been set for the given orientation returns it.
        // Otherwise returns null.
        public string GetTemplateNameFromOrientation(SimpleOrientationEnum orientation)
        {
            switch (orientation)
            {
                case SimpleOrientationEnum.Portrait:
                {
                    // Empty and null names both count as unset here and yield null, unlike
                    // GetContentPrefabPathFromOrientation, which returns whatever is stored.
                    if (!string.IsNullOrEmpty(templateNamePortrait))
                        return templateNamePortrait;

                    break;
                }
                case SimpleOrientationEnum.Landscape:
                {
                    if (!string.IsNullOrEmpty(templateNameLandscape))
                        return templateNameLandscape;

                    break;
                }
            }

            return null;
        }

        // If the content path descriptor is the same for both orientations then return it.
        // Otherweise, try to use GetContentPrefabPathFromOrientation() instead.
        public string GetContentPrefabPath()
        {
            // Same error condition as GetTemplateName, applied to the content paths; the portrait
            // path is returned even on mismatch.
            if ((_contentPrefabPathPortrait != null || _contentPrefabPathLandscape != null) && (_contentPrefabPathPortrait == null || _contentPrefabPathLandscape == null || !_contentPrefabPathPortrait.Equals(_contentPrefabPathLandscape)))
                GGLog.LogError("The content in portrait and the content in landscape are different! Try to use GetContentPrefabPathFromOrientation(SimpleOrientationEnum orientation).", LogMessageType.UI_SYSTEM);

            return _contentPrefabPathPortrait;
        }

        // Returns the content path descriptor for the given orientation.
        public string GetContentPrefabPathFromOrientation(SimpleOrientationEnum orientation)
        {
            switch (orientation)
            {
                // Returns the stored path as is, including null or an empty string.
                case SimpleOrientationEnum.Portrait: return _contentPrefabPathPortrait;
                case SimpleOrientationEnum.Landscape: return _contentPrefabPathLandscape;
            }

            return null;
        }
        #endregion

        #region Animation
        // Has the ratio changed?
        public bool AspectRatioChangedFromOrientation(SimpleOrientationEnum orientation)
        {
            switch (orientation)
            {
                // An overwrite flag alone makes this true, so callers apply the inspector ratio
                // even when SetAspectRatio was never called.
                case SimpleOrientationEnum.Portrait: return overwriteAspectRatioPortrait || _aspectRatioChangedPortrait;
                case SimpleOrientationEnum.Landscape: return overwriteAspectRatioLandscape || _aspectRatioChangedLandscape;
            }

            return false;
        }

        // Get the current aspect ratio value
        public float GetAspectRatioFromOrientation(SimpleOrientationEnum orientation)
        {
            switch (orientation)
            {
                // Picks the inspector value while the overwrite flag is on, otherwise the runtime
                // value, which stays 1 until SetAspectRatio runs.
                case SimpleOrientationEnum.Portrait: return overwriteAspectRatioPortrait ? aspectRatioPortrait : _aspectRatioPortrait;
                case SimpleOrientationEnum.Landscape: return overwriteAspectRatioLandscape ? aspectRatioLandscape : _aspectRatioLandscape;
            }

            return 0f;
        }

        // Has the size changed?
        public bool SizeChangedFromOrientation(SimpleOrientationEnum orientation)
        {
            switch (orientation)
            {
                // Same rule as AspectRatioChangedFromOrientation, for size.
                case SimpleOrientationEnum.Portrait: return overwriteSizePortrait || _sizeChangedPortrait;
                case SimpleOrientationEnum.Landscape: return overwriteSizeLandscape || _sizeChangedLandscape;
            }

            return false;
        }

        // Get the current size value
        public float GetSizeFromOrientation(SimpleOrientationEnum orientation)
        {
            switch (orientation)
            {
                // Source selection mirrors GetAspectRatioFromOrientation; the runtime size
                // defaults to 1.
                case SimpleOrientationEnum.Portrait: return overwriteSizePortrait ? sizePortrait : _sizePortrait;
                case SimpleOrientationEnum.Landscape: return overwriteSizeLandscape ? sizeLandscape : _sizeLandscape;
            }

            return 0f;
        }
        #endregion

        #region Actions
        // ### GET VALUE

        // Returns the portrait actions size ratio (descriptor or set value, depending on OverwriteActionsSizeRatio).
        // An error is logged when the Portrait and Landscape settings differ.
        public float GetActionsSizeRatio()
        {
            // The source for the single value is chosen by the portrait flag only, so the
            // landscape flag must agree for the result to hold in both orientations.
            if (overwriteActionsSizeRatioPortrait != overwriteActionsSizeRatioLandscape)
            {
                GGLog.LogError("Both OverwriteActionsSizeRatio Portrait and Landscape are required to be the same for the dialog '" + Name + "'.", LogMessageType.UI_SYSTEM);
            }

            // Example: portrait overwrite true, landscape false: the first error is logged, then
            // the inspector portrait ratio is compared with the inspector landscape ratio and
            // returned.
            if (overwriteActionsSizeRatioPortrait)
            {
                if (actionsSizeRatioPortrait != actionsSizeRatioLandscape)
                    GGLog.LogError("The actions size ratio in portrait and the actions size ratio in landscape are different! Try to use GetActionsSizeRatioFromOrientation(SimpleOrientationEnum orientation).", LogMessageType.UI_SYSTEM);

                return actionsSizeRatioPortrait;
            }
            else
            {
                // Runtime values are compared exactly; with the .1 defaults nothing is logged
                // until SetActionsSizeRatio sets one orientation to a different value.
                if (_actionsSizeRatioPortrait != _actionsSizeRatioLandscape)
                    GGLog.LogError("The actions size ratio in portrait and the actions size ratio in landscape are different! Try to use GetActionsSizeRatioFromOrientation(SimpleOrientationEnum orientation).", LogMessageType.UI_SYSTEM);

                return _actionsSizeRatioPortrait;
            }
        }

        // If the ratio used for the actions area has been overwrited for the given orientation returns it.
        // Otherwise returns the descriptor directly
        public float GetActionsSizeRatioFromOrientation(SimpleOrientationEnum orientation)
        {
            switch (orientation)
            {
                // Each orientation consults only its own overwrite flag, so a mixed setup gives an
                // inspector value in one orientation and a runtime value in the other.
                case SimpleOrientationEnum.Portrait: return overwriteActionsSizeRatioPortrait ? actionsSizeRatioPortrait : _actionsSizeRatioPortrait;
                case SimpleOrientationEnum.Landscape: return overwriteActionsSizeRatioLandscape ? actionsSizeRatioLandscape : _actionsSizeRatioLandscape;
            }

            return 0f;
        }

        // ### CHECK CHANGES

        // Has the ratio changed?
        public bool ActionsSizeRatioChanged()
        {
            // Only the runtime changed flags are compared, while the result also counts the
            // portrait overwrite flag.
            if (_actionsSizeRatioChangedPortrait != _actionsSizeRatioChangedLandscape)
                GGLog.LogError("The actions size ratio in portrait and the actions size ratio in landscape are different! Try to use ActionsSizeRatioChangedFromOrientation(SimpleOrientationEnum orientation).", LogMessageType.UI_SYSTEM);

            return overwriteActionsSizeRatioPortrait || _actionsSizeRatioChangedPortrait;
        }

        // Has the ratio changed for the given orientation?
        public bool ActionsSizeRatioChangedFromOrientation(SimpleOrientationEnum orientation)
        {
            switch (orientation)
            {
                // An overwrite flag alone counts as changed, as in the aspect ratio and size
                // queries.
                case SimpleOrientationEnum.Portrait: return overwriteActionsSizeRatioPortrait || _actionsSizeRatioChangedPortrait;
                case SimpleOrientationEnum.Landscape: return overwriteActionsSizeRatioLandscape || _actionsSizeRatioChangedLandscape;
            }

            return false;
        }
        #endregion

        #region Others
        // ### GET ANIMATION TRIGGERS
        // When changed, use 'GetAnimationTriggerNamesFromOrientation' version instead.
        public ReadOnlyCollection<string> GetAnimationTriggerNames()
        {
            // Returns null, not an empty collection, on any mismatch, so callers must handle null
            // before iterating.
            if (triggerAnimationNamesPortrait.Count != triggerAnimationNamesLandscape.Count)
            {
                GGLog.LogError("Trigger animation names in portrait and landscape are different! Consider using GetAnimationTriggerNamesFromOrientation(SimpleOrientationEnum orientation).",
                                LogMessageType.UI_SYSTEM);
                return null;
            }

            // Names are compared in order, so the same names in a different order also count as a
            // mismatch.
            for (int a = 0; a < triggerAnimationNamesPortrait.Count; a++)
            {
                if (!triggerAnimationNamesPortrait[a].Equals(triggerAnimationNamesLandscape[a]))
                {
                    GGLog.LogError("Trigger animation names in portrait and landscape are different! Consider using GetAnimationTriggerNamesFromOrientation(SimpleOrientationEnum orientation).",
                                    LogMessageType.UI_SYSTEM);
                    return null;
                }
            }

            // AsReadOnly wraps the live list, so names added later through AddAnimationTriggerName
            // show up in a collection already returned.
            return triggerAnimationNamesPortrait.AsReadOnly();
        }

        // Returns the list of trigger names for the given orientation
        public ReadOnlyCollection<string> GetAnimationTriggerNamesFromOrientation(SimpleOrientationEnum orientation)
        {
            switch (orientation)
            {
                // Unlike GetAnimationTriggerNames, this never checks the other orientation and
                // returns null only for an unhandled orientation value.
                case SimpleOrientationEnum.Portrait: return triggerAnimationNamesPortrait.AsReadOnly();
                case SimpleOrientationEnum.Landscape: return triggerAnimationNamesLandscape.AsReadOnly();
            }

            return null;
        }
        #endregion

        // ######################################################################################

        #region Setters

        // ### TITLE

        public void SetTitleWidth(float width, WindowOrientation orientation = WindowOrientation.Both)
        {
            // Both writes each orientation and raises each changed flag, keeping TitleWidthChanged
            // free of errors; an orientation value outside the three cases changes nothing.
            switch (orientation)
            {
                case WindowOrientation.Portrait:
                {
                    _titleSizePortrait.x = width;
                    _titleWidthPortraitChanged = true;
                    break;
                }
                case WindowOrientation.Landscape:
                {
                    _titleSizeLandscape.x = width;
                    _titleWidthLandscapeChanged = true;
                    break;
                }
                case WindowOrientation.Both:
                {
                    _titleSizePortrait.x = width;
                    _titleWidthPortraitChanged = true;

                    _titleSizeLandscape.x = width;
                    _titleWidthLandscapeChanged = true;
                    break;
                }
            }
        }

        public void SetTitleHeight(float height, WindowOrientation orientation = WindowOrientation.Both)
        {
            // Mirrors SetTitleWidth for the y component and the height-changed flags.
            switch (orientation)
            {
                case WindowOrientation.Portrait:
                {
                    _titleSizePortrait.y = height;
                    _titleHeightPortraitChanged = true;
                    break;
                }
                case WindowOrientation.Landscape:
                {
                    _titleSizeLandscape.y = height;
                    _titleHeightLandscapeChanged = true;
                    break;
                }
                case WindowOrientation.Both:
                {
                    _titleSizePortrait.y = height;
                    _titleHeightPortraitChanged = true;

                    _titleSizeLandscape.y = height;
                    _titleHeightLandscapeChanged = true;
                    break;
                }
            }
        }

        // ### TEMPLATE

        public void SetTemplateName(string templateName, WindowOrientation orientation = WindowOrientation.Both)
        {
            // Writes the serialized inspector fields directly; setting one orientation to a
            // different name makes OrientedTemplate true and GetTemplateName log.
            switch (orientation)
            {
                case WindowOrientation.Portrait:
                    templateNamePortrait = templateName;
                    break;
                case WindowOrientation.Landscape:
                    templateNameLandscape = templateName;
                    break;
                case WindowOrientation.Both:
                    templateNamePortrait = templateName;
                    templateNameLandscape = templateName;
                    break;
            }
        }

        // ### CONTENT

        public void SetContentFromPrefabPath(string path, WindowOrientation orientation = WindowOrientation.Both)
        {
            // Setting only one orientation, for example portrait, leaves the other null, so
            // OrientedContent becomes true and GetContentPrefabPath logs an error.
            switch (orientation)
            {
                case WindowOrientation.Portrait:
                    _contentPrefabPathPortrait = path;
                    break;
                case WindowOrientation.Landscape:
                    _contentPrefabPathLandscape = path;
                    break;
                case WindowOrientation.Both:
                    _contentPrefabPathPortrait = path;
                    _contentPrefabPathLandscape = path;
                    break;
            }
        }

        // ### ANIMATION

        // Set the aspect ratio value for the given orientation
        public void SetAspectRatio(float ratio, WindowOrientation orientation = WindowOrientation.Both)
        {
            // Stores into the runtime fields only; while the matching overwrite flag is true,
            // GetAspectRatioFromOrientation still returns the inspector value.
            switch (orientation)
            {
                case WindowOrientation.Portrait:
                    _aspectRatioPortrait = ratio;
                    _aspectRatioChangedPortrait = true;
                    break;
                case WindowOrientation.Landscape:
                    _aspectRatioLandscape = ratio;
                    _aspectRatioChangedLandscape = true;
                    break;
                case WindowOrientation.Both:
                    _aspectRatioPortrait = ratio;
                    _aspectRatioLandscape = ratio;
                    _aspectRatioChangedPortrait = true;
                    _aspectRatioChangedLandscape = true;
                    break;
            }
        }

        // Set the size value for the given orientation
        public void SetSize(float size, WindowOrientation orientation = WindowOrientation.Both)
        {
            // No clamping is done, so a size outside the inspector's 0 to 1 range is stored as
            // given.
            switch (orientation)
            {
                case WindowOrientation.Portrait:
                    _sizePortrait = size;
                    _sizeChangedPortrait = true;
                    break;
                case WindowOrientation.Landscape:
                    _sizeLandscape = size;
                    _sizeChangedLandscape = true;
                    break;
                case WindowOrientation.Both:
                    _sizePortrait = size;
                    _sizeLandscape = size;
                    _sizeChangedPortrait = true;
                    _sizeChangedLandscape = true;
                    break;
            }
        }

        // ### ACTIONS

        // Sets the ratio for the actions parent container for the given orientation.
        public void SetActionsSizeRatio(float ratio, WindowOrientation orientation = WindowOrientation.Both)
        {
            // Setting one orientation only, for example portrait to .2, leaves landscape at .1, so
            // GetActionsSizeRatio logs unless the inspector value is used instead.
            switch (orientation)
            {
                case WindowOrientation.Portrait:
                    _actionsSizeRatioPortrait = ratio;
                    _actionsSizeRatioChangedPortrait = true;
                    break;
                case WindowOrientation.Landscape:
                    _actionsSizeRatioLandscape = ratio;
                    _actionsSizeRatioChangedLandscape = true;
                    break;
                case WindowOrientation.Both:
                    _actionsSizeRatioPortrait = ratio;
                    _actionsSizeRatioChangedPortrait = true;
                    _actionsSizeRatioLandscape = ratio;
                    _actionsSizeRatioChangedLandscape = true;
                    break;
            }
        }

        // Adds an action to the list
        public void AddAction(ActionDesc action)
        {
            // Linear duplicate check with ==; a repeat is logged and skipped, so each entry
            // appears once in Actions.
            for (int a = 0; a < actionDescriptors.Count; a++)
            {
                if (actionDescriptors[a] == action)
                {
                    GGLog.LogError("Action repeated! Not included.", LogMessageType.UI_SYSTEM);
                    return;
                }
            }

            actionDescriptors.Add(action);
        }

        // ### ANIMATION

        // Adds a window closing trigger name for the given orientation
        public void AddAnimationTriggerName(string triggerName, WindowOrientation orientation = WindowOrientation.Both)
        {
            // Duplicates are allowed; adding a name to one orientation only makes the counts
            // differ, so GetAnimationTriggerNames then returns null.
            switch (orientation)
            {
                case WindowOrientation.Portrait:
                    triggerAnimationNamesPortrait.Add(triggerName);
                    break;
                case WindowOrientation.Landscape:
                    triggerAnimationNamesLandscape.Add(triggerName);
                    break;
                case WindowOrientation.Both:
                    triggerAnimationNamesPortrait.Add(triggerName);
                    triggerAnimationNamesLandscape.Add(triggerName);
                    break;
            }
        }
        #endregion
    }
}
