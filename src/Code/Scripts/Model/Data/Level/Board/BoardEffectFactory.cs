/*
 * Builds board effects by name. The name picks a concrete effect class from a table, falling back
 * to BaseBoardEffect, and the instance is created through the injection binder. The effect then
 * gets a delay and a destroy-piece operation, plus extra setup for the row, column and double-bomb
 * names. Each build also dispatches a sound signal keyed by the effect name. The overloads that
 * take a position or pieces call the core method first and then set those fields on the result.
 */
using System;
using System.Collections.Generic;

using Puzzler;

using strange.extensions.injector.api;

public class BoardEffectFactory : IBoardEffectFactory
{

    #region Members

    /// <summary>
    /// Several names share one class, such as both line names, both bomb names and the color pairs.
    /// The class alone does not tell orientation or radius apart; ProduceBoardEffect adds those per
    /// name.
    /// </summary>
    private readonly Dictionary<string, Type> _effects = new Dictionary<string, Type>
    {
        {BoardAttributeNameConstants.RemoveRowEffect, typeof(LineBoardEffect)},
        {BoardAttributeNameConstants.RemoveColumnEffect, typeof(LineBoardEffect)},

        {BoardAttributeNameConstants.NodeTargetingPieceEffect, typeof(TargetingBoardEffect)},

        {BoardAttributeNameConstants.NodeMergePiecesEffect, typeof(MergeBoardEffect)},

        {BoardAttributeNameConstants.NodeBombEffect, typeof(BombBoardEffect)},
        {BoardAttributeNameConstants.NodeBombPieceAndBombPieceComboEffect, typeof(BombBoardEffect)},

        {"collectPieceEffect", typeof(CollectPieceEffect)},

        {"moveCreatureEffect", typeof(MoveCreatureEffect)},

        {BoardAttributeNameConstants.NodeColorRemovalPieceEffect, typeof(ColorBoardEffect)},
        {BoardAttributeNameConstants.NodeColorRemovalComboEffect, typeof(ColorBoardEffect)},

        {BoardAttributeNameConstants.NodeColorChangePieceEffect, typeof(ColoringBoardEffect)},
        {BoardAttributeNameConstants.NodeColorChangeComboEffect, typeof(ColoringBoardEffect)},

        {BoardAttributeNameConstants.NodeColorChangePieceAndColorRemovalPieceComboEffect, typeof (ClearBoardEffect)},

        {"spreadDustEffect", typeof (SpreadDustEffect)},
        {"shuffleBoardEffect", typeof (ShuffleBoardEffect)},

        {"wildcardComboEffect", typeof(WildcardComboEffect)}
    };

    #endregion

    #region Properties

    [Inject]
    public IInjectionBinder InjectionBinder { get; set; }

    [Inject]
    public BoardDataModel BoardDataModel { get; set; }

    [Inject]
    public IBoardOperationFactory BoardOperationFactory { get; set; }

    [Inject]
    public PlaySoundEffectSignal PlaySoundEffectSignal { get; set; }

    [Inject]
    public AudioClipNamingHelper AudioClipNamingHelper { get; set; }

    #endregion

    #region Public methods

    public IBoardEffect ProduceBoardEffect(string effectName, float delay = 0f)
    {
        // A name missing from the table still yields an effect, of type BaseBoardEffect, rather
        // than failing; a null name throws from ContainsKey.
        var type = _effects.ContainsKey(effectName) ? _effects[effectName] : typeof(BaseBoardEffect);
        // The cast throws InvalidCastException if the created object is not a BaseBoardEffect.
        IBoardEffect boardEffect = (BaseBoardEffect)Utils.CreateAndInject(InjectionBinder, type);
        boardEffect.Delay = delay;
        // Every effect starts with a DestroyPieceAtOperation, and the row and column cases below
        // add to it.
        boardEffect.Operation = BoardOperationFactory.ProduceBoardOperation<DestroyPieceAtOperation>();

        switch (effectName)
        {
            case BoardAttributeNameConstants.RemoveRowEffect:
                // Row and column removal also gather the operations attached to tiles, combined
                // into the effect's operation with +=.
                boardEffect.Operation += BoardOperationFactory.ProduceBoardOperation<GetAttachedOperations>();

                boardEffect.Add(BoardEffectAttachableEnum.LineEffectOrientation, OrientationEnum.Horizontal);
                break;
            case BoardAttributeNameConstants.RemoveColumnEffect:
                boardEffect.Operation += BoardOperationFactory.ProduceBoardOperation<GetAttachedOperations>();

                boardEffect.Add(BoardEffectAttachableEnum.LineEffectOrientation, OrientationEnum.Vertical);
                break;
            case BoardAttributeNameConstants.NodeBombPieceAndBombPieceComboEffect:
                // The double-bomb combo is the only name that gets a radius here:
                // LargeBombEffectRadius, 2, compared with NormalBombEffectRadius, 1. Plain
                // bombEffect gets no radius entry from this method.
                boardEffect.Add(BoardEffectAttachableEnum.BombEffectRadius, BoardConstants.LargeBombEffectRadius);
                break;
        }

        // Runs for every name, unknown ones included, and before the overloads set position or
        // pieces.
        PlaySoundEffectSignal.Dispatch(new PlaySoundVo(AudioClipNamingHelper.GetAudioClipId(effectName)));

        return boardEffect;
    }

    public IBoardEffect ProduceBoardEffect(string effectName, Point position, float delay = 0f)
    {
        var boardEffect = ProduceBoardEffect(effectName, delay);
        boardEffect.Position = position;
        return boardEffect;
    }

    public IBoardEffect ProduceBoardEffect(string effectName, BoardPieceVO piece, float delay = 0f)
    {
        var boardEffect = ProduceBoardEffect(effectName, delay);
        // The effect position comes from the piece's PositionExact, not from a separate argument.
        boardEffect.Position = piece.PositionExact;
        boardEffect.Piece = piece;
        return boardEffect;
    }

    public IBoardEffect ProduceBoardEffect(string effectName, Point position, BoardPieceVO piece, BoardPieceVO secondPiece = null, float delay = 0f)
    {
        var boardEffect = ProduceBoardEffect(effectName, delay);
        boardEffect.Position = position;
        boardEffect.Piece = piece;
        // SecondPiece stays null when no second piece is passed.
        boardEffect.SecondPiece = secondPiece;
        return boardEffect;
    }

    #endregion

}
