using System;

using Core.Commons.Modularity;

using UnityEngine;

namespace Core.Tracking
{
    /// <summary>
    /// Installs the BI tracking service (<see cref="ITrackingService"/>). The tracking endpoint's base URL comes
    /// from the GAME_TRACKING_URL setting; events are posted to its "track" path. The service sends every frame
    /// and pauses while the application is paused.
    /// </summary>
    public class CoreTrackingModule : CoreModule
    {
        public const string EndpointSetting = "GAME_TRACKING_URL";

        private TrackingService _service;

        /// <summary>
        /// The endpoint's URL for the given path, or null when the setting is empty.
        /// </summary>
        public static string GetEndpointUrl(string path)
        {
            string baseUrl = Environment.GetEnvironmentVariable(EndpointSetting);
            return string.IsNullOrEmpty(baseUrl) ? null : baseUrl.TrimEnd('/') + "/" + path;
        }

        public override void Initialize(IDependencyMapper mapper)
        {
            _service = new TrackingService(GetEndpointUrl("track"));
            mapper.Map<ITrackingService>(_service, Name);
        }

        public override void ResolveModuleDependencies(IDependencyProvider provider)
        {
        }

        public override void UnInitialize(IDependencyUnmapper unmapper)
        {
            unmapper.Unmap<ITrackingService>(Name);
        }

        public override void Update()
        {
            if (_service != null)
                _service.Update(Time.deltaTime);
        }

        public override void OnApplicationPause(bool pauseStatus)
        {
            if (_service == null)
                return;
            if (pauseStatus)
                _service.Pause();
            else
                _service.Resume();
        }
    }
}
