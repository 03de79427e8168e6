// Stand-in for Enterprise Library's Caching block: Microsoft.Practices.EnterpriseLibrary.Caching
// (ICacheManager, CacheManager, CacheManagerFactory). An in-memory cache that keeps items, drops expired
// ones on each read and on a poll timer, and scavenges the least recently used once it holds too many.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Microsoft.Practices.EnterpriseLibrary.Caching.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Caching.Expirations;
using Microsoft.Practices.EnterpriseLibrary.Caching.Scavenging;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;

namespace Microsoft.Practices.EnterpriseLibrary.Caching
{
    public interface ICacheManager
    {
        void Add(string key, object value);
        void Add(string key, object value, params ICacheItemExpiration[] expirations);
        object GetData(string key);
        object this[string key] { get; }
        void Remove(string key);
        void Flush();
    }

    public class CacheManager : ICacheManager, IDisposable
    {
        private sealed class Entry
        {
            public object Value;
            public ICacheItemExpiration[] Expirations;
            public DateTime LastAccessed;
            public bool HasExpired(DateTime now) => Expirations.Any(e => e.HasExpired(now, LastAccessed));
        }

        private readonly Dictionary<string, Entry> items = new Dictionary<string, Entry>();
        private readonly ScavengingPolicy scavenging;
        private readonly Timer poll;

        public CacheManager(int expirationPollFrequencyInSeconds, ScavengingPolicy scavengingPolicy)
        {
            scavenging = scavengingPolicy;
            if (expirationPollFrequencyInSeconds > 0)
            {
                TimeSpan period = TimeSpan.FromSeconds(expirationPollFrequencyInSeconds);
                poll = new Timer(_ => RemoveExpired(), null, period, period);
            }
        }

        public void Add(string key, object value) => Add(key, value, new ICacheItemExpiration[0]);

        /// <summary>Adds or replaces the item; scavenges when the cache then holds more than the policy allows.</summary>
        public void Add(string key, object value, params ICacheItemExpiration[] expirations)
        {
            if (string.IsNullOrEmpty(key)) throw new ArgumentException("key");
            lock (items)
            {
                items[key] = new Entry { Value = value, Expirations = expirations ?? new ICacheItemExpiration[0], LastAccessed = DateTime.Now };
                if (scavenging != null && items.Count > scavenging.MaximumElementsInCacheBeforeScavenging)
                    foreach (string old in items.OrderBy(i => i.Value.LastAccessed).Take(scavenging.NumberToRemoveWhenScavenging).Select(i => i.Key).ToList())
                        items.Remove(old);
            }
        }

        public object GetData(string key)
        {
            lock (items)
            {
                if (!items.TryGetValue(key, out Entry entry)) return null;
                DateTime now = DateTime.Now;
                if (entry.HasExpired(now)) { items.Remove(key); return null; }
                entry.LastAccessed = now;
                return entry.Value;
            }
        }

        public object this[string key] => GetData(key);
        public void Remove(string key) { lock (items) items.Remove(key); }
        public void Flush() { lock (items) items.Clear(); }

        private void RemoveExpired()
        {
            DateTime now = DateTime.Now;
            lock (items)
                foreach (string key in items.Where(i => i.Value.HasExpired(now)).Select(i => i.Key).ToList())
                    items.Remove(key);
        }

        public void Dispose() => poll?.Dispose();
    }

    /// <summary>Builds cache managers from the "cachingConfiguration" section of a configuration source.</summary>
    public class CacheManagerFactory
    {
        private readonly IConfigurationSource source;

        public CacheManagerFactory(IConfigurationSource configurationSource) { source = configurationSource; }

        public ICacheManager CreateDefault()
        {
            var settings = (CacheManagerSettings)source.GetSection(CacheManagerSettings.SectionName);
            return Create(settings.DefaultCacheManager);
        }

        public ICacheManager Create(string name)
        {
            var settings = (CacheManagerSettings)source.GetSection(CacheManagerSettings.SectionName);
            CacheManagerData data = settings.CacheManagers.FirstOrDefault(m => m.Name == name)
                ?? throw new InvalidOperationException("No cache manager named " + name);
            if (!settings.BackingStores.Any(s => s.Name == data.CacheStorage))
                throw new InvalidOperationException("No backing store named " + data.CacheStorage);
            return new CacheManager(data.ExpirationPollFrequencyInSeconds,
                new ScavengingPolicy(data.MaximumElementsInCacheBeforeScavenging, data.NumberToRemoveWhenScavenging));
        }
    }
}
