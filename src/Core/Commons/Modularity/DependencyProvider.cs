using Core.Logging;

namespace Core.Commons.Modularity
{
    /// <summary>
    /// DependencyManager returns default(T) for a missing mapping instead of throwing;
    /// Modularity.GetService adds the throwing check.
    /// </summary>
    public interface IDependencyProvider
    {
        /// <summary>
        /// Get an instance by its interface or super class type
        /// </summary>
        /// <returns>Concrete instance of type T</returns>
        T Get<T>();

        /// <summary>
        /// Get a stored instance, filtered by type T and an object as a name
        /// </summary>
        /// <param name="name">The name that distinguishes this instance from other instances of the same type</param>
        /// <returns>The stored instance with the given name</returns>
        T Get<T>(object name);
    }
}
