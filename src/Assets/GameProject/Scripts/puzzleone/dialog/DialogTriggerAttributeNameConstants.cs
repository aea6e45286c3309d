/// <summary>
/// Names of the XML node and attributes that DialogTriggersParser reads, plus the dialogId values
/// it compares; only the invite and send-lives ids get a dialog description and properties there.
/// </summary>
public class DialogTriggerAttributeNameConstants
{
	/// <summary>
	/// The parser looks for this element directly under the root it is given.
	/// </summary>
	public const string NODE_DIALOG_TRIGGERS = "dialogTriggers";

	public const string ATTR_TRIGGER_INSTANCE_ID = "id";
	public const string ATTR_TRIGGER_ID = "triggerId";

	public const string ATTR_TRIGGER_LEVEL_ORDINAL = "levelOrdinal";

	public const string ATTR_LEVEL_LOSE_COUNT = "loseCount";

	public const string ATTR_DIALOG_ID = "dialogId";
	public const string ATTR_DIALOG_PROBABILITY = "probability";

	public const string VALUE_DIALOG_ID_INVITE = "dialog_invites";
	public const string VALUE_DIALOG_ID_SENDLIVES = "dialog_sendlives";
    public const string VALUE_DIALOG_ID_XPROMO = "dialog_xpromo";
    public const string VALUE_DIALOG_ID_LIKEUS = "likeus";
    public const string VALUE_DIALOG_ID_SURVEY = "survey";
    public const string VALUE_DIALOG_ID_NEW_CONTENT_COMING_SOON = "new_content_coming_soon";
}
