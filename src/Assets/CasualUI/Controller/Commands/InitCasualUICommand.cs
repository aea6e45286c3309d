/*
 * Startup step that initialises the CasualUIManager singleton and then adds the Floaters and
 * Dialogs layers, the two layer names that ConfigCasualUICommand's window descriptors assign.
 */
using strange.extensions.context.api;
using Opencoding.CommandHandlerSystem;

namespace Com.ElroRia.CasualUI
{
    public class InitCasualUICommand : BaseStartupCommand
    {
        public override void Execute()
        {
			Name = "InitCasualUICommand";
			base.Execute();

            CasualUIManager.Instance.Init();

			CasualUIManager.Instance.AddLayer(UILayers.Floaters, false, false, 0);
			CasualUIManager.Instance.AddLayer(UILayers.Dialogs, false, false, 0);
        }
    }
}
