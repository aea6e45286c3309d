namespace Core.Commons.Modularity
{
    /// <summary>
    /// The nameless overload removes only the DefaultNames.NoName entry, not every name.
    /// </summary>
    public interface IDependencyUnmapper
    {
        /// <summary>
        /// Get rid of stored instances
        /// </summary>
        void Unmap<T>();

        /// <summary>
        /// Get rid of stored instances named with a specific name
        /// </summary>
        /// <param name="mappingName">The name used when initially mapping the instance</param>
        void Unmap<T>(object mappingName);
    }
}
