/*
 * Stands in for a real socket service. It meets ISocketService and IDisposable but opens no
 * connection, sends nothing and never raises any of its events, so callers see a client that stays
 * disconnected.
 */
using System;
using UnityEngine;
using Core.Net;

internal class MockupSocketService : IDisposable, ISocketService
{
	#region Events
	public event OnConnectedHandler OnConnectedHandler;
	public event OnDisconnectedHandler OnDisconnectedHandler;
	public event OnConnectionFailedHandler OnConnectionFailedHandler;
	public event OnConnectionLostHandler OnConnectionLostHandler;
	public event OnUnsentMessagesHandler OnUnsentMessagesHandler;
	public event OnMessageReceivedHandler OnMessageReceivedHandler;
	#endregion

	#region Public Members
	
	public void Connect(string host, int port)
	{
		// Logging this warning is the only effect. The host and port are ignored, and no connected
		// or failed event follows.
		Debug.LogWarning("Trying to connect by using a mockup class");
	}
	
	public void Disconnect(bool terminateWithoutMercy = false)
	{
	}
	
	public void Send(BinaryServerCommand cmd)
	{
	}		

	public bool IsConnected 
	{
		get
		{
			return false;
		}
	}

	public NetworkStatus status
	{
		get;
		private set;
	}

	#endregion

    #region Implementation of IDisposable

    public void Dispose()
    {
    }

    #endregion

    public Action<float> OnFrameUpdate 
    {
        get
        {
            return null;
        }
    }
}
