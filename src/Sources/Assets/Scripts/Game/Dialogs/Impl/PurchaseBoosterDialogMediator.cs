/*
 * Runs the booster purchase dialog. On registration it reads the dialog's properties and picks the
 * booster or, failing that, the pre-booster the dialog is for. It then fills the image, three
 * bundle slots, the title and the button texts. A slot click closes the dialog and sends a
 * BUY_BOOSTER request if the player's hard currency covers the bundle, or opens the hard currency
 * shop otherwise. The chosen types are kept in fields so that ConfirmPurchase looks up the same
 * bundles the slots show.
 */
using UnityEngine.Events;
using Com.ElroRia.CasualUI;
using strange.extensions.mediation.impl;

class PurchaseBoosterDialogMediator: Mediator {

	[Inject]
	public IPlayerDataModel PlayerDataModel { get; set; }

	[Inject]
	public IPurchaseBoosterDialog View { get; set; }

	[Inject]
	public CloseDialogSignal CloseDialogSignal { get; set; }

	[Inject]
	public OpenDialogSignal OpenDialogSignal { get; set; }

	[Inject]
	public IGameModeModel GameModeModel { get; set; }

	[Inject]
	public BoosterModel MonetizationBoosterModel { get; set; }

	[Inject]
	public BuyHardCurrencySignal BuyHardCurrencySignal { get; set; }

	[Inject]
	public INetworkHandler NetworkHandler { get; set; }

	BoosterTypeEnum boosterType = BoosterTypeEnum.None;
	PreBoosterTypeEnum preBoosterType = PreBoosterTypeEnum.None;

	PurchaseBoosterDialogVO purchaseBoosterDialogVo;

	public override void OnRegister(){
		View.SetOnCloseDialog (OnCloseDialog);
		View.SetOnPurchaseConfirm (0, ConfirmPurchaseBundle0);
		View.SetOnPurchaseConfirm (1, ConfirmPurchaseBundle1);
		View.SetOnPurchaseConfirm (2, ConfirmPurchaseBundle2);

		// Properties are keyed by this dialog's GameObject name.
		purchaseBoosterDialogVo = CasualUIManager.Instance.GetProperties<PurchaseBoosterDialogVO>(View.GameObject.name);
		boosterType = purchaseBoosterDialogVo.BoosterType;
		preBoosterType = purchaseBoosterDialogVo.PreBoosterType;

		// A booster type wins, and only when it is None does the pre-booster decide the image and
		// the bundles.
		if(boosterType != BoosterTypeEnum.None){
			SetBoosterType(boosterType);
			SetBoosterBundle((int)boosterType);
		}
		else
		{
			SetBoosterType(preBoosterType);
			SetBoosterBundle((int)preBoosterType);
		}

		var lbTitle = "";
		var lbDescription = "";
		var lbButton = "dialog_booster_button";

		// Only Cross, Hammer and Charge get their own title and description keys. All three slots
		// share one button text.
		switch (boosterType) {
		case BoosterTypeEnum.Cross:
			lbTitle = "dialog_booster_crossTitle";
			lbDescription = "dialog_booster_crossDesc";
			break;
		case BoosterTypeEnum.Hammer:
			lbTitle = "dialog_booster_hammerTitle";
			lbDescription = "dialog_booster_hammerDesc";
			break;
		case BoosterTypeEnum.Charge:
			lbTitle = "dialog_booster_chargeTitle";
			lbDescription = "dialog_booster_chargeDesc";
			break;
		case BoosterTypeEnum.ColorEater:
			break;
		case BoosterTypeEnum.ExtraMoves:
			break;
		}

		View.SetTitle (Localize.Text (lbTitle));
		View.SetDescription (Localize.Text(lbDescription));

		View.SetButtonText (0, Localize.Text(lbButton));
		View.SetButtonText (1, Localize.Text(lbButton));
		View.SetButtonText (2, Localize.Text(lbButton));

		OpenDialogSignal.Dispatch(new OpenDialogVO("PurchaseDialog"));
    }

	private void ConfirmPurchaseBundle2(){
		ConfirmPurchase (2);
	}

	private void ConfirmPurchaseBundle1(){
		ConfirmPurchase (1);
	}

	private void ConfirmPurchaseBundle0(){
		ConfirmPurchase (0);
	}

	private void OnCloseDialog(){
		CloseDialog ();
	}

	/// <summary>
	/// Closes the dialog first. The type is the booster's number, or else the pre-booster's number
	/// cast through BoosterTypeEnum so both sides of the conditional share a type; this matches
	/// what SetBoosterBundle was given. An index past the bundle list does nothing. With 50 hard
	/// currency and a bundle costing 90, the shop opens instead.
	/// </summary>
	private void ConfirmPurchase(int index){
		CloseDialog ();
		int type = (int)(boosterType != BoosterTypeEnum.None ? boosterType : (BoosterTypeEnum)preBoosterType);
		var bundles = MonetizationBoosterModel.GetBundleByBooster (type);
		if (bundles != null) {
			if (index < bundles.Count) {
				var bundle = bundles [index];
				if (PlayerDataModel.hardcurrency >= bundle.Cost) {
					// The bundle's booster id and amount are recorded on the player model before
					// the request goes out.
					PlayerDataModel.purchaseRequestBundleId = bundle.BoosterId; 
					PlayerDataModel.purchaseRequestAmount = bundle.Amount;
					var attach = new NetworkAttachable();
					attach.Add(NetworkAttachments.BundleId, bundle.Id);
					NetworkHandler.Request(Pz.Protobuf.Raw.Client.Puzzlergame.Gamecommands.GameCommands.BUY_BOOSTER, attach);
				} else {
					OpenHardCurrencyShop ();
				}
			}
		}
	}

	/// <summary>
	/// Closes the PurchaseDialog opened at the end of OnRegister as well as this dialog.
	/// </summary>
	private void CloseDialog(){
		CloseDialogSignal.Dispatch(new CloseDialogVO("PurchaseDialog",false));
		CloseDialogVO vo = new CloseDialogVO(gameObject.name, false);
		CloseDialogSignal.Dispatch(vo);
	}

	/// <summary>
	/// Without a connection, a connection-lost dialog is shown instead of the shop.
	/// </summary>
	private void OpenHardCurrencyShop(){
		if (!NetworkHandler.IsConnected) {
			CasualUIManager.Instance.CreateWindowFromDescriptor(new OpenDialogVO("ConnectionLostDialog", new GenericUIPropertiesVO (), true), true);
			return;
		}
		BuyHardCurrencySignal.Dispatch ();
	}

	/// <summary>
	/// Maps game types to the view's image enum; types not listed give None, which clears the slot
	/// images.
	/// </summary>
	private void SetBoosterType(BoosterTypeEnum type){
		PurchaseBoosterDialogView.BoosterType boosterType = PurchaseBoosterDialogView.BoosterType.None;

		switch (type) {
		  case BoosterTypeEnum.Hammer:
			boosterType = PurchaseBoosterDialogView.BoosterType.ThunderBolt;
			break;
		case BoosterTypeEnum.ColorEater:
			boosterType = PurchaseBoosterDialogView.BoosterType.ColorComet;
			break;
		case BoosterTypeEnum.Cross:
			boosterType = PurchaseBoosterDialogView.BoosterType.Tornado;
			break;
		case BoosterTypeEnum.Charge:
			boosterType = PurchaseBoosterDialogView.BoosterType.Charge;
			break;

		}
		View.SetBoosterImage (boosterType);
	}

	private void SetBoosterType(PreBoosterTypeEnum type){
		PurchaseBoosterDialogView.BoosterType boosterType = PurchaseBoosterDialogView.BoosterType.None;

		switch (type) {
		case PreBoosterTypeEnum.ColorRemove:
			boosterType = PurchaseBoosterDialogView.BoosterType.PreBoosterColorRemoval;
			break;
		case PreBoosterTypeEnum.Moves:
			boosterType = PurchaseBoosterDialogView.BoosterType.PreBoosterAddMoved;
			break;
		case PreBoosterTypeEnum.PowerPieces:
			boosterType = PurchaseBoosterDialogView.BoosterType.PreBoosterLineAndBomb;
			break;
		}
		View.SetBoosterImage (boosterType);
	}

	/// <summary>
	/// Writes the cost and amount of each bundle into its slot in list order. The popular banner
	/// goes on the second slot when there is more than one bundle; otherwise -1 matches no slot.
	/// </summary>
	private void SetBoosterBundle(int type){
		var bundles = MonetizationBoosterModel.GetBundleByBooster (type);
		for (var i = 0; i < bundles.Count; i++) {
			View.SetBoosterCost (i, bundles [i].Cost);
			View.SetAmount (i, bundles [i].Amount);
		}

		View.SetPopular (bundles.Count > 1 ? 1 : -1);
	}
}
