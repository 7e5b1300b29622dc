using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Eevator.Factories;

/// <summary>
/// Represents the elev build type model factory implementation
/// </summary>
public partial class ElevBuildTypeModelFactory : IElevBuildTypeModelFactory
{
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
        var elevBuildTypees = await elevBuildTypeService.GetAllElevBuildTypesAsync(showHidden: true,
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
        // Only the entity is required; a null model is allowed and is built from the entity below.
        ArgumentNullException.ThrowIfNull(elevBuildType);

        //fill in model values from the entity
        model ??= elevBuildType.ToModel<ElevBuildTypeModel>();

        // When excludeProperties is set, existing locales are left as posted instead of being
        // reloaded from stored translations.
        if (!excludeProperties)
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync<ElevBuildTypeLocalizedModel>(async (locale, languageId) =>
                locale.Type = await localizationService.GetLocalizedAsync(elevBuildType, x => x.Type, languageId, false, false));

        // Returns the same model instance that was passed in when one was given.
        return model;
    }

    #endregion
}
