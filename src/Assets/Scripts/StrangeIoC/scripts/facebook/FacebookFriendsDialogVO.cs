/*
 * Settings and callbacks for the friends dialog. The open and close sound names are fixed, and
 * DisplayedCollections starts at 7. OnUsersSelected receives the chosen ids, and OnDialogCancelled
 * fires on cancel. SelectionResult records which kind of choice was made.
 */
using UnityEngine.Events;
using System.Collections.Generic;
using Com.ElroRia.CasualUI;

public class FacebookFriendsDialogVO : IUIPropertiesVO
{
	public enum SelectionResultEnum
	{
		NONE,
		INVITE,
		SEND_LIVES,
		REQUEST_LIVES
	}


	public FacebookFriendsDialogVO()
	{
		DisplayedCollections = 7;
	}

	public string OpenSound {
		get { return "UI_MenuOpen";}
	}
	public string CloseSound {
		get { return "UI_MenuClose"; }
	}

	public UnityAction<List<string>> OnUsersSelected { get; set; }
	public UnityAction OnDialogCancelled { get; set; }

	public string InviteTrigger { get; set; }
	public string Title { get; set; }
	public string Description { get; set; }
	public string ProgressBarLoca { get; set; }
	public int DisplayedCollections { get; set; }
	public bool ShowHearts { get; set; }
	public SelectionResultEnum SelectionResult { get; set; }

}
