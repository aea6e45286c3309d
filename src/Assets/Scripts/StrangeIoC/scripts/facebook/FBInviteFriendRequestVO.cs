/*
 * Carries the ids of the chosen friends and an InviteTrigger value, with constants for that
 * trigger.
 */
using System.Collections.Generic;

public class FBInviteFriendRequestVO
{
	public const string TRIGGER_HIGHSCORE = "HighscoreList";
	public const string TRIGGER_MULTIFRIEND_SELECTOR = "InvDialog";
	public const string TRIGGER_MULTIFRIEND_SELECTOR_AUTOMATIC = "InvDialogAuto";
	public List<string> SelectedFriends {get;set;}
	public string InviteTrigger {get;set;}
}
