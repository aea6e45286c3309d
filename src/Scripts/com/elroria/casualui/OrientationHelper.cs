using System.Collections;
using UnityEngine;

/// <summary>
/// this class is responginle for notifying listeners on device orientation.
/// </summary>
namespace Com.ElroRia.CasualUI
{
    /// <summary>
    /// Runs in edit mode too, so Update also fires in the editor.
    /// </summary>
    [ExecuteInEditMode]
    public class OrientationHelper : MonoBehaviour
    {
        public delegate void OrientationListener(SimpleOrientationEnum orientation);

        private static OrientationHelper _instance = null;
        public static event OrientationListener Listeners;

        public static void AddListener(OrientationListener listener)
        {
            Listeners += listener;
        }

        public static void RemoveListener(OrientationListener listener)
        {
            Listeners -= listener;
        }

        public static SimpleOrientationEnum ActiveOrientation
        {
            // Holds the enum default until the first Update measures the screen.
            get { return _activeOrientation; }
        }

        public static bool EnableAutorotation
        {
            set
            {
                if (value)
                {
                    Screen.orientation = ScreenOrientation.AutoRotation;
                }
                else
                {
                    Screen.orientation = Screen.orientation;
                }
            }
        }

        private bool _updateOrientation = false;
        private bool _dispatchOrientationChange = false;
        private static SimpleOrientationEnum _activeOrientation;

        private void Awake()
        {
            // Only the first instance survives; a later one destroys just this component, not its
            // GameObject.
            if (_instance == null)
            {
                _instance = this;
                DontDestroyOnLoad(gameObject);
            }
            else
            {
                Destroy(this);
            }

            // Set on the surviving instance, so every Awake, including a duplicate's, forces a
            // dispatch on a later Update.
            _instance._updateOrientation = true;
        }

        private void Start()
        {
        }

        /// <summary>
        /// A square screen counts as Portrait, since only width greater than height gives
        /// Landscape.
        /// </summary>
        private void Update()
        {
            // Listeners run one frame after a change is detected: the coroutine sets the flag at
            // the end of that frame and the next Update dispatches.
            if (_dispatchOrientationChange)
            {
                _dispatchOrientationChange = false;

                if (Listeners != null)
                    Listeners(_activeOrientation);
                Canvas.ForceUpdateCanvases();                
            }

            // store orientation to see if it changed
            SimpleOrientationEnum oldOrientation = _activeOrientation;

            // indirectly assume that full screen size is being used and dimensions available right on start-up
            if (Screen.width > Screen.height)
                _activeOrientation = SimpleOrientationEnum.Landscape;
            else
                _activeOrientation = SimpleOrientationEnum.Portrait;
            
            // check for change in orientation and update
            if (_updateOrientation || oldOrientation != _activeOrientation)
            {
                _updateOrientation = false;
                UpdateOrientation();
            }
        }

        private void UpdateOrientation()
        {
            StartCoroutine(DispatchOrientationChange());
        }

        private IEnumerator DispatchOrientationChange()
        {
            // wait until end of frame before trying to dispatch event - to let Canvases rebuild first
            // - otherwise updated UI layout size/position will be reported to clients before rebuilt
            // see: http://answers.unity3d.com/questions/1019311/how-to-know-when-a-canvas-is-completed-after-all-of.html

            yield return new WaitForEndOfFrame();

            _dispatchOrientationChange = true;
        }
    }
}
