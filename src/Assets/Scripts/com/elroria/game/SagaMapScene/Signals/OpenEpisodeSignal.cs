/*
 * Signal carrying an OpenEpisodeVo; SagaMapContext binds it as a singleton.
 */
using strange.extensions.signal.impl;

public class OpenEpisodeSignal : Signal<OpenEpisodeVo> {}
