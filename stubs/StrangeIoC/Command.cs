// Stand-in for strange ioc (command extension): Command, and the signal->command binder: binding a signal makes it a singleton
// in the context; each dispatch builds the bound commands, injects them (the payload by its declared types) and runs them.
using System;
using System.Collections.Generic;
using strange.extensions.injector;
using strange.extensions.injector.api;
using strange.extensions.signal.impl;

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

		bool m_retain;
		bool m_finished;
		// Called once when the command has finished (the next command of a sequence).
		internal Action m_onFinished;

		public virtual void Execute() { }

		// Keeps the command running after Execute until Release.
		public void Retain() { m_retain = true; }
		public void Release() { m_retain = false; Finish(); }

		internal void Run()
		{
			Execute();
			if (!m_retain)
				Finish();
		}

		void Finish()
		{
			if (m_finished)
				return;
			m_finished = true;
			if (m_onFinished != null)
				m_onFinished();
		}
	}

	public class CommandBinding : ICommandBinding
	{
		internal readonly BaseSignal signal;
		internal readonly List<Type> commands = new List<Type>();
		internal bool inSequence;
		readonly InjectionBinder m_injectionBinder;

		internal CommandBinding(BaseSignal signal, InjectionBinder injectionBinder) { this.signal = signal; m_injectionBinder = injectionBinder; }
		public ICommandBinding To<C>() { commands.Add(typeof(C)); return this; }
		public ICommandBinding InSequence() { inSequence = true; return this; }

		internal void OnDispatch(object[] payload)
		{
			Dictionary<Type, object> values = new Dictionary<Type, object>();
			for (int i = 0; i < payload.Length; i++)
				values[signal.payloadTypes[i]] = payload[i];
			Type[] commandTypes = commands.ToArray();
			if (inSequence)
				RunFrom(commandTypes, 0, values);
			else
				foreach (Type type in commandTypes)
					Create(type, values).Run();
		}

		// Runs the command at `index`; the next one starts when it finishes (at once, or at Release when retained).
		void RunFrom(Type[] commandTypes, int index, Dictionary<Type, object> values)
		{
			if (index >= commandTypes.Length)
				return;
			Command command = Create(commandTypes[index], values);
			command.m_onFinished = () => RunFrom(commandTypes, index + 1, values);
			command.Run();
		}

		Command Create(Type type, Dictionary<Type, object> values)
		{
			Command command = (Command)Activator.CreateInstance(type, true);
			((Injector)m_injectionBinder.injector).Inject(command, values);
			return command;
		}
	}

	public class CommandBinder : ICommandBinder
	{
		readonly Dictionary<Type, CommandBinding> m_bindings = new Dictionary<Type, CommandBinding>();
		readonly InjectionBinder m_injectionBinder;

		public CommandBinder(IInjectionBinder injectionBinder) { m_injectionBinder = (InjectionBinder)injectionBinder; }

		// Binds the signal as a singleton unless the context already has it, and listens to that instance.
		public ICommandBinding Bind<S>()
		{
			Unbind(typeof(S));
			if (m_injectionBinder.GetBinding<S>() == null)
				m_injectionBinder.Bind<S>().ToSingleton();
			CommandBinding binding = new CommandBinding((BaseSignal)(object)m_injectionBinder.GetInstance<S>(), m_injectionBinder);
			binding.signal.m_commandListeners.Add(binding.OnDispatch);
			m_bindings[typeof(S)] = binding;
			return binding;
		}

		public ICommandBinding GetBinding<S>() { CommandBinding binding; m_bindings.TryGetValue(typeof(S), out binding); return binding; }

		void Unbind(Type signalType)
		{
			CommandBinding binding;
			if (m_bindings.TryGetValue(signalType, out binding))
				binding.signal.m_commandListeners.Remove(binding.OnDispatch);
			m_bindings.Remove(signalType);
		}

		// The context is gone: its commands stop listening (signals bound cross-context outlive it).
		internal void OnRemove()
		{
			foreach (Type signalType in new List<Type>(m_bindings.Keys))
				Unbind(signalType);
		}
	}
}
