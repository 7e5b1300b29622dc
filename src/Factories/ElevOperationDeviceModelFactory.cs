using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Core;
using Nop.Core.Infrastructure;
using Nop.Core.Domain.Localization;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Services.Helpers;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Eevator.Factories;

/// <summary>
/// Represents the elevOperationDevice model factory implementation
/// </summary>
public partial class ElevOperationDeviceModelFactory : IElevOperationDeviceModelFactory
{
    #region Fields

    private readonly IElevOperationDeviceService _elevOperationDeviceService;
    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedModelFactory _localizedModelFactory;

    #endregion

    #region Ctor

    public ElevOperationDeviceModelFactory(IElevOperationDeviceService elevOperationDeviceService,
                                           ILocalizationService localizationService,
                                           ILocalizedModelFactory localizedModelFactory)
    {
        _elevOperationDeviceService = elevOperationDeviceService;
        _localizationService = localizationService;
        _localizedModelFactory = localizedModelFactory;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Prepare elevOperationDevice search model
    /// </summary>
    /// <param name="searchModel">ElevOperationDevice search model</param>
    /// <returns>A task that represents the asynchronous operation</returns>
    public virtual Task<ElevOperationDeviceSearchModel> PrepareElevOperationDeviceSearchModelAsync(ElevOperationDeviceSearchModel searchModel)
    {
        // Null is rejected because SetGridPageSize writes into the model.
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        //prepare page parameters
        searchModel.SetGridPageSize();

        // No awaited work is done, so the model is wrapped in a completed task.
        return Task.FromResult(searchModel);
    }

    /// <summary>
    /// Prepare a new elevOperationDevice search model
    /// </summary>
    /// <returns>A task that represents the asynchronous operation</returns>
    public virtual Task<ElevOperationDeviceSearchModel> PrepareElevOperationDeviceSearchModelAsync()
    {
        return PrepareElevOperationDeviceSearchModelAsync(new ElevOperationDeviceSearchModel());
    }

    /// <summary>
    /// Prepare paged elevOperationDevice list model
    /// </summary>
    /// <param name="searchModel">ElevOperationDevice search model</param>
    /// <returns>A task that represents the asynchronous operation</returns>
    public virtual async Task<ElevOperationDeviceListModel> PrepareElevOperationDeviceListModelAsync(ElevOperationDeviceSearchModel searchModel)
    {
        // The search model's filter and paging values are read, so it must not be null.
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        //get elevOperationDevices
        var elevOperationDevicees = await _elevOperationDeviceService.GetAllElevOperationDevicesAsync(0, searchModel.SearchOperation, searchModel.Page - 1, searchModel.PageSize);

        //prepare grid model
        var model = new ElevOperationDeviceListModel().PrepareToGrid(searchModel, elevOperationDevicees, () =>
        {
            // AutoMapper does all the mapping; the grid rows show only the fields the mapping
            // fills.
            return elevOperationDevicees.Select(elevOperationDevice =>
            {
                //fill in model values from the entity
                var elevOperationDeviceModel = elevOperationDevice.ToModel<ElevOperationDeviceModel>();

                return elevOperationDeviceModel;
            });
        });

        return model;
    }

    /// <summary>
    /// Prepare elevOperationDevice model
    /// </summary>
    /// <param name="model">ElevOperationDevice model</param>
    /// <param name="elevOperationDevice">ElevOperationDevice entity</param>
    /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
    /// <returns>A task that represents the asynchronous operation</returns>
    public virtual async Task<ElevOperationDeviceModel> PrepareElevOperationDeviceModelAsync(ElevOperationDeviceModel model,
        elev_operation_device elevOperationDevice, bool excludeProperties = false)
    {
        if (elevOperationDevice != null)
        {
            //fill in model values from the entity
            if (model == null)
            {
                // Id and Active are set again after mapping, so they always match the entity even
                // if the mapping skips them.
                model = elevOperationDevice.ToModel<ElevOperationDeviceModel>();
                model.Id = elevOperationDevice.Id;
                model.Active = elevOperationDevice.Active;
            
            }

            //define localized model configuration action
            Func<ElevOperationDeviceLocalizedModel, int, Task> localizedModelConfiguration = async (locale, languageId) =>
            {
                // The last two false flags turn off the fallback to the default language and the
                // fallback to the entity value, so an untranslated Name stays empty for that
                // language.
                locale.Name = await _localizationService.GetLocalizedAsync(elevOperationDevice, entity => entity.Name
                    , languageId, false, false);
                locale.FullDescription = await _localizationService.GetLocalizedAsync(elevOperationDevice, entity => entity.FullDescription
                    , languageId, false, false);
            };

            // A posted model keeps its own locales when the form is shown again.
            if (!excludeProperties)
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
        }

        // When no entity is given, the incoming model is returned unchanged, which may be null.
        return model;
    }

    #endregion
}
