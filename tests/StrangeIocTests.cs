using System.Collections.Generic;
using strange.extensions.command.impl;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using strange.extensions.mediation.impl;
using UnityEngine;
using Xunit;

// The injection rules the game's contexts, commands and mediators rest on.
[Collection("Contexts")]
public class StrangeIocTests
{
	public StrangeIocTests()
	{
		Context.firstContext = null;
		Log.Clear();
	}

	static MVCSContext NewContext(string name)
	{
		return new MVCSContext(new GameObject(name).AddComponent<ContextView>());
	}

	[Fact]
	public void NamedBindingsTakeStringAndEnumNames()
	{
		var context = NewContext("Board");
		var pool = new GameObject("pool");
		var container = new GameObject("container");
		context.injectionBinder.Bind<GameObject>().ToValue(pool).ToName("BoardPiecePool");
		context.injectionBinder.Bind<GameObject>().ToValue(container).ToName(Element.Container);

		var user = new NamedUser();
		context.injectionBinder.injector.Inject(user, false);

		Assert.Same(pool, user.Pool);
		Assert.Same(container, user.ContainerRead);
	}

	[Fact]
	public void ChildContextSeesCrossContextSingletonOfTheFirstContext()
	{
		var root = NewContext("Root");
		root.injectionBinder.Bind<Counter>().ToSingleton().CrossContext();
		var child = NewContext("SagaMap");
		child.injectionBinder.Bind<NamedUser>().ToSingleton();

		Assert.Same(root.injectionBinder.GetInstance<Counter>(), child.injectionBinder.GetInstance<Counter>());
		Assert.Null(root.injectionBinder.GetBinding<NamedUser>());
	}

	[Fact]
	public void PostConstructRunsOnEveryInject()
	{
		var context = NewContext("Root");
		var counter = new Counter();

		context.injectionBinder.injector.Inject(counter);
		context.injectionBinder.injector.Inject(counter, false);

		Assert.Equal(2, counter.PostConstructs);
		Assert.Same(context.injectionBinder, counter.Binder);
	}

	[Fact]
	public void SignalPayloadIsInjectedIntoTheCommandByType()
	{
		var context = NewContext("SagaMap");
		context.commandBinder.Bind<LoadLevelSignal>().To<RecordLevelCommand>();

		context.injectionBinder.GetInstance<LoadLevelSignal>().Dispatch("Level_12", 12);

		Assert.Equal(new[] { "Level_12 12" }, Log.Lines);
	}

	[Fact]
	public void InSequenceStartsTheNextCommandAtTheRetainedOnesRelease()
	{
		new SequenceContext(new GameObject("Board").AddComponent<ContextView>());

		Assert.Equal(new[] { "retained" }, Log.Lines);
		RetainingCommand.Last.Release();
		Assert.Equal(new[] { "retained", "second" }, Log.Lines);
	}

	[Fact]
	public void MediatorComesAndGoesWithItsView()
	{
		var root = NewContext("Root");
		root.mediationBinder.Bind<DialogView>().To<DialogMediator>();
		var scene = NewContext("Board");
		scene.mediationBinder.BindView<PanelView>().ToAbstraction<IPanelView>().To<PanelMediator>();

		var panelObject = new GameObject("panel");
		panelObject.transform.SetParent(scene.contextView.transform);
		var panel = panelObject.AddComponent<PanelView>();
		var dialog = new GameObject("dialog").AddComponent<DialogView>();
		Assert.Null(dialog.GetComponent<DialogMediator>());
		PlayerLoop.Frame(0.1f); // a view under no context falls back on the first one at its Start

		var mediator = panelObject.GetComponent<PanelMediator>();
		Assert.Same(panel, mediator.View);
		Assert.Same(panel, mediator.Abstraction);
		Assert.NotNull(dialog.GetComponent<DialogMediator>());
		Object.DestroyImmediate(panelObject);
		Assert.Equal(new[] { "panel registered", "dialog registered", "panel removed" }, Log.Lines);
	}

	static class Log
	{
		public static readonly List<string> Lines = new List<string>();
		public static void Clear() { Lines.Clear(); }
	}

	enum Element { Container }

	class NamedUser
	{
		[Inject("BoardPiecePool")] public GameObject Pool { get; set; }
		[Inject(Element.Container)] public GameObject Container { private get; set; }
		public GameObject ContainerRead { get { return Container; } }
	}

	class Counter
	{
		[Inject] public IInjectionBinder Binder { get; set; }
		public int PostConstructs;
		[PostConstruct] public void Init() { PostConstructs++; }
	}

	class RecordLevelCommand : Command
	{
		[Inject] public string LevelName { get; set; }
		[Inject] public int LevelId { get; set; }
		public override void Execute() { Log.Lines.Add(LevelName + " " + LevelId); }
	}

	class RetainingCommand : Command
	{
		public static RetainingCommand Last;
		public override void Execute() { Last = this; Retain(); Log.Lines.Add("retained"); }
	}

	class SecondCommand : Command
	{
		public override void Execute() { Log.Lines.Add("second"); }
	}

	class SequenceContext : BaseContext
	{
		public SequenceContext(MonoBehaviour view) : base(view) { }

		protected override void mapBindings()
		{
			base.mapBindings();
			commandBinder.GetBinding<StartSignal>().To<RetainingCommand>().To<SecondCommand>().InSequence();
		}
	}

	interface IPanelView { }
	class PanelView : View, IPanelView { }
	class DialogView : View { }

	class PanelMediator : Mediator
	{
		[Inject] public PanelView View { get; set; }
		[Inject] public IPanelView Abstraction { get; set; }
		public override void OnRegister() { Log.Lines.Add("panel registered"); }
		public override void OnRemove() { Log.Lines.Add("panel removed"); }
	}

	class DialogMediator : Mediator
	{
		public override void OnRegister() { Log.Lines.Add("dialog registered"); }
	}
}
