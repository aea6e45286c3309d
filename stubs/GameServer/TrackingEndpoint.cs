// The tracking endpoint stand-in (a plain stand-in for the BI and Splunk backends): an HTTP listener on
// 127.0.0.1. POST .../track carries BI events, each as a Thrift string (the event's type name) followed by the
// event in the Thrift binary protocol; they are decoded with the game's own Thrift event classes. POST
// .../splunk carries one Splunk technical event as JSON. Both are logged, kept in memory for inspection and
// answered 200; a body that does not decode is answered 400.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Thrift.Protocol;

public class TrackingEndpoint
{
	readonly List<TBase> _events = new List<TBase>();
	readonly List<JObject> _splunkEvents = new List<JObject>();
	readonly int _requestedPort;
	HttpListener _listener;

	public TrackingEndpoint(int port)
	{
		_requestedPort = port;
	}

	public int Port { get; private set; }

	// The base URL the game's GAME_TRACKING_URL setting takes
	public string Url
	{
		get { return "http://127.0.0.1:" + Port + "/"; }
	}

	public List<TBase> Events
	{
		get { lock (_events) return new List<TBase>(_events); }
	}

	public List<JObject> SplunkEvents
	{
		get { lock (_events) return new List<JObject>(_splunkEvents); }
	}

	public int Start()
	{
		Port = _requestedPort;
		if (Port == 0)
		{
			// HttpListener takes no port 0: ask the system for a free one
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			Port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
		}
		_listener = new HttpListener();
		_listener.Prefixes.Add(Url);
		_listener.Start();
		Task.Run(AcceptLoop);
		Console.WriteLine("TrackingEndpoint listening on " + Url);
		return Port;
	}

	public void Stop()
	{
		_listener.Close();
	}

	async Task AcceptLoop()
	{
		while (true)
		{
			HttpListenerContext context;
			try
			{
				context = await _listener.GetContextAsync();
			}
			catch (Exception)
			{
				return;
			}
			MemoryStream body = new MemoryStream();
			context.Request.InputStream.CopyTo(body);
			body.Position = 0;
			try
			{
				if (context.Request.Url.AbsolutePath.EndsWith("/splunk"))
					ReadSplunkEvent(body);
				else
					ReadEvents(body);
				context.Response.StatusCode = 200;
			}
			catch (Exception e)
			{
				Console.WriteLine("TrackingEndpoint: " + context.Request.Url.AbsolutePath + " not decoded: " + e.Message);
				context.Response.StatusCode = 400;
			}
			context.Response.Close();
		}
	}

	void ReadEvents(MemoryStream body)
	{
		TBinaryProtocol protocol = new TBinaryProtocol(body);
		List<TBase> events = new List<TBase>();
		while (body.Position < body.Length)
		{
			string typeName = protocol.ReadString();
			Type type = typeof(Elroria.Core.Tracking.Connection).Assembly.GetType(typeName);
			if (type == null || !typeof(TBase).IsAssignableFrom(type))
				throw new InvalidDataException("unknown event type " + typeName);
			TBase trackingEvent = (TBase)Activator.CreateInstance(type);
			trackingEvent.Read(protocol);
			events.Add(trackingEvent);
		}
		lock (_events)
			_events.AddRange(events);
		foreach (TBase trackingEvent in events)
			Console.WriteLine("TrackingEndpoint: BI " + trackingEvent);
	}

	void ReadSplunkEvent(MemoryStream body)
	{
		JObject splunkEvent = JObject.Parse(Encoding.UTF8.GetString(body.ToArray()));
		lock (_events)
			_splunkEvents.Add(splunkEvent);
		Console.WriteLine("TrackingEndpoint: Splunk " + splunkEvent.ToString(Newtonsoft.Json.Formatting.None));
	}
}
