using System;

namespace Core.Nanigans
{
    /// <summary>
    /// Facade for the nanigans sdk
    /// https://dev.nanigans.com/_javascripts/plugins/central.html#functions
    /// </summary>
    public interface INanigansService : IDisposable
    {
        /// <summary>
        /// Enables the nanigans debug function
        /// </summary>
        /// <param name="debug"></param>
        void SetDebug(bool debug);
        
        /// <summary>
        /// Initializes nanigans to a certain customer Id
        /// </summary>
        void Init();
        
        /// <summary>
        /// Sets the customer Id in Nanigans
        /// </summary>
        /// <param name="userId"></param>
        void SetUserId(string userId);
        
        /// <summary>
        /// Enables / Disables event tracking
        /// </summary>
        /// <param name="enabled"></param>
        void SetTrackingEnabled(bool enabled);
        
        /// <summary>
        /// Returns the current tracking status
        /// </summary>
        /// <returns></returns>
        bool IsTrackingEnabled();

        /// <summary>
        /// Releases all nanigans resources and disposes the service
        /// </summary>
        void Destroy();

        /// <summary>
        /// Tracks the application launch event with an optional deep link URL
        /// </summary>
        /// <param name="deepLink"></param>
        void TrackAppLaunch(string deepLink = "");

        /// <summary>
        /// Track a successful user login with a given user id
        /// </summary>
        /// <param name="userId"></param>
        void TrackUserLogin(string userId);

        /// <summary>
        /// Track a user registration with a given user id
        /// </summary>
        /// <param name="userId"></param>
        void TrackUserRegistration(string userId);

        /// <summary>
        /// Track an "add to cart" event
        /// </summary>
        /// <param name="value">Total value of this event</param>
        /// <param name="sku">The products internal id</param>
        /// <param name="quantity">The quantity that was added</param>
        void TrackAddToCart(float value, string sku, double quantity);

        /// <summary>
        /// Track a purchase event
        /// </summary>
        /// <param name="value">The total value of the transaction</param>
        /// <param name="sku">The products internal id</param>
        /// <param name="quantity">The quantity that was bought</param>
        void TrackPurchase(float value, string sku, double quantity);
    }
}
