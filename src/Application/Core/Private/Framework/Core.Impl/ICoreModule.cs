using Core.Commons.Modularity;

namespace Core
{
    /// <summary>
    /// A module which can be installed into the core
    /// </summary>
    public interface ICoreModule
    {
        /// <summary>
        /// Registration and lookup are split across Initialize and ResolveModuleDependencies, and
        /// each step receives only the interface it needs.
        /// </summary>
        void Initialize(IDependencyMapper mapper);

        void ResolveModuleDependencies(IDependencyProvider provider);

        void UnInitialize(IDependencyUnmapper unmapper);

        void Update();

        void OnDestroy();

        void OnApplicationPause(bool pauseStatus);

        object Name { get; set; }
    }

    public enum ModuleCompatibility
    {
        ARIEL = 0,
        BAMBI = 1
    }
}
