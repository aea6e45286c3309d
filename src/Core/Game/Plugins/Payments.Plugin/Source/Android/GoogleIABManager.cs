/*
 * Static event hub between the Java callback listener and game code:
 * CorePaymentsGooglePlayListener calls the On methods, and each one raises its matching event with
 * the same arguments. Because the events are static, subscribers stay attached until they remove
 * themselves.
 */
namespace Core.Payment
{
	using UnityEngine;

	using System;
	using System.Collections.Generic;

	public class GoogleIABManager
	{
		/// <summary>
		/// Inventory results carry the owned purchases. The failure events pass the integer code
		/// and the message parsed from the code*message string.
		/// </summary>
		public static event Action<List< GooglePurchase >> QueryInventorySucceededEvent;
		public static event Action<List<GoogleSkuInfo>> QueryDetailsSucceededEvent;
		public static event Action<int, string> QueryInventoryFailedEvent;
		public static event Action<int, string> QueryDetailsFailedEvent;
		public static event Action<GooglePurchase> PurchaseSucceededEvent;
		public static event Action<int, string> PurchaseFailedEvent;
		public static event Action<string> ConsumePurchaseSucceededEvent;
		public static event Action<int, string> ConsumePurchaseFailedEvent;
		public static event Action<bool> InizializeCompleteEvent;

		public static void OnQueryInventorySucceeded(List<GooglePurchase> arg1)
		{
			// The event is copied to a local before the null check, so a handler removed between
			// the check and the call cannot cause a null invocation. Each On method below follows
			// this pattern.
			var handler = QueryInventorySucceededEvent;
			if (handler != null)
				handler(arg1);
		}

		public static void OnQueryInventoryFailed(int code, string message)
		{
			var handler = QueryInventoryFailedEvent;
			if (handler != null)
				handler(code, message);
		}

		public static void OnPurchaseSucceeded(GooglePurchase obj)
		{
			var handler = PurchaseSucceededEvent;
			if (handler != null)
				handler(obj);
		}

		public static void OnPurchaseFailed(int code, string message)
		{
			var handler = PurchaseFailedEvent;
			if (handler != null)
				handler(code, message);
		}

		public static void OnConsumePurchaseSucceeded(string token)
		{
			var handler = ConsumePurchaseSucceededEvent;
			if (handler != null)
				handler(token);
		}

		public static void OnConsumePurchaseFailed(int code, string message)
		{
			var handler = ConsumePurchaseFailedEvent;
			if (handler != null)
				handler(code, message);
		}

		public static void OnInizializeCompleteEvent(bool success)
		{
			var handler = InizializeCompleteEvent;
			if (handler != null)
				handler(success);
		}

		public static void OnQueryDetailsSucceededEvent(List<GoogleSkuInfo> obj)
		{
			var handler = QueryDetailsSucceededEvent;
			if (handler != null)
				handler(obj);
		}

		public static void OnQueryDetailsFailedEvent(int code, string message)
		{
			var handler = QueryDetailsFailedEvent;
			if (handler != null)
				handler(code, message);
		}
	}
}
