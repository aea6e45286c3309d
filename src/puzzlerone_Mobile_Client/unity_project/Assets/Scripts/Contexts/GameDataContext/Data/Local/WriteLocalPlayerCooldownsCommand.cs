/*
 * Serializes the invite and request-life cooldowns from PlayerCooldownsModel into one MiniJSON
 * string. The string is stored in PlayerPrefs under LocalStorageKey, in the shape that
 * ReadLocalPlayerCooldownsCommand reads back.
 */
namespace Pz.Contexts.GameDataContext.Commands
{
	using System;
	using System.Collections.Generic;
	using Facebook.MiniJSON;
	using UnityEngine;
	using strange.extensions.command.impl;
	using Pz.Contexts.GameDataContext.Data.Local;

	/// <summary>
	/// Serializes all player cooldowns and saves them in local player prefs file
	/// </summary>
	public class WriteLocalPlayerCooldownsCommand : Command
	{
		[Inject]
		public PlayerCooldownsModel PlayerCooldownsModel { get; set; }

		public override void Execute()
		{
			string key = PersistenceConstants.LocalStorageKey;
			// Only sets the PlayerPrefs value; no PlayerPrefs.Save call follows here.
			PlayerPrefs.SetString(key, Json.Serialize(GetAllCooldownsObject()));
		}

		private object GetAllCooldownsObject()
		{
			// Builds {"INVITES":{id:value,...},"REQUEST_LIFE":{id:value,...}}; both sections are
			// present even when empty, so no invites gives "INVITES":{}.
			var allCooldownsObj = new Dictionary<string, object>();
			var invites = PlayerCooldownsModel.GetAllInviteCooldowns();
			var requestlives = PlayerCooldownsModel.GetAllRequestLifeCooldowns();

		    var invitesObject = new Dictionary<string, int>(invites.Count);
		    var requestlivesObject = new Dictionary<string, int>(requestlives.Count);

		    // The inner dictionaries are added before they are filled, and the loops below fill
		    // those same instances.
		    allCooldownsObj.Add(PersistenceConstants.LocalStorageKeyInvites, invitesObject);
			allCooldownsObj.Add(PersistenceConstants.LocalStorageKeyRequestLife, requestlivesObject);
		    
			foreach (KeyValuePair<string, int> pair in invites)
			{
				var to = pair.Value;
				invitesObject.Add(pair.Key, to);
			}

			foreach (KeyValuePair<string, int> pair in requestlives)
			{
				var to = pair.Value;
				requestlivesObject.Add(pair.Key, to);
			}

			return allCooldownsObj;
		}
	}
}
