/*
 * Stores instances in a two-level lookup: first by the generic type argument given at mapping
 * time, then by a name object. DefaultNames.NoName stands in when no name is supplied. Map creates
 * the per-type table on demand and overwrites an existing name after a warning. Get returns
 * default for an unknown type and null for an unknown name. Unmap drops a per-type table as soon
 * as its last name is removed, so empty tables never linger.
 */
using System;
using System.Collections.Generic;

using Core.Logging;

namespace Core.Commons.Modularity
{
    public class DependencyManager : IDependencyMapper, IDependencyProvider, IDependencyUnmapper
    {
        public enum DefaultNames
        {
            NoName
        }

        /// <summary>
        /// Per-type table of name-to-instance entries; the stored type is used only in log
        /// messages.
        /// </summary>
        private class NamedMappings
        {
            private readonly Type _typeOfStoredInstances;
            private readonly Dictionary<object, object> _namedMappings = new Dictionary<object, object>();
            private readonly ICoreLogger _logger = CoreLoggerFactory.GetLogger<NamedMappings>();

            public NamedMappings(Type typeOfStoredInstances)
            {
                _typeOfStoredInstances = typeOfStoredInstances;
            }

            public object Get(object name)
            {
                // A missing name yields null rather than an exception, which callers treat as "not
                // mapped".
                if (_namedMappings.ContainsKey(name))
                {
                    return _namedMappings[name];
                }
                return null;
            }

            public void Add(object name, object instance)
            {
                if (_namedMappings.ContainsKey(name))
                {
                    _logger.Warn(string.Format("Mapping for type {0} with name '{1}' already exists and will be overwritten", _typeOfStoredInstances, name));
                }
                // Indexer assignment replaces an existing entry, so a duplicate name keeps only
                // the newest instance.
                _namedMappings[name] = instance;
            }

            public void Remove(object name)
            {
                if (!_namedMappings.ContainsKey(name))
                {
                    _logger.Warn(string.Format("Mapping for type {0} with name '{1}' doesn't exist", _typeOfStoredInstances, name));
                    // A missing name only logs; nothing is thrown and nothing changes.
                    return;
                }
                _namedMappings.Remove(name);
            }

            public bool IsEmpty()
            {
                return _namedMappings.Count == 0;
            }
        }

        private static readonly ICoreLogger logger = CoreLoggerFactory.GetLogger<DependencyManager>();
        /// <summary>
        /// Keyed by typeof(T) from the call, not by the runtime type of the instance, so
        /// Map&lt;IFoo&gt;(x) is found only through Get&lt;IFoo&gt;, never through Get of x's
        /// concrete class.
        /// </summary>
        private readonly Dictionary<Type, NamedMappings> _mappings = new Dictionary<Type, NamedMappings>();

        public T Get<T>()
        {
            return Get<T>(DefaultNames.NoName);
        }

        public T Get<T>(object mappingName)
        {
            Type type = typeof(T);
            if (_mappings.ContainsKey(type))
            {
                return (T)_mappings[type].Get(mappingName);
            }

            return default(T);
        }

        public void Map<T>(object instance)
        {
            Map<T>(instance, DefaultNames.NoName);
        }

        public void Map<T>(object instance, object mappingName)
        {
            Type type = typeof(T);
            if (!_mappings.ContainsKey(type))
            {
                _mappings.Add(type, new NamedMappings(type));
            }

            _mappings[type].Add(mappingName, instance);
        }

        public void Unmap<T>()
        {
            Unmap<T>(DefaultNames.NoName);
        }

        public void Unmap<T>(object mappingName)
        {
            logger.Debug(string.Format("Unmapping {0} with name '{1}'", typeof(T), mappingName));
            Type type = typeof(T);
            if (_mappings.ContainsKey(type))
            {
                _mappings[type].Remove(mappingName);

                // Dropping the table once it is empty means a later Unmap of the same type misses
                // the ContainsKey check and reaches the warning below.
                if (_mappings[type].IsEmpty())
                {
                    _mappings.Remove(type);
                }

                return;
            }

            // Reached only when no name at all is mapped for this type.
            logger.Warn(string.Format("Trying to remove mapping of type {0} with name '{1}' that doesn't exist", type, mappingName));
        }
    }
}
