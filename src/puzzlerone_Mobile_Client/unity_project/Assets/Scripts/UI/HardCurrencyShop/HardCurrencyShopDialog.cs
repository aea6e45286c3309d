/*
 * View for the hard-currency shop, shown inside a window from the casual UI library. It forwards
 * texts and payment packages to its HardCurrencyShopList. It keeps the title it was given until
 * OnAttachToWindow supplies the window. Window calls such as SetOnCloseButton and CloseView use
 * that window, so they must come after attachment.
 */
namespace Pz.UI.HardCurrencyShop
{
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.UI;
	using strange.extensions.mediation.impl;
	using UnityEngine.Events;
	using Core.Payment;

	using Com.ElroRia.CasualUI;

	public class HardCurrencyShopDialog : View, IOrientationListener, IWindowListener, IHardCurrencyShopDialog
	{
		[SerializeField]
		private HardCurrencyShopList shopList;

		private string _titleText;
		private IWindow _window;
		private UnityAction _closeAction;
		private SimpleOrientationEnum _currentOrientation;
		private bool _dialogOriented;

		public GameObject GameObject
		{
			get { return base.gameObject; }
		}

		public void SetTitle(string title)
		{
			// in case the assistant dialog is not opened yet (dialog flow)
			_titleText = title;
			if (_window != null)
			{
				_window.Title = title;
			}
		}

		public void SetShoppingListTexts(string loadingText, string emptyText)
		{
			if (shopList != null)
			{
				shopList.SetTexts(loadingText, emptyText);
			}
		}

		public void SetIsLoading(bool loading)
		{
			// Requires shopList to be assigned.
			shopList.SetIsLoading(loading);
		}

		private IGamePaymentPackage GetPackage(string name)
		{
			return new PaymentPackage() { basePackageName = name, packageName = name };
		}

		/// <summary>
		/// Fills the list with eight packages named 1 to 8, each with basePackageName and
		/// packageName equal.
		/// </summary>
		public void SetTestCurrencyPackages(UnityAction<string> OnBuy)
		{
			if (shopList != null)
			{
				List<IGamePaymentPackage> list = new List<IGamePaymentPackage>();

				list.Add(GetPackage("1"));
                list.Add(GetPackage("2"));
                list.Add(GetPackage("3"));
                list.Add(GetPackage("4"));
                list.Add(GetPackage("5"));
                list.Add(GetPackage("6"));
                list.Add(GetPackage("7"));
                list.Add(GetPackage("8"));

                shopList.SetPaymentPackages(list, OnBuy);
			}
		}

		public void SetHardCurrencyPackages(List<IGamePaymentPackage> collection, UnityAction<string> OnBuy,
			ShopItemsModel shopItemsModel)
		{
			if (shopList != null)
			{
				shopList.SetPaymentPackages(collection, OnBuy, shopItemsModel);
			}
		}

		public void SetOnCloseButton(UnityAction action)
		{
			_closeAction = action;
			// Throws if called before OnAttachToWindow, since _window is still null then.
			_window.CloseButton.Listener = action;
		}

		public void OnOrientationChanged(SimpleOrientationEnum orientation)
		{
			_currentOrientation = orientation;
			// Only records the orientation; _dialogOriented is reset to false on each attach.
			_dialogOriented = true;
		}

		public void OnAttachToWindow(IWindow window)
		{
			_dialogOriented = false;

			_window = window;
			// Applies a title set earlier through SetTitle, or null if none was set.
			_window.Title = _titleText;

			string loadingText = Localize.Text("dialog_shop_loading");
			// The empty text is a fixed literal, while the loading text is localized.
			string emptyText = "empty";
			SetShoppingListTexts(loadingText, emptyText);
		}

		public void OnWindowVisibilityChanged(bool visible)
		{
		}

		public void OnCloseWindow()
		{
		}

		public void OnAnimationEvent(string eventText)
		{
		}

		public void CloseView()
		{
			// Requires an attached window.
			_window.Close();
		}
	}
}
