using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Localization;
using Nop.Web.Framework.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Eevator.Factories;

/// <summary>
/// Represents the elev build type model factory implementation
/// </summary>
public partial class ElevBuildTypeModelFactory : IElevBuildTypeModelFactory
{
    #region Fields

    private readonly IElevBuildTypeService _elevBuildTypeService;
    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedModelFactory _localizedModelFactory;

    #endregion

    #region Ctor

    public ElevBuildTypeModelFactory(IElevBuildTypeService elevBuildTypeService,
                                     ILocalizationService localizationService,
                                     ILocalizedModelFactory localizedModelFactory)
    {
        _elevBuildTypeService = elevBuildTypeService;
        _localizationService = localizationService;
        _localizedModelFactory = localizedModelFactory;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Prepare ElevBuildType search model
    /// </summary>
    /// <param name="searchModel">ElevBuildType search model</param>
    /// <returns>ElevBuildType search model</returns>
    public virtual Task<ElevBuildTypeSearchModel> PrepareElevBuildTypeSearchModelAsync(ElevBuildTypeSearchModel searchModel)
    {
        // A null search model is rejected before the grid page size is set on it.
        ArgumentNullException.ThrowIfNull(searchModel);

        //prepare page parameters
        searchModel.SetGridPageSize();

        // Nothing here awaits, so a completed task is returned instead of making the method async.
        return Task.FromResult(searchModel);
    }

    /// <summary>
    /// Prepare paged ElevBuildType list model
    /// </summary>
    /// <param name="searchModel">ElevBuildType search model</param>
    /// <returns>ElevBuildType list model</returns>
    public virtual async Task<ElevBuildTypeListModel> PrepareElevBuildTypeListModelAsync(ElevBuildTypeSearchModel searchModel)
    {
        // Page is one-based in the search model; the service takes a zero-based index, so Page 3
        // asks for index 2.
        ArgumentNullException.ThrowIfNull(searchModel);

        //get ElevBuildTypees
        var elevBuildTypees = await _elevBuildTypeService.GetAllElevBuildTypesAsync(
            pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);

        //prepare list model
        var model = new ElevBuildTypeListModel().PrepareToGrid(searchModel, elevBuildTypees, () =>
        {
            // The projection is deferred and only runs when PrepareToGrid enumerates it, after the
            // paged fetch is done.
            return elevBuildTypees.Select(elevBuildType =>
            {
                //fill in model values from the entity
                var elevBuildTypeModel = new ElevBuildTypeModel();

                // ToModel maps onto the instance passed in and its result is kept, so the freshly
                // created model is replaced by what the mapper returns.
                elevBuildTypeModel = elevBuildType.ToModel(elevBuildTypeModel);

                return elevBuildTypeModel;
            });
        });

        return model;
    }

    /// <summary>
    /// Prepare ElevBuildType model
    /// </summary>
    /// <param name="model">ElevBuildType model</param>
    /// <param name="elevBuildType">ElevBuildType</param>
    /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
    /// <returns>ElevBuildType model</returns>
    public virtual async Task<ElevBuildTypeModel> PrepareElevBuildTypeModelAsync(ElevBuildTypeModel model,
        elev_build_type elevBuildType, bool excludeProperties = false)
    {
        // A new build type comes without an entity and keeps the model it is given.
        //fill in model values from the entity
        if (elevBuildType != null)
            model ??= elevBuildType.ToModel<ElevBuildTypeModel>();

        // When excludeProperties is set, existing locales are left as posted instead of being
        // reloaded from stored translations.
        if (!excludeProperties)
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync<ElevBuildTypeLocalizedModel>(async (locale, languageId) =>
            {
                if (elevBuildType == null)
                    return;
                locale.Name = await _localizationService.GetLocalizedAsync(elevBuildType, x => x.Name, languageId, false, false);
                locale.FullDescription = await _localizationService.GetLocalizedAsync(elevBuildType, x => x.FullDescription, languageId, false, false);
            });

        // Returns the same model instance that was passed in when one was given.
        return model;
    }

    #endregion
}
