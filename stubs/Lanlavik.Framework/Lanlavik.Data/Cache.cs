// Stand-in for the maker's framework (Lanlavik.Data): client caches of entities, keyed by the
// entity's technical key (its [Key] property, or an EntityKey made of all its [Key] properties).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Lanlavik.ComponentModel;

namespace Lanlavik.Data
{
    public enum CacheState
    {
        NoData,
        DataLoaded,
    }

    /// <summary>What a cache loaded in the background is given when it loads.</summary>
    public partial class AsyncFullCacheCallBackEventArgs : EventArgs
    {
    }

    public interface ICache
    {
        void Clear();
    }

    /// <summary>Describes one cache; the context gives one cache per description.</summary>
    public partial class CacheDescription<TTechnicalKey, TEntity> : ObjectDescription<Cache<TTechnicalKey, TEntity>>
        where TEntity : class
    {
        public CacheDescription(ObjectScope scope)
            : base(scope)
        {
        }
    }

    /// <summary>Entities kept in the order they were added, one per technical key.</summary>
    public partial class Cache<TTechnicalKey, TEntity> : ICache where TEntity : class
    {
        private static readonly PropertyInfo[] KeyProperties = typeof(TEntity).GetProperties()
            .Where(p => p.IsDefined(typeof(KeyAttribute), true)).ToArray();

        private readonly List<TTechnicalKey> _keys = new List<TTechnicalKey>();
        private readonly Dictionary<TTechnicalKey, TEntity> _entities = new Dictionary<TTechnicalKey, TEntity>();

        public CacheState State { get; set; }

        public List<TEntity> Values
        {
            get
            {
                lock (_entities)
                {
                    return _keys.Select(k => _entities[k]).ToList();
                }
            }
        }

        public static TTechnicalKey TechnicalKeyOf(TEntity entity)
        {
            if (typeof(TTechnicalKey) == typeof(EntityKey))
            {
                // The same key as EntityKey.Create, so that a key built by a caller finds the entity.
                return (TTechnicalKey)(object)EntityKey.Create(entity);
            }
            if (KeyProperties.Length == 0)
            {
                throw new InvalidOperationException(typeof(TEntity).Name + " has no [Key] property.");
            }
            return (TTechnicalKey)KeyProperties[0].GetValue(entity, null);
        }

        public void Add(TEntity entity)
        {
            Add(TechnicalKeyOf(entity), entity);
        }

        /// <summary>Adds the entity under the key given by the caller.</summary>
        public void Add(TTechnicalKey key, TEntity entity)
        {
            lock (_entities)
            {
                if (!_entities.ContainsKey(key))
                {
                    _keys.Add(key);
                }
                _entities[key] = entity;
            }
        }

        public void Add(IEnumerable<TEntity> entities)
        {
            foreach (var entity in entities)
            {
                Add(entity);
            }
        }

        public bool ContainsByTechnicalKey(TTechnicalKey key)
        {
            lock (_entities)
            {
                return _entities.ContainsKey(key);
            }
        }

        /// <summary>The keys of the entities held, in the order they were added.</summary>
        public List<TTechnicalKey> TechnicalKeys
        {
            get
            {
                lock (_entities)
                {
                    return _keys.ToList();
                }
            }
        }

        /// <summary>The entity of this key; a key not held throws KeyNotFoundException.</summary>
        public TEntity GetByTechnicalKey(TTechnicalKey key)
        {
            lock (_entities)
            {
                return _entities[key];
            }
        }

        public bool TryGetByTechnicalKey(TTechnicalKey key, out TEntity entity)
        {
            lock (_entities)
            {
                return _entities.TryGetValue(key, out entity);
            }
        }

        public void RemoveByTechnicalKey(TTechnicalKey key)
        {
            lock (_entities)
            {
                if (_entities.Remove(key))
                {
                    _keys.Remove(key);
                }
            }
        }

        public void Remove(TEntity entity)
        {
            RemoveByTechnicalKey(TechnicalKeyOf(entity));
        }

        /// <summary>Empties the cache; it then holds no data.</summary>
        public void Clear()
        {
            lock (_entities)
            {
                _entities.Clear();
                _keys.Clear();
                State = CacheState.NoData;
            }
        }
    }

    /// <summary>A key made of several values, equal to another key holding the same values.</summary>
    public partial class EntityKey : IEquatable<EntityKey>
    {
        private object[] _values = new object[0];

        public EntityKey()
        {
        }

        public EntityKey(params object[] values)
        {
            _values = values ?? new object[0];
        }

        public bool Equals(EntityKey other)
        {
            return other != null && _values.SequenceEqual(other._values);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as EntityKey);
        }

        public override int GetHashCode()
        {
            return _values.Aggregate(17, (hash, value) => hash * 31 + (value == null ? 0 : value.GetHashCode()));
        }
    }

    public static partial class CacheHelper
    {
        /// <summary>Empties every cache built so far.</summary>
        public static void ClearAllCache()
        {
            foreach (var cache in ObjectContext.InstancesOf<ICache>())
            {
                cache.Clear();
            }
        }

        /// <summary>Empties the cache of this description.</summary>
        public static void ClearAllCache<TTechnicalKey, TEntity>(CacheDescription<TTechnicalKey, TEntity> description)
            where TEntity : class
        {
            ObjectContext.Resolve(description).Clear();
        }
    }
}
