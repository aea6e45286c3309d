/*
 * Mutable board-start data; every value stays zero until a caller assigns it.
 */
using UnityEngine;

public class TrackBoardStartEventVO
{
    public int LevelOrdinal { get; set; }
    public int BoardId { get; set; }
    public int BoardVersion { get; set; }
    public int GameLevelSeed { get; set; }
}
