// Stand-in for strange ioc (injector extension): IInjectionBinder/IInjectionBinding/IInjector and a small binder keeping bindings per type.
using System;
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
		internal bool crossContext;

		internal InjectionBinding(Type key)
		{
			this.key = key;
			concrete = key;
		}

		public IInjectionBinding To<T>()
		{
			concrete = typeof(T);
			return this;
		}

		public IInjectionBinding To(object value)
		{
			return ToValue(value);
		}

		public IInjectionBinding ToSingleton()
		{
			singleton = true;
			return this;
		}

		public IInjectionBinding ToValue(object value)
		{
			this.value = value;
			return this;
		}

		public IInjectionBinding ToName(object name)
		{
			this.name = name;
			return this;
		}

		// Marks the binding as shared with the other contexts (sharing itself is not done yet).
		public IInjectionBinding CrossContext()
		{
			crossContext = true;
			return this;
		}
	}

	public class InjectionBinder : IInjectionBinder
	{
		// Bindings per bound type, in binding order; the name is set after Bind, so lookups match it then and take the latest.
		readonly Dictionary<Type, List<InjectionBinding>> m_bindings = new Dictionary<Type, List<InjectionBinding>>();

		public IInjector injector { get; private set; }

		public InjectionBinder()
		{
			injector = new Injector(this);
		}

		public IInjectionBinding Bind<T>()
		{
			List<InjectionBinding> list;
			if (!m_bindings.TryGetValue(typeof(T), out list))
			{
				list = new List<InjectionBinding>();
				m_bindings[typeof(T)] = list;
			}
			InjectionBinding binding = new InjectionBinding(typeof(T));
			list.Add(binding);
			return binding;
		}

		public IInjectionBinding GetBinding<T>()
		{
			return Find(typeof(T), null);
		}

		public T GetInstance<T>()
		{
			return (T)GetInstance(typeof(T), null);
		}

		public T GetInstance<T>(object name)
		{
			return (T)GetInstance(typeof(T), name);
		}

		public void Unbind<T>()
		{
			List<InjectionBinding> list;
			if (m_bindings.TryGetValue(typeof(T), out list))
				list.RemoveAll(b => b.name == null);
		}

		internal InjectionBinding Find(Type type, object name)
		{
			List<InjectionBinding> list;
			if (!m_bindings.TryGetValue(type, out list))
				return null;
			for (int i = list.Count - 1; i >= 0; i--)
			{
				if (Equals(list[i].name, name))
					return list[i];
			}
			return null;
		}

		// Value bindings give their value; others build the bound type (kept when singleton) and inject it.
		internal object GetInstance(Type type, object name)
		{
			InjectionBinding binding = Find(type, name);
			if (binding == null)
				throw new InvalidOperationException("strange: no binding for " + type.FullName + (name != null ? " named " + name : ""));
			if (binding.value != null)
				return binding.value;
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
		readonly InjectionBinder m_binder;

		internal Injector(InjectionBinder binder)
		{
			m_binder = binder;
		}

		public void Inject(object target)
		{
			Inject(target, true);
		}

		// The target already exists, so there is no constructor left to inject; the flag changes nothing here.
		public void Inject(object target, bool attemptConstructorInjection)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			Type type = target.GetType();
			for (Type t = type; t != null; t = t.BaseType)
			{
				foreach (PropertyInfo property in t.GetProperties(flags))
				{
					InjectAttribute inject = property.GetCustomAttribute<InjectAttribute>(true);
					MethodInfo setter = property.GetSetMethod(true);
					if (inject != null && setter != null)
						setter.Invoke(target, new object[] { m_binder.GetInstance(property.PropertyType, inject.name) });
				}
			}
			foreach (MethodInfo method in type.GetMethods(flags & ~BindingFlags.DeclaredOnly))
			{
				if (method.GetCustomAttribute<PostConstructAttribute>(true) != null && method.GetParameters().Length == 0)
					method.Invoke(target, null);
			}
		}
	}
}
