// Stand-in for the host program's contexts and its plug-in file provider.
using LinqToDB;
using LinqToDB.Async;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Primitives;
using Nop.Core;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Stores;
using Nop.Data;

namespace Nop.Web.Host
{
    /// <summary>Sign-in is not rebuilt: the current customer is the seeded administrator, the language the first published one.</summary>
    public class WorkContext : IWorkContext
    {
        private readonly IRepository<Customer> _customerRepository;
        private readonly IRepository<Language> _languageRepository;
        private Customer _customer;
        private Language _language;

        public WorkContext(IRepository<Customer> customerRepository, IRepository<Language> languageRepository)
        {
            _customerRepository = customerRepository;
            _languageRepository = languageRepository;
        }

        public bool IsAdmin { get; set; } = true;

        /// <summary>
        /// In this stub the first active, undeleted customer by Id is taken as the current customer
        /// and kept for this instance, unlike nopCommerce, which finds it from the signed-in user
        /// or a guest cookie.
        /// </summary>
        public async Task<Customer> GetCurrentCustomerAsync() =>
            _customer ??= await _customerRepository.Table.Where(c => !c.Deleted && c.Active).OrderBy(c => c.Id).FirstOrDefaultAsync();

        public Task SetCurrentCustomerAsync(Customer customer = null)
        {
            _customer = customer;
            return Task.CompletedTask;
        }

        public async Task<Language> GetWorkingLanguageAsync() =>
            _language ??= await _languageRepository.Table.Where(l => l.Published).OrderBy(l => l.DisplayOrder).FirstOrDefaultAsync() ?? new Language();
    }

    public class StoreContext : IStoreContext
    {
        private readonly IRepository<Store> _storeRepository;

        public StoreContext(IRepository<Store> storeRepository)
        {
            _storeRepository = storeRepository;
        }

        public async Task<Store> GetCurrentStoreAsync() => await _storeRepository.Table.OrderBy(s => s.Id).FirstOrDefaultAsync();

        public Store GetCurrentStore() => _storeRepository.Table.OrderBy(s => s.Id).FirstOrDefault();

        /// <summary>
        /// Always 0 in this stub, unlike nopCommerce, which reads the store the admin chose when
        /// there is more than one store.
        /// </summary>
        public Task<int> GetActiveStoreScopeConfigurationAsync() => Task.FromResult(0);
    }

    public class WebHelper : IWebHelper
    {
        private readonly IHttpContextAccessor _httpContextAccessor;

        public WebHelper(IHttpContextAccessor httpContextAccessor)
        {
            _httpContextAccessor = httpContextAccessor;
        }

        public string GetStoreLocation(bool? useSsl = null)
        {
            var request = _httpContextAccessor.HttpContext?.Request;
            return request == null ? "/" : $"{request.Scheme}://{request.Host}{request.PathBase}/";
        }

        public string GetThisPageUrl(bool includeQueryString, bool? useSsl = null, bool lowercaseUrl = false)
        {
            var request = _httpContextAccessor.HttpContext?.Request;
            if (request == null)
                return string.Empty;
            var url = $"{request.Scheme}://{request.Host}{request.PathBase}{request.Path}{(includeQueryString ? request.QueryString.Value : string.Empty)}";
            return lowercaseUrl ? url.ToLowerInvariant() : url;
        }

        public string GetCurrentIpAddress() => _httpContextAccessor.HttpContext?.Connection.RemoteIpAddress?.ToString() ?? string.Empty;
    }

    /// <summary>Serves the plug-in's folder under ~/Plugins/{SystemName}/ to the view compiler.</summary>
    public class PluginFileProvider : IFileProvider
    {
        private readonly string _prefix;
        private readonly PhysicalFileProvider _inner;

        public PluginFileProvider(string prefix, string root)
        {
            _prefix = prefix;
            _inner = new PhysicalFileProvider(root);
        }

        private string Map(string subpath) =>
            subpath != null && subpath.StartsWith(_prefix, StringComparison.OrdinalIgnoreCase) ? subpath[_prefix.Length..] : null;

        public IFileInfo GetFileInfo(string subpath) => Map(subpath) is { } path ? _inner.GetFileInfo(path) : new NotFoundFileInfo(subpath);

        public IDirectoryContents GetDirectoryContents(string subpath) =>
            Map(subpath) is { } path ? _inner.GetDirectoryContents(path) : NotFoundDirectoryContents.Singleton;

        public IChangeToken Watch(string filter) => Map(filter) is { } path ? _inner.Watch(path) : NullChangeToken.Singleton;
    }
}
