/*
 * Shows the player's hard currency on its panel and refreshes it on UpdateHardCurrencySignal. A
 * click opens a connection-lost dialog when no internet is available, and otherwise dispatches
 * BuyHardCurrencySignal.
 */
using strange.extensions.mediation.impl;
using com.elroria.ggLog;

using UnityEngine;
using UnityEngine.UI;


public class HardCurrencyPanelMediator : Mediator
{
    [Inject]
    public HardCurrencyPanelView View { get; set; }

    [Inject]
    public IPlayerDataModel PlayerDataModel { get; set; }

    [Inject]
    public BuyHardCurrencySignal BuyHardCurrencySignal { get; set; }

    [Inject]
    public UpdateHardCurrencySignal UpdateHardCurrencySignal { get; set; }

    [Inject]
    public INetworkHandler NetworkHandler { get; set; }

    public override void OnRegister()
    {
        base.OnRegister();

        // When the feature flag is off the panel is hidden, but the click handler and update
        // listener are still registered.
        View.gameObject.SetActive(EnvironmentConstants.HARD_CURRENCY_ENABLED);

        View.OnClick = OnClick;
        // Sets the initial value; later changes arrive through UpdateHardCurrencySignal.
        View.SetText(PlayerDataModel.hardcurrency.ToString());
        UpdateHardCurrencySignal.AddListener(UpdateCurrency);
    }

    private void UpdateCurrency()
    {
        View.SetText(PlayerDataModel.hardcurrency.ToString());
    }

    private void OnClick()
    {
		if (!NetworkHandler.IsInternetAvailable())
        {
            Com.ElroRia.CasualUI.CasualUIManager.Instance.CreateWindowFromDescriptor(new Com.ElroRia.CasualUI.OpenDialogVO("ConnectionLostDialog", new GenericUIPropertiesVO(), true), true);
            return;
        }
        BuyHardCurrencySignal.Dispatch();
    }

    public override void OnRemove()
    {
        UpdateHardCurrencySignal.RemoveListener(UpdateCurrency);
    }
}
