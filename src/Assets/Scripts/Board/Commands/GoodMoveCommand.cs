/*
 * Picks a praise animation for a move's score and plays it as a floating effect, unless a cheat
 * flag turns it off. The thresholds table is in ascending order, and the highest threshold the
 * score reaches chooses the pool of clip names.
 */
using strange.extensions.command.impl;
using System.Linq;
using UnityEngine;

public class GoodMoveCommand : Command
{
    private GoodMoveTreshold[] _tresholds = new GoodMoveTreshold[]
    {
        new GoodMoveTreshold(160, new []{"cool", "great", "nice"}),
        new GoodMoveTreshold(220, new []{"smashing", "sunny"}),
        new GoodMoveTreshold(300, new []{"suntastic"})
    };

    [Inject(BoardElement.EntityContainer)] public GameObject BoardEntityContainer { get; set; }
	[Inject] public int Score { get; set; }
    [Inject] public BoardEntityFactory BoardEntityFactory { get; set; }

	public override void Execute()
	{
        if (CheatConstants.DisableGoodMoveFloater)
            return;

	    GoodMoveTreshold goodMoveTreshold = null;

        // The loop stops at the first threshold not reached. A score of 250 passes 160 and 220 and
        // fails 300, so one of the 220 clips is picked; below 160 the result stays null and
        // nothing plays.
        for (int i = 0; i < _tresholds.Count() && Score >= _tresholds[i].Treshold; i++)
            goodMoveTreshold = _tresholds[i];

        if (goodMoveTreshold != null)
        {
            // Integer Random.Range excludes its upper bound, so every index of the pool can be
            // chosen.
            int index = Random.Range(0, goodMoveTreshold.Animations.Count());
            string animationClip = goodMoveTreshold.Animations[index];

            CreateEffect(animationClip);    
        }
    }

    public void CreateEffect(string animation)
    {
        GameObject effectEntity = BoardEntityFactory.CreateEffect("Board/Effects/GoodMove");
        BoardEntityFactory.ProduceAnimationEffectComponent(effectEntity, (Vector2)Point.Zero, animation, null);
        // The board container is centred at minus half its size, so this negation gives (4.5, 4.5)
        // for a 9 by 9 board.
        effectEntity.transform.localPosition = -BoardEntityContainer.transform.localPosition;
    }

    public class GoodMoveTreshold
    {
        public float Treshold;
        public string[] Animations;

        public GoodMoveTreshold(float treshold, string[] animations)
        {
            Treshold = treshold;
            Animations = animations;
        }
    }
}
