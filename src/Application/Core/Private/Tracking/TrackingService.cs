using System.Collections.Generic;
using System.IO;

using Core.HTTP;
using Core.Logging;

using Thrift.Protocol;

namespace Core.Tracking
{
    /// <summary>
    /// Queues the BI events, each written with the Thrift binary protocol, and posts the queue to the tracking
    /// endpoint at most once per <see cref="SendInterval"/>: the body holds, per event, the event's type name
    /// (a Thrift string) followed by the event. A failed post keeps its events to send them again; while paused
    /// or without an endpoint URL, events stay queued.
    /// </summary>
    public class TrackingService : ITrackingService
    {
        public const float SendInterval = 1f;

        private class QueuedEvent
        {
            public string TypeName;
            public byte[] Data;
            public bool SendFailed;
        }

        private static readonly ICoreLogger logger = CoreLoggerFactory.GetLogger<TrackingService>();

        private readonly List<QueuedEvent> _queue = new List<QueuedEvent>();
        private readonly HttpSender _sender = new HttpSender();
        private readonly TrackingStats _stats = new TrackingStats();
        private readonly string _url;
        private int _sendingCount;
        private float _waitTime;
        private bool _paused;

        public TrackingService(string url)
        {
            _url = url;
        }

        public int QueuedEventsCount
        {
            get { return _queue.Count; }
        }

        /// <summary>
        /// Events a post failed to deliver, waiting to be sent again.
        /// </summary>
        public int ImportantQueuedEventsCount
        {
            get { return _queue.FindAll(queued => queued.SendFailed).Count; }
        }

        public TrackingStats Stats
        {
            get { return _stats; }
        }

        public T GetEvent<T>() where T : TBase, new()
        {
            return new T();
        }

        public void Track<T>(T trackingEvent) where T : TBase
        {
            MemoryStream stream = new MemoryStream();
            trackingEvent.Write(new TBinaryProtocol(stream));
            _queue.Add(new QueuedEvent { TypeName = trackingEvent.GetType().FullName, Data = stream.ToArray() });
            _stats.TrackedEvents++;
        }

        public void Pause()
        {
            _paused = true;
        }

        public void Resume()
        {
            _paused = false;
        }

        public void Update(float deltaTime)
        {
            _sender.Update();
            _waitTime -= deltaTime;
            if (_paused || _sender.IsBusy || _queue.Count == 0 || string.IsNullOrEmpty(_url) || _waitTime > 0)
            {
                return;
            }

            _waitTime = SendInterval;
            MemoryStream body = new MemoryStream();
            TBinaryProtocol protocol = new TBinaryProtocol(body);
            foreach (QueuedEvent queued in _queue)
            {
                protocol.WriteString(queued.TypeName);
                body.Write(queued.Data, 0, queued.Data.Length);
            }

            _sendingCount = _queue.Count;
            if (_sender.Send(_url, body.ToArray(), "application/x-thrift", OnResponseReceived) != SendStatus.OK)
            {
                OnResponseReceived(new ResponseArgs { Status = NetStatus.ERROR, Error = "invalid tracking URL " + _url });
            }
        }

        private void OnResponseReceived(ResponseArgs args)
        {
            if (args.Status == NetStatus.OK)
            {
                _queue.RemoveRange(0, _sendingCount);
                _stats.SentEvents += _sendingCount;
                _stats.SentRequests++;
            }
            else
            {
                for (int i = 0; i < _sendingCount; i++)
                {
                    _queue[i].SendFailed = true;
                }
                _stats.FailedRequests++;
                logger.Warn(string.Format("Sending {0} tracking events failed ({1}); they stay queued", _sendingCount, args.Error));
            }
            _sendingCount = 0;
        }
    }
}
