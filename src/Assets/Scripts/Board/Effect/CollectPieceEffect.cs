/*
 * Flies a piece from where it stands to a target point. Initialize records the start, reads an
 * optional destination and duration, gives the piece its flying look, and builds a paused tween
 * that starts at Delay. Update seeks that tween to CurrentTime every frame. Once CurrentTime
 * passes _duration, it snaps the piece onto the target and completes.
 */
using DG.Tweening;
using UnityEngine;

public class CollectPieceEffect : BaseBoardEffect
{
	private Sequence _seq;
	private Vector2 _originalPosition;
	private Vector2? _collectDestination;
	private float _duration;
	private float _collectDuration;
	private Vector2 _offset = BoardConstants.BoardDisplayOffset;

	/// <summary>
	/// This is read on every tween step. Without an attached destination, the piece therefore homes
	/// in on SecondPiece's current position even if that piece moves.
	/// </summary>
	private Vector2 Destination
	{
		get
		{
			var collectDestination = _collectDestination;
			return collectDestination != null ? collectDestination.Value : SecondPiece.PositionVector;
		}
	}

	[Inject]
	public BoardEntityFactory BoardEntityFactory { get; set; }

	public override void Initialize()
	{
		_originalPosition = Piece.PositionVector;
		if (ContainsKey(BoardEffectAttachableEnum.CollectDestination))
		{
			_collectDestination = TryGet<Vector2>(BoardEffectAttachableEnum.CollectDestination);
		}
		_collectDuration = 1f;
		if (ContainsKey(BoardEffectAttachableEnum.CollectDuration))
		{
			_collectDuration = TryGet<float>(BoardEffectAttachableEnum.CollectDuration);
		}
		Piece.Animation = PieceAnimationClip.Fly;
		GameObject entity = BoardEntityFactory.GetEntityByName(Piece.Name);
		OverrideShader(entity, "Puzzler/FlyingShader");
		SortingOrderOverrideComponent sortingOrderOverrideComponent = entity.AddComponent<SortingOrderOverrideComponent>();
		sortingOrderOverrideComponent.SortingOrder = 99;
		_duration = Delay + 1f;
		_seq = DOTween.Sequence();
		TweenSettingsExtensions.Insert(_seq, Delay, TweenSettingsExtensions.SetEase(DOTween.To(UpdatePiecePosition, 0f, 1f, _collectDuration), Ease.InQuad));
		_seq.Pause();
	}

	/// <summary>
	/// A linear blend driven by the eased 0..1 value. For example, with start (0,0), target (4,2)
	/// and i = 0.5, the piece sits at (2,1).
	/// </summary>
	private void UpdatePiecePosition(float i)
	{
		Vector2 a = Destination - _originalPosition;
		Piece.PositionVector = _originalPosition + a * i;
	}

	public override void Update(float deltaTime)
	{
		base.Update(deltaTime);
		_seq.Goto(CurrentTime);
		if (CurrentTime > _duration)
		{
			Piece.PositionVector = Destination;
			Complete();
		}
	}
}
