/*
 * Presents one connection protocol to the rest of the program. It relays the protocol's connected,
 * disconnected, failed, lost and unsent-messages events as its own, filters Connect, Disconnect
 * and Send by the current status, and hands out OnFrameUpdate for a per-frame loop. Each
 * OnFrameUpdate call first drains every message the protocol has queued, sending negative command
 * IDs to the assigned proxy and the rest to OnMessageReceivedHandler, then calls the protocol's
 * Update. Nothing is dispatched unless OnFrameUpdate runs regularly, and CoreNetworkProxy must be
 * set for negative-ID commands to reach any handler.
 */
using System;
using Core.Logging;
using System.Collections.Generic;

namespace Core.Net
{
    public class SocketService : ISocketService, IDisposable
    {
		private IConnectionProtocol _protocol;
		private ISocketServiceProxy _coreNetworkProxy;
		private ICoreLogger logger = CoreLoggerFactory.GetLogger<SocketService>();

		public event OnConnectedHandler 			OnConnectedHandler;
		public event OnDisconnectedHandler 			OnDisconnectedHandler;
		public event OnConnectionFailedHandler 		OnConnectionFailedHandler;
		public event OnConnectionLostHandler 		OnConnectionLostHandler;
		public event OnUnsentMessagesHandler 		OnUnsentMessagesHandler;
		public event OnMessageReceivedHandler 		OnMessageReceivedHandler;
        
		/// <summary>
		/// Read from the protocol on every access, so each status check below sees the protocol's
		/// current value.
		/// </summary>
		public NetworkStatus status { get {return _protocol.Status;}}
		public ISocketServiceProxy CoreNetworkProxy { set { _coreNetworkProxy = value;}}
		/// <summary>
		/// Hands out the private OnUpdate as a delegate so the owner can call it each frame.
		/// </summary>
		public Action<float> OnFrameUpdate { get { return OnUpdate;}}

        public SocketService(IConnectionProtocol protocol)
        {
			_protocol = protocol;

			// Subscribed once here; the handlers below only log and raise this service's matching
			// event.
			_protocol.OnConnectedHandler += OnConnectSuccess;
			_protocol.OnConnectionFailedHandler += OnConnectionFail;
			_protocol.OnConnectionLostHandler += OnConnectionLost;
			_protocol.OnDisconnectedHandler += OnDisconnectSuccess;
			_protocol.OnUnsentMessagesHandler += OnUnsentMessages;
        }

		/// <summary>
		/// Goes ahead only when status is none of DISCONNECTING, CONNECTING or CONNECTED, for
		/// example DISCONNECTED; otherwise the call is ignored with a log line and raises no event.
		/// </summary>
		public void Connect(string host, int port)
		{
			if(status == NetworkStatus.DISCONNECTING)
			{
				logger.Warn("Socket Service is currently disconnecting --> please wait for disconnection success handler before trying to connect ");
				return;
			}
			if(status == NetworkStatus.CONNECTING)
			{
				logger.Debug("Socket Service is already trying to connect");
				return;
			}
			if(status == NetworkStatus.CONNECTED)
			{
				logger.Debug("Socket Service is already connected");
				return;
			}

			logger.Debug("Socket Service will now try connecting");
			
			_protocol.Connect(host, port);
		}

		/// <summary>
		/// Mirrors Connect: ignored while disconnecting, while connecting, or when already
		/// disconnected, so a connect in progress cannot be cancelled through here.
		/// </summary>
		public void Disconnect(bool terminateWithoutMercy = false)
		{
			if(status == NetworkStatus.DISCONNECTING)
			{
				logger.Debug("Socket Service is already trying to disconnect");
				return;
			}

			if(status == NetworkStatus.CONNECTING)
			{
				logger.Warn("Socket Service is currently connecting --> please wait for connection success handler before trying to disconnect ");
				return;
			}

			if(status == NetworkStatus.DISCONNECTED)
			{
				logger.Debug("Socket Service is already disconnected");
				return;
			}
			logger.Debug("Socket Service will now disconnect");
			_protocol.Disconnect(terminateWithoutMercy);
		}

		/// <summary>
		/// Messages sent while not CONNECTED are dropped after a debug log; they are not queued for
		/// later.
		/// </summary>
		public void Send(BinaryServerCommand cmd)
		{
			if(status.Equals(NetworkStatus.CONNECTED))
				_protocol.Send(cmd);
			else
				logger.Debug("Cannot send message " + cmd.Payload + " because Socket is  in status: " + status.ToString());
		}

		public void Dispose()
		{
			logger.Debug("Disposing socket service!");
			_protocol.Dispose();
		}

		public bool IsConnected { get {return status == NetworkStatus.CONNECTED;} }

		#region ---< Event invocators >---
		protected virtual void OnConnectionSuccessInvocator()
		{
			OnConnectedHandler handler = OnConnectedHandler;
			if(handler != null)
				handler();
		}

		protected virtual void OnDisconnectionSuccessInvocator()
		{
			OnDisconnectedHandler handler = OnDisconnectedHandler;
			if(handler != null)
				handler();
		}

		protected virtual void OnMessageReceivedInvocator(BinaryServerCommand msg)
		{
			// Command IDs of zero and above go to subscribers; negative IDs go only to the proxy
			// and are dropped without a log when none is set.
			if(msg.CommandID >= 0)
			{
				OnMessageReceivedHandler handler = OnMessageReceivedHandler;
				if(handler != null)
					handler(msg);
			}
			else if(_coreNetworkProxy != null)
			{
				_coreNetworkProxy.OnMessageReceived(msg);
			}
		}

		protected virtual void OnConnectionLostInvocator()
		{
			OnConnectionLostHandler handler = OnConnectionLostHandler;
			if(handler != null)
			{
				handler();
			}
		}

		protected virtual void OnConnectionFailInvocator(ConnectionError error)
		{
			OnConnectionFailedHandler handler = OnConnectionFailedHandler;
			if(handler != null)
			{
				handler(error);
			}
		}

		private void OnUnsentMessagesInvocator(Queue<BinaryServerCommand> unsentQueue)
		{
			OnUnsentMessagesHandler handler = OnUnsentMessagesHandler;
			if(handler != null)
				handler(unsentQueue);
		}
		#endregion
        
		#region ---< PROTOCOL IMPLEMENTATION >---
		private void OnDisconnectSuccess()
        {
            logger.Debug("SocketService disconnected.");
 			OnDisconnectionSuccessInvocator();
        }

		private void OnConnectSuccess()
		{
			logger.Debug("SocketService connected.");
			OnConnectionSuccessInvocator();
		}

		private void OnConnectionFail(ConnectionError error)
		{
			logger.Debug("Connection failed: " + error.message + " ( " + error.code + " )");
			OnConnectionFailInvocator(error);
		}

		private void OnConnectionLost()
		{
			logger.Debug("SocketService lost connection!");
			OnConnectionLostInvocator();
		}

		private void OnUnsentMessages(Queue<BinaryServerCommand> unsentMessages)
		{
			
			OnUnsentMessagesInvocator(unsentMessages);
		}
        
		/// <summary>
		/// Messages are drained before Update runs, so everything already queued is delivered in
		/// this call even if Update then reports a lost or failed connection.
		/// </summary>
		private void OnUpdate(float deltaTime)
		{
			BinaryServerCommand binaryServerCommand = _protocol.GetNextQueuedMessage();

			while(binaryServerCommand != null)
			{
				OnMessageReceivedInvocator(binaryServerCommand);
				binaryServerCommand = _protocol.GetNextQueuedMessage();
			}


			_protocol.Update();
		}
		#endregion
	}

}
