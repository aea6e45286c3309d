/*
 * Fills the board balancing model from the gameplay definitions resource, then builds matchers and
 * effect settings by passing the same model to their parsers, so definitions are stored before
 * those parsers receive it.
 */
using strange.extensions.command.impl;
using UnityEngine;

public class LoadDefinitionsCommand : Command
{
	[Inject]
	public BoardBalancingModel BoardBalancingModel { get; set; }

	[Inject]
	public IBalancingDefinitionsParser BalancingDefinitionsParser { get; set; }

	[Inject]
	public IBalancingMatchesParser BalancingMatchesParser { get; set; }

	[Inject]
	public IBalancingEffectsParser BalancingEffectsParser { get; set; }

	public override void Execute()
	{
		BoardBalancingModel.BalancingBoardDefinitions = BalancingDefinitionsParser.Parse("Config/Definitions/gameplay_definitions");
		BoardBalancingModel.BalancingBoardMatchers = BalancingMatchesParser.Parse(BoardBalancingModel);
        BoardBalancingModel.BalancingEffectSettings = BalancingEffectsParser.Parse(BoardBalancingModel);
	}

}
