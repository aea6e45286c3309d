/*
 * Runs a fixed set of injected board subsystems as one updatable group. After injection,
 * Initialize subscribes to the end-level signal and clears any subsystems already registered. It
 * then registers the seven injected subsystems in a set order, initializes each one and leaves the
 * group disabled. Update ticks each subsystem in registration order, but only once Enable has been
 * called and until the end-level signal fires.
 */
using strange.extensions.injector;
using System.Collections.Generic;


public class BoardSystems : IUpdatable
{
    /// <summary>
    /// Registration order in this list is the order subsystems are ticked each frame.
    /// </summary>
    private readonly List<IUpdatable> _subsystemList = new List<IUpdatable>();

    [Inject]
    public IBoardGravitySystem BoardGravitySystem
    {
        get;
        set;
    }

    [Inject]
    public IBoardEffectSystem BoardEffectSystem
    {
        get;
        set;
    }

    [Inject]
    public IBoardMover BoardMover
    {
        get;
        set;
    }

    [Inject]
    public IHintSystem HintSystem
    {
        get;
        set;
    }

    [Inject]
    public IBoardStateManager BoardStateManager
    {
        get;
        set;
    }

    [Inject]
    public ILastHurrah LastHurrah
    {
        get;
        set;
    }

    [Inject]
    public ITutorialSystem TutorialSystem
    {
        get;
        set;
    }

    [Inject]
    public EndLevelSignal EndLevelSignal
    {
        get;
        set;
    }

    public bool Disabled
    {
        get;
        set;
    }

    [PostConstruct]
    public void Initialize()
    {
        // Ending the level switches off the whole group at once, without touching any subsystem's
        // own Disabled flag.
        EndLevelSignal.AddListener(Disable);

        if (!Disabled)
        {
            Destroy();
        }

        RegisterSubsystems();
        InitializeSystems();
        // The group starts disabled, so Update does nothing until Enable is called.
        Disabled = true;
    }

    public void Destroy()
    {
        foreach (IUpdatable subsystem in _subsystemList)
        {
            subsystem.Destroy();
        }

        _subsystemList.Clear();
    }

    public void Enable()
    {
        Disabled = false;
    }

    public void Disable()
    {
        Disabled = true;
    }

    public void Update(float deltaTime)
    {
        if (!Disabled)
        {
            foreach (IUpdatable subsystem in _subsystemList)
            {
                // Each subsystem's own flag is also checked, so one subsystem can be paused while
                // the rest keep running.
                if (!subsystem.Disabled)
                    subsystem.Update(deltaTime);
            }
        }
    }

    private void RegisterSubsystems()
    {
        // The tutorial ticks first, then effects, movement, gravity, hints and board state, with
        // LastHurrah last.
        _subsystemList.Add(TutorialSystem);

        _subsystemList.Add(BoardEffectSystem);


        _subsystemList.Add(BoardMover);
        _subsystemList.Add(BoardGravitySystem);
        _subsystemList.Add(HintSystem);

        _subsystemList.Add(BoardStateManager);

        _subsystemList.Add(LastHurrah);
    }

    private void InitializeSystems()
    {
        foreach (IUpdatable subsystem in _subsystemList)
        {
            subsystem.Initialize();
        }
    }

    /// <summary>
    /// An added subsystem updates after LastHurrah and is initialized here, because
    /// InitializeSystems does not run again for it.
    /// </summary>
    public void Add(IUpdatable subsystem)
    {
        _subsystemList.Add(subsystem);
        subsystem.Initialize();
    }
}
