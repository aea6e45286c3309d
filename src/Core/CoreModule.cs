/*
 * Defines a version record and an abstract module base class. Subclasses must implement the three
 * lifecycle steps; the Update, pause and destroy hooks do nothing by default.
 */
using System;

using Core.Commons.Modularity;

using UnityEngine;

namespace Core
{
    public struct ModuleVersion
    {
        public ModuleCompatibility Compatibility;
        public int Major;
        public int Minor;
        public int Bugfix;

        public override string ToString()
        {
            // Example: Major 2, Minor 7, Bugfix 1 with BAMBI prints "Version: BAMBI, Major: 2,
            // Minor: 7, Bugfix: 1".
            return string.Format("Version: {0}, Major: {1}, Minor: {2}, Bugfix: {3}", Compatibility, Major, Minor, Bugfix);
        }
    }

    public abstract class CoreModule : ICoreModule
    {
        protected CoreModule()
        {
        }

        public abstract void Initialize(IDependencyMapper mapper);

        public abstract void ResolveModuleDependencies(IDependencyProvider provider);

        public abstract void UnInitialize(IDependencyUnmapper unmapper);

        public virtual ModuleVersion GetVersion()
        {
            // A module that does not override this reports zero numbers and the enum's default
            // value.
            return default(ModuleVersion);
        }

        public virtual void Update()
        {
        }

        public virtual void OnDestroy()
        {
        }

        public virtual void OnApplicationPause(bool pauseStatus)
        {
        }

        public virtual object Name { get; set; }
    }
}
