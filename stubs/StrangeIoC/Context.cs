// Stand-in for strange ioc (context extension): IContext, Context, CrossContext, MVCSContext and ContextView.
using UnityEngine;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.injector;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;

namespace strange.extensions.context.api
{
	public interface IContext
	{
		void OnRemove();
	}
}

namespace strange.extensions.context.impl
{
	using strange.extensions.context.api;

	// Startup order: addCoreComponents in the constructor, then (with autoStartup) Start: mapBindings, postBindings, Launch.
	public class Context : IContext
	{
		// The first context made; its cross-context binder is shared by all, and views with no ContextView parent fall back to it.
		public static IContext firstContext;

		public MonoBehaviour contextView { get; private set; }

		public Context(MonoBehaviour view, bool autoStartup)
		{
			if (firstContext == null)
				firstContext = this;
			contextView = view;
			// Set early, so views awaking while the context maps its bindings find it.
			ContextView holder = view as ContextView;
			if (holder != null)
				holder.context = this;
			addCoreComponents();
			if (autoStartup)
				Start();
		}

		protected virtual void addCoreComponents() { }

		public virtual void Start() { mapBindings(); postBindings(); Launch(); }

		protected virtual void mapBindings() { }
		protected virtual void postBindings() { }
		public virtual void Launch() { }

		public virtual void OnRemove()
		{
			if (firstContext == this)
				firstContext = null;
		}
	}

	public class CrossContext : Context
	{
		public IInjectionBinder injectionBinder { get; private set; }
		public CrossContext(MonoBehaviour view, bool autoStartup) : base(view, autoStartup) { }

		// The first context makes the shared binder, later ones look into it; the binder binds itself, so [Inject] IInjectionBinder works.
		protected override void addCoreComponents()
		{
			base.addCoreComponents();
			CrossContext first = firstContext as CrossContext;
			InjectionBinder shared = first != null && first != this ? ((InjectionBinder)first.injectionBinder).m_crossContextBinder : new InjectionBinder();
			injectionBinder = new InjectionBinder(shared);
			injectionBinder.Bind<IInjectionBinder>().ToValue(injectionBinder);
		}
	}

	public class MVCSContext : CrossContext
	{
		public ICommandBinder commandBinder { get; private set; }
		public IMediationBinder mediationBinder { get; private set; }
		public MVCSContext(MonoBehaviour view, bool autoStartup) : base(view, autoStartup) { }

		protected override void addCoreComponents()
		{
			base.addCoreComponents();
			commandBinder = new CommandBinder(injectionBinder);
			mediationBinder = new MediationBinder(injectionBinder);
			injectionBinder.Bind<ICommandBinder>().ToValue(commandBinder);
			injectionBinder.Bind<IMediationBinder>().ToValue(mediationBinder);
		}

		public override void OnRemove() { ((CommandBinder)commandBinder).OnRemove(); base.OnRemove(); }
		internal void AddView(View view) { ((MediationBinder)mediationBinder).Register(view); }
		internal void RemoveView(View view) { ((MediationBinder)mediationBinder).Remove(view); }
	}

	public class ContextView : MonoBehaviour
	{
		public IContext context;

		// Unity calls this when the scene holding the view unloads.
		void OnDestroy()
		{
			if (context != null)
				context.OnRemove();
		}
	}
}
