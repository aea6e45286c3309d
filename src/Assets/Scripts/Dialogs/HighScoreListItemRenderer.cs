/*
 * Renders one row of a recycling highscore list: avatar, name, score or invite text, rank, and
 * invite or send-life buttons. The scroll view calls ResetCell and then SetDataModel with a
 * HighScoreListItemVO when the cell is reused. The avatar comes from the row's texture or is
 * requested from the Facebook image service; results are checked against the current row because
 * the cell may have been recycled by then. Button clicks go out through two signals that a
 * mediator turns into Facebook requests, and the row is marked as sent.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class HighScoreListItemRenderer : RecyclingScrollViewCell, IHighScoreListItemRenderer
{
    public Image UserImage;
    public Image GoldenFrame;

    public TextMeshProUGUI UserName;
    public TextMeshProUGUI Score;

    public TextMeshProUGUI InviteFriendText;

    public Button Invite;
    public Image InviteSent;

    public Button SendLife;
    public Image SendLifeSent;

    public GameObject RankObject;
    public TextMeshProUGUI Ranking;

    public Image OwnPlayerHighlight;

    private HighScoreListItemVO _highscoreListItemVoData;

    /// <summary>
    /// Each click dispatches the row's VO; listeners read its Facebook id from it.
    /// </summary>
    private readonly strange.extensions.signal.impl.Signal<HighScoreListItemVO> _inviteFriendsButtonClickedSignal =
        new strange.extensions.signal.impl.Signal<HighScoreListItemVO>();

    private readonly strange.extensions.signal.impl.Signal<HighScoreListItemVO> _sendLifeButtonClickedSignal =
        new strange.extensions.signal.impl.Signal<HighScoreListItemVO>();

    /// <summary>
    /// Static, so the default avatar is loaded from Resources once and shared by every cell.
    /// </summary>
    static Sprite profileSpriteEmpty = null;

    public strange.extensions.signal.impl.Signal<HighScoreListItemVO> InviteFriendsButtonClickedSignal
    {
        get { return _inviteFriendsButtonClickedSignal; }
    }

    public strange.extensions.signal.impl.Signal<HighScoreListItemVO> SendLifeButtonClickedSignal
    {
        get { return _sendLifeButtonClickedSignal; }
    }


    private IFacebookImageService facebookImageService;

    /// <summary>
    /// The service can arrive after SetDataModel has already run, so setting it starts an image
    /// request for the current row right away.
    /// </summary>
    public IFacebookImageService FacebookImageService
    {
        set
        {
            facebookImageService = value;
            if(_highscoreListItemVoData != null)
            {
                RetrieveProfileImage();
            }
        }
    }

    private Sprite GetDefaultSprite()
    {
        if (profileSpriteEmpty == null)
        {
            profileSpriteEmpty = Resources.Load<Sprite>("Dialogs/Facebook/deco_user_pic");
        }
        return profileSpriteEmpty;
    }

    /// <summary>
    /// Brings a recycled cell back to a neutral look so no data from the previous row stays
    /// visible.
    /// </summary>
    public override void ResetCell(TypeOrder order)
    {
        OwnPlayerHighlight.gameObject.SetActive(false);

        UserImage.sprite = GetDefaultSprite();

        GoldenFrame.enabled = false;
        
        Score.gameObject.SetActive(false); 

        InviteFriendText.text = string.Empty;
    }

    /// <summary>
    /// A model that is not a HighScoreListItemVO leaves the cell as ResetCell left it.
    /// </summary>
    public override void SetDataModel(object model, UnityEngine.Events.UnityAction<string> unityAction = null)
    {
        _highscoreListItemVoData = model as HighScoreListItemVO;

        if(_highscoreListItemVoData == null)
        {
            return;
        }

        if(OwnPlayerHighlight)
        {
            OwnPlayerHighlight.gameObject.SetActive(_highscoreListItemVoData.IsOwnPlayer);
            if(_highscoreListItemVoData.IsOwnPlayer)
            {
                GoldenFrame.enabled = true;
            }
        }

        // A null first name shows "You"; an empty string is shown as it is.
        if (_highscoreListItemVoData.FirstName == null)
        {
            UserName.text = "You";
        }
        else
        {
            UserName.text = _highscoreListItemVoData.FirstName;
        }

        if(Score)
        {
            // A zero score marks a placeholder row: the name is cleared and the invite text shows
            // instead. Example: FirstName "Ann" with score 0 shows "Invite Ann" and an empty name
            // field.
            if(_highscoreListItemVoData.Score == 0)
            {
                Score.gameObject.SetActive(false);

                InviteFriendText.text = "Invite "  + _highscoreListItemVoData.FirstName;

                UserName.text = string.Empty;
            }
            else
            {
                Score.gameObject.SetActive(true);
                
                Score.text = _highscoreListItemVoData.Score.ToString();
            }
        }

        // Hides all four action buttons; they are shown again only through
        // UpdateInviteHeartObjectVisibility.
        DisapleListButtons();

        if(Ranking)
        {
            // Invitable rows get no rank; the mediator leaves their Rank at 0.
            if(_highscoreListItemVoData.IsInvitablePlayer)
            {
                RankObject.SetActive(false); 

            }
            else
            {
                RankObject.SetActive(true); 
                Ranking.text = _highscoreListItemVoData.Rank.ToString();
            }
        }

        // A texture on the VO wins; only rows without one ask the image service. The pivot is the
        // zero vector, the sprite's bottom-left corner.
        if (_highscoreListItemVoData.Image)
        {
            UserImage.sprite = Sprite.Create(_highscoreListItemVoData.Image, new Rect(0.0f, 0.0f, _highscoreListItemVoData.Image.width, _highscoreListItemVoData.Image.height), new Vector2());
            UserImage.sprite.hideFlags = HideFlags.None;
        }
        else
        {
            RetrieveProfileImage();
        }
    }

    /// <summary>
    /// Each cell shows exactly one data item.
    /// </summary>
    public override int HoldersAvailable
    {
        get { return 1; }
    }

    /// <summary>
    /// Dispatches first, then marks the VO as sent so the row swaps to the "sent" image.
    /// </summary>
    public void OnInviteFriendsButtonClicked()
    {
        _inviteFriendsButtonClickedSignal.Dispatch(_highscoreListItemVoData);
        _highscoreListItemVoData.isSent = true;
        UpdateInviteHeartObjectVisibility();
    }

    public void SendLifeButtonClicked()
    {
        _sendLifeButtonClickedSignal.Dispatch(_highscoreListItemVoData);
        _highscoreListItemVoData.isSent = true;
        UpdateInviteHeartObjectVisibility();
    }

    /// <summary>
    /// Does nothing until both the service and row data are present; the service setter calls it
    /// again later. Invitable rows are looked up by name, the others by Facebook id.
    /// </summary>
    private void RetrieveProfileImage()
    {
        if (facebookImageService == null || _highscoreListItemVoData == null)
        {
            return;
        }

        if (_highscoreListItemVoData.IsInvitablePlayer)
        {
            facebookImageService.RequestProfileImageForName(_highscoreListItemVoData.Name, (userName, texture) =>
            {
                //Make sure the item is still "new" after user did scroll and recycling
                if(texture != null && UserImage != null && _highscoreListItemVoData != null && userName == _highscoreListItemVoData.Name)
                {
                    UserImage.sprite = Sprite.Create(texture, new Rect(0.0f, 0.0f, texture.width, texture.height), new Vector2());
                    UserImage.sprite.hideFlags = HideFlags.None;
                }
            });
        }
        else
        {
            facebookImageService.RequestProfileImageForId(_highscoreListItemVoData.FacebookUserId, (userId, texture) =>
            {
                //Make sure the item is still "new" after user did scroll and recycling
                if(texture != null && UserImage != null && _highscoreListItemVoData != null && userId == _highscoreListItemVoData.FacebookUserId)
                {
                    UserImage.sprite = Sprite.Create(texture, new Rect(0.0f, 0.0f, texture.width, texture.height), new Vector2());
                    UserImage.sprite.hideFlags = HideFlags.None;
                }
            });
        }
    }

    public void DisapleListButtons()
    {
        InviteSent.gameObject.SetActive(false);
        Invite.gameObject.SetActive(false);
        SendLifeSent.gameObject.SetActive(false);
        SendLife.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows exactly one of the four button states for other players: invitable rows show Invite or
    /// InviteSent, the rest show SendLife or SendLifeSent, chosen by isSent. Own rows show none.
    /// </summary>
    public void UpdateInviteHeartObjectVisibility()
    {
        if(!_highscoreListItemVoData.IsOwnPlayer)
        {
            InviteSent.gameObject.SetActive(_highscoreListItemVoData.IsInvitablePlayer && _highscoreListItemVoData.isSent);
            Invite.gameObject.SetActive(_highscoreListItemVoData.IsInvitablePlayer && !_highscoreListItemVoData.isSent);
            SendLifeSent.gameObject.SetActive(!_highscoreListItemVoData.IsInvitablePlayer && _highscoreListItemVoData.isSent);
            SendLife.gameObject.SetActive(!_highscoreListItemVoData.IsInvitablePlayer && !_highscoreListItemVoData.isSent);
        }
        else
        {
            InviteSent.gameObject.SetActive(false);
            Invite.gameObject.SetActive(false);
            SendLifeSent.gameObject.SetActive(false);
            SendLife.gameObject.SetActive(false);
        }
    }
}
