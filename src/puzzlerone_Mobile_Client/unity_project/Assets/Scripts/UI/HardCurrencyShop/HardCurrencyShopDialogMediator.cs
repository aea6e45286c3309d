/*
 * Drives the shop dialog. On register it sets the localized title and close handler, tries to show
 * the packages and listens for UpdateShopViewSignal to retry; OnRemove stops listening. Packages
 * are shown at most once per mediator, after ShopHandler has them. A purchase starts the buy,
 * tracks the click and closes the dialog without also tracking a close.
 */
namespace Pz.UI.HardCurrencyShop
{
	using System.Collections.Generic;
	using strange.extensions.mediation.impl;
	using UnityEngine.Events;
	using Core.Payment;
	using Com.ElroRia.CasualUI;


    using com.elroria.ggLog;

    public class HardCurrencyShopDialogMediator : Mediator
    {
        [Inject]
        public IHardCurrencyShopDialog View { get; set; }

        [Inject]
        public IShopHandler ShopHandler { get; set; }

        [Inject]
        public TrackShopClicksSignal TrackShopClicksSignal { get; set; }

		[Inject]
		public TrackShopLoadedSignal TrackShopLoadedSignal { get; set; }

		[Inject]
		public UpdateShopViewSignal UpdateShopViewSignal { get; set; }

        [Inject]
        public ShopItemsModel ShopItemsModel { get; set; }

        [Inject]
        public CloseDialogSignal CloseDialogSignal { get; set; }

        private UnityAction _onDialogCancelCallback;

        private List<PaymentPackageVO> _list;

        /// <summary>
        /// Cleared by BuyPackage, so the close that follows a purchase is not tracked as CLOSE.
        /// </summary>
        private bool shouldTrackClose = true;

		public void DisplayPackages()
		{
			// Once the packages are in the view, later UpdateShopViewSignal dispatches do nothing.
			if (_packagesDisplayed)
			{
				return;
            }

            if (ShopHandler.PaymentPackages != null)
            {
				View.SetIsLoading(false);
				PaymentPackage[] packageNames = ShopHandler.PaymentPackages;
				List<IGamePaymentPackage> buildIn = new List<IGamePaymentPackage>();
				// Copies the PaymentPackage array into a list of the interface type that the view
				// accepts.
				foreach (IGamePaymentPackage packName in packageNames)
				{
					buildIn.Add(packName);
				}

				View.SetHardCurrencyPackages(buildIn, BuyPackage, ShopItemsModel);
				TrackShopLoadedSignal.Dispatch();

				_packagesDisplayed = true;
            }
            else
            {
				// Keeps the loading state until ShopHandler has packages and UpdateShopViewSignal
				// calls UpdateView again.
				View.SetIsLoading(true);
            }
        }

		public void UpdateView()
		{
			DisplayPackages();
		}

        public override void OnRegister()
        {
            base.OnRegister();

            View.SetTitle(Localize.Text("dialog_shop_title"));
            View.SetOnCloseButton(CloseDialog);
			DisplayPackages();

			UpdateShopViewSignal.AddListener(UpdateView);
        }

        private void CloseDialog()
        {
            if (shouldTrackClose)
            {
                TrackShopClicksVO vo = new TrackShopClicksVO();
                vo.ParamType = "CLOSE";
                TrackShopClicksSignal.Dispatch(vo);
            }

            // the window's close button calls this, so the window is closed by name (its Close would press that button again)
            CloseDialogSignal.Dispatch(new CloseDialogVO(UIDescriptor.ShopDialog));
        }

        private void BuyPackage(string packageid)
        {
            ShopHandler.BuyProduct( packageid );

            TrackShopClicksVO vo = new TrackShopClicksVO();
            vo.ParamType = "CATEGORY";
            vo.ParamValue = "phone";
            TrackShopClicksSignal.Dispatch(vo);

            shouldTrackClose = false;

			// Reuses the close path, which now skips the CLOSE tracking and dispatches
			// CloseDialogSignal.
			CloseDialog();
		}

		public override void OnRemove()
		{
			UpdateShopViewSignal.RemoveListener(UpdateView);
		}

		/// <summary>
		/// Set after the first successful display and stays true for the mediator's lifetime.
		/// </summary>
		private bool _packagesDisplayed = false;
	}
}
