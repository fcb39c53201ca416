using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Garnebex.Courier.Common.GarnebexApi
{
    /// <summary>
    /// A keyed store of disposable objects that disposes what it still holds when cleared.
    /// One instance may be stored under several keys. The store does no locking of its own.
    /// </summary>
    /// <typeparam name="TKey">Key type.</typeparam>
    /// <typeparam name="TValue">Stored object type.</typeparam>
    public class DisposableObjectStorage<TKey, TValue>
        where TValue : class, IDisposable
    {
        private readonly Dictionary<TKey, TValue> objects = new Dictionary<TKey, TValue>();

        /// <summary>
        /// Looks up the object stored under <paramref name="key"/>.
        /// </summary>
        /// <returns>True when the key is present.</returns>
        public bool GetObject(TKey key, out TValue value)
        {
            return objects.TryGetValue(key, out value);
        }

        /// <summary>
        /// Stores <paramref name="value"/> under <paramref name="key"/>; the key must not be present yet.
        /// </summary>
        public void AddObject(TKey key, TValue value)
        {
            objects.Add(key, value);
        }

        /// <summary>
        /// Removes every entry that holds this very instance, without disposing it.
        /// </summary>
        /// <returns>True when at least one entry was removed.</returns>
        public bool ExtractObject(TValue value)
        {
            var keys = objects.Where(pair => ReferenceEquals(pair.Value, value)).Select(pair => pair.Key).ToArray();
            foreach (var key in keys)
                objects.Remove(key);
            return keys.Length > 0;
        }

        /// <summary>
        /// Removes the entry under <paramref name="key"/>, without disposing its object.
        /// </summary>
        /// <returns>The removed object, or null when the key was not present.</returns>
        public TValue ExtractObjectByKey(TKey key)
        {
            TValue value;
            if (!objects.TryGetValue(key, out value))
                return null;
            objects.Remove(key);
            return value;
        }

        /// <summary>
        /// Empties the store and disposes each distinct object it held once.
        /// </summary>
        public void Clear()
        {
            var values = new HashSet<TValue>(objects.Values.Where(value => value != null), ReferenceComparer.Instance);
            objects.Clear();
            foreach (var value in values)
                value.Dispose();
        }

        /// <summary>
        /// Compares stored objects by reference.
        /// </summary>
        private sealed class ReferenceComparer : IEqualityComparer<TValue>
        {
            public static readonly ReferenceComparer Instance = new ReferenceComparer();

            public bool Equals(TValue x, TValue y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(TValue obj)
            {
                return RuntimeHelpers.GetHashCode(obj);
            }
        }
    }
}
