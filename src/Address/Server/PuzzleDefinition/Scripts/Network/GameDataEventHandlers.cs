/// <summary>
/// Notifies about synchronized game data received from the server
/// </summary>
public delegate void SyncGameDataEventHandler(Pz.Protobuf.Raw.Client.Puzzlergame.Game.Syncgamedata.SyncGameDataResponse response);

/// <summary>
/// Notifies about a game state received from the server
/// </summary>
public delegate void UpdateGameStateEventHandler(Com.Elroria.Echaplatformserver.Protobuf.Gamestate.GameState remoteGameState);

/// <summary>
/// Notifies about the split run test case of the player
/// </summary>
public delegate void UpdatePlayerTestCaseEventHandler(Pz.Protobuf.Raw.Client.Puzzlergame.Game.Splitrundata.SplitrunTestScenarioNames name, string group);
