/*
 * Stores the chosen level node in the level data model, then opens the StartDialog window through
 * CasualUIManager.
 */
using Com.ElroRia.CasualUI;
using strange.extensions.command.impl;

public class SelectLevelCommand : Command
{
    [Inject]
    public BalancingLevelNodeVo BalancingLevelNodeVo { get; set; }

    [Inject]
    public ILevelDataModel LevelDataModel { get; set; }

    public override void Execute()
    {
        // The selection is stored before the dialog window is created.
        LevelDataModel.SelectLevel(this.BalancingLevelNodeVo);
        OpenDialogVO open_vo = new OpenDialogVO("StartDialog", new UIWindowPropertyVO(), true);
        CasualUIManager.Instance.CreateWindowFromDescriptor(open_vo, true);
    }
}
