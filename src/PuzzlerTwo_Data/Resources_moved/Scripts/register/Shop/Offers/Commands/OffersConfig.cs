/**
 * Boot up offer commands and features
 */
using com.elroria.puzzlerone.common.startup.commands;

/// <summary>
/// Name is assigned before base.Execute(), so it is already set for everything the base command
/// runs.
/// </summary>
public class OffersConfig : BaseConfigCommand
{
    public override void Execute()
    {
        Name = "OffersConfig";

        base.Execute();
    }

    protected override void MapInjectorBindings()
    {
    }

    protected override void MapCommandBindings()
    {

    }
}
