/// <summary>
/// The answer to USE_BOOSTER; the server's booster counts come with the SYNC_GAME_DATA that follows it.
/// </summary>
public class UseBoosterResponseVo
{
}
