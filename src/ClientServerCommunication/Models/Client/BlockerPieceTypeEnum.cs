public enum BlockerPieceTypeEnum
{
    None = 0,
    Stacked_Blocker,
    Coloured_Stacked_Blocker,
    Movable_Blocker,
    Replicating_Blocker
}
