/*
 * Turns billing results that arrive as single strings into typed calls on GoogleIABManager.
 * Success payloads are JSON-decoded into GooglePurchase or GoogleSkuInfo objects, and failure
 * payloads are split into an error code and a message by HandleError. It is a MonoBehaviour whose
 * public methods each take one string, so these results can reach it by method name through Unity
 * messaging.
 */
namespace Core.Payment
{
	using UnityEngine;
	using System.Collections;
	using System.Collections.Generic;
	using Core.Logging;

	public class CorePaymentsGooglePlayListener : MonoBehaviour
	{
		private static ICoreLogger _logger = CoreLoggerFactory.GetLogger<CorePaymentsGooglePlayListener>();

		public void OnInitComplete(string obj)
		{
			_logger.Debug(string.Format("Google play initialization completed: {0}", obj));

			// Only the exact text "true" counts as success; "True" or "1" gives false.
			bool success = (obj == "true") ? true : false;
			GoogleIABManager.OnInizializeCompleteEvent(success);
		}

		// SkuDetails
		public void OnQueryDetailsSucceeded(string obj)
		{
			_logger.Debug(string.Format("OnQueryDetailsSucceeded: {0}", obj));

			var json = JSON.JsonDecode(obj) as Hashtable;

			List<GoogleSkuInfo> list = null;

			// A missing or undecodable details list is still reported as a success, with an empty
			// list and an error log.
			if (json != null && json["details"] != null)
			{
				// This is a direct cast, so a details value that is not a JSON array throws here.
				// The purchases handler below uses as instead and falls back to the empty list.
				ArrayList skuList = (ArrayList)json["details"];

				list = new List<GoogleSkuInfo>(skuList.Count);

				for (int i = 0; i < skuList.Count; ++i)
				{
					var jsonInfo = skuList[i] as Hashtable;
					list.Add(parseGoogleSkuInfo(jsonInfo));
				}
			}
			else
			{
				_logger.Error("Something is wrong with the details JSON.");
				list = new List<GoogleSkuInfo>(0);
			}

			GoogleIABManager.OnQueryDetailsSucceededEvent(list);
		}

		public void OnQueryDetailsFailed(string obj)
		{
			this.HandleError(GoogleIABManager.OnQueryDetailsFailedEvent, obj);
		}

		// Purchases
		public void OnQueryPurchasesSucceeded(string obj)
		{
			_logger.Debug(string.Format("OnQueryPurchasesSucceeded: {0}", obj));

			var json = JSON.JsonDecode(obj) as Hashtable;

			List<GooglePurchase> list;

			ArrayList skuList = null;
			if (json != null && json["purchases"] != null)
			{
				skuList = json["purchases"] as ArrayList;
			}

			if (skuList != null)
			{
				list = new List<GooglePurchase>(skuList.Count);

				for (int i = 0; i < skuList.Count; ++i)
				{
					var jsonInfo = skuList[i] as Hashtable;

					list.Add(parseGooglePurchase(jsonInfo));
				}
			}
			else
			{
				_logger.Error("Something is wrong with the purchases JSON.");
				list = new List<GooglePurchase>(0);
			}

			GoogleIABManager.OnQueryInventorySucceeded(list);
		}

		public void OnQueryInventoryFailed(string obj)
		{
			this.HandleError(GoogleIABManager.OnQueryInventoryFailed, obj);
		}

		public void OnPurchaseSucceeded(string obj)
		{
			_logger.Debug(string.Format("OnPurchaseSucceeded: {0}", obj));

			var json = JSON.JsonDecode(obj) as Hashtable;
			// The whole payload is one purchase object, not a list.
			var purchase = parseGooglePurchase(json);

			GoogleIABManager.OnPurchaseSucceeded(purchase);
		}

		public void OnPurchaseFailed(string obj)
		{
			this.HandleError(GoogleIABManager.OnPurchaseFailed, obj);
		}

		public void OnConsumePurchaseSucceeded(string token)
		{
			// The token arrives as plain text and is passed on without decoding.
			GoogleIABManager.OnConsumePurchaseSucceeded(token);
		}

		public void OnConsumePurchaseFailed(string obj)
		{
			this.HandleError(GoogleIABManager.OnConsumePurchaseFailed, obj);
		}

		/// <summary>
		/// Every key read here must be present and non-null, since ToString is called on each
		/// value. The signedData value is stored as JsonData.
		/// </summary>
		private GooglePurchase parseGooglePurchase(Hashtable jsonData)
		{
			var purchase = new GooglePurchase
			{
				PackageName = jsonData["packageName"].ToString(),
				ProductId = jsonData["productId"].ToString(),
				PurchaseTime = jsonData["purchaseTime"].ToString(),
				PurchaseState = jsonData["purchaseState"].ToString(),
				DeveloperPayload = jsonData["developerPayload"].ToString(),
				PurchaseToken = jsonData["purchaseToken"].ToString(),
				OrderId = jsonData["orderId"].ToString(),
				JsonData = jsonData["signedData"].ToString(),
				Signature = jsonData["signature"].ToString()
			};

			return purchase;
		}

		/// <summary>
		/// Maps one details entry: price stays as text, and price_currency_code becomes Currency.
		/// </summary>
		private GoogleSkuInfo parseGoogleSkuInfo(Hashtable jsonData)
		{
			var skuInfo = new GoogleSkuInfo
			{
				ProductId = jsonData["productId"].ToString(),
				Type = jsonData["type"].ToString(),
				Price = jsonData["price"].ToString(),
				Title = jsonData["title"].ToString(),
				Description = jsonData["description"].ToString(),
				Currency = jsonData["price_currency_code"].ToString()
			};

			return skuInfo;
		}

		/// <summary>
		/// Failure strings have the form code*message. For example, "7*Item already owned" calls
		/// errorCallback(7, "Item already owned"); any text after a second '*' is dropped.
		/// </summary>
		private void HandleError(System.Action<int, string> errorCallback, string message)
		{
			var values = message.Split('*');

			errorCallback(int.Parse(values[0]), values[1]);
		}
	}
}
