/*
 * Builds the admin models for machine room sites: a search model handed back unchanged, a paged
 * grid list filtered by label name, and a single edit model with a name and full description for
 * each language. The list comes from the room site service, and the admin mapper's ToModel turns
 * each entity into its model. The edit model is built from the entity only when no model was
 * passed in. Localized values are read through the localization service for each language that the
 * localized model factory supplies.
 */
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
    /// Represents the elev_machine_room_site model factory implementation
    /// </summary>
    public partial class ElevMachineRoomSiteModelFactory : IElevMachineRoomSiteModelFactory
    {
        #region Fields

        /// <summary>
        /// Supplies the paged room sites shown in the list grid.
        /// </summary>
        private readonly IElevMachineRoomSiteService _elevMachineRoomSiteService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;

        #endregion

        #region Ctor

        public ElevMachineRoomSiteModelFactory(IElevMachineRoomSiteService elevMachineRoomSiteService,
                                               ILocalizationService localizationService,
                                               ILocalizedModelFactory localizedModelFactory)
        {
            _elevMachineRoomSiteService = elevMachineRoomSiteService;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
        }

        #endregion

        /// <summary>
        /// Prepare elev_machine_room_site search model
        /// </summary>
        /// <param name="searchModel">ElevMachineRoomSite search model</param>
        /// <returns>ElevMachineRoomSite search model</returns>
        public virtual Task<ElevMachineRoomSiteSearchModel> PrepareElevMachineRoomSiteSearchModelAsync(ElevMachineRoomSiteSearchModel searchModel)
        {
            // Returned unchanged inside a completed task, so no drop-downs or grid page size are
            // set here.
            return Task.FromResult(searchModel);
        }

        /// <summary>
        /// Prepare paged elev_machine_room_site list model
        /// </summary>
        /// <param name="searchModel">ElevMachineRoomSite search model</param>
        /// <returns>ElevMachineRoomSite list model</returns>
        public virtual async Task<ElevMachineRoomSiteListModel> PrepareElevMachineRoomSiteListModelAsync(ElevMachineRoomSiteSearchModel searchModel)
        {
            ArgumentNullException.ThrowIfNull(searchModel);

            // The grid's page is one-based while the service takes a zero-based page index, so
            // grid page 3 with page size 15 asks for index 2. The leading 0 is passed as is, and
            // the label name is the only text filter.
            var elevMachineRoomSitees = await _elevMachineRoomSiteService.GetAllElevMachineRoomSitesAsync(0, searchModel.SearchLabelName, searchModel.Page - 1, searchModel.PageSize);
            //prepare list model
            var model = new ElevMachineRoomSiteListModel().PrepareToGrid(searchModel, elevMachineRoomSitees, () =>
            {
                // Mapping stays synchronous because no per-row lookup is needed, and PrepareToGrid
                // takes the paging counts from the paged list itself.
                return elevMachineRoomSitees.Select(elevMachineRoomSite =>
                {
                    //fill in model values from the entity
                    var elevMachineRoomSiteModel = elevMachineRoomSite.ToModel<ElevMachineRoomSiteModel>();
                    return elevMachineRoomSiteModel;
                });
            });
            return model;
        }

        /// <summary>
        /// Prepare elev_machine_room_site model
        /// </summary>
        /// <param name="model">ElevMachineRoomSite model</param>
        /// <param name="elevMachineRoomSite">ElevMachineRoomSite</param>
        /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
        /// <returns>ElevMachineRoomSite model</returns>
        public virtual async Task<ElevMachineRoomSiteModel> PrepareElevMachineRoomSiteModelAsync(ElevMachineRoomSiteModel model,
            elev_machine_room_site elevMachineRoomSite, bool excludeProperties = false)
        {
            // A null entity leaves everything unfilled and returns the model as it was passed,
            // which may itself be null.
            if (elevMachineRoomSite != null)
            {
                //fill in model values from the entity
                model ??= elevMachineRoomSite.ToModel<ElevMachineRoomSiteModel>();

                // When excludeProperties is true, any Locales already on the model are left
                // untouched.
                if (!excludeProperties)
                {
                    model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync<ElevMachineRoomSiteLocalizedModel>(async (locale, languageId) =>
                    {
                        // Both false flags ask only for the value stored for that language, with
                        // no fallback to the entity's own value, so a language without a
                        // translation gets no value.
                        locale.Name = await _localizationService.GetLocalizedAsync(elevMachineRoomSite, entity => entity.Name, languageId, false, false);
                        locale.FullDescription = await _localizationService.GetLocalizedAsync(elevMachineRoomSite, entity => entity.FullDescription, languageId, false, false);
                    });
                }
            }

            //return model
            return model;
        }
    }
}
