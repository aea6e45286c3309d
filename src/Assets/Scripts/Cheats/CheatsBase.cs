using Opencoding.CommandHandlerSystem;

/// <summary>
/// Base of the cheat classes: their [CommandHandler] methods become console commands while the object is registered.
/// </summary>
public abstract class CheatsBase
{
    protected CheatsBase()
    {
        CommandHandlers.RegisterCommandHandlers(this);
    }

    public void Unregister()
    {
        CommandHandlers.UnregisterCommandHandlers(this);
    }
}
