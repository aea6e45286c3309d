/*
 * Sets up dependency bindings for the saga map scene and ties the context to the game state stack.
 * The constructor pushes the SagaMap state only when the stack is still at Root, then always
 * registers the context with GameStatesManager. OnRemove undoes that registration and unregisters
 * the cheats. mapBindings runs the base bindings first and then the scene groups in a fixed order:
 * canvases, helpers, signals, mediators, commands, cheats, and finally the StartSignal command.
 */
using Assets.Scripts.com.elroria.Game.Board.Views;
using Assets.Scripts.com.elroria.Game.LevelMap.Views;
using Assets.Scripts.com.elroria.Game.MessageCenter;
using strange.extensions.injector.api;
using UnityEngine;

public class SagaMapContext : BaseContext
{
    public SagaMapContext(MonoBehaviour view) : base(view)
    {
        /*Load App if running from saga scene*/
        if(GameStatesManager.GetInstance().currentState == GameStates.Root)
        {
            GameStatesManager.GetInstance().Push(GameStates.SagaMap);
        }
        // Registration happens on every path, so the RemoveCotext call in OnRemove always has a
        // matching entry.
        GameStatesManager.GetInstance().AddContext(this);
    }

    public override void OnRemove()
    {
        GameStatesManager.GetInstance().RemoveCotext(this);
        // This resolves the singleton bound in MapCheats, so it relies on mapBindings having run.
        // It comes before base.OnRemove so the binding can still be resolved.
        injectionBinder.GetInstance<SagaMapCheats>().Unregister();
        base.OnRemove();
    }

    protected override void mapBindings()
    {
        // Base bindings must exist first: MapStartSignal extends the StartSignal binding through
        // GetBinding, and a null binding there would throw.
        base.mapBindings();
        PersistentObjects.Create();
        MapCanvas();
        MapHelpers();
        MapSignals();
        MapMediators();
        MapCommands();
        MapCheats();
        MapStartSignal();
    }

    private void MapCheats()
    {
        // The instance is resolved right after binding so the cheats object is built now rather
        // than on first injection. The returned value is discarded on purpose.
        injectionBinder.Bind<SagaMapCheats>().ToSingleton();
        injectionBinder.GetInstance<SagaMapCheats>();
    }

    void MapHelpers()
    {
        // It binds only when no binding exists yet, so a resources service bound earlier is kept
        // and not replaced.
        if (injectionBinder.GetBinding<IResourcesService>() == null)
            injectionBinder.Bind<IResourcesService>().To<ResourcesService>().ToSingleton();
    }

    void MapSignals()
    {
        // Each signal is a singleton so every mediator and command injecting it gets the same
        // instance, and a dispatch reaches all listeners.
        injectionBinder.Bind<SagaMapLoadedSignal>().ToSingleton();
        injectionBinder.Bind<OpenEpisodeSignal>().ToSingleton();
        injectionBinder.Bind<SagaMapPositionUpdateSignal>().ToSingleton();
        injectionBinder.Bind<BindMapToTargetSignal>().ToSingleton();
        injectionBinder.Bind<UnbindMapSignal>().ToSingleton();
        injectionBinder.Bind<LockMapSignal>().ToSingleton();
        injectionBinder.Bind<FocusMapOnPointSignal>().ToSingleton();
        injectionBinder.Bind<MoveMapToPointSignal>().ToSingleton();
        injectionBinder.Bind<SelectLevelSignal>().ToSingleton();
        
    }

    private void MapMediators()
    {
        // AvatarView is bound as a plain injectable type with no mediator.
        injectionBinder.Bind<AvatarView>();
        mediationBinder.Bind<MapView>().To<MapMediator>();
        mediationBinder.Bind<EpisodeView>().To<EpisodeMediator>();
        mediationBinder.Bind<LevelNodeView>().To<LevelNodeMediator>();
        mediationBinder.Bind<HardCurrencyPanelView>().To<HardCurrencyPanelMediator>();
        mediationBinder.Bind<LivesPanelView>().To<LivesPanelMediator>();
        mediationBinder.Bind<SettingsButtonView>().To<SettingsButtonMediator>();
        mediationBinder.Bind<SocialButtonView>().To<SocialButtonMediator>();
        mediationBinder.Bind<FriendsAvatarView>().To<FriendsAvatarMediator>();
        mediationBinder.Bind<XPromoPanelView>().To<XPromoPanelMediator>();
        // With ToAbstraction, the mediator is injected with the interface rather than the concrete
        // view class.
        mediationBinder.BindView<MessageCenterPanelView>().ToAbstraction<IMessageCenterPanelView>().To<MessageCenterPanelViewMediator>();
        mediationBinder.BindView<MessageCenterListItemRenderer>().ToAbstraction<IMessageCenterListItemRenderer>().To<MessageCenterListItemRendererMediator>();
        mediationBinder.BindView<OfferPanelView>().ToAbstraction<IOfferPanelView>().To<OfferPanelViewMediator>();
        mediationBinder.BindView<StarterPackListItemRenderer>().ToAbstraction<IStarterPackListItemRenderer>().To<StarterPackListItemRendererMediator>();
    }

    private void MapCommands()
    {
        // Dispatching SelectLevelSignal runs SelectLevelCommand, which is injected with the
        // signal's BalancingLevelNodeVo payload.
        commandBinder.Bind<SelectLevelSignal>().To<SelectLevelCommand>();
        commandBinder.Bind<AcceptAllMessagesSignal>().To<AcceptAllMessagesCommand>();
        commandBinder.Bind<ReadAllMessagesSignal>().To<ReadAllMessagesCommand>();
    }
    
    void MapStartSignal()
    {
        // PlayMapMusicCommand is appended to the existing StartSignal binding and runs as part of
        // its sequence.
        commandBinder.GetBinding<StartSignal>().To<PlayMapMusicCommand>().InSequence();
    }

    private void MapCanvas()
    {
        // Each CanvasLabel found in the loaded scene binds its canvas GameObject under its Label.
        // Injections can then ask for a canvas by name.
        CanvasLabel[] canvasElements = GameObject.FindObjectsOfType<CanvasLabel>();
        foreach (CanvasLabel canvasElement in canvasElements)
        {
            injectionBinder.Bind<GameObject>().ToValue(canvasElement.CanvasTransform.gameObject).ToName(canvasElement.Label);
        }
    }
}
