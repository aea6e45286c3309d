// Stand-in for strange ioc (mediation extension): View registering with its context, Mediator, and the view->mediator binder
// that adds the bound mediators to the view's GameObject, injects them with the view and removes them with it.
using System;
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.context.impl;
using strange.extensions.injector;
using strange.extensions.injector.api;

namespace strange.extensions.mediation.api
{
	// Marker for views a mediator can be bound to (also implemented by views that are not View).
	public interface IView { }

	public interface IMediationBinder
	{
		IMediationBinding Bind<V>();
		IMediationBinding BindView<V>();
	}

	public interface IMediationBinding
	{
		IMediationBinding To<M>();
		IMediationBinding ToAbstraction<I>();
	}
}

namespace strange.extensions.mediation.impl
{
	using strange.extensions.mediation.api;

	// Registers on Awake with the context of the nearest ContextView above it (or, with none, Context.firstContext);
	// when that ContextView has no context yet, it tries again on Start, then falling back to Context.firstContext.
	public class View : MonoBehaviour, IView
	{
		MVCSContext m_context;
		internal readonly List<Mediator> m_mediators = new List<Mediator>();

		protected virtual void Awake() { RegisterWithContext(false); }

		protected virtual void Start()
		{
			if (m_context == null)
				RegisterWithContext(true);
		}

		protected virtual void OnDestroy()
		{
			if (m_context != null)
				m_context.RemoveView(this);
			m_context = null;
		}

		void RegisterWithContext(bool finalTry)
		{
			for (Transform t = transform; t != null && m_context == null; t = t.parent)
			{
				ContextView contextView = t.gameObject.GetComponent<ContextView>();
				if (contextView != null)
					m_context = contextView.context as MVCSContext;
			}
			// Like strange: a view under no ready context waits for its Start to fall back on the first context
			if (m_context == null && finalTry)
				m_context = Context.firstContext as MVCSContext;
			if (m_context != null)
				m_context.AddView(this);
		}
	}

	public class Mediator : MonoBehaviour
	{
		public virtual void OnRegister() { }
		public virtual void OnRemove() { }
	}

	public class MediationBinding : IMediationBinding
	{
		internal readonly Type viewType;
		// The type the view is injected as into its mediators, besides its own type.
		internal Type abstraction;
		internal readonly List<Type> mediators = new List<Type>();

		internal MediationBinding(Type viewType) { this.viewType = viewType; abstraction = viewType; }
		public IMediationBinding To<M>() { mediators.Add(typeof(M)); return this; }
		public IMediationBinding ToAbstraction<I>() { abstraction = typeof(I); return this; }
	}

	public class MediationBinder : IMediationBinder
	{
		readonly Dictionary<Type, MediationBinding> m_bindings = new Dictionary<Type, MediationBinding>();
		readonly InjectionBinder m_injectionBinder;

		public MediationBinder(IInjectionBinder injectionBinder) { m_injectionBinder = (InjectionBinder)injectionBinder; }
		public IMediationBinding Bind<V>() { return BindView<V>(); }

		public IMediationBinding BindView<V>()
		{
			MediationBinding binding = new MediationBinding(typeof(V));
			m_bindings[typeof(V)] = binding;
			return binding;
		}

		// Injects the view, then adds each bound mediator to its GameObject, injects it (with the view) and registers it.
		internal void Register(View view)
		{
			Injector injector = (Injector)m_injectionBinder.injector;
			injector.Inject(view, null);
			MediationBinding binding;
			if (!m_bindings.TryGetValue(view.GetType(), out binding))
				return;
			Dictionary<Type, object> values = new Dictionary<Type, object>();
			values[binding.viewType] = view;
			values[binding.abstraction] = view;
			foreach (Type type in binding.mediators)
			{
				Mediator mediator = (Mediator)view.gameObject.AddComponent(type);
				view.m_mediators.Add(mediator);
				injector.Inject(mediator, values);
				mediator.OnRegister();
			}
		}

		internal void Remove(View view)
		{
			foreach (Mediator mediator in view.m_mediators.ToArray())
			{
				mediator.OnRemove();
				UnityEngine.Object.Destroy(mediator);
			}
			view.m_mediators.Clear();
		}
	}
}
