using Core.Commons.Modularity;
using Core.Logging;
using UnityEngine;

namespace Core.Net
{
	/// <summary>
	/// Installs the connection to the game server: a TCP <see cref="BinarySocket"/> framed by the <see cref="LEBAProtocol"/>.
	/// 
	/// The module provides an <see cref="ISocketService"/> (commands with a negative ID go to the
	/// <see cref="ISocketServiceProxy"/> it provides as well) and pumps it every frame.
	/// </summary>
	public class CoreNetworkModule : CoreModule
	{
		private BinarySocket _socket;
		private SocketService _service;
		private CoreNetworkProxy _proxy;

		private ICoreLogger logger = CoreLoggerFactory.GetLogger<CoreNetworkModule>();

		public override void Initialize(IDependencyMapper mapper)
		{
			logger.Debug("Creating socket service");

			_socket = new BinarySocket();
			_service = new SocketService(new LEBAProtocol(_socket));
			_proxy = new CoreNetworkProxy(_service);
			_service.CoreNetworkProxy = _proxy;

			mapper.Map<ISocketService>(_service, Name);
			mapper.Map<ISocketServiceProxy>(_proxy, Name);
		}

		public override void ResolveModuleDependencies(IDependencyProvider provider)
		{
		}

		/// <summary>
		/// Dispatches the received commands and raises the connection events on the main thread.
		/// </summary>
		public override void Update()
		{
			if (_service != null)
				_service.OnFrameUpdate(Time.deltaTime);
		}

		public override void UnInitialize(IDependencyUnmapper unmapper)
		{
			unmapper.Unmap<ISocketService>(Name);
			unmapper.Unmap<ISocketServiceProxy>(Name);
			OnDestroy();
		}

		/// <summary>
		/// Stops the worker thread of the protocol and closes the socket.
		/// </summary>
		public override void OnDestroy()
		{
			if (_service != null)
			{
				_service.Dispose();
				_socket.Dispose();

				_service = null;
				_proxy = null;
				_socket = null;
			}
		}
	}
}
