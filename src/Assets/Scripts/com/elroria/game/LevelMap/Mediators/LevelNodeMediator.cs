/*
 * Controls one level node on the map. Init stores the level data, sets the node's state and shows
 * a friend avatar, and only then subscribes to press, progress, friends and reset signals. A node
 * is completed when it has stars, current when it is reachable and locked otherwise. Later
 * progress updates play unlock and star animations rather than jumping to the new state. The
 * _locked flag follows that state and decides whether a press selects the level.
 */
using System.Collections.Generic;
using Pz.Protobuf.Raw.Client.Puzzlercore.Friends.Fetchpublicplayerinfo;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Assets.Scripts.com.elroria.Game.LevelMap.Views
{

    public class LevelNodeMediator : Mediator
    {
        [Inject]
        public LevelNodeView view { get; set; }

        [Inject]
        public IPlayerDataModel PlayerDataModel { get; set; }

        [Inject]
        public IFriendsModel FriendsModel { get; set; }

        [Inject]
        public IResourcesService ResourcesService { get; set; }

        [Inject]
        public SelectLevelSignal SelectLevelSignal { get; set; }
        
        [Inject]
        public LevelMapProgressHelper LevelMapProgressHelper { get; set; }

        [Inject]
        public PlayerProgressUpdatedSignal PlayerProgressUpdatedSignal { get; set; }
        
        [Inject]
        public FriendsModelUpdatedSignal FriendsModelUpdatedSignal { get; set; }
        
        [Inject]
        public PublicPlayerInfoResetSignal PublicPlayerInfoResetSignal { get; set; }
        
        [Inject]
        public IFacebookImageService FacebookImageService { get; set; }
        
        /// <summary>
        /// Set by Init; every handler reads it, so none may run before Init.
        /// </summary>
        private BalancingLevelNodeVo _levelNodeVo;
        /// <summary>
        /// Star count last shown, compared on each progress update to detect newly earned stars.
        /// </summary>
        private int _stars;
        private bool _locked = true;
        /// <summary>
        /// Friend avatar instance, which is Unity-null when none is shown or it was destroyed.
        /// </summary>
        private GameObject _friendsAvatar;


        public override void OnRemove()
        {
            view.OnPressed -= OnViewPressed;
            PlayerProgressUpdatedSignal.RemoveListener(UpdateStatus);
            PublicPlayerInfoResetSignal.RemoveListener(Reset);
            FriendsModelUpdatedSignal.RemoveListener(OnFriendsModelUpdated);
        }

        public void Init(BalancingLevelNodeVo levelNodeVo)
        {
            _levelNodeVo = levelNodeVo;

            view.SetLabel(levelNodeVo.Id + string.Empty);

            SetStatus();
            UpdateFriendsAvatar();

            view.OnPressed += OnViewPressed;
            PlayerProgressUpdatedSignal.AddListener(UpdateStatus);
            FriendsModelUpdatedSignal.AddListener(OnFriendsModelUpdated);
            PublicPlayerInfoResetSignal.AddListener(Reset);
        }

        /// <summary>
        /// A level before the current one counts as reachable even without stars. The current level
        /// itself stays locked while an unlock is pending, so its unlock animation can be played
        /// later through Unlock.
        /// </summary>
        private void SetStatus()
        {
            var levelData = PlayerDataModel.GetLevelDataByOrdinal(_levelNodeVo.Id);
            _stars = levelData.Stars;

            if (levelData.Stars > 0)
            {
                view.SetStatus(LevelStatusEnum.COMPLETED, levelData.Stars, _levelNodeVo.Goal);
                _locked = false;
            }
            else if (levelData.Ordinal < PlayerDataModel.GetCurrentLevel() || levelData.Ordinal == PlayerDataModel.GetCurrentLevel() && !LevelMapProgressHelper.UnlockNext)
            {
                view.SetStatus(LevelStatusEnum.CURRENT, levelData.Stars, _levelNodeVo.Goal);
                _locked = false;
            }
            else
            {
                view.SetStatus(LevelStatusEnum.LOCKED, 0, LevelGoalEnum.None);
                _locked = true;
            }
        }
        
        /// <summary>
        /// On a public player info reset, removes the friend avatar and shows the node as locked
        /// while keeping its goal.
        /// </summary>
        private void Reset()
        {
            if (_friendsAvatar)
            {
                GameObject.Destroy(_friendsAvatar);
            }
            view.SetStatus(LevelStatusEnum.LOCKED, 0, _levelNodeVo.Goal);
            _locked = true;
        }

        /// <summary>
        /// Unlike SetStatus, only the exact current level becomes CURRENT here, and a pending
        /// unlock is ignored. A locked node that changes plays the unlock first and the stars after
        /// it: 0 to 2 stars on a locked node gives Unlock, then EarnStars(2). An unlocked node
        /// plays only newly earned stars.
        /// </summary>
        private void UpdateStatus()
        {
            var levelData = PlayerDataModel.GetLevelDataByOrdinal(_levelNodeVo.Id);
            var newStatus = levelData.Stars > 0
                ? LevelStatusEnum.COMPLETED
                : levelData.Ordinal == PlayerDataModel.GetCurrentLevel()
                    ? LevelStatusEnum.CURRENT
                    : LevelStatusEnum.LOCKED;

            var earnedStars = _stars != levelData.Stars;
            // Stored before the animations run, so an update arriving during them sees no new
            // stars.
            _stars = levelData.Stars;

            if (view.Status == LevelStatusEnum.LOCKED && newStatus != view.Status)
            {
                view.Unlock(_levelNodeVo.Goal, () =>
                {
                    _locked = false;
                    if (earnedStars)
                    {
                        view.EarnStars(levelData.Stars);
                    }
                });
            }
            else if (earnedStars)
            {
                view.EarnStars(levelData.Stars);
                _locked = false;
            }
        }

        private void OnViewPressed()
        {
            if (_locked)
            {
                return;
            }

            SelectLevelSignal.Dispatch(_levelNodeVo);
        }

        private void OnFriendsModelUpdated()
        {
            UpdateFriendsAvatar();
        }
        
        private void UpdateFriendsAvatar()
        {
            // Only the first friend at this level is shown; with no friends there, the avatar is
            // removed.
            List<PublicPlayerInfo> users = FriendsModel.GetFriendsAtLevelId(_levelNodeVo.Id);
            if (users.Count <= 0)
            {
                if (_friendsAvatar)
                {
                    GameObject.Destroy(_friendsAvatar);
                }
                return;
            }

            // After Destroy the field compares equal to null under Unity's rules, so a new avatar
            // is built when friends return.
            if (_friendsAvatar == null)
            {
                CreateFriendsAvatar();
            }
            
            _friendsAvatar.GetComponent<FriendsAvatarView>().User = users[0];
            // The picture arrives later through SetImage.
            FacebookImageService.RequestProfileImageForId(users[0].Credentials.PlatformUserId, SetImage);
        }
        
        private void CreateFriendsAvatar()
        {
            const string prefabPath = "SagaMap/AvatarFriend";

            _friendsAvatar = GameObject.Instantiate(ResourcesService.Get<GameObject>(prefabPath));
            string[] prefabNameArray = prefabPath.Split('/');
            _friendsAvatar.name = prefabNameArray[prefabNameArray.Length - 1];
            _friendsAvatar.transform.SetParent(transform, false);
            _friendsAvatar.transform.localPosition = Vector3.zero;
        }
        
        private void SetImage(string name, Texture2D texture)
        {
            // The avatar may have been destroyed before the image arrived, hence the check.
            if (_friendsAvatar)
            {
                _friendsAvatar.GetComponent<FriendsAvatarView>().UpdateImage(texture);
            }
        }

        /// <summary>
        /// Plays the stored star count for this level; the episode mediator calls this after a
        /// level is played.
        /// </summary>
        public void EarnStars(System.Action callback)
        {
            var levelData = PlayerDataModel.GetLevelDataByOrdinal(_levelNodeVo.Id);
            view.EarnStars(levelData.Stars, callback);
        }

        public void Unlock(System.Action callback)
        {
            view.Unlock(_levelNodeVo.Goal, callback);
            // The node accepts presses right away, before the unlock animation finishes.
            _locked = false;
        }
    }
}
