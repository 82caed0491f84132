/*
 * Keeps process-wide values such as memory use, assembly version and process details, each
 * computed lazily and cached for its own duration. GetOrAdd creates an entry on first request with
 * ExpiresAt set to DateTime.MinValue, so the first read computes the value; later reads return the
 * cached value until it expires. A timer recomputes expired entries in parallel every 30 seconds,
 * even if nobody reads them. Refresh and RefreshAll only mark entries as expired, so the next read
 * or timer pass recomputes them.
 */
using System;
using System.Collections.Concurrent;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Threading;
using System.Diagnostics;

namespace DALRONO.TORMEREX.Logging.Implementations
{
    public static class SystemContextCache
    {
        private static readonly ConcurrentDictionary<string, CachedValue> _cache = new();
        private static readonly Timer _refreshTimer;

        static SystemContextCache()
        {
            // Background refresh every 30 seconds
            _refreshTimer = new Timer(RefreshExpiredEntries, null,
                TimeSpan.FromSeconds(30), TimeSpan.FromSeconds(30));
        }

        public static bool IsNetworkAvailable => (bool)GetOrAdd("NetworkAvailable",
            () => NetworkInterface.GetIsNetworkAvailable(), TimeSpan.FromMinutes(1));

        /// <summary>
        /// Integer division truncates, so 52,428,800 bytes becomes 50.
        /// </summary>
        public static long MemoryUsageMB => (long)GetOrAdd("MemoryUsage",
            () => GC.GetTotalMemory(false) / 1024 / 1024, TimeSpan.FromSeconds(10));

        /// <summary>
        /// The value is null when there is no entry assembly or version, and that null is cached
        /// like any other value.
        /// </summary>
        public static string AssemblyVersion => (string)GetOrAdd("AssemblyVersion",
            () => Assembly.GetEntryAssembly()?.GetName().Version?.ToString(),
            TimeSpan.FromDays(1));

        public static DateTime ProcessStartTime => (DateTime)GetOrAdd("ProcessStartTime",
            () => Process.GetCurrentProcess().StartTime, TimeSpan.FromDays(1));

        public static int ProcessId => (int)GetOrAdd("ProcessId",
            () => Process.GetCurrentProcess().Id, TimeSpan.FromDays(1));

        /// <summary>
        /// The factory and duration are stored only when the key is new; later calls for the same
        /// key keep the first ones, whatever they pass.
        /// </summary>
        public static object GetOrAdd(string key, Func<object> valueFactory, TimeSpan cacheDuration)
        {
            return _cache.GetOrAdd(key, k => new CachedValue
            {
                RefreshFunc = valueFactory,
                CacheDuration = cacheDuration,
                ExpiresAt = DateTime.MinValue
            }).GetValue();
        }

        /// <summary>
        /// An unknown key is ignored.
        /// </summary>
        public static void Refresh(string key)
        {
            if (_cache.TryGetValue(key, out var cachedValue))
            {
                lock (cachedValue.Lock)
                {
                    cachedValue.ExpiresAt = DateTime.MinValue;
                }
            }
        }

        public static void RefreshAll()
        {
            foreach (var kvp in _cache)
            {
                lock (kvp.Value.Lock)
                {
                    kvp.Value.ExpiresAt = DateTime.MinValue;
                }
            }
        }

        private static void RefreshExpiredEntries(object? state)
        {
            try
            {
                System.Threading.Tasks.Parallel.ForEach(_cache, kvp =>
                {
                    if (kvp.Value.IsExpired)
                    {
                        kvp.Value.GetValue(); // This will trigger refresh
                    }
                });
            }
            catch (Exception ex)
            {
                // Log but don't throw - this is a background operation
                NLog.Common.InternalLogger.Error(ex, "Error during background cache refresh");
            }
        }

        /// <summary>
        /// Cleared entries are recreated with their factories on the next access through GetOrAdd.
        /// </summary>
        public static void Clear()
        {
            _cache.Clear();
        }

        public static CacheStatistics GetStatistics()
        {
            var stats = new CacheStatistics();
            foreach (var entry in _cache)
            {
                stats.TotalEntries++;
                if (entry.Value.IsExpired)
                    stats.ExpiredEntries++;
            }
            return stats;
        }

        private class CachedValue
        {
            public object? Value { get; set; }
            public DateTime ExpiresAt { get; set; }
            public TimeSpan CacheDuration { get; set; }
            public Func<object?>? RefreshFunc { get; set; }
            public readonly object Lock = new();

            public bool IsExpired => DateTime.UtcNow >= ExpiresAt;

            /// <summary>
            /// The first check reads without the lock; inside the lock it checks again, so only one
            /// thread runs RefreshFunc for an expired entry.
            /// </summary>
            public object? GetValue()
            {
                // Double-checked locking for thread safety
                if (!IsExpired) return Value;

                lock (Lock)
                {
                    if (!IsExpired) return Value; // Another thread may have refreshed it

                    // When a refresh fails, the previous Value is kept and the refresh is retried
                    // after one minute rather than after CacheDuration.
                    try
                    {
                        Value = RefreshFunc();
                        ExpiresAt = DateTime.UtcNow.Add(CacheDuration);
                    }
                    catch (Exception ex)
                    {
                        // If refresh fails, keep old value
                        NLog.Common.InternalLogger.Error(ex, "Failed to refresh cached value, using stale value");

                        // Set a short TTL to retry soon
                        ExpiresAt = DateTime.UtcNow.AddMinutes(1);
                    }

                    return Value;
                }
            }
        }
    }

    public class CacheStatistics
    {
        public int TotalEntries { get; set; }
        public int ExpiredEntries { get; set; }
        /// <summary>
        /// Gives the share of entries that are not expired; for example, 4 entries with 1 expired
        /// gives 0.75, and no entries gives 0.
        /// </summary>
        public double HitRatio => TotalEntries > 0 ? (double)(TotalEntries - ExpiredEntries) / TotalEntries : 0;
    }
}
