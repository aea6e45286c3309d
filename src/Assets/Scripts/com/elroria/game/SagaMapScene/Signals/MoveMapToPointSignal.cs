/*
 * Signal carrying a MoveMapToPointVo; SagaMapContext binds it as a singleton.
 */
using strange.extensions.signal.impl;

public class MoveMapToPointSignal : Signal<MoveMapToPointVo> { }
