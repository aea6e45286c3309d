using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Core.Logging;

namespace Core.Net
{
	/// <summary>
	/// A raw TCP socket connection.
	/// 
	/// Connect resolves the host and connects on its own thread, the status goes CONNECTING -> CONNECTED,
	/// or DISCONNECTED with a ConnectionError if that fails.
	/// Receive, Send and PollConnection are called by the LEBAProtocol worker thread and never block on reading;
	/// a connection closed or broken later only turns the status to DISCONNECTED (the protocol reports it as lost).
	/// Status and ConnectionError are changed under socket_lock, which the protocol holds while it checks them.
	/// </summary>
	public class BinarySocket : ISocketConnection
	{
		public static readonly object socket_lock = new object();

		private Socket _socket;
		private volatile NetworkStatus _status = NetworkStatus.NONE;

		private ICoreLogger logger = CoreLoggerFactory.GetLogger<BinarySocket>();

		public event OnDisconnectedHandler OnDisconnectedHandler;

		public ConnectionError ConnectionError { get; set; }

		public NetworkStatus Status
		{
			get { return _status; }
		}

		public void Connect(string host, int port)
		{
			lock(socket_lock)
			{
				ConnectionError = null;
				_status = NetworkStatus.CONNECTING;
			}

			logger.Debug("Connecting to " + host + ":" + port);

			//we don't want to freeze main thread, resolving and connecting run on their own thread
			Thread connectThread = new Thread(delegate() { ConnectSocket(host, port); });
			connectThread.IsBackground = true;
			connectThread.Start();
		}

		private void ConnectSocket(string host, int port)
		{
			IPAddress[] addresses;
			try
			{
				addresses = Dns.GetHostAddresses(host);
			}
			catch(Exception e)
			{
				OnConnectFailed(new ConnectionError(SocketConnectionErrors.INVALID_ENDPOINT, e.Message));
				return;
			}

			Socket socket = null;
			SocketException lastError = null;
			foreach(IPAddress address in addresses)
			{
				socket = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
				try
				{
					socket.Connect(address, port);
					break;
				}
				catch(SocketException e)
				{
					socket.Close();
					socket = null;
					lastError = e;
				}
			}

			if(socket == null)
			{
				SocketConnectionErrors code = lastError != null && lastError.SocketErrorCode == SocketError.TimedOut
					? SocketConnectionErrors.TIME_OUT : SocketConnectionErrors.SOCKET_ERROR;
				OnConnectFailed(new ConnectionError(code, lastError != null ? lastError.Message : "No address for " + host));
				return;
			}

			socket.NoDelay = true;

			lock(socket_lock)
			{
				if(_status != NetworkStatus.CONNECTING)
				{
					//disconnected while connecting
					socket.Close();
					return;
				}

				_socket = socket;
				_status = NetworkStatus.CONNECTED;
			}

			logger.Info("Connected to " + host + ":" + port);
		}

		private void OnConnectFailed(ConnectionError error)
		{
			logger.Warn("Connect failed: " + error.message);

			lock(socket_lock)
			{
				ConnectionError = error;
				_status = NetworkStatus.DISCONNECTED;
			}
		}

		public void Disconnect(bool terminateWithoutMercy = false)
		{
			lock(socket_lock)
			{
				_status = NetworkStatus.DISCONNECTING;

				if(_socket != null && !terminateWithoutMercy)
				{
					try
					{
						_socket.Shutdown(SocketShutdown.Both);
					}
					catch(SocketException e)
					{
						logger.Debug("Shutdown failed: " + e.Message);
					}
				}

				CloseSocket();
			}

			logger.Info("Disconnected");

			OnDisconnectedHandler handler = OnDisconnectedHandler;
			if(handler != null)
				handler();
		}

		/// <summary>
		/// Reads what has arrived, appending it at the offset of the state (the buffer grows for a bigger frame)
		/// </summary>
		public void Receive(StateObject receiveState)
		{
			receiveState.LastBytesCount = 0;

			if(_status != NetworkStatus.CONNECTED)
				return;

			lock(socket_lock)
			{
				if(_status != NetworkStatus.CONNECTED)
					return;

				try
				{
					int available = _socket.Available;
					if(available == 0)
						return;

					int needed = receiveState.Offset + available;
					if(needed > receiveState.Buffer.Length)
						Array.Resize(ref receiveState.Buffer, Math.Max(needed, receiveState.Buffer.Length * 2));

					int count = _socket.Receive(receiveState.Buffer, receiveState.Offset, available, SocketFlags.None);

					receiveState.LastBytesCount = count;
					receiveState.TotalBytesCount = receiveState.Offset + count;
				}
				catch(Exception e)
				{
					OnConnectionBroken("Receive failed: " + e.Message);
				}
			}
		}

		/// <summary>
		/// Sends the bytes of the state from its offset to its total count; when all are sent the total count is 0
		/// </summary>
		public void Send(StateObject sendState)
		{
			if(_status != NetworkStatus.CONNECTED)
				return;

			lock(socket_lock)
			{
				if(_status != NetworkStatus.CONNECTED)
					return;

				try
				{
					int count = _socket.Send(sendState.Buffer, sendState.Offset, sendState.TotalBytesCount - sendState.Offset, SocketFlags.None);

					sendState.LastBytesCount = count;
					sendState.Offset += count;

					if(sendState.Offset >= sendState.TotalBytesCount)
					{
						sendState.Offset = 0;
						sendState.TotalBytesCount = 0;
					}
				}
				catch(Exception e)
				{
					OnConnectionBroken("Send failed: " + e.Message);
				}
			}
		}

		/// <summary>
		/// Notices a connection the server has closed
		/// </summary>
		public void PollConnection()
		{
			if(_status != NetworkStatus.CONNECTED)
				return;

			lock(socket_lock)
			{
				if(_status != NetworkStatus.CONNECTED)
					return;

				try
				{
					//readable but nothing to read: the other side closed the connection
					if(_socket.Poll(0, SelectMode.SelectRead) && _socket.Available == 0)
						OnConnectionBroken("Connection closed by the server");
				}
				catch(Exception e)
				{
					OnConnectionBroken("Poll failed: " + e.Message);
				}
			}
		}

		public void Dispose()
		{
			lock(socket_lock)
			{
				CloseSocket();
			}
		}

		private void OnConnectionBroken(string reason)
		{
			logger.Warn(reason);
			CloseSocket();
		}

		private void CloseSocket()
		{
			if(_socket != null)
			{
				_socket.Close();
				_socket = null;
			}

			_status = NetworkStatus.DISCONNECTED;
		}
	}
}
