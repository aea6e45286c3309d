/*
 * Plays the PlaySoundVo attached under the Sound key by dispatching it; without that key, Execute
 * does nothing.
 */
using strange.extensions.injector.api;

public class PlayAudioOperation : BoardOperation
{
	[Inject]
	public PlaySoundEffectSignal PlaySoundEffectSignal { get; set; }

	public PlayAudioOperation()
		: base()
	{
	}

	public override void Execute()
	{
		if (ContainsKey(BoardOperationAttachableEnum.Sound))
		{
			PlaySoundVo playSoundVo = TryGet<PlaySoundVo>(BoardOperationAttachableEnum.Sound);
			PlaySoundEffectSignal.Dispatch(playSoundVo);
		}
	}
}
