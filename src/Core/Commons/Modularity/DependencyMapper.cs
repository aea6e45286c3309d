using Core.Logging;

namespace Core.Commons.Modularity
{
    /// <summary>
    /// DependencyManager keys each entry by T and name; mapping the same pair again replaces the
    /// earlier instance with a warning.
    /// </summary>
    public interface IDependencyMapper
    {
        /// <summary>
        /// Store an instance using the supplied interface or super class as type to be referenced by
        /// </summary>
        /// <param name="instance">The instance to be stored and provided upon request</param>
        void Map<T>(object instance);

        /// <summary>
        /// Store an instance using the supplied interface as type and mappingName to be referenced by
        /// </summary>
        /// <param name="instance">The instance to store for later retrieval</param>
        /// <param name="mappingName">A name (or id) to specify a specific mapping</param>
        void Map<T>(object instance, object mappingName);
    }
}
