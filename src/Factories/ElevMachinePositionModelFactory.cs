using System.Threading.Tasks;
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Services.Localization;
using Nop.Web.Framework.Models.Extensions;
using Nop.Services.Catalog;
using Nop.Services.Security;
using Nop.Services.Stores;
using Nop.Core.Domain.Catalog;
using System.Linq;
using Nop.Services.Helpers;
using System;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elev_machine_position model factory implementation
    /// </summary>
    public partial class ElevMachinePositionModelFactory : IElevMachinePositionModelFactory
    {
        #region Fields

        private readonly IElevMachinePositionService _elevMachinePositionService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;

        #endregion

        #region Ctor

        public ElevMachinePositionModelFactory(IElevMachinePositionService elevMachinePositionService,
                                               ILocalizationService localizationService,
                                               ILocalizedModelFactory localizedModelFactory)
        {
            _elevMachinePositionService = elevMachinePositionService;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
        }

        #endregion

        /// <summary>
        /// Prepare elev_machine_position search model
        /// </summary>
        /// <param name="searchModel">ElevMachinePosition search model</param>
        /// <returns>ElevMachinePosition search model</returns>
        public virtual Task<ElevMachinePositionSearchModel> PrepareElevMachinePositionSearchModelAsync(ElevMachinePositionSearchModel searchModel)
        {
            // Nothing to fill in for this search screen; the model goes back unchanged.
            return Task.FromResult(searchModel);
        }

        /// <summary>
        /// Prepare paged elev_machine_position list model
        /// </summary>
        /// <param name="searchModel">ElevMachinePosition search model</param>
        /// <returns>ElevMachinePosition list model</returns>
        public virtual async Task<ElevMachinePositionListModel> PrepareElevMachinePositionListModelAsync(ElevMachinePositionSearchModel searchModel)
        {
            // The search model is dereferenced for paging and the label filter, so a null argument
            // fails here.
            ArgumentNullException.ThrowIfNull(searchModel);

            // The grid's page is one-based and the service index is zero-based, hence Page - 1. No
            // store filter is applied to positions.
            var elevMachinePositiones = await _elevMachinePositionService.GetAllElevMachinePositionsAsync(0, searchModel.SearchLabelName, searchModel.Page - 1, searchModel.PageSize);
            //prepare list model
            var model = new ElevMachinePositionListModel().PrepareToGrid(searchModel, elevMachinePositiones, () =>
            {
                // Rows need no extra lookups, so the synchronous grid helper and a plain Select
                // are enough.
                return elevMachinePositiones.Select(elevMachinePosition =>
                {
                    //fill in model values from the entity
                    var elevMachinePositionModel = elevMachinePosition.ToModel<ElevMachinePositionModel>();
                    return elevMachinePositionModel;
                });
            });
            return model;
        }

        /// <summary>
        /// Prepare elev_machine_position model
        /// </summary>
        /// <param name="model">ElevMachinePosition model</param>
        /// <param name="elevMachinePosition">ElevMachinePosition</param>
        /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
        /// <returns>ElevMachinePosition model</returns>
        public virtual async Task<ElevMachinePositionModel> PrepareElevMachinePositionModelAsync(ElevMachinePositionModel model,
            elev_machine_position elevMachinePosition, bool excludeProperties = false)
        {
            // If the entity is null, the incoming model comes back as is, possibly null.
            if (elevMachinePosition != null)
            {
                //fill in model values from the entity
                model ??= elevMachinePosition.ToModel<ElevMachinePositionModel>();

                // Excluding properties keeps the caller's posted locales instead of reloading them
                // from storage.
                if (!excludeProperties)
                {
                    model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync<ElevMachinePositionLocalizedModel>(async (locale, languageId) =>
                    {
                        // With both fallback flags false, each language gets only its own stored
                        // name, left empty when there is no translation.
                        locale.Name = await _localizationService.GetLocalizedAsync(elevMachinePosition, entity => entity.Name, languageId, false, false);
                        locale.FullDescription = await _localizationService.GetLocalizedAsync(elevMachinePosition, entity => entity.FullDescription, languageId, false, false);
                    });
                }
            }

            //return model
            return model;
        }

        /// <summary>
        /// Insert a machine position made from the posted model
        /// </summary>
        /// <param name="model">ElevMachinePosition model</param>
        /// <returns>The inserted machine position</returns>
        public virtual async Task<elev_machine_position> InsertElevMachinePositionModelAsync(ElevMachinePositionModel model)
        {
            var elevMachinePosition = model.ToEntity<elev_machine_position>();
            await _elevMachinePositionService.InsertElevMachinePositionAsync(elevMachinePosition);

            return elevMachinePosition;
        }

        /// <summary>
        /// Update a machine position with the posted model's values
        /// </summary>
        /// <param name="elevMachinePosition">ElevMachinePosition</param>
        /// <param name="model">ElevMachinePosition model</param>
        /// <returns>The updated machine position</returns>
        public virtual async Task<elev_machine_position> UpdateElevMachinePositionAsync(elev_machine_position elevMachinePosition, ElevMachinePositionModel model)
        {
            elevMachinePosition = model.ToEntity(elevMachinePosition);
            await _elevMachinePositionService.UpdateElevMachinePositionAsync(elevMachinePosition);

            return elevMachinePosition;
        }
    }
}
