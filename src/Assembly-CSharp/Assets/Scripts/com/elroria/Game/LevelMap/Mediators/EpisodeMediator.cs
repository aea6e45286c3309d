/*
 * Drives one episode tile of the saga map. It sets the tile to locked, unlocked or finished from
 * the player's current level, opens the episode when the tile is pressed, and unfolds or collapses
 * the tile with DOTween width and scale tweens. LoadEpisodeContent builds the chapter prefab, puts
 * a level node under each child of its LevelNodes holder, initializes each node mediator with the
 * matching level, and then places the player avatar on the current level's node. MovePlayerAvatar,
 * EarnStars, UnlockLevel and FocusNode index into that node list, avatar and spline, so they rely
 * on LoadEpisodeContent having run. Signals hand map camera control back and forth: they bind,
 * unbind, lock, focus or move the map.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Assets.Scripts.com.elroria.Game.LevelMap.Views;
using com.elroria.ggLog;
using DG.Tweening;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

public class EpisodeMediator : Mediator
{
    /// <summary>
    /// Set when LoadEpisodeContent starts and cleared by UnloadEpisodeContent.
    /// </summary>
    public bool Active;
    /// <summary>
    /// Gate for the automatic avatar walk in UpdateStatus. The walk runs only while this is true,
    /// it is cleared for the walk's duration, and the walk's end sets it again.
    /// </summary>
    public bool AnimationsDone;
    /// <summary>
    /// Fallback width, used when the view has no positive unfolded width for this episode.
    /// </summary>
    private const float _defaultUnfoldedWidth = 2048;
    /// <summary>
    /// Minimum layout width of the collapsed tile; ZoomInCallback tweens from this value up to the
    /// unfolded width.
    /// </summary>
    private const int _foldedWidth = 350;
    private const float _playerSpeed = 0.75f;

    private GameObject _episode;
    private AvatarView _avatar;
    private CanvasGroup _chapterSelectionCg;
    /// <summary>
    /// Spawned level nodes in the order of the LevelNodes children, so index i holds the node for
    /// the episode's i-th level ordinal. Unloading replaces it with an empty list.
    /// </summary>
    private List<GameObject> _levelNodeList = new List<GameObject>();
    private LayoutElement _layoutElement;
    private Transform _canvas;
    /// <summary>
    /// Looked up among the children on first use and cached afterwards.
    /// </summary>
    private BezierSpline _spline;

    [Inject]
    public EpisodeView View { get; set; }

    [Inject]
    public IEpisodesModel EpisodesModel { get; set; }

    [Inject]
    public IPlayerDataModel PlayerDataModel { get; set; }

    [Inject]
    public IResourcesService ResourcesService { get; set; }
    
    [Inject]
	public IFriendsModel FriendsModel { get; set; }

    [Inject]
    public BindMapToTargetSignal BindMapToTargetSignal { get; set; }

    [Inject]
    public UnbindMapSignal UnbindMapSignal { get; set; }

    [Inject]
    public LevelMapProgressHelper LevelMapProgressHelper { get; set; }

    [Inject]
    public FocusMapOnPointSignal FocusMapOnPointSignal { get; set; }

    [Inject]
    public MoveMapToPointSignal MoveMapToPointSignal { get; set; }

    [Inject]
    public SelectLevelSignal SelectLevelSignal { get; set; }
            
    [Inject]
    public OpenEpisodeSignal OpenEpisodeSignal { get; set; }
    
    [Inject]
    public SocialManager SocialManager { get; set; }

    [Inject]
    public PlayerProgressUpdatedSignal PlayerProgressUpdatedSignal { get; set; }
    
    [Inject]
    public LockMapSignal LockMapSignal { get; set; }

    /// <summary>
    /// Caches the preview's CanvasGroup, the layout element and the SagaMap canvas that
    /// ZoomInCallback reparents the preview into. It sets the first status before subscribing, and
    /// UpdateStatus runs again on every progress update.
    /// </summary>
    public override void OnRegister()
    {
        _chapterSelectionCg = View.ChapterSelection.GetComponent<CanvasGroup>();
        _layoutElement = GetComponent<LayoutElement>();
        _canvas = GameObject.Find(CanvasEnum.SagaMap.ToString()).transform;

        UpdateStatus();

        View.OnPressed += OnViewPressed;
        SocialManager.ProfileUpdated += SocialManager_ProfileUpdated;
        PlayerProgressUpdatedSignal.AddListener(UpdateStatus);
    }

    /// <summary>
    /// Compares this episode's Id with the episode that holds the current level: lower Ids are
    /// Finished, the same Id is Unlocked, higher Ids are Locked. For example, with the current
    /// level in episode 2, episode 1 is Finished, 2 is Unlocked and 3 is Locked.
    /// </summary>
    private void UpdateStatus()
    {
        var episodeVo = EpisodesModel.GetEpisodeById(View.Id);
        var currentEpisode = EpisodesModel.GetEpisodeByLevelOrdinal(PlayerDataModel.GetCurrentLevel());
        if (View.Id <= currentEpisode.Id)
        {
            View.SetStatus(View.Id < currentEpisode.Id ? EpisodeStatus.Finished : EpisodeStatus.Unlocked);
        }
        else
        {
            View.SetStatus(EpisodeStatus.Locked);
        }

        // Walks the avatar to the current level's slot only when an avatar exists and no walk is
        // running. AnimationsDone is cleared first, so a progress update arriving mid-walk does
        // not start a second walk.
        if (AnimationsDone && _avatar)
        {
            AnimationsDone = false;

            if (!_spline)
            {
                _spline = GetComponentInChildren<BezierSpline>();
            }
            var otherChapter = !(EpisodesModel.GetEpisodeByLevelOrdinal(PlayerDataModel.GetCurrentLevel()).Id == View.Id);
            // Spline slots 1 to 15 are the episode's levels and 16 is the end of the path. Level
            // 17 gives ((17 - 1) % 15) + 1 = 2, while a current level in another episode sends the
            // avatar to 16.
            var playerPosition = otherChapter ? 16 : ((PlayerDataModel.GetCurrentLevel() - 1) % 15) + 1;

            if (_avatar.currentPosition != playerPosition)
            {
                // While the avatar walks, the map follows it and is locked against input; the
                // completion callback undoes both.
                BindMapToTargetSignal.Dispatch(_avatar.transform);
                LockMapSignal.Dispatch(true);
                _avatar.MoveAlongSpline(_spline, playerPosition, _playerSpeed, 0f, () =>
                {
                    AnimationsDone = true;
                    UnbindMapSignal.Dispatch();
                    LockMapSignal.Dispatch(false);
                    
                    // When the avatar reached the path's end because progress moved on, the
                    // episode now holding the current level is opened at that level.
                    if (!otherChapter)
                        return;
                    OpenEpisodeSignal.Dispatch(new OpenEpisodeVo
                    {
                        EpisodeId = EpisodesModel.GetEpisodeByLevelOrdinal(PlayerDataModel.GetCurrentLevel()).Id,
                        LevelId = PlayerDataModel.GetCurrentLevel()
                    });
                });
            }
        }
    }
    
    void SocialManager_ProfileUpdated(UserInfoFacebookDataVO data)
    {
        // Only a profile that carries a picture texture updates the avatar.
        if (data != null && data.UserPictureFacebookDataVo != null && data.UserPictureFacebookDataVo.Texture != null)
        {
            UpdateAvatar(data.UserPictureFacebookDataVo.Texture);
        }          
        else
        {
            Debug.Log(".... ... .. .. there is no data in the SocialManager_ProfileUpdated");
        }
    }


    public override void OnRemove()
    {
        View.OnPressed -= OnViewPressed;
        PlayerProgressUpdatedSignal.RemoveListener(UpdateStatus);
    }

    /// <summary>
    /// Opens this episode at the current level if that level lies in this episode. Otherwise it
    /// opens at 15 * (Id + 1), the last ordinal of a 15-level block; for Id 2 that is 45.
    /// </summary>
    private void OnViewPressed()
    {
        var levelId = 15 * (View.Id + 1);
        var currentLevel = PlayerDataModel.GetCurrentLevel();
        if (EpisodesModel.GetEpisodeByLevelOrdinal(currentLevel).Id == View.Id)
        {
            levelId = currentLevel;
        }

        OpenEpisodeSignal.Dispatch(new OpenEpisodeVo
        {
            EpisodeId = View.Id,
            LevelId = levelId
        });
    }


    /// <summary>
    /// First moves the map onto the preview in 0.2 seconds; the unfold tweens start only from that
    /// move's callback.
    /// </summary>
    public void ZoomInEpisode(System.Action callback = null)
    {
        MoveMapToPointSignal.Dispatch(new MoveMapToPointVo
        {
            Duration = 0.2f,
            Target = View.ChapterSelection,
            Callback = () => ZoomInCallback(callback)
        });
    }

    /// <summary>
    /// The view returns 0 when it has no width for this Id, so any non-positive value falls back to
    /// 2048.
    /// </summary>
    public float GetUnfoldedWidth()
    {
        float width = View.GetUnfoldedWidth();
        return width > 0 ? width : _defaultUnfoldedWidth;
    }

    /// <summary>
    /// Binds the map to the content while three tweens run, each starting 0.2 seconds in and
    /// lasting 1 second. The tile's minimum width grows from 350 to the unfolded width, and the
    /// preview scales to 5 on X and Y. On completion the preview moves out of this tile under the
    /// SagaMap canvas, then the optional callback runs.
    /// </summary>
    private void ZoomInCallback(System.Action callback = null)
    {
        BindMapToTargetSignal.Dispatch(View.ChapterContent);

        var seq = DOTween.Sequence();
        seq.Insert(0.2f, DOTween.To(i => { _layoutElement.minWidth = i; }, _foldedWidth, GetUnfoldedWidth(), 1f));
        seq.Insert(0.2f, DOTween.ToAxis(() => View.ChapterSelection.localScale, i => View.ChapterSelection.localScale = i, 5f, 1f, AxisConstraint.X));
        seq.Insert(0.2f, DOTween.ToAxis(() => View.ChapterSelection.localScale, i => View.ChapterSelection.localScale = i, 5f, 1f, AxisConstraint.Y));

        seq.OnComplete(() =>
        {
            UnbindMapSignal.Dispatch();
            // CollapseEpisode later reparents it back under this tile.
            _chapterSelectionCg.transform.SetParent(_canvas);

            if (callback != null)
            {
                callback();
            }
        });
    }

    public void HidePreview()
    {
        _chapterSelectionCg.gameObject.SetActive(false);
    }

    /// <summary>
    /// Fades the preview's alpha from 1 to 0 over 0.5 seconds, then deactivates it; CollapseEpisode
    /// restores both alpha and active state.
    /// </summary>
    public void FadeOutMapPreview(System.Action callback = null)
    {
        var seq = DOTween.Sequence();
        seq.Insert(0f, DOTween.To(i => { _chapterSelectionCg.alpha = i; }, 1, 0, 0.5f));
        seq.OnComplete(() =>
        {
            _chapterSelectionCg.gameObject.SetActive(false);

            if (callback != null)
            {
                callback();
            }
        });
    }

    /// <summary>
    /// Undoes ZoomInCallback and FadeOutMapPreview at once, without tweens. The preview returns
    /// under this tile with local values kept, becomes visible at scale 1 and alpha 1, and the tile
    /// returns to the folded width. The callback runs synchronously.
    /// </summary>
    public void CollapseEpisode(System.Action callback = null)
    {
        _chapterSelectionCg.transform.SetParent(transform, false);
        _chapterSelectionCg.gameObject.SetActive(true);
        _layoutElement.minWidth = _foldedWidth;
        View.ChapterSelection.localScale = Vector3.one;
        _chapterSelectionCg.alpha = 1;

        if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// Active is set at once, before the coroutine has finished loading.
    /// </summary>
    public void LoadEpisodeContent(System.Action callback = null)
    {
        Active = true;
        StartCoroutine(LoadEpisodeContentRoutine(callback));
    }

    private IEnumerator LoadEpisodeContentRoutine(System.Action callback)
    {
        // The tile takes its full width immediately, with no tween.
        _layoutElement.minWidth = GetUnfoldedWidth();

        var ChapterContentCG = View.ChapterContent.gameObject;
        ChapterContentCG.SetActive(true);
        // Ids are zero-based while prefab names count from 1, so Id 0 loads Chapter 1.
        _episode = Instantiate(ResourcesService.Get<GameObject>("SagaMap/Episodes/Chapter " + (View.Id + 1)));
        _episode.name = "Content";
        _episode.transform.SetParent(View.ChapterContent, false);
        // Placed first among ChapterContent's children.
        _episode.transform.SetAsFirstSibling();

        // Without a LevelNodes holder the routine stops here, so no nodes, avatar or callback
        // follow.
        var levelNodes = _episode.transform.FindChild("LevelNodes");
        if (levelNodes == null)
        {
            GGLog.LogError("There is no LevelNodeHolder defined in this map!",
				LogMessageType.UI);
            yield break;
        }

        //spawn levels
        for (var i = 0; i < levelNodes.childCount; i++)
        {
            var levelNode = levelNodes.GetChild(i);
            // One node prefab per holder child, parented with local values so it sits on that
            // child's anchor.
            var go = Instantiate(ResourcesService.Get<GameObject>("SagaMap/LevelNode"), Vector3.zero, Quaternion.identity) as GameObject;
            go.transform.SetParent(levelNode, false);
            go.name = "LevelNode " + i;
            _levelNodeList.Add(go);
        }

        // Waits one frame before fetching the node mediators from the spawned nodes.
        yield return null;

        var episodeVo = EpisodesModel.GetEpisodeById(View.Id);
        // Pairs node i with LevelOrdinals[i], so the episode needs at least as many ordinals as
        // the holder has children.
        for (var i = 0; i < _levelNodeList.Count; i++)
        {
            var levelNodeMediator = _levelNodeList[i].GetComponent<Assets.Scripts.com.elroria.Game.LevelMap.Views.LevelNodeMediator>();
            levelNodeMediator.Init(EpisodesModel.GetLevelByOrdinal(episodeVo.LevelOrdinals[i]));
        }

        // The avatar's start position is read from the filled node list, so this call must follow
        // node creation.
        CreatePlayerAvatar();
        StartCoroutine(UpdateAvatar());

        if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// Destroying the chapter instance also removes the nodes and the avatar parented under it,
    /// after which _avatar tests false. The list is replaced rather than cleared.
    /// </summary>
    public void UnloadEpisodeContent()
    {
        Active = false;

        var ChapterContentCG = View.ChapterContent.gameObject;
        ChapterContentCG.SetActive(false);
        if (_episode)
            Destroy(_episode);
        _levelNodeList = new List<GameObject>();
    }

    /// <summary>
    /// Walks the avatar forward only when the helper reports a pending unlock; otherwise the
    /// callback runs at once. After the walk, the helper is cleared, the current level is selected
    /// and the map is unbound.
    /// </summary>
    public void MovePlayerAvatar(System.Action callback = null)
    {
        if (_avatar && LevelMapProgressHelper.UnlockNext)
        {
            if (!_spline)
            {
                _spline = GetComponentInChildren<BezierSpline>();
            }
            // Same slot rule as UpdateStatus, including slot 16 when the current level lies in
            // another episode.
            var playerPosition = ((PlayerDataModel.GetCurrentLevel() - 1) % 15) + 1;
            if (EpisodesModel.GetEpisodeByLevelOrdinal(PlayerDataModel.GetCurrentLevel()).Id != View.Id)
            {
                playerPosition = 16;
            }
            _avatar.MoveAlongSpline(_spline, playerPosition, _playerSpeed, 0f, () =>
            {
                LevelMapProgressHelper.Clear();
                SelectLevelSignal.Dispatch(EpisodesModel.GetLevelByOrdinal(PlayerDataModel.GetCurrentLevel()));
                UnbindMapSignal.Dispatch();

                if (callback != null)
                {
                    callback();
                }
            });
        }
        else if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// An index past the end focuses the first node instead.
    /// </summary>
    public void FocusNode(int node)
    {
        if (node >= _levelNodeList.Count)
        {
            node = 0;
        }
        FocusMapOnPointSignal.Dispatch(_levelNodeList[node].transform);
    }

    /// <summary>
    /// Only the episode holding the current level gets an avatar; the others leave _avatar unset.
    /// </summary>
    private void CreatePlayerAvatar()
    {
        const string prefabPath = "SagaMap/AvatarPlayer";

        var currentLevel = PlayerDataModel.GetCurrentLevel();
        if (EpisodesModel.GetEpisodeByLevelOrdinal(currentLevel).Id != View.Id)
        {
            return;
        }

        var avatarGO = Instantiate(ResourcesService.Get<GameObject>(prefabPath));
        var prefabNameArray = prefabPath.Split('/');
        // The instance is named after the last path segment, AvatarPlayer.
        avatarGO.name = prefabNameArray[prefabNameArray.Length - 1];
        avatarGO.transform.SetParent(_episode.transform, false);

        // Node index of the current level within the episode. For example, level 17 with 15 nodes
        // gives 16 % 15 = 1, the second node.
        var newPosition = Mathf.Clamp((currentLevel - 1) % _levelNodeList.Count, 0, _levelNodeList.Count - 1);
        // With a pending unlock, the avatar starts one node back so MovePlayerAvatar can walk it
        // onto the new level. On the first node there is no node behind, so the avatar is hidden
        // instead.
        if (LevelMapProgressHelper.UnlockNext)
        {
            if (newPosition == 0)
            {
                avatarGO.SetActive(false);
            }
            else
            {
                newPosition--;
            }
        }

        var newAvatarPosition = _levelNodeList[newPosition].transform.position;
        avatarGO.transform.position = newAvatarPosition;

        _avatar = avatarGO.AddComponent<AvatarView>();
        // currentPosition is one-based, matching the spline slots passed to MoveAlongSpline.
        _avatar.currentPosition = newPosition + 1;
        if (PlayerDataModel.UserInfoFacebookDataVo != null)
        {
            var image = avatarGO.transform.Find("picture").GetComponent<UnityEngine.UI.Image>();
            image.sprite = ResourcesService.Get<Sprite>(PlayerDataModel.UserInfoFacebookDataVo.UserPictureFacebookDataVo.Url);
        }
    }

    /// <summary>
    /// Loads ProfilePhoto.png from the persistent data folder, if the file exists, and applies it
    /// to the avatar. Any read or decode exception is logged and swallowed. LoadImage resizes the
    /// 180 by 180 texture to the image's own size.
    /// </summary>
    private IEnumerator UpdateAvatar()
    {
        try
        {
            var path = Path.Combine(Application.persistentDataPath, "ProfilePhoto.png");
            if (File.Exists(path))
            {
                var bytes = File.ReadAllBytes(path);
                var texture = new Texture2D(180, 180);
                texture.LoadImage(bytes);
                UpdateAvatar(texture);
            }

        }
        catch (Exception ex)
        {
            GGLog.LogError(string.Format("Error saving profile photo: {0}", ex.Message),
					LogMessageType.FACEBOOK);
        }

        yield return null;

    }


    /// <summary>
    /// Does nothing until an avatar exists, so a profile update on an episode without one is
    /// ignored. The sprite spans the whole texture with a centered pivot, and its scale shrinks as
    /// the texture widens: a 512-pixel-wide texture gives 4608 / 512 = 9.
    /// </summary>
    public void UpdateAvatar(Texture2D texture)
    {

        if (_avatar != null && texture != null)
        {
            SpriteRenderer renderer = _avatar.transform.Find( "picture" ).GetComponent<SpriteRenderer>();
            
            renderer.sprite = Sprite.Create( texture, new Rect( 0.0f, 0.0f, texture.width, texture.height ), new Vector2( 0.5f, 0.5f ) );
            float ratio = 4608 / texture.width;

            renderer.transform.localScale = new Vector3(ratio, ratio, 1 );
        }
    }

    /// <summary>
    /// When stars were earned on a level of this episode, plays the star animation on that level's
    /// node and hands it the callback; in every other case the callback runs at once. For example,
    /// level 20 with 15 nodes maps to node 19 % 15 = 4.
    /// </summary>
    public void EarnStars(System.Action callback = null)
    {
        var lastPlayedLevel = LevelMapProgressHelper.LastPlayedLevel;
        if (LevelMapProgressHelper.GotStars && EpisodesModel.GetEpisodeByLevelOrdinal(lastPlayedLevel).Id == View.Id)
        {
            var lastLevelNode = Mathf.Clamp((lastPlayedLevel - 1) % _levelNodeList.Count, 0, _levelNodeList.Count - 1);
            var levelNodeMediator = _levelNodeList[lastLevelNode].GetComponent<LevelNodeMediator>();
            if (levelNodeMediator != null)
            {
                levelNodeMediator.EarnStars(callback);
                return;
            }
        }
        if (callback != null) { callback(); }
    }

    /// <summary>
    /// When an unlock is pending, plays the unlock animation on the current level's node and hands
    /// it the callback; otherwise the callback runs at once.
    /// </summary>
    public void UnlockLevel(System.Action callback = null)
    {
        if (LevelMapProgressHelper.UnlockNext)
        {
            var newLevel = Mathf.Clamp((PlayerDataModel.GetCurrentLevel() - 1) % _levelNodeList.Count, 0, _levelNodeList.Count - 1);
            var levelNodeMediator = _levelNodeList[newLevel].GetComponent<LevelNodeMediator>();
            if (levelNodeMediator != null)
            {
                levelNodeMediator.Unlock(callback);
                return;
            }
        }
        if (callback != null) { callback(); }
    }
}
