// Stand-in for the host platform's localization services (Nop.Services.Localization): resources and localized
// property values are rows; a missing resource reads as its key.
using System.Linq.Expressions;
using System.Reflection;
using LinqToDB;
using LinqToDB.Async;
using Nop.Core;
using Nop.Core.Domain.Localization;
using Nop.Data;

namespace Nop.Services.Localization
{
    public partial interface ILanguageService
    {
        Task<IList<Language>> GetAllLanguagesAsync(bool showHidden = false, int storeId = 0);
    }

    public partial class LanguageService : ILanguageService
    {
        private readonly IRepository<Language> _languageRepository;

        public LanguageService(IRepository<Language> languageRepository)
        {
            _languageRepository = languageRepository;
        }

        /// <summary>
        /// The storeId argument is ignored here, so every language comes back. The host keeps only
        /// languages mapped to that store when storeId is above zero. Nothing is cached here
        /// either.
        /// </summary>
        public async Task<IList<Language>> GetAllLanguagesAsync(bool showHidden = false, int storeId = 0) =>
            await _languageRepository.GetAllAsync(q => q.Where(l => showHidden || l.Published).OrderBy(l => l.DisplayOrder).ThenBy(l => l.Id));

    }

    public partial interface ILocalizationService
    {
        Task<string> GetResourceAsync(string resourceKey);
        Task<string> GetResourceAsync(string resourceKey, int languageId, bool logIfNotFound = true, string defaultValue = "", bool returnEmptyIfNotFound = false);
        Task AddOrUpdateLocaleResourceAsync(IDictionary<string, string> resources, int? languageId = null);
        Task AddOrUpdateLocaleResourceAsync(string resourceName, string resourceValue, string languageCulture = null);
        Task DeleteLocaleResourcesAsync(string resourceNamePrefix, int? languageId = null);
        Task<TPropType> GetLocalizedAsync<TEntity, TPropType>(TEntity entity, Expression<Func<TEntity, TPropType>> keySelector,
            int? languageId = null, bool returnDefaultValue = true, bool ensureTwoPublishedLanguages = true) where TEntity : BaseEntity, ILocalizedEntity;
        Task<string> GetLocalizedEnumAsync<TEnum>(TEnum enumValue, int? languageId = null) where TEnum : struct;
    }

    public partial class LocalizationService : ILocalizationService
    {
        private readonly IRepository<LocaleStringResource> _resourceRepository;
        private readonly IRepository<LocalizedProperty> _localizedPropertyRepository;
        private readonly ILanguageService _languageService;
        private readonly IWorkContext _workContext;

        public LocalizationService(IRepository<LocaleStringResource> resourceRepository, IRepository<LocalizedProperty> localizedPropertyRepository,
            ILanguageService languageService, IWorkContext workContext)
        {
            _resourceRepository = resourceRepository;
            _localizedPropertyRepository = localizedPropertyRepository;
            _languageService = languageService;
            _workContext = workContext;
        }

        public async Task<string> GetResourceAsync(string resourceKey) =>
            await GetResourceAsync(resourceKey, (await _workContext.GetWorkingLanguageAsync()).Id);

        /// <summary>
        /// logIfNotFound is ignored, so a missing resource writes no log entry, whereas the host
        /// logs a warning when the flag is set. The fallback order otherwise matches the host: the
        /// stored value, then a non-empty defaultValue, then an empty string or the key as passed.
        /// </summary>
        public async Task<string> GetResourceAsync(string resourceKey, int languageId, bool logIfNotFound = true, string defaultValue = "", bool returnEmptyIfNotFound = false)
        {
            var key = (resourceKey ?? string.Empty).Trim().ToLowerInvariant();
            var resource = await _resourceRepository.Table.FirstOrDefaultAsync(r => r.LanguageId == languageId && r.ResourceName.ToLower() == key);
            if (resource != null)
                return resource.ResourceValue;
            if (!string.IsNullOrEmpty(defaultValue))
                return defaultValue;
            return returnEmptyIfNotFound ? string.Empty : resourceKey;
        }

        public async Task AddOrUpdateLocaleResourceAsync(IDictionary<string, string> resources, int? languageId = null)
        {
            foreach (var language in await _languageService.GetAllLanguagesAsync(true))
            {
                if (languageId.HasValue && language.Id != languageId.Value)
                    continue;
                foreach (var (name, value) in resources)
                {
                    var key = name.ToLowerInvariant();
                    var resource = await _resourceRepository.Table.FirstOrDefaultAsync(r => r.LanguageId == language.Id && r.ResourceName.ToLower() == key);
                    if (resource == null)
                        await _resourceRepository.InsertAsync(new LocaleStringResource { LanguageId = language.Id, ResourceName = name, ResourceValue = value });
                    else
                    {
                        resource.ResourceValue = value;
                        await _resourceRepository.UpdateAsync(resource);
                    }
                }
            }
        }

        public async Task AddOrUpdateLocaleResourceAsync(string resourceName, string resourceValue, string languageCulture = null)
        {
            foreach (var language in await _languageService.GetAllLanguagesAsync(true))
                if (string.IsNullOrEmpty(languageCulture) || language.LanguageCulture == languageCulture)
                    await AddOrUpdateLocaleResourceAsync(new Dictionary<string, string> { [resourceName] = resourceValue }, language.Id);
        }

        public async Task DeleteLocaleResourcesAsync(string resourceNamePrefix, int? languageId = null)
        {
            var prefix = resourceNamePrefix.ToLowerInvariant();
            await _resourceRepository.DeleteAsync(r => (!languageId.HasValue || r.LanguageId == languageId) && r.ResourceName.ToLower().StartsWith(prefix));
        }

        /// <summary>
        /// ensureTwoPublishedLanguages is ignored, so a stored localized value is used even when
        /// only one language is published. The host reads localized values only when at least two
        /// languages are published, and otherwise returns the property's own value.
        /// </summary>
        public async Task<TPropType> GetLocalizedAsync<TEntity, TPropType>(TEntity entity, Expression<Func<TEntity, TPropType>> keySelector,
            int? languageId = null, bool returnDefaultValue = true, bool ensureTwoPublishedLanguages = true) where TEntity : BaseEntity, ILocalizedEntity
        {
            ArgumentNullException.ThrowIfNull(entity);
            var member = (keySelector.Body as MemberExpression)?.Member as PropertyInfo
                ?? throw new ArgumentException("The expression does not name a property", nameof(keySelector));
            var result = default(TPropType);
            var language = languageId ?? (await _workContext.GetWorkingLanguageAsync()).Id;
            if (language > 0)
            {
                var group = entity.GetType().Name;
                var value = await _localizedPropertyRepository.Table
                    .Where(lp => lp.EntityId == entity.Id && lp.LanguageId == language && lp.LocaleKeyGroup == group && lp.LocaleKey == member.Name)
                    .Select(lp => lp.LocaleValue).FirstOrDefaultAsync();
                if (!string.IsNullOrEmpty(value))
                    return (TPropType)Convert.ChangeType(value, Nullable.GetUnderlyingType(typeof(TPropType)) ?? typeof(TPropType));
            }
            if (returnDefaultValue)
                result = keySelector.Compile()(entity);
            return result;
        }

        /// <summary>
        /// When no resource exists, this stub returns the raw enum name, such as "PendingPayment".
        /// The host instead splits such a name into words ("Pending Payment").
        /// </summary>
        public async Task<string> GetLocalizedEnumAsync<TEnum>(TEnum enumValue, int? languageId = null) where TEnum : struct =>
            await GetResourceAsync($"Enums.{typeof(TEnum)}.{enumValue}", languageId ?? (await _workContext.GetWorkingLanguageAsync()).Id, defaultValue: enumValue.ToString());
    }

    public partial interface ILocalizedEntityService
    {
        Task SaveLocalizedValueAsync<T>(T entity, Expression<Func<T, string>> keySelector, string localeValue, int languageId) where T : BaseEntity, ILocalizedEntity;
        Task SaveLocalizedValueAsync<T, TPropType>(T entity, Expression<Func<T, TPropType>> keySelector, TPropType localeValue, int languageId) where T : BaseEntity, ILocalizedEntity;
    }

    public partial class LocalizedEntityService : ILocalizedEntityService
    {
        private readonly IRepository<LocalizedProperty> _localizedPropertyRepository;

        public LocalizedEntityService(IRepository<LocalizedProperty> localizedPropertyRepository)
        {
            _localizedPropertyRepository = localizedPropertyRepository;
        }

        public Task SaveLocalizedValueAsync<T>(T entity, Expression<Func<T, string>> keySelector, string localeValue, int languageId) where T : BaseEntity, ILocalizedEntity =>
            SaveLocalizedValueAsync<T, string>(entity, keySelector, localeValue, languageId);

        public async Task SaveLocalizedValueAsync<T, TPropType>(T entity, Expression<Func<T, TPropType>> keySelector, TPropType localeValue, int languageId) where T : BaseEntity, ILocalizedEntity
        {
            ArgumentNullException.ThrowIfNull(entity);
            var key = ((keySelector.Body as MemberExpression)?.Member as PropertyInfo)?.Name
                ?? throw new ArgumentException("The expression does not name a property", nameof(keySelector));
            var group = entity.GetType().Name;
            var value = Convert.ToString(localeValue, System.Globalization.CultureInfo.InvariantCulture);
            var property = await _localizedPropertyRepository.Table.FirstOrDefaultAsync(lp =>
                lp.EntityId == entity.Id && lp.LanguageId == languageId && lp.LocaleKeyGroup == group && lp.LocaleKey == key);
            if (property != null)
            {
                if (string.IsNullOrWhiteSpace(value))
                    await _localizedPropertyRepository.DeleteAsync(property);
                else
                {
                    property.LocaleValue = value;
                    await _localizedPropertyRepository.UpdateAsync(property);
                }
            }
            else if (!string.IsNullOrWhiteSpace(value))
                await _localizedPropertyRepository.InsertAsync(new LocalizedProperty
                { EntityId = entity.Id, LanguageId = languageId, LocaleKeyGroup = group, LocaleKey = key, LocaleValue = value });
        }
    }
}
