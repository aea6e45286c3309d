/*
 * Parses shape definitions from the gameplay definitions resource and adds them to the board
 * balancing model, as the first step of the board's start sequence.
 */
using strange.extensions.command.impl;

public class LoadAndParseGameplayDefinitionsCommand : Command
{
	[Inject]
	public BoardBalancingModel BoardBalancingModel { get; set; }
	[Inject]
	public IBalancingShapesParser BalancingShapesParser { get; set; }

	public override void Execute()
	{
		var shapeList = BalancingShapesParser.Parse("Config/Definitions/gameplay_definitions");
		BoardBalancingModel.AddShapeList(shapeList);
	}
}
