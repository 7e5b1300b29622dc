using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Stores;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Logging;
using Nop.Services.Stores;

namespace Nop.Plugin.FenriNia.Eevator.Factories;

/// <summary>
/// Represents the elevator model factory implementation
/// </summary>
public partial class ElevGenElevatorModelFactory : IElevGenElevatorModelFactory
{
    #region Methods

    /// <summary>
    /// Prepare add Product search model
    /// </summary>
    /// <param name="searchModel">Search model</param>
    /// <returns>Search Model</returns>
    public virtual async Task<AddProductSearchModel> PrepareAddProductSearchModelAsync(AddProductSearchModel searchModel)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        //prepare available product types
        await _baseAdminModelFactory.PrepareAvailableProductTypesAsync(searchModel.AvailableProductTypes);

        //prepare available elevator types
        await _baseAdminModelFactory.PrepareAvailableElevatorTypesAsync(searchModel.AvailableElevatorTypes);

        //prepare available building machine rooms
        await _baseAdminModelFactory.PrepareAvailableMachineRoomsAsync(searchModel.AvailableMachineRooms);

        //prepare available manufacturers
        await _baseAdminModelFactory.PrepareManufacturersAsync(searchModel.AvailableManufacturers);

        //prepare grid
        searchModel.SetGridPageSize();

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

        // BackModelId is cleared on every preparation of the search page, so a value sent in with
        // the request never reaches the view.
        searchModel.BackModelId = null;

        //prepare available elevator types
        await _baseAdminModelFactory.PrepareAvailableElevatorTypesAsync(searchModel.AvailableElevatorTypes);

        //prepare available building machine rooms
        await _baseAdminModelFactory.PrepareAvailableMachineRoomsAsync(searchModel.AvailableMachineRooms);

        //prepare available manufacturers
        await _baseAdminModelFactory.PrepareManufacturersAsync(searchModel.AvailableManufacturers);

        //prepare grid
        searchModel.SetGridPageSize();

        return searchModel;
    }

    /// <summary>
    /// Prepare paged elevator list model
    /// </summary>
    /// <param name="searchModel">Elevator search model</param>
    /// <returns>Elevator list model</returns>
    public virtual async Task<ElevGenElevatorListModel> PrepareElevGenElevatorListModelAsync(ElevGenElevatorSearchModel searchModel)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        //get elevators
        var timeZoneInfo = await _dateTimeHelper.GetCurrentTimeZoneAsync();
        // Start and end dates typed in the admin's own time zone are converted to UTC so they
        // match stored UTC values; a null bound stays null and leaves that side of the range open.
        DateTime? startDateValue = (searchModel.SearchStartDate == null) ? null
            : _dateTimeHelper.ConvertToUtcTime(searchModel.SearchStartDate.Value, timeZoneInfo);
        // One day is added to the converted end date so the whole chosen day is included, e.g. an
        // end date of the 5th becomes midnight starting the 6th.
        DateTime? endDateValue = (searchModel.SearchEndDate == null) ? null
            : _dateTimeHelper.ConvertToUtcTime(searchModel.SearchEndDate.Value, timeZoneInfo).AddDays(1);

        var elevGenElevators = await _elevGenElevatorService.SearchElevGenElevatorsAsync(
            elevatorTypeId: searchModel.SearchElevatorTypeId,
            buildingMachineRoomId: searchModel.SearchBuildingMachineRoomId,
            indoors: searchModel.SearchIndoors,
            manufacturerId: searchModel.SearchManufacturerId,
            startDate: startDateValue, endDate: endDateValue,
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
                    elevGenElevatorModel.ManufactureName = await _manufacturerService.GetManufacturerNameAsync(elevGenElevator.ManufactureOf_id);
                    elevGenElevatorModel.Product = await _productService.GetProductByIdAsync(elevGenElevator.Product_id);
                    // GetByIdAsync results are dereferenced without a null check, so an elevator
                    // whose type, machine type or building type id matches no record throws here
                    // and the whole grid page fails.
                    elevGenElevatorModel.ElevatorTypeDescription = (await _elevTypeService.GetByIdAsync(elevGenElevator.ElevatorType_id)).Description;
                    elevGenElevatorModel.MachineTypeDescription = (await _elevMachineTypeService.GetByIdAsync(elevGenElevator.MachineType_id)).Description;
                    elevGenElevatorModel.BuildingTypeDescription = (await _elevBuildTypeService.GetByIdAsync(elevGenElevator.BuildingType_id)).Description;

                    //get customer name
                    var elevQuote = await _elevQuoteService.SearchProductToElevGenElevatorQuotesAsync
                        (elevGenElevatorId: elevGenElevator.Product_id, pageIndex: 0, pageSize:1);

                    // Only the first quote from a page of size one is used, so at most one
                    // customer name is shown; with no quote the name stays unset.
                    if (elevQuote.Any())
                    {
                       var customer = await _customerService.GetCustomerByIdAsync(elevQuote.First().Customer_id);
                       // A customer id with no matching customer leaves the name null rather than
                       // failing.
                       elevGenElevatorModel.CustomerName = customer?.Username;
                    }

                    return elevGenElevatorModel;
                });
            });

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
        if (elevGenElevator != null)
        {
            // Entity values are loaded only when no model is passed in, so a model posted back
            // keeps its own values and its Product is not reloaded here.
            if (model == null)
            {
                //fill in model values from the entity
                model = elevGenElevator.ToModel<ElevGenElevatorModel>();

                //fill in additional values (not existing in the entity)
                model.StoreDecription = $"{StoreConstants.sk}, {StoreConstants.skCountry}";
                model.Product = await _productService.GetProductByIdAsync(elevGenElevator.Product_id);
                model.ManufactureName = await _manufacturerService.GetManufacturerNameAsync(elevGenElevator.ManufactureOf_id);
            }

            if (!excludeProperties)
            {
                model.ElevGenElevatorLocalizedModels = await _localizedModelFactory.PrepareLocalizedModelsAsync<ElevGenElevatorLocalizedModel>(
                        async (locale, languageId) =>
                        {
                            // model.Product is only set in the branch above, so when a model is
                            // passed in, the localized product name depends on whatever Product
                            // that model already holds.
                            locale.ProductName = await _localizationService.GetLocalizedAsync(
                                model.Product, product => product.Name ,
                                languageId, false, false);

                            locale.GenElevatorManufacture = await _localizationService.GetLocalizedAsync(
                                elevGenElevator, product => product.ManufactureOf_id ,
                                languageId, false, false);
                        });

                //call enum errors to fill StatusId and ErrorsId
                EventStatus status;
                // The error factory reads the model code and fills the status; StatusId always
                // mirrors that status, and ErrorId is set only when the status is not Ok,
                // otherwise it keeps its previous value.
                model.ElevCodeErrorModel =
                    _Adminfactory.PrepareElevatorErrorsModel(out status, model.Code, errorsCallFactoryEnum: ErrorsCallFactoryEnum.Elevator);
                model.StatusId = (int)model.ElevCodeErrorModel.Status;
                if (model.StatusId != (int)EventStatus.Ok) { model.ErrorId = (int)model.ElevCodeErrorModel.ErrCode; }
            }
        }

        return model;
    }

    #endregion
}
