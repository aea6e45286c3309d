/*
 * Tracks a socket connection error as event 3000. EventType holds a sub-code taken from the error
 * code, and the error message is joined with the injected stack trace.
 */
using Core.Net;

public class TrackNetworkConnectionErrorCommand : BaseSplunkTrackingCommand<NetworkConectionErrorEvent>
{
	[Inject]
	public ConnectionError ConnectionError { get; set; }

	[Inject]
	public string StackTrace { get; set; }

	public override void Populate(NetworkConectionErrorEvent conectionErrorEvent)
	{
		base.Populate(conectionErrorEvent);
		
		conectionErrorEvent.EventType = GetSubErrorId(ConnectionError);
		conectionErrorEvent.EventId = 3000;

		conectionErrorEvent.ErrorMessage = ConnectionError.message + " " + StackTrace;
	}

	public override NetworkConectionErrorEvent Create()
	{
		return new NetworkConectionErrorEvent();
	}

	/// <summary>
	/// Maps INVALID_ENDPOINT, TIME_OUT, SOCKET_ERROR and NO_INTERNET to 3001 through 3004 in that
	/// order; any other code yields 0.
	/// </summary>
	private int GetSubErrorId(ConnectionError connectionError)
	{
		var eventId = 0;
		switch (connectionError.code)
		{
				case SocketConnectionErrors.INVALID_ENDPOINT:
					eventId = 3001;
					break;
				case SocketConnectionErrors.TIME_OUT:
					eventId = 3002;
					break;
				case SocketConnectionErrors.SOCKET_ERROR:
					eventId = 3003;
					break;
				case SocketConnectionErrors.NO_INTERNET:
					eventId = 3004;
					break;
		}

		return eventId;
	}
}
