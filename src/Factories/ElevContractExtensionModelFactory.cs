using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Web.Framework.Models.Extensions;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;

namespace Nop.Plugin.FenriNia.Eevator.Factories;

public partial class ElevContractExtensionModelFactory : IElevContractExtensionModelFactory
{
    #region Fields

    private readonly IElevAdminModelFactory _elevAdminModelFactory;
    private readonly IElevContractExtensionService _elevContractExtensionService;
    private readonly IElevContractService _elevContractService;
    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedModelFactory _localizedModelFactory;

    #endregion

    #region Ctor

    public ElevContractExtensionModelFactory(IElevAdminModelFactory elevAdminModelFactory,
        IElevContractExtensionService elevContractExtensionService,
        IElevContractService elevContractService,
        ILocalizationService localizationService,
        ILocalizedModelFactory localizedModelFactory)
    {
        _elevAdminModelFactory = elevAdminModelFactory;
        _elevContractExtensionService = elevContractExtensionService;
        _elevContractService = elevContractService;
        _localizationService = localizationService;
        _localizedModelFactory = localizedModelFactory;
    }

    #endregion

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
        // 1 becomes 0. The list is filtered by the searched title text.
        IPagedList<elev_contract_extension> elevContractExtensiones = await _elevContractExtensionService.GetAllElevContractExtensionsAsync(
            searchText: searchModel.SearchTitle,
            pageIndex: searchModel.Page - 1,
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
                elevContractExtensionModel.ContractName = (await _elevContractService.GetElevContractByIdAsync(elevContractExtension.ContractId))?.Title;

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
        // A posted model is kept so a failed save redisplays the user's input; otherwise the model
        // is built from the entity.
        model ??= elevContractExtension.ToModel<ElevContractExtensionModel>();

        //define localized model configuration action
        Func<ElevContractExtensionLocalizedModel, int, Task> localizedModelConfiguration = async (locale, languageId) =>
        {
            //fill in model values from the entity (a new extension has none)
            if (elevContractExtension == null)
                return;
            locale.Title = await _localizationService.GetLocalizedAsync(elevContractExtension, entity => entity.Title, languageId, false, false);
            locale.Greeting = await _localizationService.GetLocalizedAsync(elevContractExtension, entity => entity.Greeting, languageId, false, false);
            locale.Opening = await _localizationService.GetLocalizedAsync(elevContractExtension, entity => entity.Opening, languageId, false, false);
            locale.Footer = await _localizationService.GetLocalizedAsync(elevContractExtension, entity => entity.Footer, languageId, false, false);
        };

        //set localized models
        if (!excludeProperties)
        {
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
        }

        //prepare available elev_contract
        await _elevAdminModelFactory.PrepareElevContractAsync(model.AvailableElevContracts = new List<SelectListItem>());

        return model;
    }

    /// <summary>
    /// Inserts the contract extension the model holds
    /// </summary>
    /// <param name="model">elevContractExtension model</param>
    /// <returns>The inserted elevContractExtension</returns>
    public virtual async Task<elev_contract_extension> InsertElevContractExtensionModelAsync(ElevContractExtensionModel model)
    {
        var elevContractExtension = model.ToEntity<elev_contract_extension>();
        await _elevContractExtensionService.InsertElevContractExtensionAsync(elevContractExtension);

        return elevContractExtension;
    }

    /// <summary>
    /// Updates the contract extension with the values the model holds
    /// </summary>
    /// <param name="elevContractExtension">elevContractExtension</param>
    /// <param name="model">elevContractExtension model</param>
    /// <returns>The updated elevContractExtension</returns>
    public virtual async Task<elev_contract_extension> UpdateElevContractExtensionModelAsync(elev_contract_extension elevContractExtension, ElevContractExtensionModel model)
    {
        elevContractExtension = model.ToEntity(elevContractExtension);
        await _elevContractExtensionService.UpdateElevContractExtensionAsync(elevContractExtension);

        return elevContractExtension;
    }


    #endregion
}
