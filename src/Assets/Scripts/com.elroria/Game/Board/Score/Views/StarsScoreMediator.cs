/*
 * Connects the bar view's PlaySound signal to a handler while the mediator is registered, and
 * detaches it in OnRemove.
 */
using strange.extensions.mediation.impl;

public class StarsScoreMediator : Mediator {

    [Inject]
    public StarsScoreBarView View { get; set; }

    [Inject]
    public IBoardOperationFactory BoardOperationFactory { get; set; }

    public override void OnRegister() {
        View.PlaySound.AddListener(onPlaySoundRequest);
        
    }
    public override void OnRemove() {
        View.PlaySound.RemoveListener(onPlaySoundRequest);
    }

	private  void onPlaySoundRequest()
	{
   
    }
}
