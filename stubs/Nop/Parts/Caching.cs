// Stand-in for the host platform: members of the host's caching API that the plug-in calls
// (written from how the plug-in calls them; the stand-in cache keeps nothing).

namespace Nop.Core.Caching
{
    public partial interface IStaticCacheManager
    {
        CacheKey PrepareKeyForShortTermCache(CacheKey cacheKey, params object[] cacheKeyParameters);
    }

    public partial class NoCacheManager
    {
        public CacheKey PrepareKeyForShortTermCache(CacheKey cacheKey, params object[] p) => PrepareKey(cacheKey, p);
    }

    /// <summary>Default cache keys and prefixes of an entity type.</summary>
    public static partial class NopEntityCacheDefaults<TEntity> where TEntity : BaseEntity
    {
        public static string EntityTypeName => typeof(TEntity).Name.ToLowerInvariant();

        /// <summary>Key of one entity by its id: {0} is the id.</summary>
        public static CacheKey ByIdCacheKey => new($"Nop.{EntityTypeName}.byid.{{0}}", ByIdPrefix, Prefix);

        public static string Prefix => $"Nop.{EntityTypeName}.";

        public static string ByIdPrefix => $"Nop.{EntityTypeName}.byid.";
    }
}
