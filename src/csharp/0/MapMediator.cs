/*
 * Drives the horizontally scrolling saga map. On registration it spawns one holder prefab per
 * episode, waits a frame, collects their EpisodeMediator components and dispatches
 * OpenEpisodeSignal to open the episode of the relevant level instantly. Opening an episode locks
 * horizontal scrolling and sets _inTransition until a chain of episode callbacks (load, focus,
 * stars or preview fade, avatar move) finishes; open requests arriving meanwhile are ignored.
 * Other signals make the map follow a Transform each frame, jump or tween to a point, or lock
 * scrolling, and all of them turn a world X into a normalized scroll position through
 * GetHorizontalPosition.
 */
using System.Collections;
using System.Collections.Generic;
using com.elroria.puzzlerone.common.preferences;
using DG.Tweening;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;

public class MapMediator : Mediator
{

	[Inject]
	public MapView View { get; set; }

	[Inject]
	public IEpisodesModel EpisodesModel { get; set; }

	[Inject]
	public OpenEpisodeSignal OpenEpisodeSignal { get; set; }

	[Inject]
	public SagaMapPositionUpdateSignal SagaMapPositionUpdateSignal { get; set; }

	[Inject]
	public IPlayerDataModel PlayerDataModel { get; set; }

	[Inject]
	public BindMapToTargetSignal BindMapToTargetSignal { get; set; }

	[Inject]
	public UnbindMapSignal UnbindMapSignal { get; set; }

	[Inject]
	public FocusMapOnPointSignal FocusMapOnPointSignal { get; set; }

	[Inject]
	public MoveMapToPointSignal MoveMapToPointSignal { get; set; }

	[Inject]
	public LevelMapProgressHelper LevelMapProgressHelper { get; set; }

	[Inject(CanvasEnum.SagaMap)]
	public GameObject SagaMapCanvas { get; set; }

	[Inject]
	public LockMapSignal LockMapSignal { get; set; }

	[Inject]
	public AskToRateAppSignal AskToRateAppSignal { get; set; }

	[Inject]
	public INetworkHandler NetworkHandler { get; set; }

	/// <summary>
	/// Null until CreateEpisodeHolder has waited one frame. Its indexes equal the Id given to each
	/// holder, which OnOpenEpisodeSignal uses to find an episode.
	/// </summary>
	private List<EpisodeMediator> _episodes;

	private ScrollRect _scrollRect;

	/// <summary>
	/// Transform followed by MoveMap; a null value ends that coroutine on its next iteration.
	/// </summary>
	private Transform _target;

	/// <summary>
	/// Handle of the running MoveMap coroutine, kept so that a rebind or an unbind can stop it.
	/// </summary>
	private Coroutine _moveMapRoutine;

	/// <summary>
	/// True while an episode open sequence runs; only the final MovePlayerAvatar callback sets it
	/// back to false.
	/// </summary>
	private bool _inTransition;

	/// <summary>
	/// Preferences key that stores the last level at which the rate prompt was dispatched.
	/// </summary>
	private string _lastShwonLevel = "lastShownLevel";


	public override void OnRegister()
	{
		View.OnUpdateMapPosition += OnUpdateMapPosition;

		OpenEpisodeSignal.AddListener(OnOpenEpisodeSignal);

		// With this cheat flag set, the map never follows a bound target.
		if (!CheatConstants.DisableMapAvatarBinding)
			BindMapToTargetSignal.AddListener(OnBindMapToTargetSignal);

		UnbindMapSignal.AddListener(OnUnbindMapSignal);
		FocusMapOnPointSignal.AddListener(OnFocusPoint);
		MoveMapToPointSignal.AddListener(OnMoveMapToPointOverTime);
		LockMapSignal.AddListener(OnLockMap);

		// StartCoroutine runs the holder-creation loop at once, up to its first yield. The rest,
		// which opens an episode and needs _scrollRect, resumes next frame, after the assignment
		// below.
		StartCoroutine(CreateEpisodeHolder());



		_scrollRect = GetComponentInChildren<ScrollRect>();
		// Assigns the main camera to the injected canvas, but only when both the object and its
		// Canvas component exist.
		if (SagaMapCanvas)
		{
			Canvas c = SagaMapCanvas.GetComponent<Canvas>();
			if (c)
				c.worldCamera = Camera.main;
		}
	}

	public override void OnRemove()
	{
		View.OnUpdateMapPosition -= OnUpdateMapPosition;

		OpenEpisodeSignal.RemoveListener(OnOpenEpisodeSignal);
		BindMapToTargetSignal.RemoveListener(OnBindMapToTargetSignal);
		UnbindMapSignal.RemoveListener(OnUnbindMapSignal);
		FocusMapOnPointSignal.RemoveListener(OnFocusPoint);
		MoveMapToPointSignal.RemoveListener(OnMoveMapToPointOverTime);
		LockMapSignal.RemoveListener(OnLockMap);

		// Stops the follow, focus and move coroutines that this mediator started.
		StopAllCoroutines();

	}

	private void OnLockMap(bool locked)
	{
		// Only horizontal scrolling is toggled, and an open sequence that finishes later sets it
		// back to true regardless.
		_scrollRect.horizontal = !locked;
	}

	private void OnOpenEpisodeSignal(OpenEpisodeVo episodeVo)
	{
		// not in transition state
		if (_inTransition)
			return;

		// Gathers every currently active episode so the animated path can collapse and unload them
		// after zooming in.
		var _collapseEpisodes = new List<EpisodeMediator>();
		EpisodeMediator episode = null; 
		for (int i = 0; i < _episodes.Count; i++)
		{
			// Episodes are matched by list position, so EpisodeId must be a zero-based index. An
			// out-of-range id leaves episode null and the request is dropped.
			if (i == episodeVo.EpisodeId)
				episode = _episodes[i];
			if(_episodes[i].Active)
				_collapseEpisodes.Add(_episodes[i]);
		}

		if (episode == null)
			return;

		// Scrolling stays locked until the last callback of the chosen sequence turns it back on.
		_scrollRect.horizontal = false;
		_inTransition = true;
		episode.AnimationsDone = false;

		// A helper that is already ACTIVE is cleared; otherwise it is marked ACTIVE.
		if (LevelMapProgressHelper.Status == LevelMapProgressHelper.ProgressStatus.ACTIVE)
			LevelMapProgressHelper.Clear();
		else
			LevelMapProgressHelper.Status = LevelMapProgressHelper.ProgressStatus.ACTIVE;

		// Instant path: jump the scroll to the episode, load its content, focus the node, hide the
		// preview, then earn stars and move the avatar.
		if (episodeVo.OpenInstant) {
			FocusMapOnPointSignal.Dispatch (episode.transform);
			
			episode.LoadEpisodeContent(() =>
				{
					// For example, LevelId 17 gives (17 - 1) % 15 = 1, and LevelId 15 gives 14.
					episode.FocusNode((episodeVo.LevelId - 1) % 15);
					episode.HidePreview();

					episode.EarnStars(() =>
					{
						episode.MovePlayerAvatar(() =>
						{
							_scrollRect.horizontal = true;
							_inTransition = false;
							episode.AnimationsDone = true;
							
							// The rate prompt fires at most once per level that is a multiple of
							// 15, and only while connected. Offline, it returns before storing the
							// level, so the prompt can still fire on a later completion.
							if (this.PlayerDataModel.GetCurrentLevel() % 15 == 0 && Preferences.GetInt(_lastShwonLevel, 0) != this.PlayerDataModel.GetCurrentLevel())
							{
								if (NetworkHandler.IsConnected != true) { return; }
								AskToRateAppSignal.Dispatch(PlayerDataModel.GetCurrentLevel());	
								Preferences.SetInt(_lastShwonLevel, this.PlayerDataModel.GetCurrentLevel());
							}
						});
						// UnlockLevel is called right after MovePlayerAvatar starts, not inside
						// its callback.
						episode.UnlockLevel();
					});
				});
		} else {
			// Animated path: zoom in, collapse and unload each previously active episode, then
			// load, focus, fade out the preview and move the avatar.
			episode.ZoomInEpisode(()=> 
			{
				foreach (var ep in _collapseEpisodes) {
					// Copies the loop variable so that each collapse callback unloads its own
					// episode.
					EpisodeMediator epi = ep;
					epi.CollapseEpisode(() =>
						{
							epi.UnloadEpisodeContent();
						});
				}

				episode.LoadEpisodeContent(()=>
					{
						episode.FocusNode((episodeVo.LevelId - 1) % 15);

						episode.FadeOutMapPreview(()=>
							{
								episode.MovePlayerAvatar(()=>
									{
										_scrollRect.horizontal = true;
										_inTransition = false;
										episode.AnimationsDone = true;
										
										if (this.PlayerDataModel.GetCurrentLevel() % 15 == 0 && Preferences.GetInt(_lastShwonLevel, 0) != this.PlayerDataModel.GetCurrentLevel())
										{
											if (NetworkHandler.IsConnected != true) { return; }
											AskToRateAppSignal.Dispatch(PlayerDataModel.GetCurrentLevel());	
											Preferences.SetInt(_lastShwonLevel, this.PlayerDataModel.GetCurrentLevel());
										}
									});
							});
					});
			});
		}
	}

	private void OnBindMapToTargetSignal(Transform target)
	{
		_target = target;

		// Stops any earlier follow routine so that only one routine writes the scroll position
		// each frame.
		if (_moveMapRoutine != null)
			StopCoroutine(_moveMapRoutine);
		_moveMapRoutine = StartCoroutine(MoveMap());
	}

	private void OnUnbindMapSignal()
	{
		// Only the coroutine stops; _target keeps its value until a later bind replaces it.
		if (_moveMapRoutine != null)
			StopCoroutine(_moveMapRoutine);
	}

	private void OnFocusPoint(Transform target)
	{
		StartCoroutine(FocusRoutine(target));
	}

	private IEnumerator FocusRoutine(Transform transform)
	{
		// Defers the jump by one frame before positions are read.
		yield return null;
		_scrollRect.horizontalNormalizedPosition = GetHorizontalPosition(transform.position);
	}

	private void OnMoveMapToPointOverTime(MoveMapToPointVo moveMapToPointVo)
	{
		StartCoroutine(MoveToPointOverTimeRoutine(moveMapToPointVo));
	}

	private IEnumerator MoveToPointOverTimeRoutine(MoveMapToPointVo moveMapToPointVo)
	{
		// time is tweened from 0 to 1 over Duration and drives a linear lerp between the start and
		// end positions captured here. A target that moves meanwhile is not followed.
		float time = 0;
		float startPosition = _scrollRect.horizontalNormalizedPosition;
		float endPosition = GetHorizontalPosition(moveMapToPointVo.Target.position);
		
		// tween here to time value.
		Sequence s = DOTween.Sequence();
		s.Append(DOTween.To(() => {return time;}, (value) => { time = value; }, 1, moveMapToPointVo.Duration));		

		while (s.IsPlaying())
		{
			_scrollRect.horizontalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, time);
			yield return null;
		}

		// The callback, if any, runs once the sequence is no longer playing.
		if (moveMapToPointVo.Callback != null)
			moveMapToPointVo.Callback();
	}

	private IEnumerator MoveMap()
	{
		while (true)
		{

			// Checked on every pass, so clearing or destroying the target ends the loop.
			if (_target == null)
				yield break;

			_scrollRect.horizontalNormalizedPosition = GetHorizontalPosition(_target.position);
			
			// Writes the position at most once per frame, at the end of the frame.
			yield return new WaitForEndOfFrame();
		}

	}

	private float GetHorizontalPosition(Vector3 targetPoint)
	{
		// Content width in world units: the rect width times the lossy X scale.
		float mapContentWidth = _scrollRect.content.rect.width * _scrollRect.content.transform.lossyScale.x;

		// The main camera's world Y at the top-right screen corner is used as the viewport offset.
		Vector3 cornerPoint = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
		float cameraWidthOffset = cornerPoint.y;

		// Subtracts the content's left edge (centre X minus half the width) and half the offset
		// from the target X, divides by width minus offset, and clamps to 0..1. With width 20,
		// content centred at 0 and offset 4, target X -8 gives (-8+10-2)/16 = 0 and X 8 gives
		// (8+10-2)/16 = 1.
		return Mathf.Clamp01((targetPoint.x - (_scrollRect.content.transform.position.x - mapContentWidth / 2f) - cameraWidthOffset / 2) / (mapContentWidth - cameraWidthOffset));
	}

	/// <summary>
	/// Relays the view's horizontal scroll delta as SagaMapPositionUpdateSignal.
	/// </summary>
	private void OnUpdateMapPosition(float delta)
	{
		SagaMapPositionUpdateSignal.Dispatch(delta);
	}

	private IEnumerator CreateEpisodeHolder()

	{
		var holders = new List<GameObject>();
		
		// Creates one holder per episode model entry, parented without keeping its world position,
		// with its zero-based index as Id.
		for (int i = 0; i < EpisodesModel.Episodes.Count; i++)
		{
			var holder = Instantiate(Resources.Load("SagaMap/EpisodesHolder") as GameObject);
			holder.name = "EpisodeHolder " + (i + 1);
			holder.transform.SetParent(View.Content, false);
			holder.GetComponent<EpisodeView>().Id = i;
			holders.Add(holder);
		}

		// Waits one frame before reading the EpisodeMediator components from the new holders.
		yield return null;

		_episodes = new List<EpisodeMediator>();

		for (int i = 0; i < holders.Count; i++)
			_episodes.Add(holders[i].GetComponent<EpisodeMediator>());

		// Uses the current level when the last played level is a multiple of 15 and UnlockNext is
		// set; otherwise it uses the last played level. For example, last played 30 with
		// UnlockNext opens the current level's episode.
		int level = (LevelMapProgressHelper.LastPlayedLevel % 15 == 0 && LevelMapProgressHelper.UnlockNext) ? PlayerDataModel.GetCurrentLevel() : LevelMapProgressHelper.LastPlayedLevel;
		var episodeVo = new OpenEpisodeVo();
		episodeVo.EpisodeId = EpisodesModel.GetEpisodeByLevelOrdinal(level).Id;
		episodeVo.LevelId = level;
		episodeVo.OpenInstant = true;
		OpenEpisodeSignal.Dispatch(episodeVo);
	}
}
