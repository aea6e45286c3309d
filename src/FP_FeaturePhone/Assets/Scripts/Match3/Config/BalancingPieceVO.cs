/// <summary>
/// A piece definition from Config/Definitions/pieces_definitions (BalancingPiecesParser).
/// </summary>
public class BalancingPieceVO
{
    public int Id;
    public string JsonName;
    public PieceGroupEnum Group;
    public PieceTypeEnum PieceType;
    public PieceColorEnum Color;
    public string Skin;
    public float Scale;
    public uint States;
    public uint StartState;
    public int ScoreValue;
    public ScoreTypeEnum ScoreType;
    public int TargetingPriority;
    public bool Matchable;
    public bool Switchable;
    public bool AffectedByGravity;
    public bool Inactive;
    public bool Destructible;
    public bool Activatable;
    public bool Replicating;
    public bool IsHole;
    public BlockerPieceTypeEnum BlockerPieceType;
    public PowerPieceTypeEnum PowerPieceType;
    public string DestructionEffectId;
    public string ActivationEffectId;
    public string PieceAnimationName;

    public bool IsRegularPiece()
    {
        return PieceType == PieceTypeEnum.RegularPiece;
    }

    public bool IsPowerPiece()
    {
        return PieceType == PieceTypeEnum.PowerPiece;
    }

    public bool IsBlockerPiece()
    {
        return PieceType == PieceTypeEnum.BlockerPiece;
    }

    public bool IsCreature()
    {
        return PieceType == PieceTypeEnum.CreaturePiece;
    }

    /// <summary>
    /// A yellow regular or power piece: collecting it charges the creature (PieceOperations.ActivateChargingPiece).
    /// </summary>
    public bool IsSunPiece()
    {
        return Color == PieceColorEnum.Yellow && (IsRegularPiece() || IsPowerPiece());
    }
}
