/*
 * A scene-level singleton that owns one DependencyManager and one ModuleManager and exposes them
 * through static methods. The constructor uses the same DependencyManager as mapper, unmapper and
 * provider, and hands it to the ModuleManager, so modules and services share one store. Unity's
 * Start calls Initialize, which initializes all installed modules, sets the flag, runs the queued
 * ready callbacks once and then clears them. Update, OnApplicationPause and OnDestroy are
 * forwarded to the module manager. Modules and ready callbacks must therefore be added before
 * Start runs.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using Core.Commons.Modularity;
using Core.Logging;

namespace Core
{
    /// <summary>
    /// Modularity is used to register and manage all existing managers.
    /// By accessing modularity, all managers should be retrievable.
    /// </summary>
    public class Modularity : Singleton<Modularity>
    {
        private static readonly ICoreLogger logger = CoreLoggerFactory.GetLogger<Modularity>();
        /// <summary>
        /// Set once by Initialize and never reset here. It blocks both a repeat initialization and
        /// callbacks added too late.
        /// </summary>
        private bool _initialized = false;

        private IModuleManager _moduleManager;
        private IModuleUnityCalls _moduleUnityCalls;

        private IDependencyMapper _dependencyMapper;
        private IDependencyUnmapper _dependencyUnmapper;
        private IDependencyProvider _dependencyProvider;
        /// <summary>
        /// Queued until Initialize, then each is invoked once in the order added, and the list is
        /// cleared.
        /// </summary>
        private readonly List<Action> _onReadyCallbacks = new List<Action>();

        public static bool Initialized
        {
            get { return Instance._initialized; }
            private set { Instance._initialized = value; }
        }

        protected Modularity()
        {
            // One instance backs all three roles, so a mapping made through one role is visible
            // through the others.
            DependencyManager dependencyManager = new DependencyManager();
            _dependencyMapper = dependencyManager;
            _dependencyUnmapper = dependencyManager;
            _dependencyProvider = dependencyManager;

            ModuleManager moduleManager = new ModuleManager(_dependencyMapper, _dependencyUnmapper, _dependencyProvider);
            _moduleManager = moduleManager;
            _moduleUnityCalls = moduleManager;
        }

        /// <summary>
        /// These fields back MapService, GetService and HasService. The module manager keeps the
        /// references it was given in the constructor unless OverrideModuleHandling replaces it.
        /// </summary>
        public static void OverrideDependencyHandling(IDependencyMapper dependencyMapper,
                                                      IDependencyUnmapper dependencyUnmapper,
                                                      IDependencyProvider dependencyProvider)
        {
            Instance._dependencyMapper = dependencyMapper;
            Instance._dependencyUnmapper = dependencyUnmapper;
            Instance._dependencyProvider = dependencyProvider;
        }

        public static void OverrideModuleHandling(IModuleManager moduleManager,
                                                  IModuleUnityCalls moduleUnityCalls)
        {
            Instance._moduleManager = moduleManager;
            Instance._moduleUnityCalls = moduleUnityCalls;
        }

        /// <summary>
        /// Get the module manager.
        /// </summary>
        /// <returns></returns>
        public static IModuleManager GetModuleManager()
        {
            return Instance._moduleManager;
        }

        public static void MapService<T>(object instance)
        {
            Instance._dependencyMapper.Map<T>(instance);
        }

        public static void MapService<T>(object instance, object mappingName)
        {
            Instance._dependencyMapper.Map<T>(instance, mappingName);
        }

        /// <summary>
        /// Get a stored instance by its type
        /// </summary>
        /// <returns>The stored instance of type T</returns>
        public static T GetService<T>()
        {
            // Throws instead of returning null as the provider does; call HasService first to
            // test.
            if (!HasService<T>())
                throw new Exception(string.Format("Modularity has no mapping for type {0}", typeof(T)));
            return Instance._dependencyProvider.Get<T>();
        }

        public static T GetService<T>(object name)
        {
            if (!HasService<T>(name))
                throw new Exception(string.Format("Modularity has no mapping for type {0} with name '{1}'", typeof(T), name));
            return Instance._dependencyProvider.Get<T>(name);
        }

        public static bool HasService<T>()
        {
            // A service counts as present when the provider returns non-null, and the unnamed
            // check looks only under DefaultNames.NoName.
            return Instance._dependencyProvider.Get<T>() != null;
        }

        public static bool HasService<T>(object name)
        {
            return Instance._dependencyProvider.Get<T>(name) != null;
        }

        public void Initialize()
        {
            logger.Debug("Initializing Modularity " + CommonsModule.Version);

            // A second call only warns, so modules are not initialized twice through this method.
            if (_initialized)
            {
                logger.Warn("Already initialized Modularity once! Don't do it again!");
                return;
            }

            // Modules are initialized before the flag is set, so a module's Initialize may still
            // call AddOnReadyCallback and be queued.
            _moduleManager.InitializeAll();

            _initialized = true;

            logger.Debug("Modularity onReady callbacks triggering...");
            // The flag is already true here, so a callback that tries to register another callback
            // throws instead of altering the list during enumeration.
            foreach (Action action in _onReadyCallbacks)
            {
                action.Invoke();
            }

            _onReadyCallbacks.Clear();
        }
        
        public static void AddOnReadyCallback(Action callback)
        {
            if (Instance._initialized)
            {
                // Callbacks added after initialization are rejected with an exception, not run at
                // once.
                throw new Exception("You are adding callbacks way too late! Modularity was already initialized!");
            }

            Instance._onReadyCallbacks.Add(callback);
        }

        private void Update()
        {
            _moduleUnityCalls.Update();
        }

        private void Start()
        {
            Initialize();
        }

        private void OnApplicationPause(bool pauseStatus)
        {
            _moduleUnityCalls.OnApplicationPause(pauseStatus);
        }

        protected override void OnDestroy()
        {
            logger.Debug("OnDestroy called on Modularity");
            // The singleton base cleanup runs first, and the modules receive OnDestroy after it.
            base.OnDestroy();

            _moduleUnityCalls.OnDestroy();
        }

        /// <summary>
        /// Modules installed after Start stay uninitialized unless the module manager's
        /// InitializeModule is called, because Initialize runs InitializeAll only once.
        /// </summary>
        public static T InstallModule<T>() where T : ICoreModule
        {
            return Instance._moduleManager.Install<T>();
        }

        public static T InstallModule<T>(object moduleName) where T : ICoreModule
        {
            return Instance._moduleManager.Install<T>(moduleName);
        }

        public static void UninstallModule<T>() where T : ICoreModule
        {
            Instance._moduleManager.Uninstall<T>();
        }

        public static void UninstallModule<T>(object moduleName) where T : ICoreModule
        {
            Instance._moduleManager.Uninstall<T>(moduleName);
        }
    }
}
