/*
 * Connects one message-center cell to the rest of the app. On registration it subscribes to the
 * cell's four signals and hands the cell the Facebook image service and user model; on removal it
 * unsubscribes. Accept, Send Life and Delete update the messages model and then dispatch the
 * message's id as a platform request. Picture requests go to the image service, and the result is
 * pushed back into the cell.
 */
using System.Collections.Generic;
using Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.Events;

public class MessageCenterListItemRendererMediator : Mediator
{
	[Inject]
	public IMessageCenterListItemRenderer View { get; set; }

	[Inject]
	public IMessagesModel MessagesModel { get; set; }

	[Inject]
	public AcceptPlatformMessageRequestSignal AcceptPlatformMessageRequestSignal{get;set;}

    [Inject]
    public IFacebookImageService FacebookImageService { get; set; }

    [Inject]
    public IFacebookUserModel FacebookUserModel { get; set; }

    [Inject]
    public INetworkHandler NetworkHandler {get;set;}

    public override void OnRegister()
    {
        View.AcceptButtonClickedSignal.AddListener (OnAcceptButtonClicked);
        View.DeleteMessageButtonClickedSignal.AddListener (OnDeleteMessageButtonClicked);
        View.SendLifeButtonClickedSignal.AddListener(OnSendLifeButtonClicked);
        View.RequestPlayerPictureSignal.AddListener(OnPlayerPictureRequest);
        // In this order, the service setter may start a picture request before the user model
        // setter fills in the text.
        View.FacebookImageService = FacebookImageService;
        View.FacebookUserModel = FacebookUserModel;
    }

    public override void OnRemove()
    {
        // Mirrors OnRegister, so a recycled or destroyed cell no longer calls these handlers; the
        // service and model references given to the view are not cleared.
        View.AcceptButtonClickedSignal.RemoveListener (OnAcceptButtonClicked);
        View.DeleteMessageButtonClickedSignal.RemoveListener (OnDeleteMessageButtonClicked);
        View.SendLifeButtonClickedSignal.RemoveListener(OnSendLifeButtonClicked);
        View.RequestPlayerPictureSignal.RemoveListener(OnPlayerPictureRequest);
    }

    private void OnPlayerPictureRequest(MessageVO obj)
    {
        FacebookImageService.RequestProfileImageForId(obj.Message.Sender.PlatformUserId, OnPlayerPictureResult);
    }

    private void OnPlayerPictureResult(string id, Texture2D obj)
    {
        // A null or destroyed texture is ignored, leaving the current picture in place.
        if(obj)
        {
            View.UpdatePlayerPicture(obj);
        }
    }

    private void OnSendLifeButtonClicked(MessageVO obj)
    {
        MessagesModel.AcceptMessage(obj);

        AcceptMessage(obj);
    }

    private void OnDeleteMessageButtonClicked(MessageVO obj)
    {
        MessagesModel.DeleteMessage(obj);

        AcceptMessage(obj);  
    }

    private void OnAcceptButtonClicked( MessageVO obj )
    {
        MessagesModel.AcceptMessage( obj );

        AcceptMessage(obj);
    }

    /// <summary>
    /// Wraps the single message id in a one-element list, because the request signal is dispatched
    /// with a list of ids.
    /// </summary>
    private void AcceptMessage(MessageVO obj)
    {
        List<PuzzlerMessageIdentifier> messages = new List<PuzzlerMessageIdentifier>();

        messages.Add(obj.Message.Id);

        AcceptPlatformMessageRequestSignal.Dispatch(messages);
    }
}
