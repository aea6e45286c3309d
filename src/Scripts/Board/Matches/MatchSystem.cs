/*
 * Turns the matches found on the board into destruction and power piece creation. ProcessMatches
 * asks the match calculator for results and RegisterMatchEffects handles them: scoring, a match
 * signal and a cascade sound once per call, then for each result either a plain destroy of every
 * matched point or, when the match test's activation effect is not the default, a merge in which
 * matched pieces animate toward one tile and a piece spawned there is added to the board when the
 * merge effect completes. The last switch recorded in BoardDataModel decides which piece goes
 * first or where the merge lands.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class MatchSystem : IMatchSystem
{
    public MatchSystem()
    {

    }

    /// inject

    [Inject]
    public BoardDataModel BoardDataModel { get; set; }

    [Inject]
    public IMatchTestCalculator MatchTestCalculator { get; set; }

    [Inject]
    public IBoardOperationFactory BoardOperationFactory { get; set; }

    [Inject]
    public BoardEntityFactory BoardEntityFactory { get; set; }

    [Inject]
    public BoardBalancingModel BoardBalancingModel { get; set; }

    [Inject]
    public IBoardEffectFactory BoardEffectFactory { get; set; }

    [Inject]
    public IBoardEffectSystem BoardEffectSystem { get; set; }

    [Inject]
    public IScoreSystem ScoreSystem { get; set; }

	[Inject]
	public MatchesCreatedSignal MatchesCreatedSignal { get; set; }

    [Inject]
    public IPieceOperations PieceOperations { get; set; }


    [Inject]
    public PlaySoundEffectSignal PlaySoundEffectSignal { get; set; }

    [Inject]
    public AudioClipNamingHelper AudioClipNamingHelper { get; set; }


    [Inject]
    public PieceDestroyedSignal PieceDestroyedSignal { get; set; }

    #region IMatchSystem implementation

    /// <summary>
    /// Returns the number of match results found; area is passed on to the calculator to limit the
    /// test.
    /// </summary>
    public int ProcessMatches(BoardAreaVO area = null)
        {
            List<MatchTestResultBase> matchTestResultList = MatchTestCalculator.TestMatches(BoardDataModel.BoardVo, 0, area);

            RegisterMatchEffects(matchTestResultList);

            return matchTestResultList.Count;
        }



    #endregion


    private void RegisterMatchEffects(List<MatchTestResultBase> matchTestResultList)
    {
        // A null list is treated as empty.
        int len = matchTestResultList != null ? matchTestResultList.Count : 0;
		
		if (len != 0)
		{
            ScoreSystem.CalculateMatchScore(matchTestResultList);
			MatchesCreatedSignal.Dispatch(matchTestResultList);
            // The clip id is CascadeCount / 10 followed by CascadeCount % 10, so 7 gives
            // GP_Match_07 and 12 gives GP_Match_12.
            PlaySoundEffectSignal.Dispatch(new PlaySoundVo("GP_Match_" + (ScoreSystem.CascadeCount / 10) + (ScoreSystem.CascadeCount % 10)));
		}
            
        for (int i = 0; i < len; ++i)
        {
            MatchTestResultBase matchTestResult = matchTestResultList[i];

            EffectSettingsBase effectSettings = GetEffectSettings(matchTestResult);

            // Matches whose effect is defaultEffect are simply destroyed; any other effect spawns
            // a power piece.
            if (effectSettings.EffectId == "defaultEffect")
            {
                foreach (List<Point> matchPointList in matchTestResult.MatchPointList)
                {
                    // When a switch is recorded, the first point holding either switched piece is
                    // moved to the front, so it is handled before the rest.
                    if (BoardDataModel.SwitchPieces != null)
                    {
                        for (int pointPos = 0; pointPos < matchPointList.Count; pointPos++)
                        {
                            Point point = matchPointList[pointPos];
                            if (point == BoardDataModel.SwitchPieces.SwitchedPiece.Position ||
                                point == BoardDataModel.SwitchPieces.RelatedPiece.Position)
                            {
                                // move these to the front
                                matchPointList.RemoveAt(pointPos);
                                matchPointList.Insert(0, point);
                                break;
                            }
                        }
                    }
                    foreach (Point point in matchPointList)
                    {
                        // Attached operations are built from the whole match each time and run on
                        // one point before that point's piece is destroyed.
                        BoardOperation operation = BoardOperationFactory.GetAttachedOperations(matchPointList);
                        operation.Execute(point);

                        DestroyPieceAt(point);
                    }
                }
            }
            else
            {
                for (int matchNumber = 0; matchNumber < matchTestResult.MatchOriginPositionList.Count; matchNumber++)
                {
                    // The target defaults to the match origin; the piece there also supplies the
                    // colour of the spawned piece, even if the target moves elsewhere.
                    Point mergeTarget = matchTestResult.MatchOriginPositionList[matchNumber];
                    //first try pieces with more neighbours
                    BoardPieceVO originalPiece = BoardDataModel.BoardVo.GetPieceAtTile(matchTestResult.MatchOriginPositionList[matchNumber]);
                    // If the switched or related piece lies in this match, the first of them found
                    // in point order becomes the target.
                    if (BoardDataModel.SwitchPieces != null)
                    {
                        for (int pointNumber = 0; pointNumber < matchTestResult.MatchPointList[matchNumber].Count; pointNumber++)
                        {
                            if (matchTestResult.MatchPointList[matchNumber][pointNumber].Equals(BoardDataModel.SwitchPieces.RelatedPiece.Position))
                            {
                                mergeTarget = BoardDataModel.SwitchPieces.RelatedPiece.Position;
                                break;
                            }
                            else if (matchTestResult.MatchPointList[matchNumber][pointNumber].Equals(BoardDataModel.SwitchPieces.SwitchedPiece.Position))
                            {
                                mergeTarget = BoardDataModel.SwitchPieces.SwitchedPiece.Position;
                                break;
                            }
                        }
                    }
                    // A target holding an indestructible or locked piece is replaced by the first
                    // point of the match that can take the merge; if none can, the earlier target
                    // is kept.
                    if (!CanMergeTo(mergeTarget))
                    {
                        //then try everything else in order
                        foreach (Point point in matchTestResult.MatchPointList[matchNumber])
                        {
                            if (CanMergeTo(point))
                            {
                                mergeTarget = point;
                                break;
                            }
                        }
                    }

                    // Collects the pieces still present after the attached operations have run,
                    // then highlights their tiles.
                    List<BoardPieceVO> piecesForPowerPiece = new List<BoardPieceVO>();

                    foreach (Point point in matchTestResult.MatchPointList[matchNumber])
                    {
                        BoardOperation operation = BoardOperationFactory.GetAttachedOperations(matchTestResult.MatchPointList[matchNumber]);
                        operation.Execute(point);

                        BoardPieceVO piece = BoardDataModel.BoardVo.GetPieceAtTile(point.X, point.Y);
                        if (piece != null)
                        {
                            piecesForPowerPiece.Add(piece);
                        }
                    }

					foreach (BoardPieceVO piece in piecesForPowerPiece)
					{
						HighlightTile(piece.Position);
					}

                    BoardPieceVO mergePieceResult = null;
                    if (originalPiece != null)
                    {
                        SpawnPieceResult spawnPieceResult = SpawnPiece(originalPiece, mergeTarget, effectSettings);
                        mergePieceResult = spawnPieceResult.SpawnedPiece;
                        // The piece SpawnPiece removed from the target tile is taken out of the
                        // merge list so it is not handled a second time.
                        if (spawnPieceResult.DestroyedPiece != null)
                        {
                            piecesForPowerPiece.Remove(spawnPieceResult.DestroyedPiece);
                        }
                    }

                    // The spawned piece is added to the board only when the merge effect calls
                    // back.
                    MovePiecesToTargetAndDestroy(piecesForPowerPiece, mergeTarget, (BoardEffectResultVO result) =>
                    {
                        BoardDataModel.BoardVo.AddPiece(mergePieceResult);
                    }); //place new piece here
                }
            }
        }
    }

    /// <summary>
    /// A tile accepts a merge when it is empty or its piece is destructible and has no lock.
    /// </summary>
    private bool CanMergeTo(Point pos)
    {
        BoardPieceVO target = BoardDataModel.BoardVo.GetPieceAtTile(pos);
        return target == null || (target.BalancingPieceVo.Destructible && !target.HasLock);
    }

	private void HighlightTile(Point pos)
	{
		GameObject particle = BoardEntityFactory.CreateEffect("Board/Effects/HighlightTile");
		BoardEntityFactory.ProduceAnimationEffectComponent(particle, pos, "powerpiece_creation_highlight", PieceColorEnum.None);
	}


    private void DestroyPieceAt(Point position)
    {
        // The temporal lock of 0.2 is set on the tile even when it holds no piece.
        BoardDataModel.BoardVo.SetTemporalLock(position, 0.2f);

        BoardPieceVO piece = BoardDataModel.BoardVo.GetPieceAtTile(position);
        if (piece != null)
        {
            PieceOperations.DestroyPiece(piece);
        }
    }

    protected EffectSettingsBase GetEffectSettings(MatchTestResultBase matchTestResult)
    {
        MatchTestBase matchTest = BoardBalancingModel.GetMatchTestById(matchTestResult.MatchTestId);
        string activationEffectId = matchTest.MatchTestSettings.ActivationEffectId;
        
        EffectSettingsBase effectSettings = BoardBalancingModel.GetEffectSettingsById(activationEffectId);
        return effectSettings;
    }

    /// <summary>
    /// Result of SpawnPiece: the new piece, and the piece destroyed at the destination, if there
    /// was one.
    /// </summary>
    public class SpawnPieceResult
    {
        public BoardPieceVO SpawnedPiece;
        public BoardPieceVO DestroyedPiece;
    }

    /// <summary>
    /// Picks the spawned type from effectSettings by the source piece's colour and throws when none
    /// fits. Any piece already at the destination is destroyed and returned in DestroyedPiece so
    /// the caller can drop it from its merge list.
    /// </summary>
    protected SpawnPieceResult SpawnPiece(BoardPieceVO piece, Point destination, EffectSettingsBase effectSettings)
        {
            SpawnPieceResult result = new SpawnPieceResult();

            BalancingPieceVO balancingPieceVo = GetSpawnedPieceBalancingVo(piece, effectSettings);
            if (balancingPieceVo != null)
            {
                Point position = new Point(destination.X, destination.Y);
                BoardPieceVO pieceInMap = BoardDataModel.BoardVo.GetPieceAtTile(position);
                if (pieceInMap != null)
                {
                    result.DestroyedPiece = pieceInMap;
                    PieceOperations.DestroyPiece(pieceInMap);
                }

                //Создаем фишку
                BoardPieceVO SpawnedPiece = PieceOperations.CreatePiece(position, balancingPieceVo, false).Piece;
                // The new piece starts with the Spawn clip, and its sound is chosen by its power
                // piece type.
                SpawnedPiece.Animation = PieceAnimationClip.Spawn;
                                result.SpawnedPiece = SpawnedPiece;

                    PlaySoundEffectSignal.Dispatch(new PlaySoundVo(AudioClipNamingHelper.GetAudioClipId(balancingPieceVo.PowerPieceType.ToString())));
            }
            else
            {
                throw new Exception("Unable to spawn piece");
            }

            return result;
        }

        /// <summary>
        /// Locked pieces lose only their lock and stay; unlocked regular pieces get a short
        /// temporal lock, a PieceDestroyedSignal and a place in the merge animation; other unlocked
        /// pieces are destroyed at once. The merge effect is then queued at target with onComplete
        /// as its callback.
        /// </summary>
        protected void MovePiecesToTargetAndDestroy(List<BoardPieceVO> pieceList, Point target, Action<BoardEffectResultVO> onComplete)
        {
            List<BoardPieceVO> mergePieceList = new List<BoardPieceVO>();

            for (int i = 0; i < pieceList.Count; ++i)
            {
                BoardPieceVO boardPiece = pieceList[i];

                if (!boardPiece.HasLock)
                {
                    if (boardPiece.BalancingPieceVo.PieceType == PieceTypeEnum.RegularPiece)
                    {
                        // Анимируем фишку
                        mergePieceList.Add(boardPiece);
                        BoardDataModel.BoardVo.SetTemporalLock(boardPiece.Position, 0.2f);

                        PieceDestroyedSignal.Dispatch(boardPiece);
                    }
                    else
                    {
                        PieceOperations.DestroyPiece(boardPiece);
                    }
                }
                else
                {
                    PieceOperations.DestroyLock(boardPiece.Position);
                }

            }

            // Анимация перемещения фишек в цель
            IBoardEffect boardEffect = BoardEffectFactory.ProduceBoardEffect("mergePiecesEffect", target);
            // No board operation runs with this effect; its only follow-up is onComplete.
            boardEffect.Operation = null;
            boardEffect.OnComplete = onComplete;
            boardEffect.Add(BoardEffectAttachableEnum.MergePieceList, mergePieceList);

            BoardEffectSystem.AddEffect(boardEffect);
        }

        /// <summary>
        /// Scans SpawnedPiecesIdList in order: the first piece with the target's colour wins at
        /// once, otherwise the first colourless one is used, and null is returned if neither
        /// exists. Ids for red, colourless and blue pieces give blue for a blue target and the
        /// colourless piece for a green one.
        /// </summary>
        protected BalancingPieceVO GetSpawnedPieceBalancingVo(BoardPieceVO mergeTargetPiece, EffectSettingsBase EffectSettings)
        {
            PieceColorEnum color = mergeTargetPiece.BalancingPieceVo.Color;

            BalancingPieceVO coloredPiece = null;
            BalancingPieceVO colorlessPiece = null;

            //Если что-то не нашли, вернуть значение по умолчанию
            foreach (string pieceId in EffectSettings.SpawnedPiecesIdList)
            {
                // Ids go through int.Parse, so a non-numeric id throws a FormatException.
                BalancingPieceVO vo = BoardBalancingModel.GetBalancingPieceById(int.Parse(pieceId));

                if ((vo != null) && (vo.Color.Equals(color) || vo.Color.Equals(PieceColorEnum.None)))
                {
                    if (vo.Color.Equals(color))
                    {
                        coloredPiece = vo;
                        break;
                    }
                    else if (colorlessPiece == null)
                    {
                        colorlessPiece = vo;
                    }
                }
            }

            coloredPiece = coloredPiece ?? colorlessPiece;

            return coloredPiece;
        }
}
