namespace Pz.Protobuf.Raw.Client.Puzzlergame.Game.Splitrundata
{
    /// <summary>
    /// The split-run test scenarios the client asks the server about (PLAYER_TEST_CASE, one request per name after DUMMY_NAME).
    /// </summary>
    public enum SplitrunTestScenarioNames
    {
        DUMMY_NAME = 0,
        LEVEL_2_MOVES = 1,
    }
}
