namespace Core.Commons.Modularity
{
    /// <summary>
    /// Provides a simulation of some Unity Calls like Update(), OnDestroy() and OnApplicationPause().
    /// Without this Modules will not receive the calls to Update() for example, which would
    /// defeat a lot of purposes.
    /// </summary>
    public interface IModuleUnityCalls
    {
        /// <summary>
        /// A substitute Update call, which will be called every frame.
        /// </summary>
        void Update();
        /// <summary>
        /// A substitute OnDestroy call, which will be called when a modularity instance is destoryed.
        /// </summary>
        void OnDestroy();
        
        /// <summary>
        /// A substitute OnApplicationPause call, which will be called when the app is paused.
        /// </summary>
        /// <param name="pauseStatus">true if application is paused. false if it is resuming.</param>
        void OnApplicationPause(bool pauseStatus);
    }
}
