/*
 * Restores invite and request-life cooldowns from the JSON string that
 * WriteLocalPlayerCooldownsCommand stores in PlayerPrefs under LocalStorageKey. The string is an
 * object with optional INVITES and REQUEST_LIFE sections, each mapping an id to a stored int. Only
 * entries for which TimeStampUtil.GetSecondsTill returns a positive value are put back into
 * PlayerCooldownsModel; the rest are dropped.
 */
namespace Pz.Contexts.GameDataContext.Commands
{
	using System;
	using Facebook.MiniJSON;
	using UnityEngine;
	using strange.extensions.command.impl;
	using com.elroria.ggLog;
	using Pz.Contexts.GameDataContext.Data.Local;

	/// <summary>
	/// Retrieves all stored player cooldown data and restores it afterwards
	/// </summary>
	public class ReadLocalPlayerCooldownsCommand : Command
	{
		[Inject]
		public PlayerCooldownsModel PlayerCooldownsModel { get; set; }

		public override void Execute()
		{
			string key = PersistenceConstants.LocalStorageKey;
			string serializedCooldowns = PlayerPrefs.GetString(key);

			// No stored string means nothing has been saved yet, so the model is left unchanged.
			if (string.IsNullOrEmpty(serializedCooldowns))
			{
				return;
			}

			var allCooldownsObj = (System.Collections.Generic.IDictionary<string, object>)Json.Deserialize(serializedCooldowns);

			if (allCooldownsObj.ContainsKey(PersistenceConstants.LocalStorageKeyInvites))
			{
				var invitesCooldownObject = (System.Collections.Generic.IDictionary<string, object>)allCooldownsObj[PersistenceConstants.LocalStorageKeyInvites];
				foreach (var cdInvite in invitesCooldownObject)
				{
					GGLog.Log(cdInvite.Value.GetType(), LogMessageType.NETWORK);
					string id = cdInvite.Key;
					// Convert.ToInt32 converts whatever boxed numeric type MiniJSON returned; the
					// line above logs that type.
					int cooldown = Convert.ToInt32(cdInvite.Value);
					if (TimeStampUtil.GetSecondsTill(cooldown) > 0)
					{
						PlayerCooldownsModel.SetInviteCooldown(id, cooldown);
					}
				}
			}

			if (allCooldownsObj.ContainsKey(PersistenceConstants.LocalStorageKeyRequestLife))
			{
				var requestCooldownObject = (System.Collections.Generic.IDictionary<string, object>)allCooldownsObj[PersistenceConstants.LocalStorageKeyRequestLife];
				foreach (var rqLifeCooldown in requestCooldownObject)
				{
					GGLog.Log(rqLifeCooldown.Value.GetType(), LogMessageType.NETWORK);
					string id = rqLifeCooldown.Key;
					int cooldown = Convert.ToInt32(rqLifeCooldown.Value);
					if (TimeStampUtil.GetSecondsTill(cooldown) > 0)
					{
						PlayerCooldownsModel.SetRequestLifeCooldown(id, cooldown);
					}
				}
			}
		}
	}
}
