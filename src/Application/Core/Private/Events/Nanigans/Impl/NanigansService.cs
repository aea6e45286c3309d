using Core.Logging;

namespace Core.Nanigans
{
    /// <summary>
    /// The Nanigans facade. No Nanigans SDK runs here: the service keeps its state (debug, user id, tracking
    /// switch) and logs the events it would hand to the SDK; events are dropped while tracking is disabled
    /// or before <see cref="Init"/>.
    /// </summary>
    public class NanigansService : INanigansService
    {
        private static readonly ICoreLogger logger = CoreLoggerFactory.GetLogger<NanigansService>();

        private bool _debug;
        private bool _initialized;
        private bool _trackingEnabled = true;
        private string _userId;

        public void SetDebug(bool debug)
        {
            _debug = debug;
        }

        public void Init()
        {
            _initialized = true;
        }

        public void SetUserId(string userId)
        {
            _userId = userId;
        }

        public void SetTrackingEnabled(bool enabled)
        {
            _trackingEnabled = enabled;
        }

        public bool IsTrackingEnabled()
        {
            return _trackingEnabled;
        }

        public void Destroy()
        {
            _initialized = false;
            _userId = null;
        }

        public void Dispose()
        {
            Destroy();
        }

        public void TrackAppLaunch(string deepLink = "")
        {
            Track("app launch, deep link '" + deepLink + "'");
        }

        public void TrackUserLogin(string userId)
        {
            Track("user login " + userId);
        }

        public void TrackUserRegistration(string userId)
        {
            Track("user registration " + userId);
        }

        public void TrackAddToCart(float value, string sku, double quantity)
        {
            Track(string.Format("add to cart {0} x {1}, value {2}", quantity, sku, value));
        }

        public void TrackPurchase(float value, string sku, double quantity)
        {
            Track(string.Format("purchase {0} x {1}, value {2}", quantity, sku, value));
        }

        private void Track(string nanigansEvent)
        {
            if (!_initialized || !_trackingEnabled)
            {
                return;
            }
            string message = "Nanigans event for user " + _userId + ": " + nanigansEvent;
            if (_debug)
                logger.Debug(message);
            else
                logger.Info(message);
        }
    }
}
