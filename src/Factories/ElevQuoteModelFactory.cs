using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Core.Domain.Common;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Directory;
using Nop.Core.Domain.Stores;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Models.Public;
using Nop.Services.Common;
using Nop.Services.Directory;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Services.Stores;
using Nop.Web.Framework.Extensions;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Models.Extensions;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Models.Common;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Configuration;
using Nop.Services.Customers;
using Nop.Web.Framework.Factories;

namespace Nop.Plugin.FenriNia.Eevator.Factories;

/// <summary>
/// Represents the elev quote model factory implementation
/// </summary>
public partial class ElevQuoteModelFactory : IElevQuoteModelFactory
{
    #region Fields

    private readonly IBaseAdminModelFactory _baseAdminModelFactory;
    private readonly ICustomerService _customerService;
    private readonly IDateTimeHelper _dateTimeHelper;
    private readonly IElevAdminModelFactory _elevAdminModelFactory;
    private readonly IElevQuoteService _elevQuoteService;
    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedModelFactory _localizedModelFactory;
    private readonly ISettingService _settingService;
    private readonly IStoreService _storeService;
    private readonly IWorkContext _workContext;

    #endregion

    #region Ctor

    public ElevQuoteModelFactory(IBaseAdminModelFactory baseAdminModelFactory,
                                 ICustomerService customerService,
                                 IDateTimeHelper dateTimeHelper,
                                 IElevAdminModelFactory elevAdminModelFactory,
                                 IElevQuoteService elevQuoteService,
                                 ILocalizationService localizationService,
                                 ILocalizedModelFactory localizedModelFactory,
                                 ISettingService settingService,
                                 IStoreService storeService,
                                 IWorkContext workContext)
    {
        _baseAdminModelFactory = baseAdminModelFactory;
        _customerService = customerService;
        _dateTimeHelper = dateTimeHelper;
        _elevAdminModelFactory = elevAdminModelFactory;
        _elevQuoteService = elevQuoteService;
        _localizationService = localizationService;
        _localizedModelFactory = localizedModelFactory;
        _settingService = settingService;
        _storeService = storeService;
        _workContext = workContext;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Prepare elev quote search model
    /// </summary>
    /// <param name="searchModel">Elev quote search model</param>
    /// <returns>
    /// A task that represents the asynchronous operation
    /// The task result contains the elev quote search model
    /// </returns>
    public virtual async Task<ElevQuoteSearchModel> PrepareElevQuoteSearchModelAsync(ElevQuoteSearchModel searchModel)
    {
        //prepare available stores
        await _baseAdminModelFactory.PrepareStoresAsync(searchModel.AvailableStores);

        //prepare available statuses
        var availableStatuses = new List<SelectListItem>
        {
            new SelectListItem
            {
                Value = "0",
                Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.ElevQuotes.List.SearchStatus.0")
            },
            new SelectListItem
            {
                Value = "1",
                Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.ElevQuotes.List.SearchStatus.1")
            },
        };

        //prepare available users
        var availableUsers = new List<SelectListItem>
        {
            new SelectListItem
            {
                Value = "0",
                Text = await _localizationService.GetResourceAsync("Admin.Common.All")
            },
            new SelectListItem
            {
                Value = "1",
                Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.ElevQuotes.List.SearchUsers.1")
            },
        };

        searchModel.AvailableApprovedByCustomerOptions = availableStatuses;
        searchModel.AvailableApprovedByOwnerOptions = availableUsers;

        searchModel.SetGridPageSize();

        return searchModel;
    }

    /// <summary>
    /// Prepare paged elev quote list model
    /// </summary>
    /// <param name="searchModel">Elev quote search model</param>
    /// <returns>
    /// A task that represents the asynchronous operation
    /// The task result contains the elev quote list model
    /// </returns>
    public virtual async Task<ElevQuoteListModel> PrepareElevQuoteListModelAsync(ElevQuoteSearchModel searchModel)
    {
        //get parameters to filter elev quotes
        var startDateValue = !searchModel.CreatedOnFrom.HasValue ? null
            : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnFrom.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync());
        // The end date is pushed one day forward so the whole chosen end day is included; a user
        // picking 5 May gets an upper bound of midnight 6 May in UTC.
        var endDateValue = !searchModel.CreatedOnTo.HasValue ? null : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnTo.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync()).AddDays(1);

        // With no current customer the user id stays 0 and that zero is passed to the paged query
        // as is.
        var customer = await _workContext.GetCurrentCustomerAsync();
        var userId = 0;
        if (customer != null)
        {
            userId = customer.Id;
        }

        //get elev quotes
        // Approval options: 0 any quote, 1 approved ones.
        var elevQuotes = await _elevQuoteService.GetAllElevQuotesAsync(searchModel.SearchCustomerId, searchModel.QuoteId, startDateValue, endDateValue,
            searchModel.SearchText, searchModel.SearchStoreId, searchModel.Page - 1, searchModel.PageSize,
            searchModel.SearchApprovedByCustomerId == 0 ? null : true, searchModel.SearchApprovedByOwnerId == 0 ? null : true);

        //prepare list model
        var model = await new ElevQuoteListModel().PrepareToGridAsync(searchModel, elevQuotes, () =>
        {
            // Each row goes through the full detail preparation with a null model, so every row
            // also loads stores, statuses, payment statuses, add-ons and services.
            return elevQuotes.SelectAwait(async elevQuote =>
            {
                //fill in model values from the entity
                var elevQuoteModel = await PrepareElevQuoteModelAsync(null, elevQuote);
                return elevQuoteModel;
            });
        });

        return model;
    }

    /// <summary>
    /// Prepare elev quote model
    /// </summary>
    /// <param name="model">ElevQuote model</param>
    /// <param name="elevQuote">ElevQuote</param>
    /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
    /// <returns>
    /// A task that represents the asynchronous operation
    /// The task result contains the ElevQuote model
    /// </returns>
    public virtual async Task<ElevQuoteModel> PrepareElevQuoteModelAsync(ElevQuoteModel model, elev_quote elevQuote, bool excludeProperties = false)
    {
        // Stays null when no entity is given; the localized models are then skipped below, so the
        // null action is never invoked.
        Func<ElevQuoteLocalizedModel, int, Task> localizedModelConfiguration = null;

        if (elevQuote != null)
        {
            //fill in model values from the entity
            model = model ?? elevQuote.ToModel<ElevQuoteModel>();

            // Falls back to the first store when the quote's store id matches none; the result is
            // not used further in this method.
            var store = await _storeService.GetStoreByIdAsync(elevQuote.StoreId)
                           ?? (await _storeService.GetAllStoresAsync()).FirstOrDefault();
            //convert dates to the user time
            if (elevQuote.CreatedOnUtc.HasValue)
                model.CreateTime = await _dateTimeHelper.ConvertToUserTimeAsync(elevQuote.CreatedOnUtc.Value, DateTimeKind.Utc);
            model.CustomerName = (await _customerService.GetCustomerByIdAsync(elevQuote.CustomerId))?.Email;

            //define localized model configuration action
            localizedModelConfiguration = async (locale, languageId) =>
            {
                // The localized title is taken from the quote's title.
                locale.Title = await _localizationService.GetLocalizedAsync(elevQuote, entity => entity.Title, languageId, false, false);
            };
        }

        //prepare available stores
        await _baseAdminModelFactory.PrepareStoresAsync(model.AvailableStores);
        //prepare available elev quote status
        await _elevAdminModelFactory.PrepareElevQuoteStatusAsync(model.AvailableStatuses, false, 1);
        //prepare customers, corporations and employees
        model.AvailableCustomers = (await _customerService.GetAllCustomersAsync()).Select(c => new SelectListItem(c.Email, c.Id.ToString())).ToList();
        await _elevAdminModelFactory.PrepareElevCorporationAsync(model.AvailableCorporations, false);
        await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableEmployees);
        await _elevAdminModelFactory.PrepareSuppliesAsync(model.AvailableElevArtSupply);
        await _elevAdminModelFactory.PrepareInstallsAsync(model.AvailableElevArtInstall);
        await _elevAdminModelFactory.PrepareContractValuesAsync(model.AvailableElevArtContractValue);
        await _elevAdminModelFactory.PrepareWarrentiesAsync(model.AvailableElevArtWarrenty);
        await _elevAdminModelFactory.PrepareMaintenancesAsync(model.AvailableElevArtMaintenance);
        await _elevAdminModelFactory.PreparePreparationWorksAsync(model.AvailableElevArtPreparationWork);
        model.QuoteAutoNumber = (await _settingService.LoadSettingAsync<EevatorSettings>()).QuoteAutomaticNumbering;

        //prepare localized models
        if (!excludeProperties && elevQuote != null)
        {
            // The model title is set from the quote only when localized properties are prepared.
            model.Title = elevQuote.Title;
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
        }

        return model;
    }

    /// <summary>
    /// Prepare customer mini model
    /// </summary>
    /// <param name="model">Customer model</param>
    /// <param name="elevQuote">Elev quote entity</param>
    /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
    /// <returns>
    /// A task that represents the asynchronous operation
    /// The task result contains the customer mini model
    /// </returns>
    public virtual async Task<CustomerMiniModel> PrepareCustomerMiniModelAsync(CustomerMiniModel model, elev_quote elevQuote, bool excludeProperties = false)
    {
        if (elevQuote != null)
        {
            //fill in model values from the entity
            model = model ?? new CustomerMiniModel();

            // The customer is looked up by the quote's user id; when none is found the model stays
            // empty but is still returned.
            var customer = await _customerService.GetCustomerByIdAsync(elevQuote.CustomerId);

            if (customer != null)
            {
                model.Id = elevQuote.CustomerId;
                model.Login = customer.Email;
                // Only customers in the registered role show their e-mail; everyone else shows the
                // translated guest label, while Login still carries the raw e-mail.
                model.Email = (await _customerService.GetCustomerRolesAsync(customer)).Any(r => r.SystemName == NopCustomerDefaults.RegisteredRoleName) ?
                    customer.Email : await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.CustomerGuest");
            }
        }
        // When no quote is given the incoming model is returned unchanged, which may be null.
        return model;
    }

    #endregion

    /// <summary>
    /// Prepare the model of a new quote from its first values, with where its form goes back to
    /// </summary>
    public virtual async Task<ElevQuoteModel> PrepareCreateQuoteModel(elev_quote elevQuote, string returnUrl, bool excludeProperties = false)
    {
        var model = elevQuote.ToModel<ElevQuoteModel>();
        model.ReturnUrl = returnUrl;

        return await PrepareCreateQuoteModel(model, null, excludeProperties);
    }

    /// <summary>
    /// Prepare the model of the quote form: its lists, and its values from the quote where one is given
    /// </summary>
    public virtual async Task<ElevQuoteModel> PrepareCreateQuoteModel(ElevQuoteModel model, elev_quote elevQuote, bool excludeProperties = false)
    {
        return await PrepareElevQuoteModelAsync(model, elevQuote, excludeProperties);
    }

    /// <summary>
    /// Whether a new quote can be saved: it needs its customer and, without automatic numbering, a
    /// number that no other quote has
    /// </summary>
    public virtual async Task<bool> ValidateCreateQuotation(ElevQuoteModel model)
    {
        if (model.CustomerId <= 0)
            return false;

        if ((await _settingService.LoadSettingAsync<EevatorSettings>()).QuoteAutomaticNumbering)
            return true;

        return !string.IsNullOrWhiteSpace(model.QuoteId) && await _elevQuoteService.GetQuoteByQuoteIdAsync(model.QuoteId) == null;
    }

    /// <summary>
    /// Prepare the quote model of the customer's approval form
    /// </summary>
    public virtual async Task<ElevQuoteModel> PrepareElevQuoteForCustomerModelAsync(ElevQuoteModel model, elev_quote elevQuote)
    {
        return await PrepareElevQuoteModelAsync(model, elevQuote, true);
    }
}
