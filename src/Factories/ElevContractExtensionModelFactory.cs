using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Eevator.Factories;

public partial class ElevContractExtensionModelFactory : IElevContractExtensionModelFactory
{
    #region Methods

    /// <summary>
    /// Prepare elevContractExtension search model
    /// </summary>
    /// <param name="searchModel">elevContractExtension search model</param>
    /// <returns>elevContractExtension search model</returns>
    public virtual Task<ElevContractExtensionSearchModel> PrepareElevContractExtensionSearchModelAsync(ElevContractExtensionSearchModel searchModel)
    {
        //prepare page parameters
        searchModel.SetPopupGridPageSize();

        return Task.FromResult(searchModel);
    }

    /// <summary>
    /// Prepare paged elevContractExtension list model
    /// </summary>
    /// <param name="searchModel">elevContractExtension search model</param>
    /// <returns>elevContractExtension list model</returns>
    public virtual async Task<ElevContractExtensionListModel> PrepareElevContractExtensionListModelAsync(ElevContractExtensionSearchModel searchModel)
    {
        ArgumentNullException.ThrowIfNull(searchModel);

        // Page is converted from the grid's 1-based number to the service's 0-based index, so page
        // 1 becomes 0. The list is also filtered by store.
        IPagedList<elev_contract_extension> elevContractExtensiones = await _elevContractExtensionService.SearchElevContractExtensionsAsync(
             active: searchModel.SearchActive,
            storeId: searchModel.SearchStoreId,
            id: searchModel.Id,
            page: searchModel.Page - 1,
            pageSize: searchModel.PageSize);

        var model = await new ElevContractExtensionListModel().PrepareToGridAsync(searchModel, elevContractExtensiones, () =>
        {
            // Each row makes its own awaited contract lookup by id, so a page of 15 rows makes 15
            // lookups, one after another.
            return elevContractExtensiones.SelectAwait(async elevContractExtension =>
            {
                //fill in model values from the entity
                var elevContractExtensionModel = elevContractExtension.ToModel<ElevContractExtensionModel>();

                //fill in additional values (not existing in the entity)
                elevContractExtensionModel.contract_name = (await _elevContractService.GetByIdAsync(elevContractExtension.contract_id))?.name;

                return elevContractExtensionModel;
            });
        });

        return model;
    }

    /// <summary>
    /// Prepare elevContractExtension model
    /// </summary>
    /// <param name="model">elevContractExtension model</param>
    /// <param name="elevContractExtension">elevContractExtension</param>
    /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
    /// <returns>elevContractExtension model</returns>
    public virtual async Task<ElevContractExtensionModel> PrepareElevContractExtensionModelAsync(ElevContractExtensionModel model, elev_contract_extension elevContractExtension, bool excludeProperties = false)
    {
        ArgumentNullException.ThrowIfNull(elevContractExtension);
        // A posted model is kept so a failed save redisplays the user's input; otherwise the model
        // is built from the entity.
        model ??= elevContractExtension.ToModel<ElevContractExtensionModel>();

        //define localized model configuration action
        Func<ElevContractExtensionLocalizedModel, int, Task> localizedModelConfiguration = async (locale, languageId) =>
        {
            //fill in model values from the entity
            locale.custom_string = await _localizationService.GetLocalizedAsync(elevContractExtension, entity => entity.custom_string, languageId, false, false);
        };

        // This runs whether or not excludeProperties is set, so language data is always filled.
        ElevAdminModelFactory.PrepareLanguage(model, elevContractExtension);
        //set localized models
        if (!excludeProperties)
        {
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
        }

        //prepare available elev_contract
        await _elevAdminModelFactory.PrepareContractAsync(model.available_contract, model.contract_id);

        // The status list is filled with no preselected value.
        await _elevAdminModelFactory.PrepareStatusAsync(model.status_list, null);

        return model;
    }




    #endregion
}
