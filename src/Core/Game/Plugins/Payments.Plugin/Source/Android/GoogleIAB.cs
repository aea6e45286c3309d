/*
 * Static front end that forwards billing requests to a Java plugin object through Unity's
 * AndroidJavaObject.Call. None of the calls returns a result, so outcomes come back later as
 * separate callbacks.
 */
namespace Core.Payment
{
	using UnityEngine;
	using Core.Logging;

	public class GoogleIAB
	{
		private static AndroidJavaObject _javaObject;

		private static ICoreLogger _logger = CoreLoggerFactory.GetLogger<GoogleIAB>();

		/// <summary>
		/// Initializes the in app billing service.
		/// The status of the action will be returned to the events.
		/// </summary>
		/// <param name="publicKey"></param>
		public static void Init(string publicKey, bool debug = false)
		{
			android.Call("init", publicKey, debug);
		}

		public static void QueryInventory()
		{
			android.Call("queryInventory");
		}

		public static void QueryDetails(string[] skus)
		{
			// The skus travel as one comma-joined string, so {"gold", "gems"} becomes "gold,gems";
			// ConsumeProducts joins its tokens the same way.
			android.Call("queryDetails", string.Join(",", skus));
		}

		public static void PurchaseProduct(string sku, string developerPayload)
		{
			_logger.Debug("Going to buy package: " + sku);
			android.Call("purchaseProduct", sku, developerPayload);
		}

		public static void ConsumeProduct(string token)
		{
			android.Call("consumeProduct", token);
		}

		public static void ConsumeProducts(string[] tokens)
		{
			_logger.Debug("Consuming products: " + string.Join(",", tokens));
			android.Call("consumeProducts", string.Join(",", tokens));
		}

		/// <summary>
		/// Created on first use by calling the Java class's static instance method, then cached in
		/// a static field for every later call.
		/// </summary>
		private static AndroidJavaObject android
		{
			get
			{
				if (_javaObject == null)
				{
					var pluginClass = new AndroidJavaClass("com.elroria.core.payments.googleplay.GoogleIAB");

					_javaObject = pluginClass.CallStatic<AndroidJavaObject>("instance");
					_logger.Debug("_javaObject: " + _javaObject);
				}

				return _javaObject;
			}
		}
	}
}
