using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Core;
using Nop.Core.Infrastructure;
using Nop.Core.Domain.Localization;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Services.Helpers;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;
using Nop.Services.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Factories;

/// <summary>
/// Represents the elevOperationMethod model factory implementation
/// </summary>
public partial class ElevOperationMethodModelFactory : IElevOperationMethodModelFactory
{
    #region Fields

    private readonly IElevOperationMethodService _elevOperationMethodService;
    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedModelFactory _localizedModelFactory;

    #endregion

    #region Ctor

    public ElevOperationMethodModelFactory(IElevOperationMethodService elevOperationMethodService,
                                           ILocalizationService localizationService,
                                           ILocalizedModelFactory localizedModelFactory)
    {
        _elevOperationMethodService = elevOperationMethodService;
        _localizationService = localizationService;
        _localizedModelFactory = localizedModelFactory;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Prepare elevOperationMethod search model
    /// </summary>
    /// <param name="searchModel">ElevOperationMethod search model</param>
    /// <returns>A task that represents the asynchronous operation</returns>
    public virtual Task<ElevOperationMethodSearchModel> PrepareElevOperationMethodSearchModelAsync(ElevOperationMethodSearchModel searchModel)
    {
        // Null is rejected because SetGridPageSize writes into the model.
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        //prepare page parameters
        searchModel.SetGridPageSize();

        // The work is synchronous, so the model is wrapped in a completed task.
        return Task.FromResult(searchModel);
    }

    /// <summary>
    /// Prepare a new elevOperationMethod search model
    /// </summary>
    /// <returns>A task that represents the asynchronous operation</returns>
    public virtual Task<ElevOperationMethodSearchModel> PrepareElevOperationMethodSearchModelAsync()
    {
        return PrepareElevOperationMethodSearchModelAsync(new ElevOperationMethodSearchModel());
    }

    /// <summary>
    /// Prepare paged elevOperationMethod list model
    /// </summary>
    /// <param name="searchModel">ElevOperationMethod search model</param>
    /// <returns>A task that represents the asynchronous operation</returns>
    public virtual async Task<ElevOperationMethodListModel> PrepareElevOperationMethodListModelAsync(ElevOperationMethodSearchModel searchModel)
    {
        // The search model's operation filter and paging values are read, so it must not be null.
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        //get elevOperationMethodes
        var elevOperationMethodes = await _elevOperationMethodService.GetAllElevOperationMethodsAsync(
            searchText: searchModel.SearchOperation,
            pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);

        //prepare grid model
        var model = new ElevOperationMethodListModel().PrepareToGrid(searchModel, elevOperationMethodes, () =>
        {
            // AutoMapper does all the mapping, with no extra fields set afterward.
            return elevOperationMethodes.Select(elevOperationMethod =>
            {
                //fill in model values from the entity
                var elevOperationMethodModel = elevOperationMethod.ToModel<ElevOperationMethodModel>();

                return elevOperationMethodModel;
            });
        });

        return model;
    }

    /// <summary>
    /// Prepare elevOperationMethod model
    /// </summary>
    /// <param name="model">ElevOperationMethod model</param>
    /// <param name="elevOperationMethod">ElevOperationMethod entity</param>
    /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
    /// <returns>A task that represents the asynchronous operation</returns>
    public virtual async Task<ElevOperationMethodModel> PrepareElevOperationMethodModelAsync(ElevOperationMethodModel model,
        elev_operation_method elevOperationMethod, bool excludeProperties = false)
    {
        if (elevOperationMethod != null)
        {
            //fill in model values from the entity
            if (model == null)
                model = elevOperationMethod.ToModel<ElevOperationMethodModel>();

            //define localized model configuration action
            Func<ElevOperationMethodLocalizedModel, int, Task> localizedModelConfiguration = async (locale, languageId) =>
            {
                // Fallbacks are turned off, so each language shows only its own stored Name, or
                // an empty one.
                locale.Name = await _localizationService.GetLocalizedAsync(elevOperationMethod, entity => entity.Name
                    , languageId, false, false);
                locale.FullDescription = await _localizationService.GetLocalizedAsync(elevOperationMethod, entity => entity.FullDescription
                    , languageId, false, false);
            };

            if (!excludeProperties)
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
        }

        // When no entity is given, the incoming model is returned unchanged, which may be null.
        return model;
    }

    #endregion
}
