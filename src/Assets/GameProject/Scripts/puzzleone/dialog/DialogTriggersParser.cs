/*
 * Turns the dialogTriggers section of an XML document into DialogTriggerDialogVO entries, one per
 * child element in document order. Each element's id, triggerId, dialogId and probability
 * attributes are read; triggerId decides whether level-specific parameters are built, and dialogId
 * picks the dialog description and UI properties. Only the invite and send-lives dialog ids get a
 * description and properties; other ids yield entries with both null.
 */
using System.Collections.Generic;
using System.Xml.Linq;

public class DialogTriggersParser : IDialogTriggersParser
{
    public List<DialogTriggerDialogVO> Parse(XElement root)
    {
        List<DialogTriggerDialogVO> result = new List<DialogTriggerDialogVO>();
       
        XElement dialogTriggers = root.Element(DialogTriggerAttributeNameConstants.NODE_DIALOG_TRIGGERS);
        // Each direct child of dialogTriggers is one trigger, whatever its element name.
        foreach (XElement element in dialogTriggers.Elements())
        {
            ParseTrigger(result, element);
        }

        return result;
    }

    private void ParseTrigger(List<DialogTriggerDialogVO> result, XElement element)
    {
        string id = XMLParseUtil.GetAttribute(element, DialogTriggerAttributeNameConstants.ATTR_TRIGGER_INSTANCE_ID, default(string));
        string triggerType = XMLParseUtil.GetAttribute(element, DialogTriggerAttributeNameConstants.ATTR_TRIGGER_ID, default(string));
        string dialogId = XMLParseUtil.GetAttribute(element, DialogTriggerAttributeNameConstants.ATTR_DIALOG_ID, default(string));
        // default(int) is the fallback; a 0-weight dialog never gets selected, since its
        // cumulative total equals the one before it.
        int probability = XMLParseUtil.GetAttribute(element, DialogTriggerAttributeNameConstants.ATTR_DIALOG_PROBABILITY, default(int));

        // Null for any type other than level_finish and level_lose, which makes the entry generic
        // in DialogTriggerModel.
        IDialogTriggerParamsVO triggerParams = ParseTriggerParams(triggerType, element);

    	Com.ElroRia.CasualUI.IUIPropertiesVO dialogProperties = GetDialogProperties(dialogId);
        string dialogDescription = GetDialogDescription(dialogId);
        string dialogName = string.Empty;

        if(dialogName!=null)
        {
            // DialogName stays empty; DialogTriggerCommand opens dialogs from DialogDescription
            // and DialogProperties only.
            result.Add(new DialogTriggerDialogVO() 
            {
                Id = id,
                TriggerType = triggerType,
                TriggerParams = triggerParams,
                Probability = probability,
                DialogName = dialogName,
                DialogProperties = dialogProperties,
                DialogDescription = dialogDescription
            });
        }
    }

    private IDialogTriggerParamsVO ParseTriggerParams(string type, XElement element)
    {
        switch (type)
        {
            case DialogTriggerEnum.LEVEL_FINISH:
                int levelOrdinal = XMLParseUtil.GetAttribute(element, DialogTriggerAttributeNameConstants.ATTR_TRIGGER_LEVEL_ORDINAL, default(int));

                // A missing or non-positive ordinal yields no parameters, so the dialog becomes
                // generic: levelOrdinal 5 matches only a finish of level 5, while 0 competes on
                // any level finish under the model's 100 cap.
                if (levelOrdinal > 0)
                {
                    return new DialogTriggerLevelFinishParamsVO(levelOrdinal);
                }

                break;

            case DialogTriggerEnum.LEVEL_LOSE:
                int loseCount = XMLParseUtil.GetAttribute(element, DialogTriggerAttributeNameConstants.ATTR_LEVEL_LOSE_COUNT, default(int));

                // Same rule for lose counts: loseCount 3 matches only a trigger fired with a lose
                // count of 3.
                if (loseCount > 0)
                {
                    return new DialogTriggerLevelLoseParamsVO(loseCount);
                }
                break;
        }

        return null;
    }

    private string GetDialogDescription(string dialogId)
    {
        switch (dialogId)
        {
            case DialogTriggerAttributeNameConstants.VALUE_DIALOG_ID_INVITE:
            case DialogTriggerAttributeNameConstants.VALUE_DIALOG_ID_SENDLIVES:
                // Both friend dialogs share FacebookFriendsDialog; GetDialogProperties is what
                // makes them differ.
                return typeof(FacebookFriendsDialog).Name;
            default:
                return null;
        }
    }

    private Com.ElroRia.CasualUI.IUIPropertiesVO GetDialogProperties(string dialogId)
    {
        switch (dialogId)
        {
            case DialogTriggerAttributeNameConstants.VALUE_DIALOG_ID_INVITE:
                // Title and description are looked up through Localize.Text once, at parse time.
                return new FacebookFriendsDialogVO()
                {
                    InviteTrigger = "InvDialogAuto",
                    Title = Localize.Text("invite_inviteMultiFriendSelectorDialog_title"),
                    Description = Localize.Text("invite_inviteMultiFriendSelectorDialog_desc"),
                    DisplayedCollections = 4,
                    SelectionResult = FacebookFriendsDialogVO.SelectionResultEnum.INVITE
                };
            case DialogTriggerAttributeNameConstants.VALUE_DIALOG_ID_SENDLIVES:
                return new FacebookFriendsDialogVO()
                {
                    Title = Localize.Text("sendLives_sendLivesMultiFriendSelectorDialog_title"),
                    Description = Localize.Text("sendLives_sendLivesMultiFriendSelectorDialog_desc"),
                    DisplayedCollections = 7,
                    SelectionResult = FacebookFriendsDialogVO.SelectionResultEnum.SEND_LIVES
                };
            default:
                return null;
        }
    }
}
