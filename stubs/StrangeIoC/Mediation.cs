// Stand-in for strange ioc (mediation extension): View, IView, Mediator, and the view->mediator binder keeping its bindings per view type.
using System;
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.injector.api;

namespace strange.extensions.mediation.api
{
	// Marker for views a mediator can be bound to (also implemented by views that are not View).
	public interface IView
	{
	}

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

	// Registering with the context on Awake/Start and leaving it on OnDestroy is not done yet.
	public class View : MonoBehaviour, IView
	{
		protected virtual void Awake()
		{
		}

		protected virtual void Start()
		{
		}

		protected virtual void OnDestroy()
		{
		}
	}

	public class Mediator : MonoBehaviour
	{
		public virtual void OnRegister()
		{
		}

		public virtual void OnRemove()
		{
		}
	}

	public class MediationBinding : IMediationBinding
	{
		internal readonly Type viewType;
		// The type the view is injected as into its mediators (the view type itself unless ToAbstraction).
		internal Type abstraction;
		internal readonly List<Type> mediators = new List<Type>();

		internal MediationBinding(Type viewType)
		{
			this.viewType = viewType;
			abstraction = viewType;
		}

		public IMediationBinding To<M>()
		{
			mediators.Add(typeof(M));
			return this;
		}

		public IMediationBinding ToAbstraction<I>()
		{
			abstraction = typeof(I);
			return this;
		}
	}

	public class MediationBinder : IMediationBinder
	{
		readonly Dictionary<Type, MediationBinding> m_bindings = new Dictionary<Type, MediationBinding>();
		readonly IInjectionBinder m_injectionBinder;

		public MediationBinder(IInjectionBinder injectionBinder)
		{
			m_injectionBinder = injectionBinder;
		}

		public IMediationBinding Bind<V>()
		{
			return BindView<V>();
		}

		public IMediationBinding BindView<V>()
		{
			MediationBinding binding = new MediationBinding(typeof(V));
			m_bindings[typeof(V)] = binding;
			return binding;
		}
	}
}
