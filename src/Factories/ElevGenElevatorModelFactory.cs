/*
 * Builds the admin view models for elevator records (elev_gen_elevator): the list page's filters,
 * the paged list with resolved names, the edit or create form, and a product picker. The list
 * method converts the user's date range to UTC, queries the elevator service, and for each row
 * resolves product, type, machine, build type and the customer of the row's quote by id. The form
 * method maps the entity only when no model is supplied, can load localized name and description,
 * and then fills the form's sixteen dropdown lists. Callers share nothing but the injected
 * services.
 */
using Nop.Services.Localization;
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Stores;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Logging;
using Nop.Services.Stores;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Services.Catalog;
using Nop.Services.Customers;
using Nop.Services.Helpers;

namespace Nop.Plugin.FenriNia.Eevator.Factories;

/// <summary>
/// Represents the elevator model factory implementation
/// </summary>
public partial class ElevGenElevatorModelFactory : IElevGenElevatorModelFactory
{
    #region Fields

    /// <summary>
    /// Injected services, assigned once in the constructor and only read afterwards.
    /// </summary>
    private readonly IBaseAdminModelFactory _baseAdminModelFactory;
    private readonly ICustomerService _customerService;
    private readonly IDateTimeHelper _dateTimeHelper;
    private readonly IElevAdminModelFactory _elevAdminModelFactory;
    private readonly IElevBuildTypeService _elevBuildTypeService;
    private readonly IElevGenElevatorService _elevGenElevatorService;
    private readonly IElevMachineTypeService _elevMachineTypeService;
    private readonly IElevQuoteService _elevQuoteService;
    private readonly IElevTypeService _elevTypeService;
    private readonly ILocalizedModelFactory _localizedModelFactory;
    private readonly IProductService _productService;
    private readonly ILocalizationService _localizationService;

    #endregion

    #region Ctor

    public ElevGenElevatorModelFactory(IBaseAdminModelFactory baseAdminModelFactory,
                                       ICustomerService customerService,
                                       IDateTimeHelper dateTimeHelper,
                                       IElevAdminModelFactory elevAdminModelFactory,
                                       IElevBuildTypeService elevBuildTypeService,
                                       IElevGenElevatorService elevGenElevatorService,
                                       IElevMachineTypeService elevMachineTypeService,
                                       IElevQuoteService elevQuoteService,
                                       IElevTypeService elevTypeService,
                                       ILocalizedModelFactory localizedModelFactory,
                                       IProductService productService,
                                       ILocalizationService localizationService)
    {
        _baseAdminModelFactory = baseAdminModelFactory;
        _customerService = customerService;
        _dateTimeHelper = dateTimeHelper;
        _elevAdminModelFactory = elevAdminModelFactory;
        _elevBuildTypeService = elevBuildTypeService;
        _elevGenElevatorService = elevGenElevatorService;
        _elevMachineTypeService = elevMachineTypeService;
        _elevQuoteService = elevQuoteService;
        _elevTypeService = elevTypeService;
        _localizedModelFactory = localizedModelFactory;
        _productService = productService;
        _localizationService = localizationService;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Prepare add Product search model
    /// </summary>
    /// <param name="searchModel">Search model</param>
    /// <returns>Search Model</returns>
    public virtual async Task<AddProductSearchModel> PrepareAddProductSearchModelAsync(AddProductSearchModel searchModel)
    {
        // Fills the product type, category, vendor and manufacturer dropdowns of the picker, then
        // the page size. The calls are independent of one another.
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        //prepare available product types
        await _baseAdminModelFactory.PrepareAvailableProductTypesAsync(searchModel.AvailableProductTypes);

        //prepare available categories
        await _baseAdminModelFactory.PrepareCategoriesAsync(searchModel.AvailableCategories);

        //prepare available vendors
        await _baseAdminModelFactory.PrepareVendorsAsync(searchModel.AvailableVendors);

        //prepare available manufacturers
        await _baseAdminModelFactory.PrepareManufacturersAsync(searchModel.AvailableManufacturers);

        //prepare grid
        searchModel.SetGridPageSize();

        // The same instance that was passed in.
        return searchModel;
    }

    /// <summary>
    /// Prepare elevator search model
    /// </summary>
    /// <param name="searchModel">Elevator search model</param>
    /// <returns>Elevator search model</returns>
    public virtual async Task<ElevGenElevatorSearchModel> PrepareElevGenElevatorSearchModelAsync(ElevGenElevatorSearchModel searchModel)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        // BackModelId is reset to null every time this search model is prepared.
        searchModel.BackModelId = null;

        //prepare available elevator types
        await _elevAdminModelFactory.PrepareElevTypeAsync(searchModel.AvailableElevTypes);

        //prepare available machine types
        await _elevAdminModelFactory.PrepareElevMachineTypeAsync(searchModel.AvailableElevMachines);

        //prepare available corporations, build types and quotes
        await _elevAdminModelFactory.PrepareElevCorporationAsync(searchModel.AvailableCorporations);
        // Build types and quotes are filled the same way as the other filter lists. Each Prepare
        // call writes into the list it is given.
        await _elevAdminModelFactory.PrepareElevBuildTypeAsync(searchModel.AvailableElevBuildTypes);
        await _elevAdminModelFactory.PrepareElevQuotesAsync(searchModel.AvailableQuotes);

        //prepare grid
        searchModel.SetGridPageSize();

        // The same instance, with its filters and page size set.
        return searchModel;
    }

    /// <summary>
    /// Prepare paged elevator list model
    /// </summary>
    /// <param name="searchModel">Elevator search model</param>
    /// <returns>Elevator list model</returns>
    public virtual async Task<ElevGenElevatorListModel> PrepareElevGenElevatorListModelAsync(ElevGenElevatorSearchModel searchModel)
    {
        // The search model is required.
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        //get elevators
        var timeZoneInfo = await _dateTimeHelper.GetCurrentTimeZoneAsync();
        // Dates typed in the current user's time zone are converted to UTC, which is what the
        // service filters on. An empty field stays null and adds no bound.
        DateTime? startDateValue = (searchModel.CreatedOnFrom == null) ? null
            : _dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnFrom.Value, timeZoneInfo);
        // The end date is moved one day later, so the bound falls at the start of the next day.
        // Records created during the chosen last day then fall inside the range.
        DateTime? endDateValue = (searchModel.CreatedOnTo == null) ? null
            : _dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnTo.Value, timeZoneInfo).AddDays(1);

        // Passes every filter along, and turns the 1-based Page into a 0-based index: Page 1 gives
        // index 0.
        var elevGenElevators = await _elevGenElevatorService.GetAllElevGenElevatorsAsync(
            elevCorporationId: searchModel.SearchCorporationId,
            searchElevTypeId: searchModel.SearchElevTypeId,
            elevBuildTypeId: searchModel.SearchElevBuildTypeId,
            searchElevMachineId: searchModel.SearchElevMachineId,
            searchQuoteId: searchModel.SearchQuoteId,
            createdFromUtc: startDateValue, createdToUtc: endDateValue, searchText: searchModel.SearchText,
            pageIndex: searchModel.Page - 1,
            pageSize: searchModel.PageSize);

        //prepare list mode
        var gridModel = await new ElevGenElevatorListModel().PrepareToGridAsync(searchModel, elevGenElevators,
            () =>
            {
                return elevGenElevators.SelectAwait(async elevGenElevator =>
                {
                    //elev gen elevator
                    var elevGenElevatorModel = elevGenElevator.ToModel<ElevGenElevatorModel>();

                    //fill in additional values (not existing in the entity)
                    elevGenElevatorModel.ProductName = (await _productService.GetProductByIdAsync(elevGenElevator.ProductId))?.Name;
                    // An elevator whose type, machine type or building type id matches no record
                    // shows an empty name.
                    elevGenElevatorModel.ElevTypeName = (await _elevTypeService.GetElevTypeByIdAsync(elevGenElevator.ElevTypeId))?.Name;
                    // Machine name comes from ElevMachineId and build type name from
                    // ElevBuildTypeId, each by a separate read.
                    elevGenElevatorModel.ElevMachineName = (await _elevMachineTypeService.GetElevMachineTypeByIdAsync(elevGenElevator.ElevMachineId))?.Name;
                    elevGenElevatorModel.ElevBuildTypeName = (await _elevBuildTypeService.GetElevBuildTypeByIdAsync(elevGenElevator.ElevBuildTypeId))?.Name;

                    //get customer name
                    var elevQuote = await _elevQuoteService.GetElevQuoteByIdAsync(elevGenElevator.QuoteId);

                    // The customer of the elevator's quote is shown; with no quote the name stays unset.
                    if (elevQuote != null)
                    {
                       // Each row with a quote costs one more read for that quote's customer.
                       var customer = await _customerService.GetCustomerByIdAsync(elevQuote.CustomerId);
                       // The customer's Username is shown. It stays null if no customer matches
                       // the quote's CustomerId.
                       elevGenElevatorModel.CustomerName = customer?.Username;
                    }

                    // Each row makes up to six lookups: product, type, machine, build type, quote
                    // and customer.
                    return elevGenElevatorModel;
                });
            });

        // Holds only the current page, along with the paging data from the service result.
        return gridModel;
    }

    /// <summary>
    /// Prepare elev gen elevator model
    /// </summary>
    /// <param name="model">Elevation model</param>
    /// <param name="elevGenElevator">Elevation</param>
    /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
    /// <returns>Elev gen elevator model</returns>
    public virtual async Task<ElevGenElevatorModel> PrepareElevGenElevatorModelAsync(ElevGenElevatorModel model,
        elev_gen_elevator elevGenElevator, bool excludeProperties = false)
    {
        // A null elevator means a create form, so mapping and localization are skipped and only
        // the dropdowns are filled.
        if (elevGenElevator != null)
        {
            // Only a null model is mapped from the entity. ProductName is set just in that case,
            // so a model passed in keeps whatever ProductName it already had.
            if (model == null)
            {
                //fill in model values from the entity
                model = elevGenElevator.ToModel<ElevGenElevatorModel>();

                //fill in additional values (not existing in the entity)
                model.ProductName = (await _productService.GetProductByIdAsync(elevGenElevator.ProductId))?.Name;
            }

            // When excludeProperties is true, Locales is left untouched, so posted translations
            // are kept.
            if (!excludeProperties)
            {
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync<ElevGenElevatorLocalizedModel>(
                        async (locale, languageId) =>
                        {
                            // Runs once per language, reading only the stored translation. The
                            // false arguments turn off fallback to the entity's own value and the
                            // published-language check.
                            locale.Name = await _localizationService.GetLocalizedAsync(
                                elevGenElevator, product => product.Name ,
                                languageId, false, false);

                            locale.Description = await _localizationService.GetLocalizedAsync(
                                elevGenElevator, product => product.Description ,
                                languageId, false, false);
                        });
            }
        }

        //prepare available lookups (create and edit alike)
        await _elevAdminModelFactory.PrepareElevQuotesAsync(model.AvailableQuotes);
        await _elevAdminModelFactory.PrepareElevCorporationAsync(model.AvailableCorporations);
        await _elevAdminModelFactory.PrepareElevMachineTypeAsync(model.AvailableMachines);
        await _elevAdminModelFactory.PrepareElevOperationDeviceAsync(model.AvailableOperationDevices);
        await _elevAdminModelFactory.PrepareElevOperationMethodAsync(model.AvailableOperationMethods);
        await _elevAdminModelFactory.PrepareElevMachinePositionAsync(model.AvailableMachinePositions);
        await _elevAdminModelFactory.PrepareElevMachineRoomSiteAsync(model.AvailableMachineRoomSites);
        await _elevAdminModelFactory.PrepareElevTypeAsync(model.AvailableElevTypes);
        await _elevAdminModelFactory.PrepareElevBuildTypeAsync(model.AvailableBuildTypes);
        await _elevAdminModelFactory.PrepareElevGenExternalDoorAsync(model.AvailableElevGenExternalDoors);
        await _elevAdminModelFactory.PrepareElevGenGuidsAndHooksAsync(model.AvailableElevGenGuidsAndHooks);
        // Fills the list of selectable cabins, the records prepared by the cabin factory.
        await _elevAdminModelFactory.PrepareElevGenCabinAsync(model.AvailableElevGenCabins);
        await _elevAdminModelFactory.PrepareElevGenInternalPlateAsync(model.AvailableElevGenInternalPlates);
        await _elevAdminModelFactory.PrepareElevGenExternalPlateAsync(model.AvailableElevGenExternalPlates);
        await _elevAdminModelFactory.PrepareElevGenEmergencySecurityAsync(model.AvailableElevGenEmergencySecuritys);
        await _elevAdminModelFactory.PrepareElevAdditionalWorkAsync(model.AvailableElevAdditionalWorks);

        // Either the model passed in or the one mapped from the entity.
        return model;
    }

    #endregion
}
