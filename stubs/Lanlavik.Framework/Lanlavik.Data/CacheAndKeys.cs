// Stands in for the maker's framework (Lanlavik.Data): a cache description of the default scope, several
// cache entries fetched at once (Cache.GetByTechnicalKeys), and the test for violations of a level; and a
// native object released when disposed.
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;

namespace Lanlavik.Data
{
    public partial class CacheDescription<TTechnicalKey, TEntity>
    {
        public CacheDescription()
            : base(ObjectScope.Process)
        {
        }
    }

    public partial class Cache<TTechnicalKey, TEntity>
    {
        /// <summary>The entities held for these keys, and the keys not held.</summary>
        public void GetByTechnicalKeys(IEnumerable<TTechnicalKey> keys, out IEnumerable<TEntity> found, out IEnumerable<TTechnicalKey> notFound)
        {
            var entities = new List<TEntity>();
            var missing = new List<TTechnicalKey>();
            foreach (var key in keys)
            {
                TEntity entity;
                if (TryGetByTechnicalKey(key, out entity))
                {
                    entities.Add(entity);
                }
                else
                {
                    missing.Add(key);
                }
            }
            found = entities;
            notFound = missing;
        }
    }

    public partial class BusinessResult
    {
        public bool HasViolations(BusinessViolationLevel level)
        {
            return Violations.Any(v => v.Level == level);
        }
    }
}

namespace Lanlavik.Runtime.InteropServices
{
    /// <summary>A native object is released (its connector dropped) when disposed.</summary>
    public abstract partial class NativeObjectBase : IDisposable
    {
        public void Dispose()
        {
            SetNativeWorldConnector(null);
        }
    }
}
