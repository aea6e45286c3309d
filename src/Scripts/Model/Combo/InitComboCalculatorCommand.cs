/*
 * Registers every combo definition from the balancing model with the combo calculator, once, after
 * sorting them.
 */
using System.Collections.Generic;
using strange.extensions.command.impl;

public class InitComboCalculatorCommand : Command
{
	[Inject]
	public BoardBalancingModel BoardBalancingModel { get; set; }

	[Inject]
	public IComboTestCalculator ComboTestCalculator { get; set; }

	public override void Execute()
	{
		// Initialized is set before registering, so a later run adds no duplicate helpers.
		if (!ComboTestCalculator.Initialized)
		{
			ComboTestCalculator.Initialized = true;
			List<BalancingDefinitionsComboVO> combos = BoardBalancingModel.BalancingBoardDefinitions.Combos;
			// Sorts the model's own list in place by the definitions' comparison; this order
			// becomes match priority.
			combos.Sort();
			for (int i = 0; i < combos.Count; i++)
			{
				BalancingDefinitionsComboVO balancingComboVO = combos[i];
				ComboTestCalculator.RegisterCombo(balancingComboVO);
			}
		}
	}
}
