using Com.ElroRia.CasualUI;
using strange.extensions.mediation.impl;

/// <summary>
/// The cross-promotion button on the map: shown while the cross promotion is active, it opens the cross-promotion dialog.
/// </summary>
public class XPromoPanelMediator : Mediator
{
    [Inject]
    public XPromoPanelView View { get; set; }

    [Inject]
    public XPromoModel XPromoModel { get; set; }

    [Inject]
    public XPromoUpdatedSignal XPromoUpdatedSignal { get; set; }

    public override void OnRegister()
    {
        base.OnRegister();

        View.OnClick = OnClick;
        UpdateActive(XPromoModel.IsActive);
        XPromoUpdatedSignal.AddListener(UpdateActive);
    }

    private void UpdateActive(bool active)
    {
        View.gameObject.SetActive(active);
    }

    private void OnClick()
    {
        CasualUIManager.Instance.CreateWindowFromDescriptor(new OpenDialogVO(UIDescriptor.CROSS_PROMOTION, new GenericUIPropertiesVO(), true), true);
    }

    public override void OnRemove()
    {
        XPromoUpdatedSignal.RemoveListener(UpdateActive);
    }
}
