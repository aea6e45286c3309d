/*
 * Creates, tracks and drives modules. Each module is stored in the dependency store under its type
 * and name, and also kept in a list in install order. The store is used to detect duplicates and
 * to look modules up by name. The list is what InitializeAll and the Update, pause and destroy
 * forwards walk. InitializeAll runs two passes, so every module maps its services before any
 * module resolves its dependencies. Calls without a name use
 * DependencyManager.DefaultNames.NoName.
 */
using System;
using System.Collections.Generic;

using Core.Logging;

namespace Core.Commons.Modularity
{
    public class ModuleManager : IModuleManager, IModuleUnityCalls
    {
        private static readonly ICoreLogger logger = CoreLoggerFactory.GetLogger<ModuleManager>();
        private readonly IDependencyMapper _dependencyMapper;
        private readonly IDependencyUnmapper _dependencyUnmapper;

        private readonly IDependencyProvider _dependencyProvider;
        /// <summary>
        /// Install order is kept here, and it is the order in which modules are initialized and
        /// receive Update, OnDestroy and OnApplicationPause.
        /// </summary>
        private readonly List<ICoreModule> _modules = new List<ICoreModule>();

        public ModuleManager(IDependencyMapper dependencyMapper, IDependencyUnmapper dependencyUnmapper, IDependencyProvider dependencyProvider)
        {
            _dependencyMapper = dependencyMapper;
            _dependencyUnmapper = dependencyUnmapper;
            _dependencyProvider = dependencyProvider;
        }

        public T Install<T>() where T : ICoreModule
        {
            return Install<T>(DependencyManager.DefaultNames.NoName);
        }

        public T Install<T>(object moduleName) where T : ICoreModule
        {
            logger.Debug(string.Format("Installing {0} with name '{1}'", typeof(T), moduleName));
            // Duplicates are detected through the provider, so any non-null instance already
            // mapped under T and this name blocks installation, whether or not it came from
            // Install.
            if (_dependencyProvider.Get<T>(moduleName) != null)
            {
                throw new InvalidOperationException(string.Format("Trying to install a module of type {0} with name {1} but this module already exists.", typeof(T), moduleName));
            }
            // T needs a public parameterless constructor, or Activator throws.
            T module = Activator.CreateInstance<T>();
            module.Name = moduleName;
            // Mapped under T exactly, so later Get, InitializeModule and Uninstall calls must use
            // the same type argument and name.
            _dependencyMapper.Map<T>(module, moduleName);
            _modules.Add(module);
            return module;
        }

        public void Uninstall<T>() where T : ICoreModule
        {
            Uninstall<T>(DependencyManager.DefaultNames.NoName);
        }

        public void Uninstall<T>(object moduleName) where T : ICoreModule
        {
            logger.Debug(string.Format("Uninstalling {0} with name '{1}'", typeof(T), moduleName));
            ICoreModule module = (ICoreModule)_dependencyProvider.Get<T>(moduleName);
            if (module != null)
            {
                // The module is removed from the list and unmapped before UnInitialize runs, so it
                // gets no more forwarded calls while it tears down its own mappings.
                _modules.Remove(module);
                _dependencyUnmapper.Unmap<T>(moduleName);
                module.UnInitialize(_dependencyUnmapper);
                return;
            }

            // Uninstalling an unknown module throws, unlike DependencyManager.Unmap, which only
            // warns.
            throw new InvalidOperationException(string.Format("Trying to uninstall module of type {0} with name '{1}' which wasn't previously installed", typeof(T), moduleName));
        }

        public void InitializeModule<T>() where T : ICoreModule
        {
            InitializeModule<T>(DependencyManager.DefaultNames.NoName);
        }

        public void InitializeModule<T>(object moduleName) where T : ICoreModule
        {
            logger.Debug(string.Format("Initializing {0} with name '{1}'", typeof(T), moduleName));
            T module = _dependencyProvider.Get<T>(moduleName);
            if (module == null)
            {
                throw new InvalidOperationException(string.Format("Trying to initialize module of type {0} with name '{1}' which wasn't previously installed", typeof(T), moduleName));
            }

            // Unlike InitializeAll, this initializes and resolves a single module back to back.
            // Anything it resolves must therefore already be mapped by modules initialized
            // earlier.
            module.Initialize(_dependencyMapper);
            module.ResolveModuleDependencies(_dependencyProvider);
        }

        /// <summary>
        /// Each call initializes every listed module again. Modularity.Initialize guards its own
        /// call with a flag.
        /// </summary>
        public void InitializeAll()
        {
            // first initialize all modules
            for (int i = 0; i < _modules.Count; i++)
            {
                ICoreModule module = _modules[i];
                // All Initialize calls finish before the second loop starts. A module can
                // therefore resolve services mapped by modules that come later in the list.
                module.Initialize(_dependencyMapper);
            }

            // then resolve dependencies
            for (int i = 0; i < _modules.Count; i++)
            {
                ICoreModule module = _modules[i];
                module.ResolveModuleDependencies(_dependencyProvider);
            }

        }

        public void Update()
        {
            for (int i = 0; i < _modules.Count; i++)
            {
                ICoreModule module = _modules[i];
                module.Update();
            }
        }

        public void OnDestroy()
        {
            for (int i = 0; i < _modules.Count; i++)
            {
                ICoreModule module = _modules[i];
                module.OnDestroy();
            }
        }

        public void OnApplicationPause(bool pauseStatus)
        {
            for (int i = 0; i < _modules.Count; i++)
            {
                ICoreModule module = _modules[i];
                module.OnApplicationPause(pauseStatus);
            }
        }

    }
}
