/*
 * Resolves a host name to an IPEndPoint on a background thread and reports the outcome through
 * success or failure events. On success RemoteEndPoint and CurrentHost hold the result. On any
 * exception both are cleared, and a failure carrying INVALID_ENDPOINT and the exception message is
 * raised. Both events fire on the resolver thread, not on the caller's.
 */
using System;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using Core.Logging;

namespace Core.Net
{
	/// <summary>
	/// example of usage:
	/// 
	/// HostInfo hostInfo = new HostInfo();
	/// hostInfo.OnGetHostInfoFailedHandler += errorCode => {Debug.Log("GetHostInfo Error");};
	/// hostInfo.OnGetHostInfoSuccessHandler += test;
	/// 
	/// </summary>
	public class HostInfo
	{
		private IPEndPoint  _ipEndPoint;
		private IPHostEntry _ipHostEntry;
		private ICoreLogger logger = CoreLoggerFactory.GetLogger<HostInfo>();

		public HostInfo()
		{
			
		}

		public event OnGetHostInfoSuccessHandler OnGetHostInfoSuccessHandler;
		public event OnGetHostInfoFailedHandler  OnGetHostInfoFailedHandler;

		private void OnGetHostInfoSuccessInvocator()
		{
			OnGetHostInfoSuccessHandler handler = OnGetHostInfoSuccessHandler;
			if(handler != null)
				handler();

			logger.Debug("OnGetHostInfoSuccessInvocator");
		}

		private void OnGetHostInfoFailedInvocator(ConnectionError error)
		{
			OnGetHostInfoFailedHandler handler = OnGetHostInfoFailedHandler;
			if(handler != null)
				handler(error);

			logger.Debug("OnGetHostInfoFailedInvocator");
		}

		public void GetHostInfo(string host, int port)
		{
		
			Thread asyncResolveThread = new Thread(delegate() {
				try 
				{
					logger.Debug("GetHostInfo");

					_ipHostEntry = Dns.GetHostEntry(host);
					// Only the first address returned by DNS is used; an empty list throws here
					// and ends up in the catch as a failure.
					IPAddress     address = _ipHostEntry.AddressList[0];
					RemoteEndPoint = new IPEndPoint(address,port);

                	OnGetHostInfoSuccessInvocator();

				}

				catch(Exception e)
				{
					// Every exception, including a null or unknown host, is reported with the same
					// error code.
					ConnectionError error = new ConnectionError(SocketConnectionErrors.INVALID_ENDPOINT, e.Message);
					Clear();
					
                	OnGetHostInfoFailedInvocator(error);
				}
			});

			//we don't want to freeze main thread, the DNS lookup runs on its own thread
			asyncResolveThread.Start(); 

		}

		public void Clear()
		{
			logger.Debug("Clear");

			_ipHostEntry = null;
			RemoteEndPoint = null;
		}

		public string CurrentHost
		{
			// Null until a lookup succeeds, and null again after Clear or a failed lookup.
			get{ return _ipHostEntry != null ? _ipHostEntry.HostName : null; }
		}

		public IPEndPoint RemoteEndPoint 
		{
			get { return _ipEndPoint; }
			private set { _ipEndPoint = value; }
		}

	}
}
