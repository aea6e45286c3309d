/*
 * Declares the typed strange signals used as board events; each class only fixes the payload a
 * listener receives, for example a Point for TapOnBoardSignal or a direction, an int and a bool
 * for CreatureStartedMovingSignal.
 */
using strange.extensions.signal.impl;


public class FocusedPieceChangedSignal : Signal<BoardPieceVO>
{
}

public class CreatureArrivedSignal : Signal
{
}

public class CreatureStartedMovingSignal : Signal<BoardDirectionEnum, int, bool>
{
}

public class CreatureCoverSignal : Signal
{
}

/// <summary>
/// BoardSystems listens to this signal and disables its whole subsystem group when it is
/// dispatched.
/// </summary>
public class EndLevelSignal : Signal
{
}

public class CreatureCollectSignal : Signal
{
}

public class CreatureCollectedStarsSignal : Signal<int>
{
}

public class CollectGoalPieceSignal : Signal<CollectGoalPieceVO>
{
}

public class TileDestroyedSignal : Signal<BoardTileVO>
{
}

public class PieceDestroyedSignal : Signal<BoardPieceVO>
{
}

public class CreatureTappedSignal : Signal
{
}

public class SetupBoardSignal : Signal
{
}

public class SaveBoardProgressSignal : Signal
{
}

public class InteractionEnabledChangedSignal : Signal<bool>
{
}

/// <summary>
/// Delivers all match results as one list in a single dispatch.
/// </summary>
public class MatchesCreatedSignal : Signal<System.Collections.Generic.List<MatchTestResultBase>>
{
}

public class MovesChangedSignal : Signal
{
}

public class ScoreUpdateSignal : Signal<ScoreUpdateVO>
{
}

public class GoodMoveSignal : Signal<int>
{
}

public class BoardReadySignal : Signal
{
}

public class BoardSettledSignal : Signal
{
}

public class ShuffleBoardSignal : Signal
{
}

public class LastHurrahStateChangedSignal : Signal<LastHurrahStateEnum>
{
}

public class TapOnBoardSignal : Signal<Point>
{
}

public class SwitchPiecesSignal : Signal<SwitchPiecesVO>
{
}

/// <summary>
/// Carries the same SwitchPiecesVO type as SwitchPiecesSignal, so a listener can compare the
/// completed switch with the request.
/// </summary>
public class OnSwitchCompleteSignal : Signal<SwitchPiecesVO>
{
}
