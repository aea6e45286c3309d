/*
 * Builds the per-level highscore list shown in the highscores view. It combines the player's own
 * score, Facebook friends' scores from the friends model and randomly picked invitable friends,
 * which are shown as zero-score rows. On register it asks the server for other players' public
 * info and renders at once. It rebuilds the list when that info, the Facebook connection, the
 * invitable-friends collection or the screen orientation changes. It also opens the connection or
 * friend-picker dialogs for the view's buttons.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using Facebook.Unity;
using com.elroria.ggLog;
using System.Collections.Generic;
using System.Linq;
using Com.ElroRia.CasualUI;

public class HighScoresMediator : Mediator
{
    /// <summary>
    /// One invitable row is requested for every three scored entries, rounded up.
    /// </summary>
    private const int _inviteFriendOccurance = 3;

    private const uint HighscoreListMaxLength = 20;

    private const int maxSearchAttempts = 3;

    [Inject]
    public IHighScoresView View { get; set; }

    [Inject]
    public ILevelDataModel LevelDataModel { get; set; }

    [Inject]
    public IFriendsModel FriendsModel { get; set; }

    [Inject]
    public IFacebookUserModel FacebookUserModel { get; set; }

    [Inject]
    public PublicPlayerInfoUpdatedSignal PublicPlayerInfoUpdatedSignal { get; set; }

    [Inject]
    public OpenDialogSignal OpenDialogSignal { get; set; }

    [Inject]
    public ConnectFacebookSuccessSignal ConnectFacebookSuccessSignal { get; set; }

    [Inject]
    public ConnectFacebookRequestSignal ConnectFacebookRequestSignal { get; set; }

    [Inject]
    public IGameModeModel GameModeModel { get; set; }

    [Inject]
    public FBFriendsCollectionUpdateSignal FbFriendsCollectionUpdateSignal { get; set; }

    [Inject]
    public PlayerCooldownsModel PlayerCooldownsModel { get; set; }

    [Inject]
    public FBInviteFriendRequestSignal FBInviteFriendRequestSignal { get; set; }

    [Inject]
    public INetworkHandler NetworkHandler {get;set;}

    /// <summary>
    /// Kept for the mediator's lifetime, so invitable rows picked once stay the same across
    /// rebuilds; the list only grows.
    /// </summary>
    private List<HighScoreListItemVO> _randomInvitableFriends;

    private List<HighScoreListItemVO> _highScoreVos;

    private HighScoreListItemVO highestScoreListItemVo;

    /// <summary>
    /// Cached friend scores, fetched again only when null or empty; rebuilds reuse the same VO
    /// objects and overwrite their Rank.
    /// </summary>
    private List<HighScoreListItemVO> _facebookFriendsInLevel;

    private FacebookUserCollection _invitableFriends;

    private SimpleOrientationEnum currentOrientation;

    public override void OnRegister()
    {
        View.HighScoresText = Localize.Text("dialog_highscore_title");
        View.InviteFriendsButtonText = Localize.Text("multiFriendSelector_inviteFriends_button");

        OrientationHelper.AddListener(OnOrientationChanged);
        currentOrientation = OrientationHelper.ActiveOrientation;

        _randomInvitableFriends = new List<HighScoreListItemVO>();

        View.InviteFriendsButtonClickedSignal.AddListener(OnFriendsButtonClicked);
        View.FacebookConnectSignal.AddListener(OnFacebookConnect);

        ConnectFacebookSuccessSignal.AddListener(OnUpdated);
        FbFriendsCollectionUpdateSignal.AddListener(OnFriendsCollectionUpdated);
        PublicPlayerInfoUpdatedSignal.AddListener(OnUpdated);

        // Set before the first render so the view can choose its logged-in or logged-out layout.
        View.IsFBLoggedIn = FB.IsLoggedIn;

        _invitableFriends = FacebookUserModel.GetCollectionWithType(FriendCollectionType.Invitables);

        // The server reply arrives later; the initial OnUpdated shows what is already cached, and
        // PublicPlayerInfoUpdatedSignal triggers another rebuild.
        SendGetOtherPlayerInfoRequest();

        OnUpdated();
    }

    private void SendGetOtherPlayerInfoRequest()
    {
        var networkAttachable = new NetworkAttachable();
        networkAttachable.Add(NetworkAttachments.IngameFriendIds, FacebookUserModel.IngameFriendIds);
        NetworkHandler.Request(Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands.CoreCommands.FETCH_PUBLIC_PLAYER_INFO, networkAttachable);
    }

    /// <summary>
    /// Rebuilds only on a real change, not on repeated events for the same orientation.
    /// </summary>
    private void OnOrientationChanged(SimpleOrientationEnum obj)
    {
        if(currentOrientation != obj)
        {
            currentOrientation = obj;
            RefreshHighScore();
        }
    }

    public override void OnRemove()
    {
        OrientationHelper.RemoveListener(OnOrientationChanged);
        View.InviteFriendsButtonClickedSignal.RemoveListener(OnFriendsButtonClicked);
        View.FacebookConnectSignal.RemoveListener(OnFacebookConnect);

        ConnectFacebookSuccessSignal.RemoveListener(OnUpdated);
        FbFriendsCollectionUpdateSignal.RemoveListener(OnFriendsCollectionUpdated);
        PublicPlayerInfoUpdatedSignal.RemoveListener(OnUpdated);
    }

    /// <summary>
    /// Checks IsConnected, while the invite button checks IsInternetAvailable.
    /// </summary>
    private void OnFacebookConnect()
    {
        if(!NetworkHandler.IsConnected)
        {
            CasualUIManager.Instance.CreateWindowFromDescriptor(new OpenDialogVO("ConnectionLostDialog", new GenericUIPropertiesVO(), true), true);
        }
        else
        {
            CasualUIManager.Instance.CreateWindowFromDescriptor(new OpenDialogVO("FacebookConnectionDialog", new GenericUIPropertiesVO(), true), true);
        }
    }

    private void OnFriendsButtonClicked()
    {
        if(!NetworkHandler.IsInternetAvailable())
        {
            CasualUIManager.Instance.CreateWindowFromDescriptor(new OpenDialogVO("ConnectionLostDialog", new GenericUIPropertiesVO(), true), true);
            return;
        }

        // When logged out, the invite button opens the Facebook connection dialog with an
        // automatic attempt instead of the friend picker.
        if(!FB.IsLoggedIn)
        {
            FacebookConnectionDialogVO vo = new FacebookConnectionDialogVO();
            vo.AutomaticAttempt = true;
            OpenDialogSignal.Dispatch(new OpenDialogVO("FacebookConnectionDialog", vo, true));
        }
        else
        {
            FacebookFriendsDialogVO vo = new FacebookFriendsDialogVO();
            //To get all 4 collection types
            vo.DisplayedCollections = 4;
            vo.Title = Localize.Text("multiFriendSelector_inviteFriends_title");
            vo.Description = Localize.Text(string.Empty);
            // Sends one invite request for the whole selection; an empty selection sends nothing.
            vo.OnUsersSelected = friends =>
            {
                if(friends.Count > 0)
                {
                    FBInviteFriendRequestVO fbInviteFriendRequestVo = new FBInviteFriendRequestVO();
                    fbInviteFriendRequestVo.SelectedFriends = friends;
                    fbInviteFriendRequestVo.InviteTrigger = "HighscoreList";

                    FBInviteFriendRequestSignal.Dispatch(fbInviteFriendRequestVo);
                }
            };
            vo.ShowHearts = false;
            OpenDialogVO ovo = new OpenDialogVO("FacebookFriendsDialog", vo, true);
            CasualUIManager.Instance.CreateWindowFromDescriptor(ovo, true);
        }
    }

    private void OnUpdated()
    {
        View.IsFBLoggedIn = FB.IsLoggedIn;

        RefreshHighScore();
    }

    /// <summary>
    /// Without a Facebook login it returns before touching the view, so the view keeps any list it
    /// had.
    /// </summary>
    private void RefreshHighScore()
    {
        //Clean the list to be rebuild
        _highScoreVos = new List<HighScoreListItemVO>();

        var highScoreListItemVo = GetOwnHighScore(LevelDataModel.SelectedLevel.Id);
        if(highScoreListItemVo != null)
        {
            _highScoreVos.Add(highScoreListItemVo);
        }

        //Getting the facebook friends scores
        if(FB.IsLoggedIn)
        {
            if(_facebookFriendsInLevel == null || _facebookFriendsInLevel.Count == 0)
            {
                _facebookFriendsInLevel  = GetFacebookFriendsScores();
            }

            foreach(var listItemVo in _facebookFriendsInLevel)
            {
                _highScoreVos.Add(listItemVo);
            }

            //Getting the random selected invitable findings
            var numTimes =  Mathf.CeilToInt(_highScoreVos.Count / (float)_inviteFriendOccurance);
            for (int i = 0; i < numTimes; i++)
            {
                if (_randomInvitableFriends.Count < i+1)  //avoids calling until end just to count 3 fake friends we dont need
                {
                    var invitableFriend = GetRandomInvitableFriend();
                    if(invitableFriend != null)
                    {
                        _randomInvitableFriends.Add(invitableFriend);
                    }
                }
            }
        }

        if(!FB.IsLoggedIn)
        {
            return;
        }

        //Inserting a 0 Score Profile at position 3, 7, 11 to invite players
        if(_highScoreVos.Count > 0)
        {
            // Sorts ascending by score, then reverses, so index 0 holds the highest score;
            // List.Sort does not keep the order of equal scores.
            _highScoreVos.Sort(delegate(HighScoreListItemVO p1, HighScoreListItemVO p2)
            {
                return p1.Score.CompareTo(p2.Score);
            });
            _highScoreVos.Reverse();

            // Ranks are given before invitable rows are inserted, so invitables keep Rank 0 and do
            // not shift the ranks of scored rows.
            for (var i = 0; i < _highScoreVos.Count; i++)
            {
                _highScoreVos[i].Rank = (uint)(i+1);
            }

            // Inserts at zero-based indexes 3, 7, 11, and so on; each insert grows the list, so
            // scored rows appear in groups of three between invitables. When the list is too
            // short, the row is appended. Example: with 8 scored rows, inserts go to 3 and 7, then
            // the list has 10 rows and the third is appended.
            for(var i = 0; i < _randomInvitableFriends.Count; i++)
            {
                if(_highScoreVos.Count >= (i*4)+3)
                {
                    _highScoreVos.Insert((i*4)+3, _randomInvitableFriends[i]);
                }
                else
                {
                    _highScoreVos.Add(_randomInvitableFriends[i]);  
                }
            }

            highestScoreListItemVo = null;
            if(_highScoreVos.Count > 0)
            {
                // Inserts start at index 3, so index 0 is always the top scored entry and never an
                // invitable.
                highestScoreListItemVo = _highScoreVos[0];
                View.SetHighestHighScore(highestScoreListItemVo);
            }

            View.HighScores = _highScoreVos;
        }
    }

    /// <summary>
    /// Fills in names from the app-friends collection when the friend is known there, and resets
    /// invite state so these rows show as scored friends.
    /// </summary>
    private List<HighScoreListItemVO> GetFacebookFriendsScores()
    {
        //Getting Highscores from the Friends Model, that got retrieved from the backend
        List<HighScoreListItemVO> highScoreList = FriendsModel.HighScoreByLevelId(LevelDataModel.SelectedLevel.Id);

        for (int i = 0; i < highScoreList.Count; i++)
        {
            var listItemVo = highScoreList[i];

            //See if the App Friend is in our Sticky AppFriends Collection
            var appFriendById = FacebookUserModel.GetAppFriendById(listItemVo.FacebookUserId);
            if (appFriendById != null)
            {
                listItemVo.FirstName = appFriendById.FirstName;
                listItemVo.Name = appFriendById.Name;
            }

            //Reset VO to be sure the object have up to date information
            listItemVo.IsInvitablePlayer = false;
            listItemVo.isSent = false;
        }

        return highScoreList;
    }

    /// <summary>
    /// Returns null when there is no collection or it is empty; otherwise picks a uniformly random
    /// user, retrying while the chosen entry is null.
    /// </summary>
    HighScoreListItemVO GetRandomInvitableFriend()
    {
        if (_invitableFriends == null || _invitableFriends.Users.Count == 0)
        {
            return null;
        }

        FacebookUser user = null;
        var totalAttempts = 0;
        do
        {
            var randomInt = UnityEngine.Random.Range(0, _invitableFriends.Users.Count);
            if(_invitableFriends.Users.Count > randomInt)
            {
                user = _invitableFriends.Users[randomInt];
            }
            totalAttempts++;
        } while (user == null);

        if (user == null)
        {
            return null;
        }

        // Built as a zero-score, unranked row, which the renderer shows as an invite prompt.
        HighScoreListItemVO highScoreInfo = new HighScoreListItemVO();
        highScoreInfo.FirstName = user.FirstName;
        highScoreInfo.Name = user.Name;
        highScoreInfo.FacebookUserId = user.Id;
        highScoreInfo.IsInvitablePlayer = true;
        highScoreInfo.isSent = false;
        highScoreInfo.Score = 0;
        highScoreInfo.Rank = 0;

        return highScoreInfo;
    }

    /// <summary>
    /// Returns null when the player has no score on the level, so the player is left out of the
    /// list. The "You" fallback applies only to an empty name, not a null one.
    /// </summary>
    HighScoreListItemVO GetOwnHighScore(int levelId)
    {
        HighScoreListItemVO highScoreInfo = new HighScoreListItemVO();
        highScoreInfo.Name = FacebookUserModel.PlatformPlayerName != string.Empty ? FacebookUserModel.PlatformPlayerName : "You";
        highScoreInfo.FirstName = FacebookUserModel.PlatformPlayerFirstName != string.Empty ? FacebookUserModel.PlatformPlayerFirstName : "You";
        highScoreInfo.Score = LevelDataModel.SelectedLevelData.Score;

        if(highScoreInfo.Score == 0)
        {
            return null;
        }

        highScoreInfo.FacebookUserId = FacebookUserModel.PlatformUserId;
        highScoreInfo.IsOwnPlayer = true;

        return highScoreInfo;
    }

    /// <summary>
    /// Reacts only while no invitable collection is known yet, and only to an update of the
    /// Invitables type; later updates are ignored.
    /// </summary>
    private void OnFriendsCollectionUpdated(FacebookUserCollection arg1, FriendCollectionType arg2)
    {
        if (_invitableFriends == null)
        {
            if (arg2 == FriendCollectionType.Invitables)
            {
                _invitableFriends = arg1;
                RefreshHighScore();
            }
        }
    }
}
