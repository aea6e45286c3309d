namespace Core.Commons.Modularity
{
    /// <summary>
    /// ModuleManager implements this. Installing maps the module under T and its name, so Install
    /// throws if that pair is already mapped, and Uninstall and InitializeModule throw
    /// InvalidOperationException when nothing is mapped under it. Unnamed overloads use
    /// DependencyManager.DefaultNames.NoName. InitializeAll runs Initialize on every module before
    /// ResolveModuleDependencies on any.
    /// </summary>
    public interface IModuleManager
    {
        /// <summary>
        /// Install a module without a name and add it to the current set of modules.
        /// Note that it will not be initialized, <see cref="InitializeModule"/> or <see cref="InitializeAll"/> have to
        /// be called in order to do that.
        /// </summary>
        /// <typeparam name="T">Type of the module, has to inherit from <see cref="ICoreModule"/></typeparam>
        /// <returns>The instance of the installed module</returns>
        T Install<T>() where T : ICoreModule;

        /// <summary>
        /// Install a module with a specific name and add it to the current set of modules.
        /// Note that it will not be initialized, <see cref="InitializeModule"/> or <see cref="InitializeAll"/> have to
        /// be called in order to do that.
        /// </summary>
        /// <param name="moduleName">Name of the module. This name will be used in mappings to provide the 
        /// module later through <see cref="IDependencyProvider"/></param>
        /// <typeparam name="T">Type of the module, has to inherit from <see cref="ICoreModule"/></typeparam>
        /// <returns>The instance of the installed module</returns>
        T Install<T>(object moduleName) where T : ICoreModule;

        /// <summary>
        /// Remove a module without a name if it exists.
        /// </summary>
        /// <typeparam name="T">Type of the module, has to inherit from <see cref="ICoreModule"/></typeparam>
        void Uninstall<T>() where T : ICoreModule;

        /// <summary>
        /// Remove a module with a specific name if it exists. The name is used to distinguish in case of multiple
        /// installed modules of the same type.
        /// </summary>
        /// <param name="moduleName">Name of the module.</param>
        /// <typeparam name="T">Type of the module, has to inherit from <see cref="ICoreModule"/></typeparam>
        void Uninstall<T>(object moduleName) where T : ICoreModule;

        /// <summary>
        /// Initialize a module without a name.
        /// This should only be called for a module that was just installed through <see cref="Install{T}()"/>.
        /// </summary>
        /// <typeparam name="T">Type of the module, has to inherit from <see cref="ICoreModule"/></typeparam>
        void InitializeModule<T>() where T : ICoreModule;
        
        /// <summary>
        /// Initialize a module with a specific name.
        /// This should only be called for a module that was just installed through <see cref="Install{T}(object)"/>.
        /// </summary>
        /// <param name="moduleName">Name of the module. This name will be used to distinguish between multiple modules of the same type.</param>
        /// <typeparam name="T">Type of the module, has to inherit from <see cref="ICoreModule"/></typeparam>
        void InitializeModule<T>(object moduleName) where T : ICoreModule;

        /// <summary>
        /// Initialize all installed modules.
        /// </summary>
        void InitializeAll();
    }
}
