/*
 * Connects creature signals to CreatureView. OnRegister subscribes six handlers, and OnRemove
 * unsubscribes the same six. Collected stars mark the view as charged, and start-moving and
 * arrived drive Move and Stop. A tap reacts only while the manager is not charged. Collect applies
 * only to the Blob creature type, where it also spawns a collect effect.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

public class CreatureMediator : Mediator {

	[Inject]
	public CreatureView view { get; set; }

	[Inject]
	public CreatureCollectedStarsSignal CreatureCollectedStarsSignal { get; set; }

	[Inject]
	public CreatureStartedMovingSignal CreatureStartedMovingSignal { get; set; }

	[Inject]
	public CreatureArrivedSignal CreatureArrivedSignal { get; set; }

	[Inject]
	public CreatureTappedSignal CreatureTappedSignal { get; set; }

	[Inject]
	public CreatureCoverSignal CreatureCoverSignal { get; set; }

	[Inject]
	public CreatureCollectSignal CreatureCollectSignal { get; set; }

	[Inject]
	public ICreatureManager CreatureManager { get; set; }

	[Inject]
	public BoardEntityFactory BoardEntityFactory { get; set; }

	public override void OnRegister ()
	{
		CreatureCollectedStarsSignal.AddListener (OnCollectStarsSignal);
		CreatureStartedMovingSignal.AddListener (OnCreatureStartMovingSignal);
		CreatureArrivedSignal.AddListener (OnCreatureArrived);
		CreatureTappedSignal.AddListener(OnCreatureTapped);
		CreatureCoverSignal.AddListener(OnCover);
		CreatureCollectSignal.AddListener(OnCollect);
	}

	public override void OnRemove ()
	{
		CreatureCollectedStarsSignal.RemoveListener (OnCollectStarsSignal);
		CreatureStartedMovingSignal.RemoveListener (OnCreatureStartMovingSignal);
		CreatureArrivedSignal.RemoveListener (OnCreatureArrived);
		CreatureTappedSignal.RemoveListener(OnCreatureTapped);
		CreatureCoverSignal.RemoveListener(OnCover);
		CreatureCollectSignal.RemoveListener(OnCollect);
	}

	private void OnCollectStarsSignal(int starCount)
	{
		// Ignores the star count; any collection sets the view to charged.
		view.Charged (true);
	}

	private void OnCreatureStartMovingSignal(BoardDirectionEnum direction, int count, bool destroy)
	{
		view.Move (direction,count,destroy);
	}

	private void OnCreatureArrived()
	{
		view.Stop ();
	}

	private void OnCollect() {
		CreatureTypeEnum creatureType = CreatureManager.CreatureType;
		if (creatureType == CreatureTypeEnum.Blob)
		{
			// Plays the foreground and background swipe animations of one pooled CollectEffect,
			// then the view's own collect.
			ProduceFx(transform.position, "Board/Effects/CollectEffect", new string[]{"swipe_fg","swipe_bg"});
			view.Collect ();
		}
	}

	private void OnCreatureTapped()
	{
		// A tap only animates while the creature is not charged.
		if (!CreatureManager.Charged)
		{
			view.Tapped();
		}
	}

	private void OnCover() {
		view.Cover ();
	}

    private void ProduceFx(Vector2 position, string effectName, string[] animationNames)
    {
        GameObject effect = BoardEntityFactory.CreateEffect(effectName);
        // Positions the effect at CreatureManager.CreaturePiece.Position.
        global::BoardEntityFactory.ProduceMultipleAnimationEffectComponent(effect, CreatureManager.CreaturePiece.Position, animationNames);
    }
}
