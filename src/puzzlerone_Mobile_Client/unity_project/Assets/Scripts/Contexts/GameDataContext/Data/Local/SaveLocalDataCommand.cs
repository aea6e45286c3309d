/*
 * Writes the player model's current level data to Levels.json through PersistentFileService; an IO
 * exception from that write is not caught here.
 */
namespace Pz.Contexts.GameDataContext.Commands
{
	using strange.extensions.command.impl;
    using Pz.Contexts.GameDataContext.Data.Local;

    public class SaveLocalDataCommand : Command
    {
        [Inject]
        public IPlayerDataModel PlayerDataModel { get; set; }
        
        public override void Execute()
        {
            PersistentFileService.SaveProgressionJson(PlayerDataModel.GetLevelData());
        }
    }
}
