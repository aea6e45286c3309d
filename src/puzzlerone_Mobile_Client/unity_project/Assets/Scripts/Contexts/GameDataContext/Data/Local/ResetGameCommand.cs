/*
 * Wipes the player's game state: the network cache and session, level progress in memory and on
 * disk, saved player preferences and stored Facebook credentials. If a connection exists it then
 * asks the server to reset, and it blanks the session ids. FacebookIncentivize.RewardReceived is
 * reset last.
 */
namespace Pz.Contexts.GameDataContext.Commands
{
	using strange.extensions.command.impl;
	using com.elroria.puzzlerone.common.preferences;
	using Pz.Contexts.GameDataContext.Data.Local;
	using Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands;
    
	public class ResetGameCommand : Command
	{
		[Inject]
		public IPlayerDataModel PlayerDataModel { get; set; }
        
		[Inject]
		public ISaveService SaveService { get; set; }

		[Inject]
		public INetworkHandler NetworkHandler { get; set; }

		[Inject]
		public SocialManager SocialManager { get; set; }

		[Inject]
		public ISessionModel SessionModel { get; set; }

		[Inject]
		public FacebookIncentivize FacebookIncentivize { get; set; }

		public override void Execute()
		{
			NetworkHandler.ClearCache();
			SessionModel.Reset();

			PlayerDataModel.ClearPlayerProgress();
			PersistentFileService.ClearData(PersistenceConstants.PLAYER_LEVEL_PROGRESSION_FILE_PATH);

			SaveService.ClearPlayerData();

			ClearSocialPrefs();

			if (NetworkHandler.IsConnected)
			{
				// Sent while Session.SessionId and FacebookId still hold their values; they are
				// blanked only after this request.
				NetworkHandler.Request(CoreCommands.RESET_DATA_CHEAT, null);
			}
			NetworkHandler.Session.SessionId = string.Empty;
			NetworkHandler.Session.FacebookId = string.Empty;

			FacebookIncentivize.RewardReceived = false;
		}

		private void ClearSocialPrefs()
		{
			Preferences.SetString("facebook_token", string.Empty);
			Preferences.SetString("facebook_lastRefresh", string.Empty);
			Preferences.SetString("facebook_expiration", string.Empty);
			Preferences.SetString("facebook_id", string.Empty);
			// Persists the four blanked Facebook preference values.
			Preferences.Save();
        }
	}
}
