// Stand-in for strange ioc (injector extension): IInjectionBinder/IInjectionBinding/IInjector, a binder keeping bindings per type
// (with the cross-context binder shared by all contexts behind it) and an injector filling [Inject] setters.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;

namespace strange.extensions.injector.api
{
	public interface IInjectionBinder
	{
		IInjector injector { get; }
		IInjectionBinding Bind<T>();
		IInjectionBinding GetBinding<T>();
		T GetInstance<T>();
		T GetInstance<T>(object name);
		void Unbind<T>();
	}

	public interface IInjectionBinding
	{
		IInjectionBinding To<T>();
		IInjectionBinding To(object value);
		IInjectionBinding ToSingleton();
		IInjectionBinding ToValue(object value);
		IInjectionBinding ToName(object name);
		IInjectionBinding CrossContext();
	}

	public interface IInjector
	{
		void Inject(object target);
		void Inject(object target, bool attemptConstructorInjection);
	}
}

namespace strange.extensions.injector
{
	using strange.extensions.injector.api;

	public class InjectionBinding : IInjectionBinding
	{
		internal readonly Type key;
		internal Type concrete;
		internal object value;
		internal object name;
		internal bool singleton;
		// Values are injected once, the first time they are handed out.
		internal bool injected;
		internal InjectionBinder owner;

		internal InjectionBinding(Type key, InjectionBinder owner) { this.key = key; this.owner = owner; concrete = key; }

		public IInjectionBinding To<T>() { concrete = typeof(T); return this; }
		public IInjectionBinding To(object value) { return ToValue(value); }
		public IInjectionBinding ToSingleton() { singleton = true; return this; }
		public IInjectionBinding ToValue(object value) { this.value = value; return this; }
		public IInjectionBinding ToName(object name) { this.name = name; return this; }

		// Moves the binding into the binder shared by every context.
		public IInjectionBinding CrossContext()
		{
			InjectionBinder shared = owner.m_crossContextBinder;
			if (shared != null)
			{
				owner.m_bindings[key].Remove(this);
				owner = shared;
				shared.Add(this);
			}
			return this;
		}
	}

	public class InjectionBinder : IInjectionBinder
	{
		// Bindings per bound type, in binding order; the name is set after Bind, so lookups match it then and take the latest.
		internal readonly Dictionary<Type, List<InjectionBinding>> m_bindings = new Dictionary<Type, List<InjectionBinding>>();
		// Looked in when this binder has no binding of its own (null for the shared binder itself).
		internal readonly InjectionBinder m_crossContextBinder;

		public IInjector injector { get; private set; }
		public InjectionBinder() : this(null) { }
		internal InjectionBinder(InjectionBinder crossContextBinder) { m_crossContextBinder = crossContextBinder; injector = new Injector(this); }
		public IInjectionBinding Bind<T>() { return Add(new InjectionBinding(typeof(T), this)); }

		internal InjectionBinding Add(InjectionBinding binding)
		{
			List<InjectionBinding> list;
			if (!m_bindings.TryGetValue(binding.key, out list))
				m_bindings[binding.key] = list = new List<InjectionBinding>();
			list.Add(binding);
			return binding;
		}

		public IInjectionBinding GetBinding<T>() { return Find(typeof(T), null); }
		public T GetInstance<T>() { return (T)GetInstance(typeof(T), null); }
		public T GetInstance<T>(object name) { return (T)GetInstance(typeof(T), name); }

		public void Unbind<T>()
		{
			List<InjectionBinding> list;
			if (m_bindings.TryGetValue(typeof(T), out list))
				list.RemoveAll(b => b.name == null);
		}

		internal InjectionBinding Find(Type type, object name)
		{
			List<InjectionBinding> list;
			if (m_bindings.TryGetValue(type, out list))
			{
				for (int i = list.Count - 1; i >= 0; i--)
					if (Equals(list[i].name, name))
						return list[i];
			}
			return m_crossContextBinder != null ? m_crossContextBinder.Find(type, name) : null;
		}

		// Value bindings give their value; others build the bound type (kept when singleton) and inject it with this binder.
		internal object GetInstance(Type type, object name)
		{
			InjectionBinding binding = Find(type, name);
			if (binding == null)
				throw new InvalidOperationException("strange: no binding for " + type.FullName + (name != null ? " named " + name : ""));
			if (binding.value != null)
			{
				if (!binding.injected && !binding.singleton)
				{
					binding.injected = true;
					injector.Inject(binding.value);
				}
				return binding.value;
			}
			object instance = Activator.CreateInstance(binding.concrete, true);
			if (binding.singleton)
				binding.value = instance;
			injector.Inject(instance);
			return instance;
		}
	}

	// Fills [Inject] properties (through any setter) from the binder, then runs the [PostConstruct] methods.
	public class Injector : IInjector
	{
		class Point { public MethodInfo setter; public Type type; public object name; }

		// What to inject into a type, found once per type.
		class Plan { public readonly List<Point> points = new List<Point>(); public readonly List<MethodInfo> postConstructs = new List<MethodInfo>(); }

		static readonly ConcurrentDictionary<Type, Plan> s_plans = new ConcurrentDictionary<Type, Plan>();

		readonly InjectionBinder m_binder;

		internal Injector(InjectionBinder binder) { m_binder = binder; }
		public void Inject(object target) { Inject(target, null); }

		// The target already exists, so there is no constructor left to inject; the flag changes nothing here.
		public void Inject(object target, bool attemptConstructorInjection) { Inject(target, null); }

		// Unnamed points whose type is in `values` (a signal's payload, a mediator's view) take the value from there.
		internal void Inject(object target, Dictionary<Type, object> values)
		{
			Plan plan = s_plans.GetOrAdd(target.GetType(), MakePlan);
			foreach (Point point in plan.points)
			{
				object value;
				if (point.name != null || values == null || !values.TryGetValue(point.type, out value))
					value = m_binder.GetInstance(point.type, point.name);
				point.setter.Invoke(target, BindingFlags.DoNotWrapExceptions, null, new object[] { value }, null);
			}
			foreach (MethodInfo method in plan.postConstructs)
				method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		static Plan MakePlan(Type type)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			Plan plan = new Plan();
			HashSet<MethodInfo> seen = new HashSet<MethodInfo>();
			for (Type t = type; t != null; t = t.BaseType)
			{
				foreach (PropertyInfo property in t.GetProperties(flags))
				{
					InjectAttribute inject = property.GetCustomAttribute<InjectAttribute>(true);
					MethodInfo setter = property.GetSetMethod(true);
					if (inject != null && setter != null && seen.Add(setter.GetBaseDefinition()))
						plan.points.Add(new Point { setter = setter, type = property.PropertyType, name = inject.name });
				}
				foreach (MethodInfo method in t.GetMethods(flags))
					if (method.IsDefined(typeof(PostConstructAttribute), true) && method.GetParameters().Length == 0 && seen.Add(method.GetBaseDefinition()))
						plan.postConstructs.Insert(0, method);
			}
			return plan;
		}
	}
}
