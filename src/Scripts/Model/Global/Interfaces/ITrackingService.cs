/*
 * Event tracking over Thrift objects: creates and tracks events, pauses or resumes, and reports
 * queue counts and stats.
 */
using Thrift.Protocol;

public interface ITrackingService
{
    T GetEvent<T>() where T : TBase, new();
    void Track<T>(T trackingEvent) where T : TBase;
    void Pause();
    void Resume();
    int QueuedEventsCount { get; }
    int ImportantQueuedEventsCount { get; }
    Core.Tracking.TrackingStats Stats { get; }
}
