// Stand-in for strange ioc (command extension): Command, and the signal->command binder keeping its bindings per signal type.
using System;
using System.Collections.Generic;
using strange.extensions.injector.api;

namespace strange.extensions.command.api
{
	public interface ICommandBinder
	{
		ICommandBinding Bind<S>();
		ICommandBinding GetBinding<S>();
	}

	public interface ICommandBinding
	{
		ICommandBinding To<C>();
		ICommandBinding InSequence();
	}
}

namespace strange.extensions.command.impl
{
	using strange.extensions.command.api;

	public class Command
	{
		[Inject]
		public IInjectionBinder injectionBinder { get; set; }

		// True while the command holds itself open (Retain) until Release.
		internal bool retain;

		public virtual void Execute()
		{
		}

		public void Retain()
		{
			retain = true;
		}

		public void Release()
		{
			retain = false;
		}
	}

	public class CommandBinding : ICommandBinding
	{
		internal readonly Type signalType;
		internal readonly List<Type> commands = new List<Type>();
		internal bool inSequence;

		internal CommandBinding(Type signalType)
		{
			this.signalType = signalType;
		}

		public ICommandBinding To<C>()
		{
			commands.Add(typeof(C));
			return this;
		}

		public ICommandBinding InSequence()
		{
			inSequence = true;
			return this;
		}
	}

	// Keeps the commands bound to each signal type (running them on Dispatch is not done yet).
	public class CommandBinder : ICommandBinder
	{
		readonly Dictionary<Type, CommandBinding> m_bindings = new Dictionary<Type, CommandBinding>();
		readonly IInjectionBinder m_injectionBinder;

		public CommandBinder(IInjectionBinder injectionBinder)
		{
			m_injectionBinder = injectionBinder;
		}

		public ICommandBinding Bind<S>()
		{
			CommandBinding binding = new CommandBinding(typeof(S));
			m_bindings[typeof(S)] = binding;
			return binding;
		}

		public ICommandBinding GetBinding<S>()
		{
			CommandBinding binding;
			m_bindings.TryGetValue(typeof(S), out binding);
			return binding;
		}
	}
}
