/*
 * Relays an ISocketService's connected, failed and lost events as its own, sends commands through
 * that service, and routes incoming commands to handlers registered by command ID. SocketService
 * calls OnMessageReceived for commands with a negative ID once this proxy is assigned to it. A
 * handler registered with Map receives only the payload bytes.
 */
using System;
using Core.Logging;
using System.Collections.Generic;


namespace Core.Net
{
	public class CoreNetworkProxy : ISocketServiceProxy
	{
		private readonly ICoreLogger logger = CoreLoggerFactory.GetLogger<SocketService>();

		ISocketService 	    _network;
		public CoreNetworkProxy(ISocketService socket)
		{
			_network = socket;
			_network.OnConnectedHandler += OnConnectSuccess;
			_network.OnConnectionFailedHandler += OnConnectFail;
			_network.OnConnectionLostHandler += OnConnectionLost;
		}


		#region ---< PROTOCOL IMPLEMENTATION >---

		public event OnConnectedHandler OnConnectedHandler;
		public event OnConnectionFailedHandler OnConnectionFailedHandler;
		public event OnConnectionLostHandler OnConnectionLostHandler;

		public void OnConnectSuccess()
		{
			OnConnectedHandler handler = OnConnectedHandler;

			if(handler != null)
			{
				handler();
			}
		}

		public void OnConnectFail(ConnectionError error)
		{

			OnConnectionFailedHandler handler = OnConnectionFailedHandler;
			if(handler != null)
			{
				handler(error);
			}
		}

		public void OnConnectionLost()
		{
			OnConnectionLostHandler handler = OnConnectionLostHandler;
			if(handler != null)
			{
				handler();
			}
		}

		public void OnMessageReceived(BinaryServerCommand cmd)
		{
			logger.Debug("Message received, ID: " + cmd.CommandID);
			Execute(cmd.CommandID, cmd.Payload);
		}

		public void Send(BinaryServerCommand cmd)
		{
			_network.Send(cmd);
		}

		public bool IsConnected { get { return _network.status.Equals(NetworkStatus.CONNECTED);} }

		#endregion


		private readonly Dictionary<int, Action<byte[]>> _map = new Dictionary<int, Action<byte[]>>();

		/// <summary>
		/// A second Map for the same ID replaces the earlier handler after a warning, so each
		/// command ID has at most one handler.
		/// </summary>
		public void Map(int command, Action<byte[]> action) 
		{
			if(_map.ContainsKey(command)) 
			{
				logger.Warn("ServerCommandMap cmd " + command + " is being overridden");
			}
			_map[command] = action;
		}

		/// <summary>
		/// Returns null rather than throwing for an unmapped ID, so callers must check before
		/// invoking the result.
		/// </summary>
		public Action<byte[]> GetMapping(int command)
		{
			if(!_map.ContainsKey(command)) 
			{	
				logger.Warn("ServerCommandMap cmd " + command + " is not mapped");
				return null;
			}
			return _map[command];
		}

		/// <summary>
		/// Unmapped commands are logged and dropped, so a message that arrives before its handler
		/// is mapped is lost.
		/// </summary>
		private void Execute(int command, byte[] data)
		{
			if(!_map.ContainsKey(command)) 
			{	
				logger.Warn("ServerCommandMap cmd " + command + " is not mapped");
				return;
			}
			_map[command](data);
		}



	}

}
