/*
 * Passes the injected image service to the friend cell view once the mediator registers.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

public class FacebookFriendCellMediator : Mediator
{
    [Inject]
    public IFacebookFriendCellView View { get; set; }

    [Inject]
    public IFacebookImageService FacebookImageService { get; set; }

    public override void OnRegister()
    {
        View.FacebookImageService = FacebookImageService;
    }
}
