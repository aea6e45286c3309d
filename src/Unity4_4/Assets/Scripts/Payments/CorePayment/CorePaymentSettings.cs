using UnityEngine;
using Core.Commons.Util;

namespace Core.Payment
{
    /// <summary>
    /// Stored when a new <see cref="CorePaymentModule"/> is installed.
	/// Contains store-related data.
    /// </summary>
    public class CorePaymentSettings : ScriptableObject 
    {
        private static CorePaymentSettings _instance = null;
        private static readonly string settingsResourceName = "PaymentsSettings";

        /// <summary>
        /// Returns the current instance of this setting, found at Assets/Resources/PaymentsSettings.asset
        /// </summary>
        public static CorePaymentSettings Instance
        { 
            get
            {
				// The asset is loaded on first access and then cached. A null result is not kept,
				// so later accesses try the load again. A destroyed Unity object also compares
				// equal to null, which triggers a reload.
				if (_instance == null) {
					_instance = ScriptableObjectUtil.Get<CorePaymentSettings>(settingsResourceName);
				}

                return _instance;
            }
        }

        [SerializeField]
        public AndroidPlatform AndroidPlatform;
        [SerializeField]
        public string IABKey;
        [SerializeField]
        public bool UseAndroid;
        [SerializeField]
        public bool UseIOS;
    }
}
