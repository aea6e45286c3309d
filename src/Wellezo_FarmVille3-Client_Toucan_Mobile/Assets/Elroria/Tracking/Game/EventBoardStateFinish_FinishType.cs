namespace Elroria.Tracking.Game
{
  public enum EventBoardStateFinish_FinishType
  {
    normal,
    fail,
    cancel,
  }
}
