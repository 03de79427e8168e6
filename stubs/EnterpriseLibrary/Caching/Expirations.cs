// Stand-in for Enterprise Library's Caching.Expirations and Caching.Scavenging namespaces: the expiration
// rules a cached item may carry, and the policy that bounds how many items the cache holds.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Caching.Expirations
{
    public interface ICacheItemExpiration
    {
        bool HasExpired(DateTime now, DateTime lastAccessed);
    }

    /// <summary>Expires at a fixed time.</summary>
    public class AbsoluteTime : ICacheItemExpiration
    {
        private readonly DateTime when;
        public AbsoluteTime(DateTime absoluteTime) { when = absoluteTime; }
        public AbsoluteTime(TimeSpan timeFromNow) : this(DateTime.Now + timeFromNow) { }
        public bool HasExpired(DateTime now, DateTime lastAccessed) => now >= when;
    }

    /// <summary>Expires once the item has not been read for the given time.</summary>
    public class SlidingTime : ICacheItemExpiration
    {
        private readonly TimeSpan span;
        public SlidingTime(TimeSpan slidingExpiration) { span = slidingExpiration; }
        public bool HasExpired(DateTime now, DateTime lastAccessed) => now - lastAccessed >= span;
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Caching.Scavenging
{
    public class ScavengingPolicy
    {
        public ScavengingPolicy(int maximumElementsInCacheBeforeScavenging, int numberToRemoveWhenScavenging)
        {
            MaximumElementsInCacheBeforeScavenging = maximumElementsInCacheBeforeScavenging;
            NumberToRemoveWhenScavenging = numberToRemoveWhenScavenging;
        }

        public int MaximumElementsInCacheBeforeScavenging { get; }
        public int NumberToRemoveWhenScavenging { get; }
    }
}
