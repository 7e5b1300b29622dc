// Stand-in for the host platform (Nop.Core): base types, paging, caching keys, contexts and startup hooks,
// written from how the plug-in calls them.
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Nop.Core
{
    public abstract partial class BaseEntity
    {
        public int Id { get; set; }
    }

    public partial interface IPagedList<T> : IList<T>
    {
        int PageIndex { get; }
        int PageSize { get; }
        int TotalCount { get; }
        int TotalPages { get; }
    }

    public partial class PagedList<T> : List<T>, IPagedList<T>
    {
        public PagedList(IList<T> source, int pageIndex, int pageSize, int? totalCount = null)
        {
            pageSize = Math.Max(pageSize, 1);
            TotalCount = totalCount ?? source.Count;
            TotalPages = TotalCount / pageSize + (TotalCount % pageSize > 0 ? 1 : 0);
            PageSize = pageSize;
            PageIndex = pageIndex;
            AddRange(totalCount != null ? source : source.Skip(pageIndex * pageSize).Take(pageSize));
        }

        public int PageIndex { get; }
        public int PageSize { get; }
        public int TotalCount { get; }
        public int TotalPages { get; }
    }

    public partial interface IWebHelper
    {
        string GetStoreLocation(bool? useSsl = null);
        string GetThisPageUrl(bool includeQueryString, bool? useSsl = null, bool lowercaseUrl = false);
        string GetCurrentIpAddress();
    }

    public partial interface IWorkContext
    {
        Task<Domain.Customers.Customer> GetCurrentCustomerAsync();
        Task SetCurrentCustomerAsync(Domain.Customers.Customer customer = null);
        Task<Domain.Localization.Language> GetWorkingLanguageAsync();
        bool IsAdmin { get; set; }
    }

    public partial interface IStoreContext
    {
        Task<Domain.Stores.Store> GetCurrentStoreAsync();
        Domain.Stores.Store GetCurrentStore();
        Task<int> GetActiveStoreScopeConfigurationAsync();
    }

    public static partial class CommonHelper
    {
        public static string EnsureMaximumLength(string str, int maxLength, string postfix = null)
        {
            if (string.IsNullOrEmpty(str) || str.Length <= maxLength) return str;
            var length = maxLength - (postfix?.Length ?? 0);
            return str[..Math.Max(length, 0)] + postfix;
        }
    }

    public partial class NopException : Exception
    {
        public NopException() { }
        public NopException(string message) : base(message) { }
        public NopException(string messageFormat, params object[] args) : base(string.Format(messageFormat, args)) { }
    }
}

namespace Nop.Core.Caching
{
    public partial class CacheKey
    {
        public CacheKey(string key, params string[] prefixes)
        {
            Key = key;
            Prefixes.AddRange(prefixes.Where(p => !string.IsNullOrEmpty(p)));
        }

        public string Key { get; protected set; }
        public List<string> Prefixes { get; protected set; } = new();
    }

    /// <summary>Stand-in cache: it keeps nothing, every read runs the acquire function.</summary>
    public partial interface IStaticCacheManager
    {
        CacheKey PrepareKeyForDefaultCache(CacheKey cacheKey, params object[] cacheKeyParameters);
        CacheKey PrepareKey(CacheKey cacheKey, params object[] cacheKeyParameters);
        Task<T> GetAsync<T>(CacheKey key, Func<Task<T>> acquire);
        Task<T> GetAsync<T>(CacheKey key, Func<T> acquire);
        Task RemoveAsync(CacheKey cacheKey, params object[] cacheKeyParameters);
        Task RemoveByPrefixAsync(string prefix, params object[] prefixParameters);
    }

    public partial class NoCacheManager : IStaticCacheManager
    {
        public CacheKey PrepareKeyForDefaultCache(CacheKey cacheKey, params object[] p) => PrepareKey(cacheKey, p);
        /// <summary>
        /// Only the key goes through string.Format, with the parameters as given, and the prefixes
        /// are copied unformatted. The platform's cache manager also formats each prefix with the
        /// parameters and turns entity parameters into their ids.
        /// </summary>
        public CacheKey PrepareKey(CacheKey cacheKey, params object[] p) => new(string.Format(cacheKey.Key, p), cacheKey.Prefixes.ToArray());
        public Task<T> GetAsync<T>(CacheKey key, Func<Task<T>> acquire) => acquire();
        public Task<T> GetAsync<T>(CacheKey key, Func<T> acquire) => Task.FromResult(acquire());
        public Task RemoveAsync(CacheKey cacheKey, params object[] p) => Task.CompletedTask;
        public Task RemoveByPrefixAsync(string prefix, params object[] p) => Task.CompletedTask;
    }
}

namespace Nop.Core.Configuration
{
    public partial interface ISettings { }
}

namespace Nop.Core.Infrastructure
{
    public partial interface INopStartup
    {
        void ConfigureServices(IServiceCollection services, IConfiguration configuration);
        void Configure(IApplicationBuilder application);
        int Order { get; }
    }

    /// <summary>Stand-in of the host's engine: resolves services from the running request scope.</summary>
    public static partial class EngineContext
    {
        public static IServiceProvider ServiceProvider { get; set; }
        public static Microsoft.AspNetCore.Http.IHttpContextAccessor HttpContextAccessor { get; set; }
        public static EngineAccess Current => new();
    }

    public partial class EngineAccess
    {
        public T Resolve<T>() where T : class =>
            (EngineContext.HttpContextAccessor?.HttpContext?.RequestServices ?? EngineContext.ServiceProvider).GetService<T>();
    }
}

namespace Nop.Core.Infrastructure.Mapper
{
    public partial interface IOrderedMapperProfile
    {
        int Order { get; }
    }

    public static partial class AutoMapperConfiguration
    {
        public static AutoMapper.IMapper Mapper { get; private set; }
        public static AutoMapper.MapperConfiguration MapperConfiguration { get; private set; }

        public static void Init(AutoMapper.MapperConfiguration config)
        {
            MapperConfiguration = config;
            Mapper = config.CreateMapper();
        }
    }
}
