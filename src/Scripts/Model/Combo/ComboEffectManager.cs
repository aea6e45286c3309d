/*
 * Turns a swap of two special pieces into its combo: ProcessSwitch asks the combo calculator which
 * combo definition the pair matches, looks that definition's activation effect id up in a table of
 * handlers, and runs the handler it finds. Most handlers play a sound or visual, queue one or more
 * board effects on the effect system, set destroy animations, and take the pieces they consume out
 * of the board data straight away. The queued effects carry out the changes around those pieces.
 * ProduceComboEffect is a separate public entry that only spawns line-piece visuals.
 */
using System;
using System.Collections.Generic;

public class ComboEffectManager : IComboEffectManager
{
	/// <summary>
	/// Both line orientations share one effect prefab and differ only in the animation name played
	/// on it.
	/// </summary>
	private readonly Dictionary<PieceGroupEnum, FxDescriptor> _fxDescriptors = new Dictionary<PieceGroupEnum, FxDescriptor>
	{
		{
			PieceGroupEnum.HorizontalLinePiece,
			new FxDescriptor("Board/Effects/BombLine", "horizontal")
		},
		{
			PieceGroupEnum.VerticalLinePiece,
			new FxDescriptor("Board/Effects/BombLine", "vertical")
		}
	};

	/// <summary>
	/// Maps a combo definition's ActivationEffectId to its handler, and several ids share one
	/// handler. It is filled in the constructor because a field initializer cannot refer to
	/// instance methods.
	/// </summary>
	private Dictionary<string, Action<SwitchPiecesVO>> _combos;

	[Inject]
	public BoardDataModel BoardDataModel { get; set; }

	[Inject]
	public IBoardGravitySystem BoardGravitySystem { get; set; }

	[Inject]
	public BoardEntityFactory BoardEntityFactory { get; set; }

	[Inject]
	public IBoardEffectFactory BoardEffectFactory { get; set; }

	[Inject]
	public IBoardEffectSystem BoardEffectSystem { get; set; }

	[Inject]
	public IPieceOperations PieceOperations { get; set; }

	[Inject]
	public IBoardOperationFactory BoardOperationFactory { get; set; }

	[Inject]
	public PlaySoundEffectSignal PlaySoundEffectSignal { get; set; }

	[Inject]
	public IComboTestCalculator ComboTestCalculator { get; set; }

	[Inject]
	public BoardBalancingModel BoardBalancingModel { get; set; }

	[Inject]
	public ICreatureManager CreatureManager { get; set; }

	[Inject]
	public CreatureStartedMovingSignal CreatureStartedMovingSignal { get; set; }

	public ComboEffectManager()
	{
		_combos = new Dictionary<string, Action<SwitchPiecesVO>>
		{
			{
			"colorRemovalComboEffect",
			ProduceRemoveColor
			},
			{
			"colorChangeComboEffect",
			ProduceColorChange
			},
			{
			"linePieceAndLinePieceComboEffect",
			ProduceCrossLine
			},
			{
			"bombPieceAndColorRemovalPieceComboEffect",
			ProduceChangeBalancingPiece
			},
			{
			"linePieceAndColorRemovalPieceComboEffect",
			ProduceChangeBalancingPiece
			},
			{
			"linePieceAndColorChangeComboEffect",
			ProduceChangeBalancingPiece
			},
			{
			"bombLineComboEffect",
			ProduceComboBombLineBombEffect
			},
			{
			"bombPieceAndColorChangePieceComboEffect",
			ProduceChangeBalancingPiece
			},
			{
			"bombPieceAndBombPieceComboEffect",
			ProduceDoubleBomb
			},
			{
			"targetingPieceAndColorChangePieceComboEffect",
			ProduceChangeBalancingPiece
			},
			{
			"targetingPieceAndColorRemovalPieceComboEffect",
			ProduceChangeBalancingPiece
			},
			{
			"colorChangePieceAndColorChangePieceComboEffect",
			ProduceColorBoardCombo
			},
			{
			"colorRemovalPieceAndColorRemovalPieceComboEffect",
			ProduceColorBoardCombo
			},
			{
			"colorChangePieceAndColorRemovalPieceComboEffect",
			ProduceColorBoardCombo
			},
			{
			"targetingPieceAndTargetingPieceComboEffect",
			ProduceTargetingCombo
			},
			{
			"targetingPieceAndHorizontalLinePieceEffect",
			ProduceTargetingPowerPieceCombo
			},
			{
			"targetingPieceAndVerticalLinePieceComboEffect",
			ProduceTargetingPowerPieceCombo
			},
			{
			"targetingPieceAndBombPieceComboEffect",
			ProduceTargetingPowerPieceCombo
			},
			{
			"wildcardComboEffect",
			ProduceWildcardCombo
			}
		};
	}

	/// <summary>
	/// Valid is set from the calculator's result before the handler runs, and a handler may clear
	/// it again, as ProduceWildcardCombo does. A matched combo whose id has no entry in _combos
	/// keeps Valid true but changes nothing on the board.
	/// </summary>
	public void ProcessSwitch(SwitchPiecesVO pieces)
	{
		ComboTestResult comboTestResult = ComboTestCalculator.TestCombos(pieces.SwitchedPiece, pieces.RelatedPiece);
		pieces.Valid = comboTestResult.ComboFound;
		if (comboTestResult.ComboFound)
		{
			Action<SwitchPiecesVO> value;
			_combos.TryGetValue(comboTestResult.BalancingComboVO.ActivationEffectId, out value);
			if (value != null)
			{
				value(pieces);
			}
		}
	}

	/// <summary>
	/// Spawns a visual effect object at the piece's position and passes the piece's color to its
	/// animation component; it changes no board data.
	/// </summary>
	private void ProduceFx(BoardPieceVO piece, string effectName, string animationName)
	{
		UnityEngine.GameObject gameObject = BoardEntityFactory.CreateEffect(effectName);
		global::BoardEntityFactory.ProduceAnimationEffectComponent(gameObject, piece.PositionVector, animationName, piece.BalancingPieceVo.Color);
	}

	/// <summary>
	/// Only the bomb-line and double-bomb names dispatch a sound; every other name falls through
	/// the switch and dispatches nothing.
	/// </summary>
	private void ProduceSound(string effectName)
	{
		switch (effectName)
		{
		case "bombLineComboEffect":
			PlaySoundEffectSignal.Dispatch(new PlaySoundVo("GP_ComboLineBomb"));
			break;
		case "bombPieceAndBombPieceComboEffect":
			PlaySoundEffectSignal.Dispatch(new PlaySoundVo("GP_ComboBombBomb"));
			break;
		}
	}

	/// <summary>
	/// Only horizontal and vertical line pieces have a descriptor; for any other group the lookup
	/// yields null and nothing is spawned.
	/// </summary>
	public void ProduceComboEffect(BoardPieceVO piece)
	{
		FxDescriptor value;
		_fxDescriptors.TryGetValue(piece.BalancingPieceVo.Group, out value);
		if (value != null)
		{
			ProduceFx(piece, value.EffectName, value.AnimationName);
		}
	}

	/// <summary>
	/// Clears a three-row band and then a three-column band centred on the switched piece. For an
	/// exact position P, the rows at P, P plus Bottom and P plus Top share the first delay, and the
	/// columns at P, P plus Left and P plus Right share the second delay. Both pieces then leave
	/// the board data and play their destroy animation.
	/// </summary>
	private void ProduceComboBombLineBombEffect(SwitchPiecesVO pieces)
	{
		ProduceFx(pieces.SwitchedPiece, "Board/Effects/LineBlockCombo", "line_bomb_combo");
		ProduceSound("bombLineComboEffect");
		float delay = BoardAnimationConstants.LineBombComboFirstDelay;
		BoardEffectSystem.AddEffect(BoardEffectFactory.ProduceBoardEffect("removeRowEffect", pieces.SwitchedPiece.PositionExact, delay));
		BoardEffectSystem.AddEffect(BoardEffectFactory.ProduceBoardEffect("removeRowEffect", pieces.SwitchedPiece.PositionExact + Point.Bottom, delay));
		BoardEffectSystem.AddEffect(BoardEffectFactory.ProduceBoardEffect("removeRowEffect", pieces.SwitchedPiece.PositionExact + Point.Top, delay));
		delay = BoardAnimationConstants.LineBombComboSecondDelay;
		BoardEffectSystem.AddEffect(BoardEffectFactory.ProduceBoardEffect("removeColumnEffect", pieces.SwitchedPiece.PositionExact, delay));
		BoardEffectSystem.AddEffect(BoardEffectFactory.ProduceBoardEffect("removeColumnEffect", pieces.SwitchedPiece.PositionExact + Point.Left, delay));
		BoardEffectSystem.AddEffect(BoardEffectFactory.ProduceBoardEffect("removeColumnEffect", pieces.SwitchedPiece.PositionExact + Point.Right, delay));
		BoardDataModel.BoardVo.RemovePiece(pieces.SwitchedPiece);
		BoardDataModel.BoardVo.RemovePiece(pieces.RelatedPiece);
		pieces.SwitchedPiece.Animation = PieceAnimationClip.Destroy;
		pieces.RelatedPiece.Animation = PieceAnimationClip.Destroy;
	}

	/// <summary>
	/// Each targeting piece fires at the other's position. The first effect starts at the related
	/// piece with delay 0.1 and sets the switched piece's destroy animation on completion. The
	/// second starts at the switched piece with delay 0.2 and does the same for the related piece.
	/// </summary>
	private void ProduceTargetingCombo(SwitchPiecesVO pieces)
	{
		ProduceSound("targetingPieceAndTargetingPieceComboEffect");
		// These locals are captured by the OnComplete delegates below, so each completion animates
		// the piece it belongs to.
		BoardPieceVO boardPieceVO = pieces.SwitchedPiece;
		BoardPieceVO boardPieceVO2 = pieces.RelatedPiece;
		IBoardEffect boardEffect = BoardEffectFactory.ProduceBoardEffect("targetingPieceEffect", pieces.RelatedPiece.PositionExact, pieces.SwitchedPiece, pieces.RelatedPiece);
		boardEffect.Operation = BoardOperationFactory.ProduceBoardOperation<DestroyPieceAtOperation>();
		boardEffect.Delay = 0.1f;
		boardEffect.OnComplete = delegate
		{
			boardPieceVO.Animation = PieceAnimationClip.Destroy;
		};
		BoardEffectSystem.AddEffect(boardEffect);
		IBoardEffect boardEffect2 = BoardEffectFactory.ProduceBoardEffect("targetingPieceEffect", pieces.SwitchedPiece.PositionExact, pieces.RelatedPiece, pieces.SwitchedPiece);
		boardEffect2.Operation = BoardOperationFactory.ProduceBoardOperation<DestroyPieceAtOperation>();
		boardEffect2.Delay = 0.2f;
		boardEffect2.OnComplete = delegate
		{
			boardPieceVO2.Animation = PieceAnimationClip.Destroy;
		};
		BoardEffectSystem.AddEffect(boardEffect2);
		BoardDataModel.BoardVo.RemovePiece(pieces.SwitchedPiece);
		BoardDataModel.BoardVo.RemovePiece(pieces.RelatedPiece);
		CreatePieceVO createPieceVO = PieceOperations.CreatePiece(pieces.SwitchedPiece.Position, pieces.SwitchedPiece.BalancingPieceVo);
		PieceOperations.DestroyPiece(createPieceVO.Piece);
	}

	/// <summary>
	/// The color removal piece is the related piece when that piece's group is ColorRemovePiece;
	/// otherwise the switched piece is used. It becomes the effect's origin, with the other piece
	/// passed as its partner. Only the color removal piece leaves the board data here.
	/// </summary>
	private void ProduceRemoveColor(SwitchPiecesVO pieces)
	{
		ProduceSound("colorRemovalComboEffect");
		bool relatedIsColorRemove = pieces.RelatedPiece.BalancingPieceVo.Group == PieceGroupEnum.ColorRemovePiece;
		BoardPieceVO colorRemovePiece = (!relatedIsColorRemove) ? pieces.SwitchedPiece : pieces.RelatedPiece;
		BoardPieceVO otherPiece = ((!relatedIsColorRemove) ? pieces.RelatedPiece : pieces.SwitchedPiece);
		IBoardEffect boardEffect = BoardEffectFactory.ProduceBoardEffect("colorRemovalPieceEffect", colorRemovePiece.PositionExact, colorRemovePiece, otherPiece);
		boardEffect.Operation = BoardOperationFactory.ProduceBoardOperation<DestroyPieceAtOperation>();
		BoardEffectSystem.AddEffect(boardEffect);
		BoardDataModel.BoardVo.RemovePiece(colorRemovePiece);
	}

	/// <summary>
	/// Picks the pieces the same way as ProduceRemoveColor, but for ColorChangePiece. The queued
	/// color-change operation carries the color change piece's own color.
	/// </summary>
	private void ProduceColorChange(SwitchPiecesVO pieces)
	{
		ProduceSound("colorChangeComboEffect");
		bool relatedIsColorChange = pieces.RelatedPiece.BalancingPieceVo.Group == PieceGroupEnum.ColorChangePiece;
		BoardPieceVO colorChangePiece = (!relatedIsColorChange) ? pieces.SwitchedPiece : pieces.RelatedPiece;
		BoardPieceVO otherPiece = ((!relatedIsColorChange) ? pieces.RelatedPiece : pieces.SwitchedPiece);
		IBoardEffect boardEffect = BoardEffectFactory.ProduceBoardEffect("colorChangePieceEffect", colorChangePiece.PositionExact, colorChangePiece, otherPiece);
		boardEffect.Operation = BoardOperationFactory.ProduceBoardOperation<ChangePieceColorOperation>().Add(BoardOperationAttachableEnum.Color, colorChangePiece.BalancingPieceVo.Color);
		BoardEffectSystem.AddEffect(boardEffect);
		BoardDataModel.BoardVo.RemovePiece(colorChangePiece);
	}

	/// <summary>
	/// Only the switched piece's position and data go into the bomb effect. Both pieces are
	/// animated and removed before the effect is queued.
	/// </summary>
	private void ProduceDoubleBomb(SwitchPiecesVO pieces)
	{
		ProduceSound("bombPieceAndBombPieceComboEffect");
		IBoardEffect boardEffect = BoardEffectFactory.ProduceBoardEffect("bombPieceAndBombPieceComboEffect", pieces.SwitchedPiece.PositionExact, pieces.SwitchedPiece);
		pieces.SwitchedPiece.Animation = PieceAnimationClip.Destroy;
		pieces.RelatedPiece.Animation = PieceAnimationClip.Destroy;
		BoardDataModel.BoardVo.RemovePiece(pieces.SwitchedPiece);
		BoardDataModel.BoardVo.RemovePiece(pieces.RelatedPiece);
		BoardEffectSystem.AddEffect(boardEffect);
	}

	/// <summary>
	/// Shared by the three pairs of color pieces. Two color change pieces produce a color change to
	/// the switched piece's color, while any pair that includes a color removal piece produces a
	/// destroy operation. All three pairs use the same sound name and effect id, and both pieces
	/// use DestroyImmediate instead of Destroy.
	/// </summary>
	private void ProduceColorBoardCombo(SwitchPiecesVO pieces)
	{
		BoardOperation boardOperation = null;
		boardOperation = ((pieces.SwitchedPiece.BalancingPieceVo.Group != PieceGroupEnum.ColorChangePiece || pieces.RelatedPiece.BalancingPieceVo.Group != PieceGroupEnum.ColorChangePiece) ? BoardOperationFactory.ProduceBoardOperation<DestroyPieceAtOperation>() : BoardOperationFactory.ProduceBoardOperation<ChangePieceColorOperation>().Add(BoardOperationAttachableEnum.Color, pieces.SwitchedPiece.BalancingPieceVo.Color));
		ProduceSound("colorChangePieceAndColorRemovalPieceComboEffect");
		IBoardEffect boardEffect = BoardEffectFactory.ProduceBoardEffect("colorChangePieceAndColorRemovalPieceComboEffect", pieces.SwitchedPiece.PositionExact, pieces.SwitchedPiece, pieces.RelatedPiece);
		boardEffect.Operation = boardOperation;
		pieces.SwitchedPiece.Animation = PieceAnimationClip.DestroyImmediate;
		pieces.RelatedPiece.Animation = PieceAnimationClip.DestroyImmediate;
		BoardDataModel.BoardVo.RemovePiece(pieces.SwitchedPiece);
		BoardDataModel.BoardVo.RemovePiece(pieces.RelatedPiece);
		BoardEffectSystem.AddEffect(boardEffect);
	}

	/// <summary>
	/// Handles a color piece swapped with a line, bomb or targeting piece. The color piece is the
	/// related piece if that piece is a color change or color removal piece, otherwise the switched
	/// piece. For color removal, the other piece's own balancing data is attached unchanged. For
	/// color change, it is replaced by the balancing piece with the same group and the color
	/// piece's color, so a line piece paired with a color change piece of color C yields the line
	/// piece of color C. Only the color piece leaves the board data.
	/// </summary>
	private void ProduceChangeBalancingPiece(SwitchPiecesVO pieces)
	{
		bool relatedIsColorPiece = pieces.RelatedPiece.BalancingPieceVo.Group == PieceGroupEnum.ColorChangePiece || pieces.RelatedPiece.BalancingPieceVo.Group == PieceGroupEnum.ColorRemovePiece;
		BoardPieceVO colorPiece = (!relatedIsColorPiece) ? pieces.SwitchedPiece : pieces.RelatedPiece;
		BoardPieceVO otherPiece = ((!relatedIsColorPiece) ? pieces.RelatedPiece : pieces.SwitchedPiece);
		BalancingPieceVO balancingPieceVO = otherPiece.BalancingPieceVo;
		string text = "colorRemovalComboEffect";
		if (colorPiece.BalancingPieceVo.Group == PieceGroupEnum.ColorChangePiece)
		{
			text = "colorChangeComboEffect";
			balancingPieceVO = BoardBalancingModel.GetPieceByGroupAndColor(balancingPieceVO.Group, colorPiece.BalancingPieceVo.Color);
		}
		IBoardEffect boardEffect = BoardEffectFactory.ProduceBoardEffect(text, colorPiece.PositionExact, colorPiece, otherPiece);
		boardEffect.Operation = BoardOperationFactory.ProduceBoardOperation<ChangePieceBalancingOperation>().Add(BoardOperationAttachableEnum.BalancingPiece, balancingPieceVO);
		BoardEffectSystem.AddEffect(boardEffect);
		BoardDataModel.BoardVo.RemovePiece(colorPiece);
	}

	/// <summary>
	/// Clears the full row and the full column through the switched piece together, with no delay
	/// argument, and shows both line visuals at that spot.
	/// </summary>
	private void ProduceCrossLine(SwitchPiecesVO pieces)
	{
		ProduceSound("linePieceAndLinePieceComboEffect");
		ProduceFx(pieces.SwitchedPiece, "Board/Effects/BombLine", "horizontal");
		ProduceFx(pieces.SwitchedPiece, "Board/Effects/BombLine", "vertical");
		BoardEffectSystem.AddEffect(BoardEffectFactory.ProduceBoardEffect("removeRowEffect", pieces.SwitchedPiece.PositionExact));
		BoardEffectSystem.AddEffect(BoardEffectFactory.ProduceBoardEffect("removeColumnEffect", pieces.SwitchedPiece.PositionExact));
		pieces.SwitchedPiece.Animation = PieceAnimationClip.Destroy;
		pieces.RelatedPiece.Animation = PieceAnimationClip.Destroy;
		BoardDataModel.BoardVo.RemovePiece(pieces.SwitchedPiece);
		BoardDataModel.BoardVo.RemovePiece(pieces.RelatedPiece);
	}

	/// <summary>
	/// The targeting piece is the related piece if its group is TargetPiece, otherwise the switched
	/// piece. If the other piece is not a power piece, the method returns before changing anything,
	/// and Valid stays as ProcessSwitch set it. Otherwise, when the targeting effect completes, a
	/// bomb is activated and queues a secondary bomb effect at its position, while any other power
	/// piece is destroyed through PieceOperations. Both pieces leave the board data at once, before
	/// that completion.
	/// </summary>
	private void ProduceTargetingPowerPieceCombo(SwitchPiecesVO pieces)
	{
		bool relatedIsTarget = pieces.RelatedPiece.BalancingPieceVo.Group == PieceGroupEnum.TargetPiece;
		BoardPieceVO targetPiece = ((!relatedIsTarget) ? pieces.SwitchedPiece : pieces.RelatedPiece);
		BoardPieceVO powerPiece = ((!relatedIsTarget) ? pieces.RelatedPiece : pieces.SwitchedPiece);
		if (powerPiece.BalancingPieceVo.PieceType != PieceTypeEnum.PowerPiece)
		{
			return;
		}
		IBoardEffect boardEffect = BoardEffectFactory.ProduceBoardEffect("targetingPieceEffect", targetPiece.PositionExact, powerPiece, targetPiece);
		boardEffect.OnComplete = delegate
		{
			if (powerPiece.BalancingPieceVo.Group == PieceGroupEnum.BombPiece)
			{
				powerPiece.Animation = PieceAnimationClip.Destroy;
				PieceOperations.ActivateChargingPiece(powerPiece);
				IBoardEffect boardEffect2 = BoardEffectFactory.ProduceBoardEffect("bombEffect", powerPiece.PositionExact, powerPiece);
				boardEffect2.Add(BoardEffectAttachableEnum.BombEffectSecondary, true);
				BoardEffectSystem.AddEffect(boardEffect2);
			}
			else
			{
				PieceOperations.DestroyPiece(powerPiece);
			}
		};
		BoardEffectSystem.AddEffect(boardEffect);
		targetPiece.Animation = PieceAnimationClip.Destroy;
		BoardDataModel.BoardVo.RemovePiece(pieces.SwitchedPiece);
		BoardDataModel.BoardVo.RemovePiece(pieces.RelatedPiece);
	}

	/// <summary>
	/// Runs only when the switched piece is a creature piece and CreatureManager is not charged;
	/// otherwise it sets Valid back to false, so the caller treats the swap as no combo. On success
	/// it dispatches the creature-moving signal, then queues an effect at the related piece's grid
	/// Position whose operation joins a destroy with GetAttachedOperations through the + operator.
	/// </summary>
	private void ProduceWildcardCombo(SwitchPiecesVO pieces)
	{
		if (pieces.SwitchedPiece.BalancingPieceVo.Group != PieceGroupEnum.CreaturePiece || CreatureManager.Charged)
		{
			pieces.Valid = false;
			return;
		}
		CreatureStartedMovingSignal.Dispatch(BoardDirectionEnum.None, 1, true);
		IBoardEffect boardEffect = BoardEffectFactory.ProduceBoardEffect("wildcardComboEffect", pieces.RelatedPiece.Position, pieces.SwitchedPiece);
		boardEffect.Operation = BoardOperationFactory.ProduceBoardOperation<DestroyPieceAtOperation>() + BoardOperationFactory.ProduceBoardOperation<GetAttachedOperations>();
		BoardEffectSystem.AddEffect(boardEffect);
	}

	/// <summary>
	/// Pairs an effect prefab path with the animation name played on it, for use in _fxDescriptors.
	/// </summary>
	private class FxDescriptor
	{
		public string EffectName;

		public string AnimationName;

		public FxDescriptor(string effectName, string animationName)
		{
			EffectName = effectName;
			AnimationName = animationName;
		}
	}
}
