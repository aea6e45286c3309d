/*
 * Recycled list cell for one message-center entry. SetDataModel takes a MessageVO, hides the
 * action buttons, then fills in the text and picture. The text needs the Facebook user model and
 * the picture needs the image service. The mediator pushes both in later through setters, which
 * redo that work if a message is already bound. Button presses go out as MessageVO signals that
 * the mediator listens to. ResetCell clears the data, so a reset cell dispatches nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Events;
using strange.extensions.signal.impl;
using Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter;

public class MessageCenterListItemRenderer : RecyclingScrollViewCell, IMessageCenterListItemRenderer
{
	public TextMeshProUGUI MessageText;

	public Image UserImage;

	public Button AcceptButton;
    public Button SendLifeButton;
	public Button DeleteButton;

	public Image SelectionBackground;


    /// <summary>
    /// Current message. It is null after ResetCell or when SetDataModel gets something other than a
    /// MessageVO, and every dispatch method checks it.
    /// </summary>
    private MessageVO _data;
    private IFacebookImageService facebookImageService;
    private IFacebookUserModel facebookUserModel;

    /// <summary>
    /// Created once per cell and exposed read-only, so the mediator's AddListener and
    /// RemoveListener calls act on the same instances.
    /// </summary>
    private readonly Signal<MessageVO> _acceptMessageButtonClickedSignal = new Signal<MessageVO> ();
    private readonly Signal<MessageVO> _sendLifeButtonClickedSignal = new Signal<MessageVO> ();
    private readonly Signal<MessageVO> _deleteMessageButtonClickedSignal = new Signal<MessageVO> ();

    private readonly Signal<MessageVO> _requestPlayerPictureSignal = new Signal<MessageVO>();

    public override void ResetCell(TypeOrder order)
    {
        _data = null;
    }

    public override void SetDataModel(object model, UnityAction<string> unityAction = null )
    {
        // Cells are reused, so the optional controls are hidden first; GetMessageLocalizedText
        // turns back on only the button that fits the new message type.
        this.SelectionBackground.gameObject.SetActive(false);
        this.AcceptButton.gameObject.SetActive(false);
        this.SendLifeButton.gameObject.SetActive(false);

        _data = model as MessageVO;

        if(_data != null)
        {
            // The text depends on the user model for the sender's name; if the model is not set
            // yet, the FacebookUserModel setter fills in the text later.
            if (facebookUserModel != null)
            {
                this.MessageText.text = GetMessageLocalizedText(_data.Message);
            }
                 
            // A cached texture becomes a sprite covering the whole texture, with its pivot at the
            // lower-left corner (new Vector2() is 0,0); otherwise the image service is asked for
            // the picture.
            if (_data.playerPicture)
                this.UserImage.sprite = Sprite.Create(_data.playerPicture, new Rect(0, 0, _data.playerPicture.width, _data.playerPicture.height), new Vector2());            
            else 
                RetrieveUserProfile();
        }
    }

    public override int HoldersAvailable
    {
        get {
            return 1;
        }
    }

    #region IMessageCenterListItemRenderer Implementation

    public IFacebookImageService FacebookImageService
    {
        set
        {
            this.facebookImageService = value;
            // If a message is already bound, setting the service starts a picture request at once.
            // With no data, RetrieveUserProfile returns early and SetDataModel makes the request
            // later.
            RetrieveUserProfile();
        }
    }

    public IFacebookUserModel FacebookUserModel
    {

        set
        {
            this.facebookUserModel = value;

            if(this.facebookUserModel != null && _data != null)
            {
                this.MessageText.text = GetMessageLocalizedText(_data.Message);
            }
        }
    }

    /// <summary>
    /// Maps the message type to a display string and, as a side effect, turns on a button. The ask
    /// types (friend gate, life) show Send Life. The send types and the life reward show Accept.
    /// THANK_YOU shows neither. A type not listed returns string.Empty with no button.
    /// </summary>
    private string GetMessageLocalizedText(PuzzlerMessage message)
    {
        string messageText = string.Empty;

        FacebookUser friend = this.facebookUserModel.GetAppFriendById(message.Sender.PlatformUserId);

        // Falls back to "unknown" when the sender is not among the user's app friends.
        string friendName = friend != null ? friend.FirstName : "unknown";

        switch(message.Id.Type)
        {
            case PuzzlerMessageType.ASK_FOR_FRIEND_GATE:
                {
                    SendLifeButton.gameObject.SetActive(true);
                    messageText = Localize.Text("unlockGate_messageCenter_message", new System.Collections.Hashtable{{"friendName",friendName}});
                }
                break;
            case PuzzlerMessageType.ASK_FOR_LIFE:
                {
                    SendLifeButton.gameObject.SetActive(true);
                    messageText = Localize.Text("messageCenter_sendLife_desc",new System.Collections.Hashtable{{"PLAYER",friendName}});
                }
                break;
            case PuzzlerMessageType.SEND_FRIEND_GATE_SLOT:
                {
                    AcceptButton.gameObject.SetActive(true);
                    messageText = Localize.Text("unlockGate_messageCenter_unlocked", new System.Collections.Hashtable{{"friendName",friendName}});
                }
                break;
            case PuzzlerMessageType.SEND_LIFE:
                {
                    AcceptButton.gameObject.SetActive(true);
                    messageText = Localize.Text("messageCenter_receiveLife_desc",new System.Collections.Hashtable{{"PLAYER",friendName}});
                }
                break;
            case PuzzlerMessageType.SEND_LIFE_DIRECTLY:
                {
                    AcceptButton.gameObject.SetActive(true);
                    // No placeholder table is passed for this type, so no friend name is filled
                    // in.
                    messageText = Localize.Text("messageCenter_receiveLife_desc");
                }
                break;
            case PuzzlerMessageType.THANK_YOU:
                {
                    messageText = "THANK_YOU";
                }
                break;
            case PuzzlerMessageType.LIFE_AS_REWARD:
                {
                    AcceptButton.gameObject.SetActive(true);
                    messageText = string.Format("Daily bonus free life");
                }
                break;
        }

        return messageText;
    }

    public void RequestPicture()
    {
        // Asks only when no picture is cached; the mediator answers by calling
        // UpdatePlayerPicture.
        if (_data != null && _data.playerPicture == null)
        {
            this.RequestPlayerPictureSignal.Dispatch(_data);
        }
    }

    public void SendAccept()
    {
        if(_data != null)
            AcceptButtonClickedSignal.Dispatch(_data);
    }

    public void SendLife()
    {
        if(_data != null)
            SendLifeButtonClickedSignal.Dispatch(_data);
    }

    public  void DeleteMessage()
    {
        if(_data != null)
            DeleteMessageButtonClickedSignal.Dispatch(_data);
    }

    public Signal<MessageVO> AcceptButtonClickedSignal
    {
        get { return _acceptMessageButtonClickedSignal; }
    }

    public Signal<MessageVO> SendLifeButtonClickedSignal
    {
        get { return _sendLifeButtonClickedSignal; }
    }

    public Signal<MessageVO> DeleteMessageButtonClickedSignal
    {
        get { return _deleteMessageButtonClickedSignal; }
    }

    public Signal<MessageVO> RequestPlayerPictureSignal
    {
        get { return _requestPlayerPictureSignal; }
    }

    #endregion

    #region private methods

    private void RetrieveUserProfile()
    {
        if(facebookImageService == null || _data == null)
            return;

        // The lambda drops the returned id and passes the texture to UpdatePlayerPicture, which
        // skips a missing texture.
        this.facebookImageService.RequestProfileImageForId(_data.Message.Sender.PlatformUserId, (string userId, Texture2D texture) =>
        {
            UpdatePlayerPicture(texture);
        });
    }

    public void UpdatePlayerPicture(Texture2D pic)
    {
        // Unity's overloaded bool check treats destroyed objects as false, so a destroyed image or
        // an absent texture leaves the sprite unchanged.
        if (this.UserImage && pic)
            this.UserImage.sprite = Sprite.Create(pic, new Rect(0, 0, pic.width, pic.height), new Vector2());
    }
    #endregion
}
