// Stand-in for Enterprise Library's configuration types that the Caching block is built from:
// Common.Configuration (IConfigurationSource, DictionaryConfigurationSource), Caching.Configuration
// (CacheManagerSettings, CacheManagerData, CacheStorageData), Caching.BackingStoreImplementations (NullBackingStore).
using System;
using System.Collections.Generic;
using System.Configuration;

namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration
{
    public interface IConfigurationSource
    {
        ConfigurationSection GetSection(string sectionName);
    }

    /// <summary>Configuration held in memory, built in code.</summary>
    public class DictionaryConfigurationSource : IConfigurationSource
    {
        private readonly Dictionary<string, ConfigurationSection> sections = new Dictionary<string, ConfigurationSection>();

        public void Add(string name, ConfigurationSection section) => sections[name] = section;

        public ConfigurationSection GetSection(string sectionName)
            => sections.TryGetValue(sectionName, out ConfigurationSection section) ? section : null;
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Caching.Configuration
{
    public class CacheManagerSettings : ConfigurationSection
    {
        public const string SectionName = "cachingConfiguration";
        public string DefaultCacheManager { get; set; }
        public List<CacheManagerData> CacheManagers { get; } = new List<CacheManagerData>();
        public List<CacheStorageData> BackingStores { get; } = new List<CacheStorageData>();
    }

    public class CacheManagerData
    {
        public CacheManagerData(string name, int expirationPollFrequencyInSeconds, int maximumElementsInCacheBeforeScavenging,
            int numberToRemoveWhenScavenging, string cacheStorage)
        {
            Name = name;
            ExpirationPollFrequencyInSeconds = expirationPollFrequencyInSeconds;
            MaximumElementsInCacheBeforeScavenging = maximumElementsInCacheBeforeScavenging;
            NumberToRemoveWhenScavenging = numberToRemoveWhenScavenging;
            CacheStorage = cacheStorage;
        }

        public string Name { get; }
        public int ExpirationPollFrequencyInSeconds { get; }
        public int MaximumElementsInCacheBeforeScavenging { get; }
        public int NumberToRemoveWhenScavenging { get; }
        public string CacheStorage { get; }
    }

    public class CacheStorageData
    {
        public CacheStorageData(string name, Type type) { Name = name; Type = type; }
        public string Name { get; }
        public Type Type { get; }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Caching.BackingStoreImplementations
{
    /// <summary>A backing store that persists nothing: the cache lives in memory only.</summary>
    public class NullBackingStore { }
}
