// Stand-in for Enterprise Library's Caching block: one in-memory cache shared by all callers.
using System.Collections.Concurrent;

namespace Microsoft.Practices.EnterpriseLibrary.Caching
{
    public interface ICacheManager
    {
        object this[string key] { get; }
        void Add(string key, object value);
    }

    public static class CacheFactory
    {
        static readonly ICacheManager cache = new CacheManager();

        public static ICacheManager GetCacheManager()
        {
            return cache;
        }

        class CacheManager : ICacheManager
        {
            readonly ConcurrentDictionary<string, object> items = new ConcurrentDictionary<string, object>();

            public object this[string key]
            {
                get { object value; items.TryGetValue(key, out value); return value; }
            }

            public void Add(string key, object value)
            {
                // Nothing is scavenged here, unlike Enterprise Library, which evicts items past
                // its configured limit.
                items[key] = value;
            }
        }
    }
}
