using System;

namespace Core.Tracking
{
    /// <summary>
    /// Persistence settings of a tracking event
    /// </summary>
    [Serializable]
    public struct TrackingEventPersistenceVO
    {
        /// <summary>
        /// A struct with public fields, so each copy is independent; changing one leaves the others
        /// untouched.
        /// </summary>
        public int EventID;
        public bool Persist;
        public bool PersistImmediately;
    }
}
