using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Core.Domain.Common;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Directory;
using Nop.Core.Domain.Stores;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.Common;
using Nop.Services.Directory;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Services.Stores;
using Nop.Web.Framework.Extensions;
using Nop.Web.Framework.Models.Extensions;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Models.Common;

namespace Nop.Plugin.FenriNia.Eevator.Factories;

/// <summary>
/// Represents the elev quote model factory implementation
/// </summary>
public partial class ElevQuoteModelFactory : IElevQuoteModelFactory
{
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

        searchModel.AvailableStatuses = availableStatuses;
        searchModel.AvailableUsers = availableUsers;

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
        var startDateValue = !searchModel.StartDate.HasValue ? null
            : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.StartDate.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync());
        // The end date is pushed one day forward so the whole chosen end day is included; a user
        // picking 5 May gets an upper bound of midnight 6 May in UTC.
        var endDateValue = !searchModel.EndDate.HasValue ? null : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.EndDate.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync()).AddDays(1);

        // With no current customer the user id stays 0 and that zero is passed to the paged query
        // as is.
        var customer = await _workContext.GetCurrentCustomerAsync();
        var userId = 0;
        if (customer != null)
        {
            userId = customer.Id;
        }

        //get elev quotes
        var elevQuotes = await _elevManageService.GetPaginatedListAsync(userId, startDateValue, endDateValue,
            searchModel.Status, searchModel.PayStatus, searchModel.Product, searchModel.Email,
            searchModel.AffiliateId, searchModel.Page - 1, searchModel.PageSize, getOnlyTotalCount: false, true, null, searchModel.SearchUserId);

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
            model.CreateTime = await _dateTimeHelper.ConvertToUserTimeAsync(elevQuote.CreateTime, DateTimeKind.Utc);
            model.UpdateTime = await _dateTimeHelper.ConvertToUserTimeAsync(elevQuote.UpdateTime, DateTimeKind.Utc);

            model.ElevId = elevQuote.Id;

            // The working language is awaited by blocking on Result, so this call waits
            // synchronously inside an async method.
            var langId = _workContext.GetWorkingLanguageAsync()?.Result.Id;
            if (langId == null)
            {
                // Only reached when no language id is available; the add-ons are then requested
                // without a language.
                var addons = _elevService.GetElevQuoteAddonsAsync(new Domain.elev_quote_addon { ElevQuote_Id = elevQuote.Id }).Result;
                model.ItemsAddons = addons;
            } else
            {
                // The language id here is never null, so the zero fallback does not apply in
                // practice.
                var addons = _elevService.GetElevQuoteAddonsAsync(new Domain.elev_quote_addon { ElevQuote_Id = elevQuote.Id }, languageId: langId ?? 0).Result;
                model.ItemsAddons = addons;
            }

            // This stores the task itself rather than its result, so the model field holds an
            // unawaited task.
            var elevator = _elevService.GetElevHistoryByIdAsync(elevQuote.ElevHistory_Id);
            model.ElevatorModel = elevator;

            // A directory id of zero or less means no builder is linked, and the builder model
            // stays unset.
            if (elevQuote.ElevQuote_Directory_Id > 0)
            {
                var elevatorBuilder = _elevInvManageService.GetElevMarketingForElevatorBuilderByIdAsync(elevQuote.ElevQuote_Directory_Id).Result;
                model.ElevatorBuilderModel = elevatorBuilder;
            }

            // The filter entity sets Quantity to 2 alongside the quote id; the service decides how
            // that value is used. The task is stored unawaited.
            var elevQuoteServices = _elevService.GetElevQuoteServicesAsync(new Domain.elev_quote_service { ElevQuote_Id = elevQuote.Id, Quantity = 2 });
            model.ElevQuoteServices = elevQuoteServices;

            // Same filter shape as the services lookup, again stored as an unawaited task,
            // separate from ItemsAddons above.
            var elevQuoteAddons = _elevService.GetElevQuoteAddonsAsync(new Domain.elev_quote_addon { ElevQuote_Id = elevQuote.Id, Quantity = 2 });
            model.ElevQuoteAddons = elevQuoteAddons;

            //define localized model configuration action
            localizedModelConfiguration = async (locale, languageId) =>
            {
                // The localized name is taken from the Notes field, not from a name field.
                locale.Name = await _localizationService.GetLocalizedAsync(elevQuote, entity => entity.Notes, languageId, false, false);
            };
        }

        //prepare available stores
        await _baseAdminModelFactory.PrepareStoresAsync(model.AvailableStores);
        //prepare available elev quote status
        await _elevAdminModelFactory.PrepareElevQuoteStatusAsync(model.AvailableStatuses, false, 1);
        //prepare available payment  status
        await _baseAdminModelFactory.PreparePaymentStatusesAsync(model.AvailablePaymentStatuses);

        //prepare localized models
        if (!excludeProperties && elevQuote != null)
        {
            // The model name is overwritten with the notes text only when localized properties are
            // prepared.
            model.Name = elevQuote.Notes;
            model.Locales = await _elevAdminModelFactory.PrepareElevQuoteLocalizedModelsAsync(localizedModelConfiguration);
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
            var customer = await _customerService.GetCustomerByIdAsync(elevQuote.UserId);

            if (customer != null)
            {
                model.Id = elevQuote.UserId;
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
}
