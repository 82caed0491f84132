/*
 * Keeps a thread-safe, unbounded bag of reusable dictionaries, one bag per key/value type pair.
 * Get takes a pooled dictionary or allocates a new one when the bag is empty. Return clears a
 * dictionary before putting it back.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.Logging.Implementations
{
    public static class DictionaryPool<TKey, TValue>
    {
        private static readonly ConcurrentBag<Dictionary<TKey, TValue>> _pool =
            new ConcurrentBag<Dictionary<TKey, TValue>>();

        public static Dictionary<TKey, TValue> Get()
        {
            if (_pool.TryTake(out var dict))
            {
                return dict;
            }
            return new Dictionary<TKey, TValue>();
        }

        public static void Return(Dictionary<TKey, TValue> dictionary)
        {
            dictionary.Clear();
            _pool.Add(dictionary);
        }
    }
}
