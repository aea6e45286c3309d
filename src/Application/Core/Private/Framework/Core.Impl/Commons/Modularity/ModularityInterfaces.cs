namespace Core.Commons.Modularity
{
    /// <summary>
    /// Maps instances to their types
    /// </summary>
    public interface IDependencyMapper
    {
        /// <summary>
        /// instance is typed object, so nothing checks at compile time that it is actually a T.
        /// </summary>
        void Map<T>(object instance);

        /// <summary>
        /// The named overload lets several instances be mapped for the same T under different
        /// names.
        /// </summary>
        void Map<T>(object instance, object mappingName);
    }

    /// <summary>
    /// Provides mapped instances
    /// </summary>
    public interface IDependencyProvider
    {
        T Get<T>();

        /// <summary>
        /// mappingName must match the name used when the instance was mapped.
        /// </summary>
        T Get<T>(object mappingName);
    }

    /// <summary>
    /// Removes mapped instances
    /// </summary>
    public interface IDependencyUnmapper
    {
        void Unmap<T>();

        void Unmap<T>(object mappingName);
    }

    /// <summary>
    /// Installs, initializes and removes core modules
    /// </summary>
    public interface IModuleManager
    {
        T Install<T>() where T : ICoreModule;

        T Install<T>(object moduleName) where T : ICoreModule;

        void Uninstall<T>() where T : ICoreModule;

        void Uninstall<T>(object moduleName) where T : ICoreModule;

        void InitializeModule<T>() where T : ICoreModule;

        void InitializeModule<T>(object moduleName) where T : ICoreModule;

        /// <summary>
        /// Covers every installed module, unlike InitializeModule, which targets one type or name.
        /// </summary>
        void InitializeAll();
    }

    /// <summary>
    /// Unity calls forwarded to the modules
    /// </summary>
    public interface IModuleUnityCalls
    {
        void Update();

        void OnDestroy();

        void OnApplicationPause(bool pauseStatus);
    }
}
