// Missing from the first commit, written from its callers (the Tiers client caches of GestionCom):
// where a cache's data is kept, given as the scope of its CacheDescription.
using Lanlavik.ComponentModel;

namespace Lanlavik.GC.Configuration
{
    public static class ConfigurationLocation
    {
        /// <summary>Shared by the whole process.</summary>
        public const ObjectScope Process = ObjectScope.Process;

        /// <summary>Kept for the user's session.</summary>
        public const ObjectScope User = ObjectScope.Session;
    }
}
