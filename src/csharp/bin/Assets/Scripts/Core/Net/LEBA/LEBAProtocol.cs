using System;
using System.Net.Sockets;
using System.Threading;
using Core.Logging;
using System.Collections.Generic;
using System.Collections;

namespace Core.Net
{
	/// <summary>
	/// LEBA protocol frames every message as follows:
	/// 
	/// the first four bytes (Payload Length) describe the length of the remaining bytes, big-endian
	/// 
	/// the next 4 bytes are the command ID, which tells which command the message carries
	/// 
	/// all remaining bytes are the Payload
	/// 
	/// </summary>
	public class LEBAProtocol : IDisposable, IConnectionProtocol
	{
		/// <summary>
		/// Frame example: command 7 with a 3-byte payload is 00 00 00 07 | 00 00 00 07 | p p p. The
		/// length field is 4 + 3 = 7, and the whole frame is 11 bytes.
		/// </summary>
		public const int 	MSG_LENGTH_BYTES_COUNT = 4;
		public const int 	CMD_ID_BYTES_COUNT 	= 4;	

		private int 		_messageLength;
		private int 		_frameSize;

		// underlying socket connection
		private ISocketConnection _connection;
		private IReachabilityStatusProvider _reachability;
		private Queue _receiveQueue; 

		private StateObject _sendState;
		private StateObject _receiveState;

		private Queue<BinaryServerCommand> _sendQueue = new Queue<BinaryServerCommand>();
		private Thread 	_workerThread;

		private ICoreLogger logger = CoreLoggerFactory.GetLogger<LEBAProtocol>();

		/// <summary>
		/// The worker waits this many milliseconds before each receive/send cycle.
		/// </summary>
		private int _threadSleepTime = 16; //16ms , frequency of our Worker Thread

		private bool   _threadShouldStop;
		/// <summary>
		/// Read and written by Update and by Dispose.
		/// </summary>
		private ThreadLockedBoolean _hadConnectionOnLastUpdate = false;

		/**
		 * CONSTRUCTOR
		 */
		public LEBAProtocol(ISocketConnection connection, IReachabilityStatusProvider reachability = null)
		{
			_connection = connection;
			_connection.OnDisconnectedHandler += OnDisconnectSuccess;

			// A null provider falls back to ConnectionSettings.Reachability.
			_reachability = reachability ?? ConnectionSettings.Reachability;

			_receiveQueue = new Queue();
		}



		//Lock Objects
		private static readonly object _receiveQueueLock= new object();
		/// <summary>
		/// These locks are static, so all instances share them.
		/// </summary>
		private static readonly object _sendQueueLock	= new object();

		#region ---< PROTOCOL IMPLEMENTATION >---

		public event OnConnectedHandler OnConnectedHandler;
		public event OnDisconnectedHandler OnDisconnectedHandler;
		public event OnConnectionFailedHandler OnConnectionFailedHandler;
		public event OnConnectionLostHandler OnConnectionLostHandler;
		public event OnUnsentMessagesHandler OnUnsentMessagesHandler;

		/// <summary>
		/// The worker is stopped before the states are nulled so it can't use them afterwards. The
		/// unsent-messages event fires even for an empty queue, and the queue is cleared once
		/// handlers return, so handlers must copy anything they keep.
		/// </summary>
		public void Dispose()
		{
			logger.Debug("Dispose Protocol --> nullify states, stop thread and check unsent messages");
			_hadConnectionOnLastUpdate = false;

			if(_workerThread != null)
			{
				StopWorker();
			}

			_sendState   = null;
			_receiveState= null;

			if(_sendQueue.Count > 0)
			{
				logger.Debug("There are still messages in the queue!");
			}

			OnUnsentMessagesInvocator(_sendQueue);

			_sendQueue.Clear();
		}

		public void Connect(string host, int port)
		{

			// When there is no internet, failure is reported right away through OnConnectionFailed
			// and no connect is attempted.
			if(_reachability.InternetReachability == NetworkReachabilityStatus.NotReachable)
			{
				logger.Debug("will not even try to connect since Internet is not reachable");
				OnConnectionFailedInvocator( new ConnectionError(SocketConnectionErrors.NO_INTERNET, "Internet not reachable!"));
				return;
			}

			_connection.Connect(host, port);
		}

		/// <summary>
		/// Dispose joins the worker thread, so this blocks until the worker finishes its current
		/// cycle.
		/// </summary>
		public void Disconnect(bool terminateWithoutMercy = false)
		{
			_connection.Disconnect(terminateWithoutMercy);
			Dispose();
		}

		private void OnDisconnectSuccess()
		{
			logger.Info("OnDisconnectSuccess ");
		    OnDisconnectedInvocator();
		}

		/// <summary>
		/// Send your data using LEBA protocol
		/// </summary>
		/// <param name="cmd">Command containing DATA you want to send</param>
		/// 
		public void Send(BinaryServerCommand cmd)
		{
			// Only queues the command. The worker serializes and sends it on a later cycle.
			lock(_sendQueueLock)
			{
				_sendQueue.Enqueue(cmd);
			}
		}

		/// <summary>
		/// Runs from Update when CONNECTED is first seen. Each connection gets fresh buffers and a
		/// new worker.
		/// </summary>
		private void OnConnectSuccess()
		{
			logger.Info("OnConnectSuccess connected! creating new send-receive states and starting new worker thread");

			_sendState    = new StateObject(ConnectionSettings.DefaultBufferSize);
			_receiveState = new StateObject(ConnectionSettings.DefaultBufferSize);

			_workerThread = new Thread(WorkerThreadFunction);
			_workerThread.Start();
			_threadShouldStop = false;

            OnConnectedInvocator();
		}

		/// <summary>
		/// Each cycle: sleep, receive, parse complete frames, load at most one queued message,
		/// send, check for stop, then poll the connection.
		/// </summary>
		private void WorkerThreadFunction()
		{
			while(true)
			{
			    Thread.Sleep(_threadSleepTime);

				//receive
				_connection.Receive(_receiveState);

				//process each message
				if(_receiveState.LastBytesCount > 0)
				{
					try
					{
						ProcessRawData(_receiveState);
					}
					catch(LEBAProtocolException)
					{
						logger.Warn("LEBAProtocol received data that is not in LEBA format, closing connection");
						// A malformed frame forces a hard disconnect and ends the worker loop.
						_connection.Disconnect(true);
						break;
					}
				}

				lock(_sendQueueLock)
				{
					//send
					if(_sendState.TotalBytesCount == 0 && _sendQueue.Count > 0)
					{
						BinaryServerCommand msg = _sendQueue.Dequeue();

						byte[] data = Serialize(msg);

						if(data == null)
						{
							logger.Debug("LEBAProtocol had no data to send, skipping message!");
							break;
						}

						_sendState.Buffer   = data;
						_sendState.TotalBytesCount = data.Length;
						_sendState.Offset   = 0;

					}
				}
				if(_sendState.TotalBytesCount > 0)
				{
					_connection.Send(_sendState);
				}

                if(_threadShouldStop)
				{
					logger.Debug("LEBAProtocol worker thread stopping gracefully...");
					break;
				}

				//Connection monitoring
				_connection.PollConnection();
            }
		}

		private void StopWorker()
		{
			logger.Debug("LEBAProtocol stopping worker thread!");
			_threadShouldStop = true;
		
			// Blocks the caller until the worker sees the stop flag, which can take at least one
			// sleep interval.
			_workerThread.Join();

			_workerThread = null;
        }

		/// <summary>
		/// SocketService should call this every frame to check for connection status and receive queue
		/// </summary>
		public void Update()
		{
		    // The order matters: a pending error wins, DISCONNECTING suppresses everything, and
		    // connection loss is only reported if the previous call saw a connection.
		    lock (Net.BinarySocket.socket_lock)
		    {
		        // Check any errors raised by the underlying connection
		        if (_connection.ConnectionError != null)
		        {
		            ConnectionError error = _connection.ConnectionError.clone();

		            //Reset the Connection errors
		            _connection.ConnectionError = null;

		            //Raise the event
		            OnConnectionFailedInvocator(error);

		            _hadConnectionOnLastUpdate = false;
		            return;
		        }

		        if (_hadConnectionOnLastUpdate && _reachability.InternetReachability == NetworkReachabilityStatus.NotReachable)
		        {
		            logger.Warn("Update:: had connection on last update --> but now no internet reachability");
		        }

		        // Check connection state.

		        if (Status.Equals(NetworkStatus.DISCONNECTING))
		            return; //We don't care about messages while we are waiting to disconnect.

		        //Connected
		        if (Status.Equals(NetworkStatus.CONNECTED))
		        {
		            // OnConnectSuccess runs only on the change from not connected to connected,
		            // not on every frame.
		            if (!_hadConnectionOnLastUpdate) OnConnectSuccess();
		            _hadConnectionOnLastUpdate = true;
		            return;
		        }

		        //Connection lost
		        if (_hadConnectionOnLastUpdate)
		        {
		            // Reached when the last update was connected and the status is now neither
		            // CONNECTED nor DISCONNECTING.
		            logger.Debug("LEBAProtocol connection lost!");
		            Dispose();
		            OnConnectionLostInvocator();
		        }
		    }

            
        }

		// engine will use this function to know if messages are available in our queue
		public BinaryServerCommand GetNextQueuedMessage()
		{
			lock(_receiveQueueLock)
			{
				if(_receiveQueue.Count != 0)
				{
					BinaryServerCommand msg = (BinaryServerCommand) _receiveQueue.Dequeue(); // poll messages one by one FIFO
					return msg;
				}
			}
			return null;
		}

		// private function to queue one message
		private void QueueMessage(BinaryServerCommand msg)
		{
			lock(_receiveQueueLock)
			{
				_receiveQueue.Enqueue(msg);
			}
		}

		/// <summary>
		/// Generate LEBA bytes array using Command Object
		/// 
		/// byte[] Lenght Bytes           the length of the remaining bytes (command ID + payload)                               Total: 4
		/// byte[] Command                is an integer (Command ID) which defines the message type as per the agreed protocol  Total: 4
		/// byte[] Payload                all other bytes after the first 8
		/// </summary>
		public byte[] Serialize(BinaryServerCommand cmd)
		{
			// A null payload produces an 8-byte frame with only the length and the command ID.
			int payloadLength = cmd.Payload != null ? cmd.Payload.Length : 0;

			byte[] bytes	= new byte[ 4 + 4 + payloadLength];

			int lenghtOfRemainingBytes  = payloadLength + 4; //Payload + CMD id bytes

			byte[] lentBytes 			= BitConverter.GetBytes(lenghtOfRemainingBytes);
			byte[] cmdIdBytes 			= BitConverter.GetBytes(cmd.CommandID);
			
			// BitConverter uses the machine's byte order. Reversing on little-endian gives the
			// big-endian wire order.
			if(BitConverter.IsLittleEndian)
			{
				Array.Reverse(lentBytes);
				Array.Reverse(cmdIdBytes);
			}

			lentBytes.CopyTo(bytes, 0);
			cmdIdBytes.CopyTo(bytes,4);

			if(cmd.Payload != null)
			{
				cmd.Payload.CopyTo(bytes, 8);
			}

			return bytes;
		}

		/// <summary>
		/// Expects the bytes after the length header. The first four are read big-endian and passed
		/// as the first constructor argument; when called from ProcessRawData, these are the
		/// command ID. Input shorter than 4 bytes throws.
		/// </summary>
		public BinaryServerCommand deserialize(byte[] data)
		{
			byte[] lentBytes 	= new byte[4];
			Array.Copy(data, 0, lentBytes, 0, 4);

			if(BitConverter.IsLittleEndian)
				Array.Reverse(lentBytes);

			int lenghtOfRemainingBytes	= BitConverter.ToInt32(lentBytes,0);
			
			int restLength = data.Length - 4;

			byte[] restBytes 	= new byte[restLength];
			Array.Copy(data, 4, restBytes, 0, restLength);

			BinaryServerCommand cmd = new BinaryServerCommand(lenghtOfRemainingBytes, restBytes);

			return cmd;

		}

		/// <summary>
		/// Process the raw data and queue complete messages
		/// </summary>
		public StateObject ProcessRawData(StateObject state)
		{

			int messagesReceived = 0;
			//loop and read multiple messages (in case of bundled msgs) LEBA FORMAT = LEN+CMDID+PAYLOAD

			while(state.TotalBytesCount > 0)
			{
				//read frame size
				_frameSize = GetFrameSize(state.Buffer, state.TotalBytesCount);

				// GetFrameSize returns -1 when fewer than 4 bytes are buffered.
				if(_frameSize == -1)
				{
					logger.Debug("we received data but not enought to be parsed by LEBA, wait next iteration");
					break;
				}
				else if(_frameSize < MSG_LENGTH_BYTES_COUNT + CMD_ID_BYTES_COUNT) //if framesize <8
				{
					logger.Debug("we received data that is not in LEBA format [4+4+n] because frame length is only " + _frameSize);
					throw new LEBAProtocolException();//probably bad bytes received in the stream
				}

				// With an 11-byte frame, 11 buffered bytes yield one message. 10 bytes wait for
				// the next receive.
				if((state.TotalBytesCount) >= (_frameSize))
				{
					messagesReceived++;

					// _messageLength was set by GetFrameSize in this iteration and equals the
					// frame size minus 4.
					byte[] data = new byte[_messageLength];
					// skip the length bytes, copy command ID and payload (_messageLength bytes)
					Array.Copy(state.Buffer, MSG_LENGTH_BYTES_COUNT, data, 0, _messageLength);

					/*  Remove the whole frame from the buffer:
					 *  Size(4bytes) + Cmd(4bytes) + Payload
					 *  [...Size,CmdId,Payload,Size,CmdId,Payload,Size,CmdId,Payload...]
					 *  
					 *  if another message is within the buffer the loop will continue to read it
					 */
					state.Buffer 	= Utils.ShiftN(state.Buffer , _frameSize);
					// ShiftN keeps the buffer length and zero-fills the freed tail.
					state.TotalBytesCount	-= _frameSize;

					//Queue the message
					QueueMessage( deserialize(data) );
				}
				
				else
				{
					logger.Debug("frameSize : " + _frameSize+ " but we received only " + state.TotalBytesCount + " bytes, wait next iteration");
					break;
				}
			}
			
			//keep the incomplete remainder for the next read
			state.Offset = state.TotalBytesCount;
			return state;
		}

		/// <summary>
		/// Reads the frame size from the length header at the start of the buffer
		/// </summary>
		/// <returns>The frame size, or -1 if not enough bytes were received.</returns>
		private int GetFrameSize(byte[] buffer, int totalBytesCount)
		{
			if(totalBytesCount < MSG_LENGTH_BYTES_COUNT)
			{
				return -1; //not enough bytes
			}

			//get bytes
			byte[] lengthBytes = new byte[MSG_LENGTH_BYTES_COUNT];
			Array.Copy(buffer, 0, lengthBytes, 0, MSG_LENGTH_BYTES_COUNT);

			//reverse if need to
			if(BitConverter.IsLittleEndian)
				Array.Reverse(lengthBytes);
			
				_messageLength 			= BitConverter.ToInt32(lengthBytes, 0);

				logger.Debug("Bytes received  " + totalBytesCount + " - Length of message is " + _messageLength);

			// A declared length of 7 gives a frame of 11. Declared lengths below 4 make the caller
			// throw LEBAProtocolException.
			return MSG_LENGTH_BYTES_COUNT + _messageLength;
		}

		/// <summary>
		/// The current connection status.
		/// </summary>
		/// <value>The status.</value>
		public NetworkStatus Status
		{
			get { return _connection.Status;}
		}
		#endregion

		#region ---< Event invocators >---

		protected virtual void OnConnectedInvocator()
		{
			OnConnectedHandler handler = OnConnectedHandler;
			if(handler != null)
				handler();
		}

		protected virtual void OnDisconnectedInvocator()
		{
			OnDisconnectedHandler handler = OnDisconnectedHandler;
			if(handler != null)
				handler();
		}

		protected virtual void OnConnectionFailedInvocator(ConnectionError error)
		{
			OnConnectionFailedHandler handler = OnConnectionFailedHandler;
			if(handler != null)
				handler(error);
		}

		protected virtual void OnConnectionLostInvocator()
		{
			OnConnectionLostHandler handler = OnConnectionLostHandler;
			if(handler != null)
				handler();
		}

		private void OnUnsentMessagesInvocator(Queue<BinaryServerCommand> unsentQueue)
		{
			OnUnsentMessagesHandler handler = OnUnsentMessagesHandler;
			if(handler != null)
				handler(unsentQueue);
		}
		#endregion
	}
}
