/// <summary>
/// Describes one invitation between two players, each identified by an external id and a player id,
/// together with the action, its trigger and the refer method. The two constants give action
/// strings for a sent and a successful invite. The seven-argument constructor sets every property
/// except InviterLevel, which stays 0 unless assigned. The parameterless constructor leaves the
/// strings null and the numbers 0.
/// </summary>
public class TrackFacebookInvitationVO
{
    public const string ACTION_INVITE_SENT = "INVITE_SENT";
    public const string ACTION_INVITE_SUCCESS = "INVITE_SUCCESS";

    public TrackFacebookInvitationVO()
    {

    }

	public TrackFacebookInvitationVO (string inviterExternalId, int inviterPlayerId, string inviteeExternalId, int inviteePlayerId, string action, string trigger, string referMethod)
	{
        InviterExternalId = inviterExternalId;
        InviterPlayerId = inviterPlayerId;
        InviteeExternalId = inviteeExternalId;
        InviteePlayerId = inviteePlayerId;
        Action = action;
        Trigger = trigger;
        ReferMethod = referMethod;
	}

    #region Properties

    public string InviterExternalId { get; set; }

    public int InviterPlayerId { get; set; }

    public string InviteeExternalId { get; set; }

    public int InviteePlayerId { get; set; }

    public int InviterLevel { get; set; }

    public string Action { get; set; }

    public string Trigger { get; set; }

    public string ReferMethod { get; set; }

    #endregion
}
