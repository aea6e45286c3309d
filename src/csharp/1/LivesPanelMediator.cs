/*
 * Keeps the lives panel in sync. On registration and on each UpdatedLifeSignal it shows endless
 * mode, or the life count with either a countdown or a full label. Clicking the panel opens the
 * get-lives dialog.
 */
using System.Collections;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

public class LivesPanelMediator : Mediator
{
    [Inject]
    public LivesPanelView View { get; set; }

    [Inject]
    public BuyLivesSignal BuyLivesSignal { get; set; }

    [Inject]
    public IPlayerDataModel PlayerDataModel { get; set; }

    [Inject]
    public UpdatedLifeSignal UpdatedLifeSignal { get; set; }
    
    public override void OnRegister()
    {
        // The first cooldown is the seconds remaining until lastLife plus livesCooldown.
        OnUpdate(TimeStampUtil.GetSecondsTill((int)PlayerDataModel.lastLife + PlayerDataModel.livesCooldown));
        View.PanelClickedSignal.AddListener(OnPanelClicked);
        UpdatedLifeSignal.AddListener(OnUpdate);
    }

    public override void OnRemove()
    {
        UpdatedLifeSignal.RemoveListener(OnUpdate);
        View.PanelClickedSignal.RemoveListener(OnPanelClicked);
    }

    private void OnUpdate(int cooldown)
    {
        if (PlayerDataModel.infiniteLives)
        {
            // With infinite lives, the count and time are not updated.
            View.SetToEndless();
            return;
        }

        View.SetAmount(PlayerDataModel.lives.ToString());

        if (PlayerDataModel.lives < PlayerDataModel.maxLives)
        {
            // Splits the cooldown into minutes and seconds; 125 gives 2 and 5.
            View.SetTime(Localize.Text("generic_time_t2_m", new Hashtable() {
                {"minutes", cooldown / 60},
                {"seconds", cooldown % 60}
                }));
        } else {
            // At or above maxLives, the full label replaces the countdown.
            View.SetTime(Localize.Text("lifes_HUD_full"));
        }
    }

    private void OnClick()
    {
        BuyLivesSignal.Dispatch();
    }

    private void OnPanelClicked()
    {
        Com.ElroRia.CasualUI.CasualUIManager.Instance.CreateWindowFromDescriptor(new Com.ElroRia.CasualUI.OpenDialogVO("GetLivesDialog", new GenericUIPropertiesVO(), true), true);
    }
}
